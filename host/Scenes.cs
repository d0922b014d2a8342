// The engine's host part (scenes and prefabs are engine assets, not written): the three scenes' root objects and the prefabs whose wiring no placeholder rule can guess.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Builds scene roots and prefab objects by hand with Root and Put, then fills script fields
    /// from the Wiring table; Scene and Prefab wrap each builder so wiring runs only after the
    /// whole build has finished.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Script.field and what it holds: a path under the scene root or prefab ("." the root
        /// itself), "/Name" a root of the scene, "@Path" a loaded prefab, a count n for n placeholders
        /// field/0..n-1 under the script's object, or "a,b" for an array of those objects. A
        /// component field takes the object's component of its type (added there if missing).
        /// </summary>
        static readonly string[,] Wiring =
        {
            { "ServerListDownload.m_serverList", "serverList/ServerListPanel" },
            { "ServerList.gateController", "." },
            { "ServerList.listItem", "@Widget/ServerListItem" },
            { "CardAtlas.cardAtlas", "CardHead" },
            { "CharacterSelectController.CardTextures", "3" },
            { "CharacterSelectController.CardLabels", "3" },
            { "CharacterSelectController.CardIcons", "3" },
            { "CharacterSelectController.CardButtons", "3" },
            { "MainUILogic.mainController", "/MainController" },
            { "MainController.mainLogic", "/MainUILogic" },
            { "SystemSettingController.buttonSet", "6" },
            { "GiftPanel.CardIconList", "9" },
            { "HeroInfoController.FateList", "5" },
            { "TipsController.FateList", "5" },
            { "TipsController.startManager", "6" },
            { "LotteryController.FreeLabels", "3" },
            { "LotteryController.OneIcons", "3" },
            { "LotteryController.TenIcons", "3" },
            { "LotteryResultController.cardTen", "10" },
            { "LotteryResultController.lotteryEffect", "." },
            { "BattleMovieController.BottomSlots", "6" },
            { "BattleMovieController.TopSlots", "6" },
            { "BattleMovieController.battleScenario", "/Scenarios" },
            { "BattleMovieController.battleInfo", "/BattleInfo" },
            { "LineupController.dominationConllection", "." },
            { "FinishChallengeWorldController.reward", "3" },
            { "GongFuResultController.TrophyItems", "1" },
            { "DungeonController.GridNormal", "DungeonSelectPanel/DungeonGrid" },
            { "SettleController.TrophyItems", "5" },
            { "LimitController.GridActivity", "ActivityPanel/GridActivity" },
        };

        /// <summary>
        /// Build order as in the game: LoginScene 0, BattleScene 1, MainScene 2 (Tipscontroller tests loadedLevel == 2).
        /// legacyLogin: LoginScene still holds the older LoginLogic screen (nothing else reaches it).
        /// </summary>
        public static void Register(bool legacyLogin = false)
        {
            // LoginScene gets the current login screen, the UI root and, on its first load only,
            // the platform helper; LoginLogic is created only when legacyLogin is true.
            EngineHost.RegisterScene("LoginScene", Scene(() =>
            {
                Root("LoginUILogic", "LoginUILogic", typeof(LoginUILogic));
                if (legacyLogin) Root("LoginLogic", null, typeof(LoginLogic));
                EngineHost.Known(Root("UI Root (2D)", "UIRoot"));
                // The helper keeps itself across scenes (DontDestroyOnLoad): made on the first load only.
                if (GameObject.Find("AndroidHelper") == null) Root("AndroidHelper", null, Helper());
            }));
            EngineHost.RegisterScene("BattleScene", Scene(() =>
            {
                // Put adds ShakeCamera to the UI root's BattleController child and hands back the
                // UI root itself, so Root and Put nest in one expression.
                Put(Root("UI Root (2D)", "UIRoot"), "BattleController", typeof(ShakeCamera));
                Root("BattleInfo", null, typeof(BattleInfo));
                Root("Scenarios", null, typeof(BattleScenario));
                // Both battle scripts share one object, and the twelve slots below are looked up
                // under it.
                GameObject logic = Root("BattleLogic", null, typeof(BattleLogic), typeof(BattleMovieController));
                // The slots as the scene sets them: the player's 0-5 and the enemy's 6-11, each side two rows of three frames.
                for (int i = 0; i < 12; i++)
                {
                    // Indexes 0-5 map to BottomSlots/0-5 and 6-11 to TopSlots/0-5 through i % 6; a
                    // missing child makes Find return null and this line throws.
                    BattleSlot slot = logic.transform.Find((i < 6 ? "BottomSlots/" : "TopSlots/") + i % 6).gameObject.AddComponent<BattleSlot>();
                    slot.slotindex = i;
                    // The column is i % 3 and the row is i % 6 / 3, so slot 4 sits at (150, -200)
                    // and the enemy's slot 10 gets the same local position.
                    slot.slotFrame.transform.localPosition = new Vector3(150 * (i % 3), -200 * (i % 6 / 3), 0);
                }
                // The card prefab: draggable, the melee clip's events (the hit, then the way back) and the fade that ends in a tomb or a drop.
                GameObject card = logic.GetComponent<BattleMovieController>().BattleCard;
                card.AddComponent<DraggableCard>();
                // The clip carries no curves, only timing: it is 0.6 seconds long, has the two
                // events at 0.2 and 0.4, and is registered on the card's Animation as
                // CardAttackMelee.
                AnimationClip melee = new AnimationClip { length = 0.6f };
                melee.AddEvent(new AnimationEvent { functionName = "OnDelayEffectBegin", time = 0.2f });
                melee.AddEvent(new AnimationEvent { functionName = "OnDelayActionCompleted", time = 0.4f });
                card.GetComponent<Animation>().AddClip(melee, "CardAttackMelee");
                // The fade lives on the cardIcon child but reports to the card root, so the root's
                // OnTweenFinished handler receives the finish call.
                TweenAlpha fade = card.transform.Find("cardIcon").gameObject.AddComponent<TweenAlpha>();
                fade.eventReceiver = card;
                fade.callWhenFinished = "OnTweenFinished";
            }));
            EngineHost.RegisterScene("MainScene", Scene(() =>
            {
                EngineHost.Known(Root("UI Root (2D)", "UIRoot"));
                // MainController and MainUILogic point at each other through the "/Name" rows; the
                // order of these two lines does not matter because wiring starts only after both
                // roots exist.
                Root("MainController", "MainController", typeof(MainController));
                Root("MainUILogic", null, typeof(MainUILogic));
            }));
            Prefab("Window/GateController", () =>
            {
                // ServerListDownload goes on Center/ServerListDownload while GateController sits
                // on the root; Put returns the root, which becomes the prefab.
                GameObject gate = Put(Root("GateController", null, typeof(GateController)), "Center/ServerListDownload", typeof(ServerListDownload));
                // This runs before the prefab is wired, so serverList holds whatever the field had
                // right after the script was added.
                gate.GetComponent<GateController>().serverList.SetActive(false);
                return gate;
            });
            Prefab("Widget/GameAccount", () =>
            {
                GameObject panel = Root("GameAccount", "GameAccount", typeof(GameAccount));
                panel.GetComponent<GameAccount>().loginFinished.SetActive(false);
                return panel;
            });
            Prefab("Widget/GameLogin", () => Root("GameLogin", "GameLogin", typeof(GameLogin)));
            Prefab("Window/LimitController", () =>
            {
                // The activity pages lie a window's width apart in a panel that a drag moves sideways.
                GameObject window = Root("LimitController", null, typeof(LimitController));
                // The scale keeps only the x axis, so drags move the panel sideways and not up or
                // down.
                window.transform.Find("ActivityPanel").gameObject.AddComponent<UIDraggablePanel>().scale = new Vector3(1, 0, 0);
                UIGrid pages = window.transform.Find("ActivityPanel/GridActivity").gameObject.AddComponent<UIGrid>();
                // With cellWidth 640 the third page starts at x = 1280; repositionNow asks the
                // grid to lay out its children on its next update.
                pages.cellWidth = 640;
                pages.repositionNow = true;
                return window;
            });
            // The DominationCollection root becomes the prefab; its RankProcess child gets
            // LineupController, whose "." row resolves to this root.
            Prefab("Activity/DominationCollection", () => Put(Root("DominationCollection", null, typeof(DominationCollection)), "RankProcess", typeof(LineupController)));
            Prefab("PopUp/GiftPanel", () => Root("GiftPanel", null, typeof(GiftPanel)));
            Prefab("Atlas/CardAtlas", () => Root("CardAtlas", null, typeof(CardAtlas)));
            // Each listed window type becomes the prefab Window/<type name>, a bare root of that
            // name holding that one script; a foreach variable is fresh on each pass, so each
            // lambda builds its own type.
            foreach (Type window in new[] { typeof(CharacterSelectController), typeof(SystemSettingController), typeof(FinishChallengeWorldController),
                typeof(GongFuResultController), typeof(DungeonController), typeof(SettleController), typeof(HeroInfoController), typeof(LotteryController) })
                Prefab("Window/" + window.Name, () => Root(window.Name, null, window));
            // The tips prefab's root is named HeroInfoTips but carries TipsController, so the
            // TipsController rows of Wiring apply to it.
            Prefab("PopUp/HeroInfoTips", () => Root("HeroInfoTips", null, typeof(TipsController)));
            Prefab("Window/AllPictureShowController", () =>
            {
                // The gallery's grid holds only the rows the code adds.
                GameObject window = Root("AllPictureShowController", null, typeof(AllPictureShowController));
                EngineHost.Known(window.transform.Find("mClipeView/UIGrid").gameObject);
                return window;
            });
            Prefab("Window/LotteryResultController", () =>
            {
                // The draw clips end with an event that shows the cards.
                GameObject window = Root("LotteryResultController", null, typeof(LotteryResultController));
                // Each of the two draw clips is 0.5 seconds long with the ShowCardAnimtion event
                // at 0.4, added under these names on the root's Animation.
                foreach (string name in new[] { "lotteryShowAnimation", "lotteryShowTenAnimation" })
                {
                    AnimationClip clip = new AnimationClip { length = 0.5f };
                    clip.AddEvent(new AnimationEvent { functionName = "ShowCardAnimtion", time = 0.4f });
                    window.GetComponent<Animation>().AddClip(clip, name);
                }
                return window;
            });
        }

        static Type Helper()
        {
            // Platforms other than PLATFORM_91 and PLATFORM_360 all fall to AndroidHelperAlipay.
            switch (PlatfomDefine.Instance().mPlatform)
            {
                case PlatfomDefine.PlatformType.PLATFORM_91: return typeof(AndroidHelper91);
                case PlatfomDefine.PlatformType.PLATFORM_360: return typeof(AndroidHelper360);
                default: return typeof(AndroidHelperAlipay);
            }
        }

        /// <summary>
        /// A null tag leaves the new object's default tag; the script types are added in the order
        /// given.
        /// </summary>
        static GameObject Root(string name, string tag, params Type[] scripts)
        {
            GameObject go = new GameObject(name);
            if (tag != null) go.tag = tag;
            foreach (Type t in scripts) go.AddComponent(t);
            return go;
        }

        /// <summary>Adds the scripts to the object at path under root; returns root.</summary>
        static GameObject Put(GameObject root, string path, params Type[] scripts)
        {
            // The path is relative to root; a missing path throws here, since Find returns null.
            GameObject go = root.transform.Find(path).gameObject;
            foreach (Type t in scripts) go.AddComponent(t);
            return root;
        }

        /// <summary>
        /// The roots present before the build runs are remembered, so that only the objects this
        /// build created are wired.
        /// </summary>
        static Action Scene(Action build)
        {
            return () =>
            {
                HashSet<GameObject> before = new HashSet<GameObject>(EngineHost.Roots);
                build();
                // A root surviving from an earlier load, such as the AndroidHelper kept across
                // scenes, was already in before and is not wired again.
                foreach (GameObject root in EngineHost.Roots) if (!before.Contains(root)) Wire(root);
            };
        }

        static void Prefab(string path, Func<GameObject> build)
        {
            // Wiring follows build, so a builder that reads a wired field sees its value from
            // before wiring.
            EngineHost.RegisterPrefab(path, () => { GameObject root = build(); Wire(root); return root; });
        }

        static void Wire(GameObject root)
        {
            // Each row scans the whole tree, so every instance of the named script under root gets
            // the field, and a script named in several rows gets each of them.
            for (int row = 0; row < Wiring.GetLength(0); row++)
            {
                string[] key = Wiring[row, 0].Split('.');
                foreach (MonoBehaviour b in Tree(root.transform).SelectMany(t => t.gameObject.GetComponents<MonoBehaviour>()))
                {
                    if (b.GetType().Name != key[0]) continue;
                    // GetField with only a name finds public fields, so each wired field must be
                    // public.
                    FieldInfo f = b.GetType().GetField(key[1]);
                    Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                    string spec = Wiring[row, 1];
                    int n;
                    bool counted = int.TryParse(spec, out n);
                    // A count n gives the child paths field/0 to field/n-1, so "3" for CardLabels
                    // gives CardLabels/0, CardLabels/1 and CardLabels/2; any other spec splits on
                    // commas, so a single path gives a one-element list.
                    string[] paths = counted ? Enumerable.Range(0, n).Select(i => key[1] + "/" + i).ToArray() : spec.Split(',');
                    // Counted paths resolve under the script's own object, the others under the
                    // scene root or prefab root.
                    object[] values = paths.Select(p => Value(root, counted ? b.transform : root.transform, p, t)).ToArray();
                    // A plain field takes only the first value; array fields take them all in list
                    // order.
                    if (!f.FieldType.IsArray)
                    {
                        Unfill(b, f);
                        f.SetValue(b, values[0]);
                        continue;
                    }
                    // SetValue needs an array of the field's element type, so the values are
                    // copied from object[] into a typed array of the same length.
                    Array array = Array.CreateInstance(t, values.Length);
                    Array.Copy(values, array, values.Length);
                    f.SetValue(b, array);
                }
            }
        }

        static IEnumerable<Transform> Tree(Transform t)
        {
            // The walk visits the transform itself, then each child's subtree in child order,
            // since a Transform enumerates its direct children.
            return new[] { t }.Concat(t.Cast<Transform>().SelectMany(Tree));
        }

        static object Value(GameObject root, Transform under, string path, Type t)
        {
            // "." is the root given, "/Name" a scene root found through EngineHost, and "@Path" a
            // prefab from Resources with the mark dropped; any other path is a child of under.
            GameObject go = path == "." ? root
                : path.StartsWith("/") ? EngineHost.Find(path)
                : path.StartsWith("@") ? (GameObject)Resources.Load(path.Substring(1))
                : under.Find(path).gameObject;
            // t is the element type for arrays; a component type missing on the object yields null
            // from GetComponent.
            return t == typeof(GameObject) ? go : t == typeof(Transform) ? go.transform : (object)go.GetComponent(t);
        }

        /// <summary>Drops the placeholder child that the field got when the script was added.</summary>
        static void Unfill(MonoBehaviour b, FieldInfo f)
        {
            object old = f.GetValue(b);
            GameObject stray = old is GameObject ? (GameObject)old : old is Component ? ((Component)old).gameObject : null;
            // Only a direct child of the script's object named exactly as the field counts as the
            // placeholder; a value from elsewhere, or null, is left alone.
            if (stray == null || stray.transform.parent != b.transform || stray.name != f.Name) return;
            // Destroy takes effect later in the frame, so the child is detached first to keep it
            // out of Find and Tree lookups until then.
            stray.transform.parent = null;
            UnityEngine.Object.Destroy(stray);
        }
    }
}
