/*
 * Plays back a server-computed card battle as a finite state machine. Awake registers ten FSMState
 * objects with the FSMManager singleton, Start calls InitPlayer to enter the prepare state, and
 * Update ticks the machine while movieState is PLAY. A round runs prepare or talking, then
 * forward, see enemy, show round, and battle, where the steps of battleRound play one attack at a
 * time. It ends with talking or show command, then either waiting for command, which asks the
 * server for the next round and restarts at forward or talking, or win and battle finish, which
 * leave the scene. All states share stateTime, the turnCount/stepCount cursor, roundCount and the
 * current dialog fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Games.LogicObject;
using Games.CharacterLogic;
using System;
using GCGame.Table;
using card.net;

// 战斗场景的控制脚本。
public class BattleMovieController : MonoBehaviour
{
    /// <summary>
    /// PLAY lets Tick hand frame time to FSMManager; PAUSE skips it, so no state's timer or
    /// transition moves.
    /// </summary>
    public enum MovieState
    {
        PLAY = 0,
        PAUSE = 1,
    }

    /// <summary>
    /// Tells beginTalkingdialog where to go once a dialog runs out: the Begin values go on to
    /// FORWARD_STATE and the End values to SHOWCMD_STATE. None is what TalkingOut restores, and it
    /// matches neither exit.
    /// </summary>
    public enum TalkingDialog
    {
        None = -1,
        First_Battle_Begin,
        First_Battle_End,
        Second_Battle_Begin,
        Second_Battle_End,
        Third_Battle_Begin,
        Third_Battle_End,
    }

    /// <summary>
    /// Defaults to PLAY, the enum's zero value, before InitPlayer sets it explicitly.
    /// </summary>
    private MovieState movieState;

    /// <summary>
    /// Each state wraps this controller's In, Tick and Out methods; all ten are built and
    /// registered under a StateID in Awake and removed again in BattleFinishOut and OnDestroy.
    /// </summary>
    private FSMState PerpareState;      // 战斗开始前各种准备状态
    private FSMState ForwardState;     // “前进!”状态
    private FSMState SeeEnemyState;   // 交战状态
    private FSMState ShowRoundState;    // 回合标识状态
    private FSMState BattleState;      // 战斗状态
    private FSMState ShowCmdState;      // 回合结果状态
    private FSMState WaitingCmdState;    // 等待指令状态
    private FSMState WinState;          // 胜利标识状态
    private FSMState BattleFinishState;   // 战斗结束状态
    private FSMState TalkingState; //对话状态

    /// <summary>
    /// These durations are compared against stateTime, which grows by Time.deltaTime. They are
    /// therefore in scaled seconds: at timeScale 2.6, the 2.1 s forward phase passes in about 0.81
    /// real seconds.
    /// </summary>
    private float prepareTime = 1.0f;  // 回合开始时间（秒）
    private float forwardTime = 2.1f;  // 回合开始时间（秒）
    private float meetTime = 1.0f;  // 回合开始时间（秒）
    private float tipsTime = 2.0f; // 回合开始TIPS的显示时间（秒）
    private float trophyTime = 2.0f;      // 战斗结果时间（秒）
    private float showResultTime = 2.2f; // 战斗结果时间（秒）
    private float battleSepTime = 0.5f;  // 战斗阶段的间隔时间（秒）
    /// <summary>
    /// Each dialog line is advanced automatically once this many scaled seconds pass in
    /// TalkingTick.
    /// </summary>
    private float talkingTime = 12f; // 对话时间

    /// <summary>
    /// The round is 1-based. OnAskContinueBattleRet advances it after a server reply, and
    /// ShowCmdTick ends the fight once it reaches 3. Guide, PVP, domination and Gongfu battles
    /// start at 3, so they play one round; setBattleData may also overwrite it from the battle
    /// data.
    /// </summary>
    public int roundCount = 1;       // 回合数
    /// <summary>
    /// Index into battleRound.battleTurns for DoPlayOneStep; set to 0 in InitPlayer and
    /// ResetPlayer.
    /// </summary>
    public int turnCount = 0;
    /// <summary>
    /// Index into the current turn's battleSteps; DoPlayOneStep resets it to 0 whenever it moves to
    /// the next turn.
    /// </summary>
    public int stepCount = 0;

    /// <summary>
    /// setBattleData copies this and the next two fields from Obj_MyselfPlayer, and it runs again
    /// for each round, so they always describe the round being played.
    /// </summary>
    public Games.LogicObject.BattleRoundData battleData; // battleRoundData
    public Games.LogicObject.TroopData troopData;      // troopdata
    public Games.LogicObject.BattleRound battleRound;   // battleround
    public BattleSlot[] BottomSlots; // 下方阵营的卡牌初始位置
    public BattleSlot[] TopSlots; // 上方阵营卡牌初始位置
    public GameObject accelerate; // 加速按钮
    public GameObject autoMove;	// 自动或手动前进按钮
    public BattleScenario battleScenario;
    public GameObject BattleCard; //卡牌Prefab
    public tk2dTextMesh greenText; // 绿色数字
    public tk2dTextMesh redText; // 红色数字
    public UISprite forwardSprite;  // “前进!”图片
    public GameObject roundTip; // 回合开始标志
    public GameObject roundTipPVP;
    public GameObject battleResult; // 战斗结果菜单
    public GameObject talkingDialog; // 对话框菜单

    /// <summary>
    /// Non-null while a step's animation is running; BattleTick waits on this field and
    /// curActionBag before it plays the next step.
    /// </summary>
    private BattleCard curAttackCard; // 当前的攻击卡
    private ActionBag curActionBag; // 当前ActionBag

    /// <summary>
    /// A row ID for TableManager.GetNormaldialogByID, or -1 when no dialog is due.
    /// </summary>
    private int currentDialogID = -1;
    private TalkingDialog currentDialogState = TalkingDialog.None;

    /// <summary>
    /// Real time of the last forward press that sent a request, used as its debounce.
    /// </summary>
    private float realTimeCounter = 0f;

    /// <summary>
    /// Collects card, item and money drop counts in setBattleData; InitPlayer resets it first.
    /// </summary>
    public BattleInfo battleInfo;

    #region FSMState
    /// <summary>
    /// The states are registered here because Unity runs Awake before Start, and InitPlayer, called
    /// from Start, enters PERPARE_STATE by ID.
    /// </summary>
    private void Awake()
    {
        PerpareState = new FSMState(new FSMState.StateFun(PerpareIn), new FSMState.StateTickFun(PerpareTick), new FSMState.StateFun(PerpareOut));
        ForwardState = new FSMState(new FSMState.StateFun(ForwardIn), new FSMState.StateTickFun(ForwardTick), new FSMState.StateFun(ForwardOut));
        SeeEnemyState = new FSMState(new FSMState.StateFun(SeeEnemyIn), new FSMState.StateTickFun(SeeEnemyTick), new FSMState.StateFun(SeeEnemyOut));
        ShowRoundState = new FSMState(new FSMState.StateFun(ShowRoundIn), new FSMState.StateTickFun(ShowRoundTick), new FSMState.StateFun(ShowRoundOut));
        BattleState = new FSMState(new FSMState.StateFun(BattleIn), new FSMState.StateTickFun(BattleTick), new FSMState.StateFun(BattleOut));
        ShowCmdState = new FSMState(new FSMState.StateFun(ShowCmdIn), new FSMState.StateTickFun(ShowCmdTick), new FSMState.StateFun(ShowCmdOut));
        WaitingCmdState = new FSMState(new FSMState.StateFun(WaitingCmdIn), new FSMState.StateTickFun(WaitingCmdTick), new FSMState.StateFun(WaitingCmdOut));
        WinState = new FSMState(new FSMState.StateFun(WinIn), new FSMState.StateTickFun(WinTick), new FSMState.StateFun(WinOut));
        BattleFinishState = new FSMState(new FSMState.StateFun(BattleFinishIn), new FSMState.StateTickFun(BattleFinishTick), new FSMState.StateFun(BattleFinishOut));
        TalkingState = new FSMState(new FSMState.StateFun(TalkingIn), new FSMState.StateTickFun(TalkingTick), new FSMState.StateFun(TalkingOut));

        FSMManager.Instance.AddState(StateID.PERPARE_STATE, PerpareState);
        FSMManager.Instance.AddState(StateID.FORWARD_STATE, ForwardState);
        FSMManager.Instance.AddState(StateID.SEEENEMY_STATE, SeeEnemyState);
        FSMManager.Instance.AddState(StateID.SHOWROUND_STATE, ShowRoundState);
        FSMManager.Instance.AddState(StateID.BATTLE_STATE, BattleState);
        FSMManager.Instance.AddState(StateID.SHOWCMD_STATE, ShowCmdState);
        FSMManager.Instance.AddState(StateID.WAITINGCMD_STATE, WaitingCmdState);
        FSMManager.Instance.AddState(StateID.WIN_STATE, WinState);
        FSMManager.Instance.AddState(StateID.BATTLEFINISH_STATE, BattleFinishState);
        FSMManager.Instance.AddState(StateID.TALKING_STATE, TalkingState);
    }
    #endregion FSMState

    #region Cycle
    // Use this for initialization
    void Start()
    {
        // Sets up data, UI and cards, then starts the state machine.
        InitPlayer();
    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime is scaled, so the speed button's timeScale also speeds up every state
        // timer.
        Tick(Time.deltaTime);
    }

    /// <summary>
    /// PAUSE has an empty case, so while paused no state ticks at all.
    /// </summary>
    private void Tick(float dt)
    {
        switch (movieState)
        {
            case MovieState.PLAY:
                {
                    FSMManager.Instance.Tick(dt);
                }
                break;

            case MovieState.PAUSE:
                {
                }
                break;
        }
    }

    // 暂停
    public void Pause()
    {
        // Setting PAUSE stops FSM ticks, and timeScale 0 also freezes Unity animations and makes
        // deltaTime 0.
        SetMovieState(MovieState.PAUSE);

        Time.timeScale = 0.0f;
    }

    // 回复
    public void Resume()
    {
        // The FSM resumes here; the time scale is restored on the following line.
        SetMovieState(MovieState.PLAY);

        // Resumes at the time scale of the chosen speed (2.6 for speed 3).
        SetBattleAccelerate(Obj_MyselfPlayer.GetMe().acceleration);
    }

    // 设置战斗状态（暂停或继续）
    private void SetMovieState(MovieState state)
    {
        // Only Tick reads this field.
        movieState = state;
    }
    /// <summary>
    /// Maps the speed setting to a time scale: 1 gives 1.0, 2 gives 1.8 and 3 gives 2.6. Any other
    /// value leaves Time.timeScale as it was.
    /// </summary>
    private void SetBattleAccelerate(float speed)
    {
        // The sprite name comes from the stored acceleration rather than the parameter. Every
        // caller passes that same value, so the button label and the speed match; for example,
        // speed 2 shows the sprite named "2".
        string strSpeed=Obj_MyselfPlayer.GetMe().acceleration.ToString();
        UISprite accSprite = accelerate.transform.FindChild("Num").transform.gameObject.GetComponent<UISprite>();
        accSprite.spriteName = strSpeed;
        accSprite.MakePixelPerfect();

        // Exact float comparisons work here because the values are whole numbers stored from an
        // int-like counter that OnAccelerate keeps between 1 and 3.
        if (speed == 1.0f)
        {
            Time.timeScale = 1.0f;
        }
        else if (speed == 2.0f)
        {
            Time.timeScale = 1.8f;
        }
        else if (speed == 3.0f)
        {
            Time.timeScale = 2.6f;
        }

    }
    /// <summary>
    /// Order matters here. Counters reset first, battle data loads, BattleCardManager gets its
    /// scene objects, and the battle mode then sets roundCount and speed. The prepare state is
    /// entered last, so everything it uses is ready.
    /// </summary>
    private void InitPlayer()
    {
        // setBattleData may replace this with battleData.roundCount for a last battle, and the
        // mode branches below may then set it to 3.
        roundCount = 1;
        turnCount = 0;
        stepCount = 0;

        // Cleared before setBattleData, which adds a last battle's earlier drops to it.
        battleInfo.Rest();

        // This loads battleData, troopData and battleRound, which PerpareIn reads as soon as the
        // prepare state is entered.
        this.setBattleData();

        //Init player, battle manager
        Obj_MyselfPlayer.GetMe().reviveCount = 0;

        // BattleCardManager needs the slots, prefab and damage text meshes before PerpareIn asks
        // it to create the player's cards.
        BattleCardManager.GetMe().selfSlots = BottomSlots;
        BattleCardManager.GetMe().otherSlots = TopSlots;
        BattleCardManager.GetMe().battleCardPrefab = BattleCard;
        BattleCardManager.GetMe().greenTextMesh = greenText;
        BattleCardManager.GetMe().redTextMesh = redText;

        // Only the music lookup is guarded by this null check.
        if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().curDungeon != null)
        {

            Tab_Dungeon tab_detail = TableManager.GetDungeonByID(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().curDungeon.dungeonID);
            SoundManager.Instance.PlayBackgroundMusic(tab_detail.DungeonMusic);
            Debug.Log("tab_detail.DungeonMusic:" + tab_detail.DungeonMusic);
        }

        // The modes are tested in this order and the first match wins. A guide battle hides the
        // speed and auto-move buttons and does not call SetBattleAccelerate; every other mode
        // applies the stored speed.
        if (Obj_MyselfPlayer.GetMe().isGuideBattle)  // 如果是新手战斗
        {
            this.roundCount = 3;
            this.accelerate.gameObject.SetActive(false);
            this.autoMove.SetActive(false);
        }
        else if (Obj_MyselfPlayer.GetMe().isPVPBattle)
        {
            this.roundCount = 3;
            SetBattleAccelerate(Obj_MyselfPlayer.GetMe().acceleration);
        }
        else if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().isDominationBattle)
        {

            this.roundCount = 3;
            SetBattleAccelerate(Obj_MyselfPlayer.GetMe().acceleration);

        }
        else if (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().bInGongfu)
        {

            this.roundCount = 3;
            SetBattleAccelerate(Obj_MyselfPlayer.GetMe().acceleration);

        }
        else //正常的通关战斗
        {
            SetBattleAccelerate(Obj_MyselfPlayer.GetMe().acceleration);
            
            battleScenario.SetDungeonID(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().curDungeon.dungeonID);
        }

        // The AT and MT children show the current auto or manual mode; OnAutoMoveClick swaps them.
        if (Obj_MyselfPlayer.GetMe().autoMove)
        {

            autoMove.transform.FindChild("AT").gameObject.SetActive(true);
            autoMove.transform.FindChild("MT").gameObject.SetActive(false);
        }
        else
        {

            autoMove.transform.FindChild("AT").gameObject.SetActive(false);
            autoMove.transform.FindChild("MT").gameObject.SetActive(true);
        }

        // At level 5 or higher, if no PlayerPrefs key has been stored for this account, the speed
        // button's three parts pulse with TweenAlpha. OnAccelerate turns the pulse off and writes
        // the same key.
        if (Obj_MyselfPlayer.GetMe().level >= 5 && !PlayerPrefs.HasKey("accelerate" + card.PlayerAccount.PlayerAccountManager.Instance().AccountID))
        {
            accelerate.transform.FindChild("Bg").gameObject.GetComponent<TweenAlpha>().enabled = true;
            accelerate.transform.FindChild("Num").gameObject.GetComponent<TweenAlpha>().enabled = true;
            accelerate.transform.FindChild("Multi").gameObject.GetComponent<TweenAlpha>().enabled = true;
        }

        //init all cards
        for (int i = 0; i < 6; ++i)
        {
            // Clears the first six entries of cardStates at the start of every battle.
            Obj_MyselfPlayer.GetMe().cardStates[i] = 0;
        }

        // Set before entering the first state so the next Update already ticks the machine.
        movieState = MovieState.PLAY;

        // 战斗从perprare开始
        FSMManager.Instance.EnterState(StateID.PERPARE_STATE);
    }

    // 战斗动画，开始前的准备动作
    private void PerpareIn()
    {
        // Every In method resets the shared stateTime, because each Tick measures its own phase
        // from zero.
        stateTime = 0.0f;

        // Rebuilds the skill list from every attack and behit in every turn of the round, skipping
        // -1. Repeats are kept: a skill used in three steps is added three times.
        BattleCardManager.GetMe().CardSkillList.Clear();
        foreach (BattleTurn turn in battleRound.battleTurns)
        {
            foreach (BattleStep step in turn.battleSteps)
            {
                foreach (StepAction action in step.attacks)
                {
                    if (action.skillID != -1)
                    {
                        BattleCardManager.GetMe().CardSkillList.Add(action.skillID);
                    }
                }

                foreach (StepAction action in step.behits)
                {
                    if (action.skillID != -1)
                    {
                        BattleCardManager.GetMe().CardSkillList.Add(action.skillID);
                    }
                }
            }
        }
        // Only the player's cards are created here; enemy cards come later, in SeeEnemyIn.
        BattleCardManager.GetMe().CreateSelfCards(troopData.selfMembers);

        Debug.Log("prepareIn");
    }
    /// <summary>
    /// After prepareTime, PVP, domination and Gongfu battles go straight to forward. Other battles
    /// look up the first-round begin dialog and play it before moving on.
    /// </summary>
    private void PerpareTick(float dt)
    {
        stateTime += dt;

        if (stateTime >= prepareTime)
        {
            // These three modes never show story dialogs at any point in this controller.
            if (Obj_MyselfPlayer.GetMe().isPVPBattle || Obj_MyselfPlayer.GetMe().isDominationBattle ||Games.CharacterLogic.Obj_MyselfPlayer.GetMe().bInGongfu)
            {
                FSMManager.Instance.EnterState(StateID.FORWARD_STATE);
            }
            else
            {
                // check talking dialog
                double result = 0.0;
                Debug.Log("result: " + result);
                // The index is always 0 here, which selects the dungeon's first begin dialog.
                int index = (int)Math.Floor(result);
                Debug.Log("index: " + index);
                // A result of -1 means this dungeon has no opening dialog, so the battle moves
                // straight to forward.
                currentDialogID = Obj_MyselfPlayer.GetMe().curDungeon.tblDungeonDetail.GetDungeonDialogBeginbyIndex(index);
                if (currentDialogID != -1)
                {
                    currentDialogState = TalkingDialog.First_Battle_Begin;
                    FSMManager.Instance.EnterState(StateID.TALKING_STATE);
                }
                else
                {
                    FSMManager.Instance.EnterState(StateID.FORWARD_STATE);
                }
            }

        }
    }
    /// <summary>
    /// Only logs; the prepare state has no cleanup.
    /// </summary>
    private void PerpareOut()
    {
        Debug.Log("prepareOut");
    }
    /// <summary>
    /// Called from InitPlayer and again from ResetPlayer each round. It always reloads the three
    /// battle fields from Obj_MyselfPlayer. When isLastBattle is set, it also takes roundCount from
    /// the data and rebuilds the player's current dungeon, dungeon lists, next-chapter flag and
    /// drop counts.
    /// </summary>
    public void setBattleData() // 为了战斗返回后设置值
    {
        // Reads the player object's battleData rather than a parameter, so the round data must
        // already be stored there before this call.
        battleData = Obj_MyselfPlayer.GetMe().battleData;

        troopData = battleData.troopData;      // troopdata
        battleRound = battleData.battleRound;   // battleround

        // For a last battle, roundCount comes from the data, so a fight can begin at round 2 or 3.
        if (battleData.isLastBattle)   // 如果是最后一场战斗，要设置setrahscore关卡的属性
        {
            // In InitPlayer the mode branches that follow can still overwrite this.
            this.roundCount = battleData.roundCount;
            Obj_MyselfPlayer.GetMe().SetBattleBeforeDate();

            // 根据错误信息set Obj_MyselfPlayer.GetMe().curDungeonCollection 和 Obj_MyselfPlayer.GetMe().curDungeon
            int main_copy_id = TableManager.GetDungeonByID(battleData.missionID).Dungeonparent;
            // The mission's Dungeonparent from the dungeon table is used as the collection ID, so
            // the current collection and dungeon match the battle's missionID.
            DungeonCollection dungeonCollection = new DungeonCollection(main_copy_id);
            Dungeon dungeon = new Dungeon(battleData.missionID);
            Obj_MyselfPlayer.GetMe().curDungeonCollection = dungeonCollection;
            Obj_MyselfPlayer.GetMe().curDungeon = dungeon;

            string debugLog = "setBattleData(), isLastBattle = true, roundCount = " + this.roundCount;
            debugLog += ", main_copy = " + main_copy_id;
            debugLog += ", sub_copy = " + battleData.missionID;
            Debug.Log(debugLog);

            // refresh player normal dungeon_collection list in battle movie
            InitDungeons();
            // InitDungeons must run first, because it clears and refills normalDungeonCollections
            // from the table before this update.
            Obj_MyselfPlayer.GetMe().UpdateDungeonList(DungeonType.NORMAL);
            Debug.Log("Update Dungeon list in battle movie!!");

            // isNextMainOpened is set to true when the collection holding this dungeon is already
            // PASSED; the loop stops at the first match and never sets the flag to false.
            foreach (DungeonCollection dC in Obj_MyselfPlayer.GetMe().normalDungeonCollections)
            {
                if (dC.DungeonCollectionId == dungeon.tblDungeonDetail.Dungeonparent
                    && dC.dungeonState == DungeonState.PASSED)
                {
                    Debug.Log("Next DungeonCollection Already Opened");
                    Obj_MyselfPlayer.GetMe().isNextMainOpened = true;
                    break;
                }
            }

            // Each card or item drop bag counts as 1, while money adds the bag's value. For
            // example, two card bags and a 300 money bag give AddCard(1) twice and AddMoney(300).
            // Any other drop type is ignored.
            foreach (DropBag dB in Games.CharacterLogic.Obj_MyselfPlayer.GetMe().lastBattleDrops)
            {
                if (dB.type == DropType.CARD)
                {
                    battleInfo.GetComponent<BattleInfo>().AddCard(1);
                    Debug.Log("Add card");
                }
                else if (dB.type == DropType.TIEM)
                {
                    battleInfo.GetComponent<BattleInfo>().AddItem(1);
                    Debug.Log("Add AddItem");
                }
                else if (dB.type == DropType.MONEY)
                {
                    battleInfo.GetComponent<BattleInfo>().AddMoney(dB.val);
                    Debug.Log("Add AddMoney");
                }
            }
        }
    }

    // initialize all dungeons
    private void InitDungeons()
    {
        // InitDungeons rebuilds both dungeon lists from the table.
        Debug.Log("BattleMoviceController ----- InitDungeons Clear normalDungeonCollections -----");
        // Both lists are emptied before refilling, so calling this again does not duplicate
        // collections.
        Obj_MyselfPlayer.GetMe().normalDungeonCollections.Clear();
        Obj_MyselfPlayer.GetMe().activityDungeonCollections.Clear();

        // 初始化dungeon，设置普通和活动副本
        System.Collections.Hashtable collections = TableManager.GetDungeoncollection();
        // The lists are filled in Hashtable enumeration order, which is not sorted by ID.
        foreach (System.Collections.DictionaryEntry entry in collections)
        {
            DungeonCollection dc = new DungeonCollection((int)entry.Key);
            // Only the type at index 0 of a collection's table row decides its list; anything not
            // NORMAL goes to the activity list.
            if (dc.tblDungeon.GetDungeonTypebyIndex(0) == (int)DungeonType.NORMAL)
            {
                Obj_MyselfPlayer.GetMe().normalDungeonCollections.Add(dc);
            }
            else
            {
                Obj_MyselfPlayer.GetMe().activityDungeonCollections.Add(dc);
            }
        }
    }

    // 对话相关
    private void TalkingIn()
    {
        // TalkingIn starts the dialog from step currentSetp, which TalkingOut has reset to 0.
        stateTime = 0.0f;
        talkingDialog.SetActive(true);
        forwardSprite.gameObject.SetActive(false);
        // The step shown is the value left by TalkingOut, which is 0 for every dialog.
        beginTalkingdialog(currentSetp);
    }

    void TalkingTick(float dt)
    {
        // There is no per-line input here; a line changes only when talkingTime has passed.
        stateTime += dt;

        if (stateTime > talkingTime)
        {
            coutinueTalking();
        }
    }

    void TalkingOut()
    {
        // Resetting here makes the next dialog, such as the end dialog after a begin dialog, start
        // from its first line.
        currentSetp = 0;
        currentDialogID = -1;
        currentDialogState = TalkingDialog.None;

        talkingDialog.SetActive(false);
    }

    /// <summary>
    /// The current line index within the dialog row; coutinueTalking advances it.
    /// </summary>
    private int currentSetp = 0;
    /// <summary>
    /// Destroys the clone named lastDialog, moves to the next line, and restarts the line timer.
    /// </summary>
    private void coutinueTalking()
    {
        // The old clone is found by the name that beginTalkingdialog gives it. Unity's Destroy is
        // deferred to the end of the frame.
        Destroy(talkingDialog.transform.FindChild("ContentPanel/lastDialog").gameObject);
        currentSetp++;
        beginTalkingdialog(currentSetp);

        // The reset comes after beginTalkingdialog. If that call ended the dialog and entered
        // another state, that state's In has already set stateTime to 0, so this reset changes
        // nothing.
        stateTime = 0.0f;
    }

    /// <summary>
    /// A dialog row holds parallel columns per line: a name ID, a content ID and an appearance ID.
    /// A -1 name with -1 content ends the dialog. A -1 name with content makes the player's team
    /// leader the speaker. Any other name shows that name with the row's own appearance portrait.
    /// </summary>
    private void beginTalkingdialog(int step)
    {
        Debug.Log("currentDialogID: " + currentDialogID);
        // currentDialogID must not be -1 here; every caller sets it from a dungeon table lookup
        // before entering TALKING_STATE.
        Tab_Normaldialog dialog = TableManager.GetNormaldialogByID(currentDialogID);
        int dialogNameID = dialog.GetDialognamebyIndex(step);
        // Name ID -1 covers two cases: the end of the dialog, or a line spoken by the team leader.
        if (dialogNameID == -1)
        {
            int dialogContentID = dialog.GetDialogcontentbyIndex(step);
            if (dialogContentID == -1)
            {
                // None matches no case, so no state change happens on this path.
                switch (currentDialogState)
                {
                    case TalkingDialog.First_Battle_Begin:
                    case TalkingDialog.Second_Battle_Begin:
                    case TalkingDialog.Third_Battle_Begin:
                        FSMManager.Instance.EnterState(StateID.FORWARD_STATE);
                        break;
                    case TalkingDialog.First_Battle_End:
                    case TalkingDialog.Second_Battle_End:
                    case TalkingDialog.Third_Battle_End:
                        FSMManager.Instance.EnterState(StateID.SHOWCMD_STATE);
                        break;
                }
            }
            else
            {
                // A value of -1 means no team leader, so only a log is written and the panel keeps
                // its previous text.
                long ID = Obj_MyselfPlayer.GetMe().GetTeamLeaderCardID(); 
                if (ID != -1)
                {
                    // The leader's card is matched by cardID. Its templateID leads to the card
                    // table's Appearance, which supplies both the name and the portrait.
                    foreach (UserCardItem item in Obj_MyselfPlayer.GetMe().cardBagList)
                    {
                        if (item.cardID == ID)
                        {
                            // This path repeats the display steps of the named-speaker branch
                            // below.
                            int appearanceID = TableManager.GetCardByID(item.templateID).Appearance;
                            string name=LanguageManger.GetWords(TableManager.GetAppearanceByID(appearanceID).Name);
                            talkingDialog.transform.FindChild("ContentPanel/Name/LabelName").GetComponent<UILabel>().text = name;
                            UITexture texture = talkingDialog.transform.FindChild("AvatarPanel/Avatar").GetComponent<UITexture>();
                            AtlasManager.Instance.SetStoryAvatarTexture(texture, TableManager.GetAppearanceByID(appearanceID).FullscreenIcon);
                            texture.MakePixelPerfect();
                            // MakePixelPerfect sets the portrait to its native size, and this then
                            // shrinks it to 80%; a scale of 512 becomes 409.6.
                            texture.cachedTransform.transform.localScale =
                                   new Vector3(texture.cachedTransform.transform.localScale.x * 0.8f,
                                               texture.cachedTransform.transform.localScale.y * 0.8f, 1f);
                            string dialogContent = LanguageManger.GetWords(dialogContentID);
                            GameObject text2 = talkingDialog.transform.FindChild("ContentPanel/LabelContent").gameObject;
                            text2.GetComponent<UILabel>().text = string.Empty;
                            // The template label is emptied and cloned, and the clone gets the
                            // TypewriterEffect and the text. The template itself stays blank and
                            // is reused for every line.
                            GameObject obj = Instantiate(text2) as GameObject;
                            obj.transform.parent = text2.transform.parent;
                            obj.transform.localPosition = text2.transform.localPosition;
                            obj.transform.localScale = text2.transform.localScale;
                            obj.AddComponent<TypewriterEffect>();
                            // coutinueTalking finds and destroys the clone by this name before the
                            // next line is shown.
                            obj.name = "lastDialog";
                            obj.GetComponent<UILabel>().text = dialogContent;
                        }
                    }
                }
                else
                {
                    UnityEngine.Debug.Log("Teamleader is missing@_@!!!");
                }
            }
        }
        else
        {
            // A speaker named in the table: the name ID gives the label, and the same step's
            // appearance column gives the portrait.
            string name = LanguageManger.GetWords(dialogNameID);
            talkingDialog.transform.FindChild("ContentPanel/Name/LabelName").GetComponent<UILabel>().text = name;
            // This column holds an appearance ID that is passed straight to GetAppearanceByID.
            int appearanceID = dialog.GetDialogcardidbyIndex(step);
            UITexture texture = talkingDialog.transform.FindChild("AvatarPanel/Avatar").GetComponent<UITexture>();
            AtlasManager.Instance.SetStoryAvatarTexture(texture, TableManager.GetAppearanceByID(appearanceID).FullscreenIcon);
            texture.MakePixelPerfect();
            texture.cachedTransform.transform.localScale =
                   new Vector3(texture.cachedTransform.transform.localScale.x * 0.8f,
                               texture.cachedTransform.transform.localScale.y * 0.8f, 1f);
            string dialogContent = LanguageManger.GetWords(dialog.GetDialogcontentbyIndex(step));
            GameObject text2 = talkingDialog.transform.FindChild("ContentPanel/LabelContent").gameObject;
            text2.GetComponent<UILabel>().text = string.Empty;
            GameObject obj = Instantiate(text2) as GameObject;
            obj.transform.parent = text2.transform.parent;
            obj.transform.localPosition = text2.transform.localPosition;
            obj.transform.localScale = text2.transform.localScale;
            obj.AddComponent<TypewriterEffect>();
            obj.name = "lastDialog";
            obj.GetComponent<UILabel>().text = dialogContent;
        }
    }

    // 战斗动画，开始
    private void ForwardIn()
    {
        // ForwardIn starts the march forward: the player's cards move, the go sound plays and the
        // background scrolls.
        stateTime = 0.0f;

        // 设置卡牌
        BattleCardManager.GetMe().MoveForwardSelfCard();

        // The acceleration is passed to the sound call alongside the time scale.
        SoundManager.Instance.PlayEffectSound(SoundResource.SoundRes.battle_go.ToString(), true, 0.0f,Obj_MyselfPlayer.GetMe().acceleration);
        forwardSprite.gameObject.SetActive(false);
        // The speed is reapplied at the start of every round's march.
        SetBattleAccelerate(Obj_MyselfPlayer.GetMe().acceleration);
        Debug.Log("ForwardIn");
    }
    // 回合内的战斗推进过程
    private void ForwardTick(float dt)
    {
        // ForwardTick scrolls the background each frame until forwardTime has passed.
        stateTime += dt;
        MoveBackground(dt);
        // At 2.1 scaled seconds the cards are treated as having met the enemy.
        if (stateTime >= forwardTime)
        {
            // enter next state
            FSMManager.Instance.EnterState(StateID.SEEENEMY_STATE);
        }

    }

    // 战斗动画，退出
    private void ForwardOut()
    {
        // Stops the cards' forward movement and the go sound that ForwardIn started.
        BattleCardManager.GetMe().StopMoveSelfCard();
        // Only the component is enabled; its GameObject was deactivated in ForwardIn, so the
        // sprite stays hidden until WaitingCmdIn activates it.
        forwardSprite.enabled = true;
        SoundManager.Instance.StopSound(SoundResource.SoundRes.battle_go.ToString());
        Debug.Log("ForwardOut");
    }

    public void MoveBackground(float dt)
    {
        battleScenario.Move(dt);
    }

    // 战斗动画，交战看到敌人
    private void SeeEnemyIn()
    {
        // SeeEnemyIn shows the enemies. It runs once per round, after setBattleData has loaded
        // that round's troopData and battleRound.
        stateTime = 0.0f;

        Debug.Log("List<TroopMember> " + troopData.otherMembers.Count);

        // The skill list is rebuilt the same way as in PerpareIn, because battleRound is replaced
        // for each new round.
        BattleCardManager.GetMe().CardSkillList.Clear();
        foreach (BattleTurn turn in battleRound.battleTurns)
        {
            foreach (BattleStep step in turn.battleSteps)
            {
                foreach (StepAction action in step.attacks)
                {
                    if (action.skillID != -1)
                    {
                        BattleCardManager.GetMe().CardSkillList.Add(action.skillID);
                    }
                }

                foreach (StepAction action in step.behits)
                {
                    if (action.skillID != -1)
                    {
                        BattleCardManager.GetMe().CardSkillList.Add(action.skillID);
                    }
                }
            }
        }
        // Enemy cards are created before the player's card skills are reset and the enemies are
        // shown; ShowCmdOut destroys them at round end.
        BattleCardManager.GetMe().CreateOtherCards(troopData.otherMembers);
        BattleCardManager.GetMe().ResetSelfCardSkill();
        BattleCardManager.GetMe().ShowOtherCards();

        // Plays the boss sound when the last round (roundCount 3) begins.
        if (roundCount == 3)  // battle end
        {
            SoundManager.Instance.PlayEffectSound(SoundResource.SoundRes.battle_boss.ToString(), false, 0.0f, Obj_MyselfPlayer.GetMe().acceleration);
        }

        // Names are shown only until BattleIn hides them in favour of HP bars.
        BattleCardManager.GetMe().SetSelfSlotNameVisible(true);
        BattleCardManager.GetMe().SetOtherSlotNameVisible(true);

        Debug.Log("SeeEnemyIn");
    }
    /// <summary>
    /// After meetTime the round banner is shown.
    /// </summary>
    private void SeeEnemyTick(float dt)
    {
        stateTime += dt;

        if (stateTime >= meetTime)
        {
            FSMManager.Instance.EnterState(StateID.SHOWROUND_STATE);
        }
    }
    /// <summary>
    /// Only logs; the see-enemy state has no cleanup.
    /// </summary>
    private void SeeEnemyOut()
    {

        Debug.Log("SeeEnemyOut");
    }


    // 回合标志
    private void ShowRoundIn()
    {
        // ShowRoundIn shows the banner for the current roundCount.
        stateTime = 0.0f;
        ShowRoundTip(roundCount);
        Debug.Log("ShowRoundIn");
    }
    private void ShowRoundTick(float dt)
    {
        // The banner stays for tipsTime scaled seconds before the fight steps start.
        stateTime += dt;
        if (stateTime >= tipsTime)
        {
            // enter next state
            FSMManager.Instance.EnterState(StateID.BATTLE_STATE);
        }
    }
    private void ShowRoundOut()
    {

        Debug.Log("ShowRoundOut");
    }

    // 第round-1回合
    public void ShowRoundTip(int round)
    {
        // ShowRoundTip plays the phase sound and the round banner. PVP and domination always show
        // zi_jueshengzhan. Other battles pick by round: 1 gives zi_zaoyuzhan, 2 gives
        // zi_gongjianzhan and 3 gives zi_jueshengzhan. Any other round gets only the sound.
        SoundManager.Instance.PlayEffectSound(SoundResource.SoundRes.battle_phase.ToString(),Obj_MyselfPlayer.GetMe().acceleration);
        // Gongfu battles are not caught by these early returns; with roundCount 3 they reach the
        // round-3 case and get the same sprite.
        if (Obj_MyselfPlayer.GetMe().isPVPBattle)
        {
            roundTip.SetActive(true);
            roundTip.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f); ;
            roundTip.transform.FindChild("Num").GetComponent<UISprite>().spriteName = "zi_jueshengzhan";
            roundTip.GetComponent<Animation>().Play();
            return;
        }
        if (Obj_MyselfPlayer.GetMe().isDominationBattle)
        {
            roundTip.SetActive(true);
            roundTip.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f); ;
            roundTip.transform.FindChild("Num").GetComponent<UISprite>().spriteName = "zi_jueshengzhan";
            roundTip.GetComponent<Animation>().Play();
            return;
        }
        // Each branch moves the tip to the origin, sets the Num sprite and replays the Animation
        // on roundTip.
        if (round == 1)
        {
            roundTip.SetActive(true);
            roundTip.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f); ;
            roundTip.transform.FindChild("Num").GetComponent<UISprite>().spriteName = "zi_zaoyuzhan";
            roundTip.GetComponent<Animation>().Play();
        }
        else if (round == 2)
        {
            roundTip.SetActive(true);
            roundTip.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f); ;
            roundTip.transform.FindChild("Num").GetComponent<UISprite>().spriteName = "zi_gongjianzhan";
            roundTip.GetComponent<Animation>().Play();

        }
        else if (round == 3)
        {
            roundTip.SetActive(true);
            roundTip.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f); ;
            roundTip.transform.FindChild("Num").GetComponent<UISprite>().spriteName = "zi_jueshengzhan";
            roundTip.GetComponent<Animation>().Play();
        }

    }

    /// <summary>
    /// Shared by every state: each In sets it to 0 and each Tick adds scaled dt, so it measures
    /// only the current phase.
    /// </summary>
    private float stateTime = 0.0f;

    // 战斗动画，进入
    private void BattleIn()
    {
        // BattleIn switches the cards from name display to combat display before the first step
        // plays.
        stateTime = 0.0f;

        // 显示出雨滴戳，隐藏名字
        BattleCardManager.GetMe().SetSelfHpBarVisible(true);
        // ShowCmdOut hides the enemy HP bars again, and WaitingCmdIn hides the player's.
        BattleCardManager.GetMe().SetOtherHpBarVisible(true);
        BattleCardManager.GetMe().SetSelfSlotBgVisible(true);
        BattleCardManager.GetMe().SetSelfSlotNameVisible(false);
        BattleCardManager.GetMe().SetOtherSlotBgVisible(true);
        BattleCardManager.GetMe().SetOtherSlotNameVisible(false);
        Debug.Log("BattleIn");
    }

    /// <summary>
    /// BattleTick gates the step sequence. With no step running, it plays the next one at once.
    /// With a step running, it waits until none of the hit cards reports inBehitAction, then clears
    /// the step and plays the next in the same frame.
    /// </summary>
    private void BattleTick(float dt)
    {
        // Set when the next step may start.
        bool hasEntered = false;
        if (curAttackCard != null)
        {
            // Only the hit cards are checked, not the attacker. A step with no hit targets counts
            // as finished on the next tick.
            Dictionary<BattleCard, BeHitBag>.KeyCollection keys = curActionBag.behitMap.Keys;
            bool hasOneValid = true;
            foreach (BattleCard card in keys)
            {
                if (card.inBehitAction)
                {
                    hasOneValid = false;
                    break;
                }
            }

            // The name means every target has finished, not that one target has.
            if (hasOneValid)    // 角色从退到原位
            {
                curAttackCard = null;
                curActionBag = null;
                stateTime = 0.0f;
                hasEntered = true;
            }
        }
        else
        {
            // The first tick of each round lands here, because ResetPlayer and the initial field
            // values leave curAttackCard null.
            hasEntered = true;
        }

        // DoPlayOneStep either starts an attack, skips a broken step, or ends the round by
        // entering another state.
        if (hasEntered)
        {
            DoPlayOneStep();
        }
    }

    private void BattleOut()
    {
        Debug.Log("BattleOut");
    }
    // 战斗一步
    public void DoPlayOneStep()
    {
        // DoPlayOneStep advances the cursor by one step per call. With two turns of 3 and 1 steps,
        // calls play (0,0), (0,1) and (0,2). The fourth call sees step 3 past the end, moves to
        // turn 1 and recurses to play (1,0). The next call recurses into the round-end branch.
        if (battleRound == null)
        {
            Debug.Log("DoPlayOneStep(), battleRound == null");
            return;
        }

        Debug.Log("DoPlayOneStep(), turnCount = " + this.turnCount + ", stepCount = " + this.stepCount);

        // 没播完
        if (turnCount < battleRound.battleTurns.Count)
        {
            // Turns with no steps are passed over by the recursion below without waiting a frame.
            if (stepCount < battleRound.battleTurns[turnCount].battleSteps.Count)   // 当前回合没播完
            {
                // A step is expected to hold exactly one attacker in attacks and any number of
                // targets in behits.
                BattleStep battleStep = battleRound.battleTurns[turnCount].battleSteps[stepCount];

                BattleCard attackCard = null;

                AttackBag att = new AttackBag();
                // A step with no attacker, or whose attacker's slot holds no card, is skipped:
                // stepCount advances and curAttackCard stays null, so the next BattleTick tries
                // the following step.
                if (battleStep.attacks.Count > 0)
                {
                    // Only the first attack entry is used; extra entries are logged as errors just
                    // below.
                    StepAction attackaction = battleStep.attacks[0];
                    attackCard = BattleCardManager.GetMe().FindCardBySlotIndex(attackaction.slotIndex);
                    if (attackCard != null)
                    {
                        Debug.Log("Attack, slotindex: " + attackaction.slotIndex + ", CardID: " + attackCard.cardID + ", SkillID: " + attackaction.skillID);

                        att.skillID = attackaction.skillID;
                        att.curHp = attackaction.curHp;
                        att.loverIdx = attackaction.hetiIndex;
                        if (attackaction.buff != null && attackaction.buff.Count != 0)
                        {
                            foreach (BuffInfo buf in attackaction.buff)
                            {
                                att.attackBuffs.Add(buf);
                            }
                        }
                    }
                    else
                    {
                        Debug.LogError("DoPlayOneStep(), can not find attack card! " + attackaction.slotIndex);
                        this.stepCount++;
                        return;
                    }
                }
                else
                {
                    // Skipping here keeps the round moving instead of stalling in the battle
                    // state.
                    Debug.LogError("DoPlayOneStep(), no attack card !");
                    this.stepCount++;
                    return;
                }

                // Only the first attack entry is played; the others are reported here and then
                // ignored.
                if (battleStep.attacks.Count > 1)
                {
                    Debug.LogError("DoPlayOneStep(), attack card more then one ! " + battleStep.attacks.Count);
                }

                // The map is keyed by card, so two hit entries for the same slot in one step would
                // make Dictionary.Add throw.
                Dictionary<BattleCard, BeHitBag> beHitMap = new Dictionary<BattleCard, BeHitBag>();

                // Hit entries whose slot has no card are left out without a log.
                foreach (StepAction behit in battleStep.behits)
                {
                    BeHitBag behitbag = new BeHitBag();
                    BattleCard card = BattleCardManager.GetMe().FindCardBySlotIndex(behit.slotIndex);
                    // Each target's damage, remaining HP, crit flag and buffs are copied into its
                    // own bag.
                    if (card != null)
                    {
                        Debug.Log("Behit, slotindex: " + behit.slotIndex + ", CardID: " + card.cardID + ", attackHp: " + behit.attackHp);
                        behitbag.behitValue = behit.attackHp;
                        behitbag.curHp = behit.curHp;
                        behitbag.isCrit = behit.isStorm;
                        if (behit.buff != null && behit.buff.Count != 0)
                        {
                            foreach (BuffInfo buf in behit.buff)
                            {
                                behitbag.behitBuffs.Add(buf);
                            }
                        }
                        // Same-card keys would fail here, as noted where the map is created.
                        beHitMap.Add(card, behitbag);
                    }
                }

                // The attack and its targets travel together, so the attacking card gets
                // everything needed for the step in one object.
                ActionBag actionbag = new ActionBag();
                actionbag.attackBag = att;
                actionbag.behitMap = beHitMap;

                // Set before DoAttack so that BattleTick watches this step's targets from the next
                // frame.
                curAttackCard = attackCard;
                curActionBag = actionbag;

                // attackCard cannot be null here, because every null case returned earlier.
                attackCard.DoAttack(actionbag);

                // The cursor moves as soon as the attack starts; the wait for its animation
                // happens in BattleTick.
                stepCount++;

            }
            else   // 当前场次结束
            {
                // The step cursor restarts for the next turn, and the recursion continues without
                // waiting for a tick.
                stepCount = 0;
                turnCount++;
                DoPlayOneStep();
            }
        }
        else   // 回合结束
        {

            // At round end, PVP, domination and Gongfu go straight to the result phase. Other
            // battles look up an end dialog whose index is roundCount minus 1, so rounds 1, 2 and
            // 3 use indexes 0, 1 and 2.
            if (Obj_MyselfPlayer.GetMe().isPVPBattle || Obj_MyselfPlayer.GetMe().isDominationBattle || Obj_MyselfPlayer.GetMe().bInGongfu)  // 如果是pvp跳转
            {
                FSMManager.Instance.EnterState(StateID.SHOWCMD_STATE);
            }
            else
            {
                // check talking index
                int index = -1;

                // Any roundCount outside 1 to 3 leaves the index at -1, so no dialog plays.
                if (roundCount == 1)
                {
                    double result = 0.0;
                    Debug.Log("result: " + result);
                    index = (int)Math.Floor(result);
                }
                else if (roundCount == 2)
                {
                    double result = 1.0;
                    Debug.Log("result: " + result);
                    index = (int)Math.Floor(result);
                }
                else if (roundCount == 3)
                {
                    double result = 2.0;
                    Debug.Log("result: " + result);
                    index = (int)Math.Floor(result);
                }
                Debug.Log("talking index: " + index);

                // The lookup uses the player's current dungeon table row, which setBattleData may
                // have replaced for a last battle.
                if (index != -1)
                {
                    currentDialogID = Obj_MyselfPlayer.GetMe().curDungeon.tblDungeonDetail.GetDungeonDialogEndbyIndex(index);
                }
                else
                {
                    currentDialogID = -1;
                }

                // The End value chosen here later makes beginTalkingdialog continue to
                // SHOWCMD_STATE.
                if (currentDialogID != -1)
                {
                    if (roundCount == 1)
                    {
                        currentDialogState = TalkingDialog.First_Battle_End;
                    }
                    else if (roundCount == 2)
                    {
                        currentDialogState = TalkingDialog.Second_Battle_End;
                    }
                    else if (roundCount == 3)
                    {
                        currentDialogState = TalkingDialog.Third_Battle_End;
                    }
                    FSMManager.Instance.EnterState(StateID.TALKING_STATE);
                }
                else
                {
                    FSMManager.Instance.EnterState(StateID.SHOWCMD_STATE);
                }
            }
        }
    }

    // 战斗结束
    private void ShowCmdIn()
    {
        // ShowCmdIn starts the pause after a round and clears the player's buffs.
        stateTime = 0.0f;
        BattleCardManager.GetMe().DestrorySelfBuff();

        Debug.Log("ShowCmdIn");
    }
    /// <summary>
    /// After trophyTime, the fight ends if round 3 is done or the round was lost; otherwise the
    /// player waits for the next round. For example, a normal battle won in round 1 goes to
    /// WAITINGCMD_STATE, while any round-3 or lost round goes to WIN_STATE.
    /// </summary>
    private void ShowCmdTick(float dt)
    {
        // The pause lasts trophyTime scaled seconds.
        stateTime += dt;
        // show banner
        if (stateTime >= trophyTime)
        {
            // enter next state
            if (roundCount >= 3 || !battleData.isWin)
            {
                // WIN_STATE handles both outcomes; ShowWin checks isWin itself.
                FSMManager.Instance.EnterState(StateID.WIN_STATE); 
            }
            else
            {
                FSMManager.Instance.EnterState(StateID.WAITINGCMD_STATE);
            }
        }
    }
    /// <summary>
    /// ShowCmdOut clears the enemy side whichever state follows.
    /// </summary>
    private void ShowCmdOut()
    {
        // Card state is checked before the enemy cards are destroyed.
        BattleCardManager.GetMe().CheckAllCardState();
        BattleCardManager.GetMe().DestroyOtherCard();
        BattleCardManager.GetMe().SetOtherHpBarVisible(false);

        Debug.Log("ShowCmdOut");
    }

    // 等待用户操作，进入下一回合
    private void WaitingCmdIn()
    {
        // WaitingCmdIn sets the player's side back to rest between rounds.
        stateTime = 0.0f;
        // The forward prompt is shown only in manual mode; in auto mode WaitingCmdTick presses
        // forward itself.
        if (!Obj_MyselfPlayer.GetMe().autoMove)
        {
            forwardSprite.gameObject.SetActive(true);
        }
        // z -5 places the prompt in front of the cards.
        forwardSprite.transform.localPosition = new Vector3(0f, 0f, -5f);
        BattleCardManager.GetMe().SetSlotFrameVisible(BattleCamp.SELF, true);
        BattleCardManager.GetMe().SetSelfHpBarVisible(false);
        BattleCardManager.GetMe().SetSelfSlotBgVisible(false);
        BattleCardManager.GetMe().SetSelfSlotNameVisible(false);
        BattleCardManager.GetMe().DestrorySelfBuff();
        BattleCardManager.GetMe().ShowSelfDeadCard();

        Debug.Log("WaitingCmdIn");
    }
    /// <summary>
    /// WaitingCmdTick keeps the between-rounds wait running and, in auto mode, presses forward for
    /// the player.
    /// </summary>
    private void WaitingCmdTick(float dt)
    {
        // Timing here is in scaled seconds.
        stateTime += dt;
        if (stateTime > 0.2f && Obj_MyselfPlayer.GetMe().autoMove)
        {
            // With autoMove on, this fires every frame after 0.2s; the 3-second debounce in
            // OnForwardBtnPressed keeps it to one request every 3 seconds while no reply has
            // moved play on, so a failed request is sent again.
            OnForwardBtnPressed();
        }

        // stateTime goes back to 0 after 100 scaled seconds; in auto mode this only delays the
        // next check by 0.2 s.
        if (stateTime > 100.0f)
        {
            stateTime = 0.0f;
        }
    }
    private void WaitingCmdOut()
    {

        Debug.Log("WaitingCmdOut");
    }

    #region FSM Button Event
    // 点击进入下一回合
    public void OnForwardBtnPressed()
    {
        // Debounce: any press within 3 real-time seconds of the last sent one is dropped. Real
        // time is used so the window does not shrink when Time.timeScale is 2.6 or grow when it
        // is 0.
        if (Time.realtimeSinceStartup - realTimeCounter < 3)
        {
            // realTimeCounter starts at 0, so a press in the first 3 real seconds after app start
            // is also dropped.
            return;
        }

        // The timestamp is taken before the request, so a press blocks the next one whether or not
        // the server later replies.
        realTimeCounter = Time.realtimeSinceStartup;

        // In guide mode, statistics counters Btn20 and Btn21 count presses in rounds 1 and 2;
        // other rounds are not counted.
        if (GameManager.Instance.isGuideMode())
        {
            switch (roundCount)
            {
                case 1:
                    PlayerPrefsX.StatisticsIncrease("Btn" + 20);
                    break;
                case 2:
                    PlayerPrefsX.StatisticsIncrease("Btn" + 21);
                    break;
            }
        }

        // Card state is updated before the request goes out.
        BattleCardManager.GetMe().UpdateCardState();
        // This asks for round roundCount plus 1 (round 2 when roundCount is 1). roundCount itself
        // changes only in the callback, so repeated presses ask for the same round.
        card.net.NetworkSender.Instance().AskBattleData(OnAskContinueBattleRet, roundCount + 1, Obj_MyselfPlayer.GetMe().curDungeon.dungeonID);
    }

    /// <summary>
    /// OnAskContinueBattleRet handles the server's reply to the next-round request.
    /// </summary>
    public void OnAskContinueBattleRet(bool isSucceed)
    {
        // On success the new round's data is expected in Obj_MyselfPlayer.battleData, which
        // ResetPlayer reads through setBattleData.
        if (isSucceed)
        {
            // Incremented before ResetPlayer, which picks the begin dialog and banner from the new
            // value.
            roundCount++;
            ResetPlayer();
        }
        else
        {
            // On failure the state stays WAITINGCMD_STATE; in manual mode the player has to press
            // forward again.
            Debug.LogError("OnAskContinueBattleRet(), isSucceed = false");
        }
    }

    /// <summary>
    /// ResetPlayer starts the next round without reloading the scene. It clears the running step
    /// and the cursor, reloads the round data, resets the surviving player cards, and then enters
    /// either the begin dialog or forward.
    /// </summary>
    public void ResetPlayer()
    {
        // A leftover step from the last round would otherwise make BattleTick wait on cards that
        // ShowCmdOut has already destroyed.
        curAttackCard = null;
        curActionBag = null;
        stateTime = 0.0f;
        // This must happen before BATTLE_STATE, because DoPlayOneStep indexes battleTurns with
        // these values.
        turnCount = 0;
        stepCount = 0;

        // The revive count restarts for each round, as it does in InitPlayer.
        Obj_MyselfPlayer.GetMe().reviveCount = 0;

        // 设置battle信息
        setBattleData();

        // This undoes the frames, backgrounds and names that WaitingCmdIn and earlier states
        // turned on.
        BattleCardManager.GetMe().SetSlotFrameVisible(BattleCamp.SELF, false);
        // Only cards that have not been killed are reset.
        BattleCardManager.GetMe().ResetSelfCard();   // 把没阵亡的卡重置
        BattleCardManager.GetMe().SetSelfSlotBgVisible(false);
        BattleCardManager.GetMe().SetSelfSlotNameVisible(false);
        BattleCardManager.GetMe().SetOtherSlotBgVisible(false);
        BattleCardManager.GetMe().SetOtherSlotNameVisible(false);

        // PVP, domination and Gongfu skip begin dialogs between rounds.
        if (Obj_MyselfPlayer.GetMe().isPVPBattle || Obj_MyselfPlayer.GetMe().isDominationBattle || Obj_MyselfPlayer.GetMe().bInGongfu)  // 如果是pvp跳转
        {

            FSMManager.Instance.EnterState(StateID.FORWARD_STATE);
        }
        else
        {
            // Round 2 uses begin index 1 and round 3 uses index 2. Any other round keeps -1 and
            // goes straight to forward.
            int index = -1;

            // Round 1's begin dialog is handled only by PerpareTick.
            if (roundCount == 2)
            {
                double result = 1.0;
                index = (int)Math.Floor(result);
            }
            else if (roundCount == 3)
            {
                double result = 2.0;
                index = (int)Math.Floor(result);
            }

            // A table result of -1 also means no dialog.
            if (index != -1)
            {
                currentDialogID = Obj_MyselfPlayer.GetMe().curDungeon.tblDungeonDetail.GetDungeonDialogBeginbyIndex(index);
            }
            else
            {
                currentDialogID = -1;
            }

            // The Begin value set here later makes beginTalkingdialog continue to FORWARD_STATE.
            if (currentDialogID != -1)
            {
                if (roundCount == 2)
                {
                    currentDialogState = TalkingDialog.Second_Battle_Begin;
                }
                else if (roundCount == 3)
                {
                    currentDialogState = TalkingDialog.Third_Battle_Begin;
                }
                FSMManager.Instance.EnterState(StateID.TALKING_STATE);
            }
            else
            {
                FSMManager.Instance.EnterState(StateID.FORWARD_STATE);
            }
        }
    }
    #endregion FSM Button Event

    //战斗胜利
    private void WinIn()
    {
        // WinIn shows the result for both wins and losses.
        this.stateTime = 0.0f;
        ShowWin();
        UnityEngine.Debug.Log("WinIn");

    }
    /// <summary>
    /// WinTick holds the result for showResultTime, then moves to the finish state.
    /// </summary>
    private void WinTick(float dt)
    {
        this.stateTime += dt;

        // ShowWin has already set timeScale to 1, so these 2.2 s pass in real time unless the game
        // is paused.
        if (this.stateTime > this.showResultTime)
        {
            // enter next state
            FSMManager.Instance.EnterState(StateID.BATTLEFINISH_STATE);
        }
    }
    /// <summary>
    /// Only logs; the win state has no cleanup.
    /// </summary>
    private void WinOut()
    {
        UnityEngine.Debug.Log("WinOut");
    }

    //显示胜利标志
    public void ShowWin()
    {
        // ShowWin clears buffs and the borrowed friend card, turns speed back to normal, and opens
        // the result panel with the battle's outcome.
        BattleCardManager.GetMe().DestrorySelfBuff();
        Obj_MyselfPlayer.GetMe().RemoveFriendFromBattleArray();
        // The speed button is hidden so the speed cannot change while the result is on screen.
        accelerate.SetActive(false);
        // The result screen always runs at normal speed, whatever speed the fight used.
        Time.timeScale = 1f;
        // Marks the stored battle data as played.
        Obj_MyselfPlayer.GetMe().battleData.isPlayed = true;
        // The two branches differ only in the sound and in the flag passed to ShowResult.
        if (!Obj_MyselfPlayer.GetMe().battleData.isWin)
        {
            SoundManager.Instance.PlayEffectSound(SoundResource.SoundRes.lose.ToString());
            battleResult.SetActive(true);
            battleResult.transform.localPosition = new Vector3(0.0f, 0.0f, -50);
            battleResult.GetComponent<BattleResult>().ShowResult(false);
        }
        else
        {
            SoundManager.Instance.PlayEffectSound(SoundResource.SoundRes.win.ToString());
            battleResult.SetActive(true);
            battleResult.transform.localPosition = new Vector3(0.0f, 0.0f, -50);
            battleResult.GetComponent<BattleResult>().ShowResult(true);
        }
    }

    // 显示战斗结束页面
    public void ShowBattleResult()
    {
        // ShowBattleResult leaves the battle. A guide battle returns to LoginScene; any other
        // battle asks the server to clear the battle data and goes to MainScene in OnClearDataRet.
        Obj_MyselfPlayer.GetMe().OnBattleEnd();
        // The guide flags are cleared before the scene change, so the next battle is not treated
        // as a guide battle.
        if (Obj_MyselfPlayer.GetMe().isGuideBattle)   // 检测是否是新手引导战斗。如果是访问新的服务器更新Obj_MyselfPlayer.GetMe().curDungeon和DungeonCollection
        {
            // isPlayed is cleared here, unlike the normal path where ShowWin's true value remains.
            Obj_MyselfPlayer.GetMe().battleData.isPlayed = false;
            Obj_MyselfPlayer.GetMe().isGuideBattle = false;
            GuideManager.Instance.FinishedStep(GuideManager.GUIDE_STEP.FIRST_COPY);
            GameManager.Instance.LoadLevel("LoginScene");

        }
        else
        {
            // The scene change waits for this request's callback.
            card.net.NetworkSender.Instance().ClearBattleData(OnClearDataRet, 1);
        }
    }

    /// <summary>
    /// OnClearDataRet ignores isSucceed: it applies any bag and dungeon data carried in battleData
    /// and loads MainScene either way.
    /// </summary>
    public void OnClearDataRet(bool isSucceed)
    {
        // Each block of data is applied only when the battle data contains it.
        if (battleData.pbBagData != null)
        {
            Obj_MyselfPlayer.GetMe().SetUserBagData(battleData.pbBagData);
        }
        if (battleData.pbCopyData != null)
        {
            Obj_MyselfPlayer.GetMe().SetUserDungeonData(battleData.pbCopyData);
        }

        // The player returns to the main scene even if clearing the data failed.
        GameManager.Instance.LoadLevel("MainScene");
    }

    // 战斗结果进入
    private void BattleFinishIn()
    {
        // BattleFinishIn only resets the timer; the cleanup happens in BattleFinishOut.
        stateTime = 0.0f;
        Debug.Log("BattleFinishIn");
    }
    /// <summary>
    /// BattleFinishTick leaves the state machine almost at once: 0.01 scaled seconds is passed on
    /// the first or second tick.
    /// </summary>
    private void BattleFinishTick(float dt)
    {
        // The threshold is tiny, so this state exists only to hand over to QuitState.
        stateTime += dt;

        // 是否结束战斗ui框架由回调界面完成
        if (stateTime >= 0.01f)
        {
            // enter next state
            FSMManager.Instance.QuitState();
        }
    }
    /// <summary>
    /// BattleFinishOut unregisters all ten states and then shows the result.
    /// </summary>
    private void BattleFinishOut()
    {
        Debug.Log("Destroy FSMState!");
        // The states are removed before ShowBattleResult starts the scene change.
        FSMManager.Instance.RemoveState(StateID.PERPARE_STATE);
        FSMManager.Instance.RemoveState(StateID.FORWARD_STATE);
        FSMManager.Instance.RemoveState(StateID.SEEENEMY_STATE);
        FSMManager.Instance.RemoveState(StateID.SHOWROUND_STATE);
        FSMManager.Instance.RemoveState(StateID.BATTLE_STATE);
        FSMManager.Instance.RemoveState(StateID.SHOWCMD_STATE);
        FSMManager.Instance.RemoveState(StateID.WAITINGCMD_STATE);
        FSMManager.Instance.RemoveState(StateID.WIN_STATE);
        FSMManager.Instance.RemoveState(StateID.BATTLEFINISH_STATE);
        FSMManager.Instance.RemoveState(StateID.TALKING_STATE);

        // This either loads LoginScene directly or sends the clear request whose callback loads
        // MainScene.
        ShowBattleResult();
        Debug.Log("BattleFinishOut");
    }

    // 加速按钮
    public void OnAccelerate()
    {
        // OnAccelerate handles the speed button. Below level 5 it shows tip 111 with the text "5"
        // and leaves the speed unchanged. Otherwise it cycles the speed 1, 2, 3, 1.
        if (Obj_MyselfPlayer.GetMe().level < 5)
        {
            // The speed is not changed on this path.
            TipsManager.showMessageByID(111, "5");
        }
        else
        {
            // The first press stops the attention pulse, sets the three parts back to full alpha,
            // and saves the key that InitPlayer checks, so the pulse does not return for this
            // account.
            if (accelerate.transform.FindChild("Bg").gameObject.GetComponent<TweenAlpha>().enabled)
            {
                accelerate.transform.FindChild("Bg").gameObject.GetComponent<TweenAlpha>().enabled = false;
                accelerate.transform.FindChild("Num").gameObject.GetComponent<TweenAlpha>().enabled = false;
                accelerate.transform.FindChild("Multi").gameObject.GetComponent<TweenAlpha>().enabled = false;

                accelerate.transform.FindChild("Bg").gameObject.GetComponent<UISprite>().alpha = 1f;
                accelerate.transform.FindChild("Num").gameObject.GetComponent<UISprite>().alpha = 1f;
                accelerate.transform.FindChild("Multi").gameObject.GetComponent<UISprite>().alpha = 1f;

                // Concatenating the account ID gives the same key string that InitPlayer passes to
                // HasKey.
                PlayerPrefs.SetString("accelerate" + card.PlayerAccount.PlayerAccountManager.Instance().AccountID.ToString(), "true");
            }

            // For example, speed 3 becomes 4 and wraps back to 1 below, which gives a timeScale of
            // 1.0.
            Obj_MyselfPlayer.GetMe().acceleration++;
            // This wrap keeps acceleration within the three values that SetBattleAccelerate maps.
            if (Obj_MyselfPlayer.GetMe().acceleration > 3)
            {
                Obj_MyselfPlayer.GetMe().acceleration = 1;
            }
            // The new speed applies at once and also updates the Num sprite.
            SetBattleAccelerate(Obj_MyselfPlayer.GetMe().acceleration);
        }
    }

    /// <summary>
    /// OnAutoMoveClick toggles between auto and manual forward mode, based on which of the AT and
    /// MT children is currently shown.
    /// </summary>
    private void OnAutoMoveClick()
    {
        //自动前进按钮
        if (!autoMove.transform.FindChild("AT").gameObject.activeSelf || autoMove.transform.FindChild("MT").gameObject.activeSelf)
        {
            // Turning auto on here means WaitingCmdTick starts pressing forward by itself after
            // 0.2 s.
            Obj_MyselfPlayer.GetMe().autoMove = true;

            autoMove.transform.FindChild("AT").gameObject.SetActive(true);
            autoMove.transform.FindChild("MT").gameObject.SetActive(false);
        }
        else if (autoMove.transform.FindChild("AT").gameObject.activeSelf || !autoMove.transform.FindChild("MT").gameObject.activeSelf)
        {
            // This branch is reached only when AT is shown and MT hidden, so together the two
            // branches act as a plain toggle.
            Obj_MyselfPlayer.GetMe().autoMove = false;

            autoMove.transform.FindChild("AT").gameObject.SetActive(false);
            autoMove.transform.FindChild("MT").gameObject.SetActive(true);
        }
    }

    //对象销毁时
    private void OnDestroy()
    {
        // OnDestroy undoes the registrations made in Awake.
        Debug.Log("Who did call this function!!!!!!!!!!");
        FSMManager.Instance.RemoveState(StateID.PERPARE_STATE);
        FSMManager.Instance.RemoveState(StateID.FORWARD_STATE);
        FSMManager.Instance.RemoveState(StateID.SEEENEMY_STATE);
        FSMManager.Instance.RemoveState(StateID.SHOWROUND_STATE);
        FSMManager.Instance.RemoveState(StateID.BATTLE_STATE);
        FSMManager.Instance.RemoveState(StateID.SHOWCMD_STATE);
        FSMManager.Instance.RemoveState(StateID.WAITINGCMD_STATE);
        FSMManager.Instance.RemoveState(StateID.WIN_STATE);
        FSMManager.Instance.RemoveState(StateID.BATTLEFINISH_STATE);
        FSMManager.Instance.RemoveState(StateID.TALKING_STATE);

        // BattleCardManager's own OnDestroy is called explicitly because it is not a component of
        // this object.
        BattleCardManager.GetMe().OnDestroy();
    }
}
#endregion
