// Stand-in for the game server's request handling (the server can't be had): each NetworkSender request gets the reply NetworkReceiver handles for it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using card.net;
using game.message;
using Games.CharacterLogic;
using GCGame.Table;

namespace GameServer
{
    public class Reply
    {
        public int Status = 200;
        public byte[] Body;
        public string Session;
    }

    public class Handlers
    {
        const int GuideFinished = 108, FirstBonus = 10, BonusRate = 10, NamePrice = 20, ScratchPrice = 20, MaxRequests = 20;
        static readonly int[] BonusStars = { 5, 10, 15 };
        static readonly int[] ScratchPrizes = { 0, 8, 28, 58, 188, 588 };
        static readonly int[] ScratchWeights = { 30, 30, 20, 12, 6, 2 };
        static readonly string[] Blocked = { "gm", "admin", "system" };
        static readonly object[][] Products =
        {
            new object[] { 1, "diamond60", "icon_chongzhi1", 60, "6", "60 Diamonds" },
            new object[] { 2, "diamond300", "icon_chongzhi2", 300, "30", "300 Diamonds" },
            new object[] { 3, "diamond980", "icon_chongzhi3", 980, "98", "980 Diamonds" },
            new object[] { 4, "diamond1980", "icon_chongzhi4", 1980, "198", "1980 Diamonds" },
        };

        /// <summary>Gift codes: money, diamonds, card template (0 none), message.</summary>
        static readonly Dictionary<string, object[]> Codes = new Dictionary<string, object[]>
        {
            { "WELCOME", new object[] { 1000, 50, 0, null } },
            { "HERO", new object[] { -1, -1, 1099, "A hero joins your team." } },
            { "THANKS", new object[] { -1, -1, 0, "Thank you for playing." } },
        };

        static readonly HashSet<MessageID> Open = new HashSet<MessageID>
        {
            MessageID.CSAccountLogin, MessageID.CSAccountRegister, MessageID.CSBindIxriniaAccount, MessageID.CSFirstLogin,
            MessageID.CSLogin, MessageID.CSLogin360AuthCode, MessageID.CSGet360UserInfo, MessageID.CSQuickLogin,
            MessageID.CSNormalLogin, MessageID.CSUIDPlayerRegister, MessageID.CSStatistics, MessageID.CSVerify360Charge,
            MessageID.CSVerify91Charge, MessageID.CSVerifyAlipayCharge, MessageID.CSRequest91ProductList,
            MessageID.CSGet360ProductList, MessageID.CSGetAlipayProductList,
        };

        readonly Store store;
        readonly Dictionary<MessageID, Action<byte[]>> table;
        Session session;
        Player me;
        List<byte[]> output;
        string newSession;

        public Handlers(Store store)
        {
            this.store = store;
            table = new Dictionary<MessageID, Action<byte[]>>
            {
                { MessageID.CSADDFriend, ADDFriend }, { MessageID.CSAccountLogin, AccountLogin },
                { MessageID.CSAccountRegister, AccountRegister }, { MessageID.CSAskBattleData, AskBattleData },
                { MessageID.CSAskCardSetList, AskCardSetList }, { MessageID.CSAskDominationTeamID, AskDominationTeamID },
                { MessageID.CSguagualeReward, AskRewardGift }, { MessageID.CSBattleAddBonus, BattleAddBonus },
                { MessageID.CSBattleBonusShow, BattleBonusShow }, { MessageID.CSBattleReward, BattleReward },
                { MessageID.CSBindIxriniaAccount, BindIxriniaAccount }, { MessageID.CSChooseBonus, ChooseBonus },
                { MessageID.CSClearBattleData, ClearBattleData }, { MessageID.CSDominationRank, DominationRank },
                { MessageID.CSFirstLogin, FirstLogin }, { MessageID.CSGMCommand, GMCommand },
                { MessageID.CSGet360ProductList, d => Send(MessageID.SC360ProductList, Fill(new SC360ProductList(), (m, p) => m.AddProduct(p))) },
                { MessageID.CSGet360UserInfo, Get360UserInfo },
                { MessageID.CSGetAlipayProductList, d => Send(MessageID.SCAliProductList, Fill(new SCAliProductList(), (m, p) => m.AddProduct(p))) },
                { MessageID.CSGetPvPPlayerInfoList, GetPvPPlayerInfoList }, { MessageID.CSGetUserInfo, d => SendUserData(true) },
                { MessageID.CSLogin, d => { CSLogin m = Parse<CSLogin>(d); LoginRet(m.AccountId, m.Rmid); } },
                { MessageID.CSLogin360AuthCode, Login360AuthCode }, { MessageID.CSchouka, LotteryCardByMoney },
                { MessageID.CSLotteryCard, LotteryCard },
                { MessageID.CSRequest91ProductList, d => Send(MessageID.SC91ProductList, Fill(new SC91ProductList(), (m, p) => m.AddProduct(p))) },
                { MessageID.CSRequestEnterDomination, RequestEnterDomination }, { MessageID.CSguaguale, RequestGiftResult },
                { MessageID.CSSearchFriendsList, SearchFriendsList }, { MessageID.CSStatistics, d => Send(MessageID.SCTongji, new SCTongji()) },
                { MessageID.CSUIDPlayerRegister, UIDPlayerLogin },
                { MessageID.CSVerify360Charge, d => { SC360VerifyCharge r = new SC360VerifyCharge(); r.SetResult(-1); Send(MessageID.SC360VerifyCharge, r); } },
                { MessageID.CSVerify91Charge, d => { SC91VerifyCharge r = new SC91VerifyCharge(); r.SetResult(-1); Send(MessageID.SC91VerifyCharge, r); } },
                { MessageID.CSVerifyAlipayCharge, d => { SCAliVerifyCharge r = new SCAliVerifyCharge(); r.SetResult(-1); Send(MessageID.SCAliVerifyCharge, r); } },
                { MessageID.CSscode, VertifyActiveCode }, { MessageID.CSAccountBinding, AccountBinding },
                { MessageID.CSAskRandomAssistanceList, AskRandomAssistanceList }, { MessageID.CSBuySth, BuySth },
                { MessageID.CSCreateNewUser, CreateNewUser }, { MessageID.CSGetFriendsList, GetFriendsList },
                { MessageID.CSGetMailList, GetMailList }, { MessageID.CSGetTaskList, GetTaskList },
                { MessageID.CSGuideFinishStep, GuideFinishStep }, { MessageID.CSNormalLogin, NormalLogin },
                { MessageID.CSQuickLogin, QuickLogin }, { MessageID.CSSendChangeName, SendChangeName },
                { MessageID.CSSendFinishTask, SendFinishTask }, { MessageID.CSSendFriendApplyResult, SendFriendApplyResult },
            };
        }

        /// <summary>
        /// One request packet in, one or more reply packets out. A wrong Version header, a request
        /// that needs a logged-in player without a known session, and a body that is not one known
        /// request are HTTP failures whose body names the HttpErrorID.
        /// </summary>
        public Reply Handle(string version, string sessionId, byte[] body)
        {
            lock (store)
            {
                if (version != ClientConfigure.GetClientVersion()) return Fail(HttpErrorID.VERSION_ERROR, 400);
                List<KeyValuePair<MessageID, byte[]>> packets;
                try
                {
                    packets = HTTPPacket.Read(body);
                }
                catch (EndOfStreamException)
                {
                    return Fail(HttpErrorID.NETWORK_ERROR, 400);
                }
                Action<byte[]> handler;
                if (packets.Count != 1 || !table.TryGetValue(packets[0].Key, out handler)) return Fail(HttpErrorID.NETWORK_ERROR, 400);
                store.Sessions.TryGetValue(sessionId ?? string.Empty, out session);
                me = session == null ? null : session.Player;
                if (me == null && !Open.Contains(packets[0].Key)) return Fail(HttpErrorID.PLAYER_ID_ERROR, 401);
                if (me != null) me.Refresh(DateTime.Now);
                output = new List<byte[]>();
                newSession = null;
                try
                {
                    handler(packets[0].Value);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(packets[0].Key + ": " + e);
                    return Fail(HttpErrorID.NETWORK_ERROR, 500);
                }
                Reply reply = new Reply();
                reply.Body = output.SelectMany(p => p).ToArray();
                reply.Session = newSession;
                return reply;
            }
        }

        static Reply Fail(HttpErrorID error, int status)
        {
            Reply reply = new Reply();
            reply.Status = status;
            reply.Body = System.Text.Encoding.UTF8.GetBytes(error.ToString());
            return reply;
        }

        static T Parse<T>(byte[] data) where T : PacketDistributed, new()
        {
            T message = new T();
            message.ParseFrom(data);
            return message;
        }

        void Send(MessageID id, PacketDistributed message)
        {
            output.Add(HTTPPacket.Write(id, message == null ? new byte[0] : message.ToByteArray()));
        }

        void Error(ErrorType type, params int[] param)
        {
            Error((int)type, param);
        }

        void Error(int type, params int[] param)
        {
            SCErrorMsg e = new SCErrorMsg();
            e.SetType(type);
            foreach (int p in param) e.AddMsgParam1(p);
            Send(MessageID.SCErrorMsg, e);
        }

        void Begin(Account account, Player player)
        {
            newSession = store.NewSession(account, player);
            session = store.Sessions[newSession];
            me = player;
            if (me != null) me.Refresh(DateTime.Now);
        }

        /// <summary>Only GetUserInfo hands over an unfinished battle: the client appends its earlier drops on every copy.</summary>
        void SendUserData(bool resume = false)
        {
            SCAskUserData r = new SCAskUserData();
            r.SetBaseData(me.Base(resume));
            r.SetBagData(me.Bag());
            r.SetCopyData(me.Copy());
            Send(MessageID.SCAskUserData, r);
        }

        static T Fill<T>(T message, Action<T, ProductInfo> add)
        {
            foreach (object[] p in Products)
            {
                ProductInfo info = new ProductInfo();
                info.SetGoodsId((int)p[0]);
                info.SetProductId((string)p[1]);
                info.SetGoodsIcon((string)p[2]);
                info.SetGoodsNumber((int)p[3]);
                info.SetGoodsPrice((string)p[4]);
                info.SetGoodsName((string)p[5]);
                info.SetGoodDec((string)p[5]);
                add(message, info);
            }
            return message;
        }

        static IEnumerable<int> Activities()
        {
            return Store.Ids(TableManager.GetActivity());
        }

        // ---- accounts and logins ----

        void AccountLogin(byte[] data)
        {
            CSAccountLogin m = Parse<CSAccountLogin>(data);
            Account a;
            if (!store.Accounts.TryGetValue(Store.Decode(m.AccountName), out a))
            {
                Error(ErrorType.ACCOUNT_LOGIN_NOTFIND);
                return;
            }
            if (a.Password != Store.Decode(m.Password))
            {
                Error(ErrorType.ACCOUNT_LOGIN_PWDERROR);
                return;
            }
            Begin(a, a.Player);
            SCAccountLogin r = new SCAccountLogin();
            r.SetUid(a.Uid);
            r.SetAccountName(AccountInfo.Base64Encode(a.Name));
            r.SetAccountId(a.Player == null ? "-1" : a.Player.Id.ToString());
            Send(MessageID.SCAccountLogin, r);
        }

        /// <summary>The name and password come Base64-encoded twice; a logged-in guest is bound to the new account.</summary>
        void AccountRegister(byte[] data)
        {
            CSAccountRegister m = Parse<CSAccountRegister>(data);
            string name = Store.Decode(Store.Decode(m.AccountName)), password = Store.Decode(Store.Decode(m.Password));
            if (name.Length == 0 || password.Length == 0)
            {
                Error(ErrorType.REGISTER_ERROR_BIL);
                return;
            }
            if (store.Accounts.ContainsKey(name))
            {
                Error(ErrorType.REGISTER_ERROR_2);
                return;
            }
            Account a = store.NewAccount(name, password);
            if (me != null && me.Account == null)
            {
                store.Bind(a, me);
                session.Account = a;
            }
            SCAccountRegister r = new SCAccountRegister();
            r.SetAccountName(AccountInfo.Base64Encode(name));
            r.SetUid(a.Uid);
            if (me != null) r.SetRmid(me.Rmid);
            Send(MessageID.SCAccountRegister, r);
        }

        void AccountBinding(byte[] data)
        {
            CSAccountLogin m = Parse<CSAccountLogin>(data);
            string name = Store.Decode(m.AccountName), password = Store.Decode(m.Password);
            if (name.Length == 0 || password.Length == 0 || me.Account != null)
            {
                Error(ErrorType.BIND_ERR);
                return;
            }
            if (store.Accounts.ContainsKey(name))
            {
                Error(ErrorType.BIND_ALREADY);
                return;
            }
            Account a = store.NewAccount(name, password);
            store.Bind(a, me);
            session.Account = a;
            SCAccountBinding r = new SCAccountBinding();
            r.SetUid(a.Uid);
            Send(MessageID.SCAccountBinding, r);
        }

        void QuickLogin(byte[] data)
        {
            CSQuickLogin m = Parse<CSQuickLogin>(data);
            Player p;
            if (string.IsNullOrEmpty(m.Rmid) || !store.ByRmid.TryGetValue(m.Rmid, out p) || p.Bot) p = store.NewPlayer(m.Rmid, null);
            Begin(p.Account, p);
            SCQuickPlayerLogin r = new SCQuickPlayerLogin();
            r.SetRmid(p.Rmid);
            r.SetAccountId(p.Id.ToString());
            r.SetGuide_finished_step(p.GuideStep);
            foreach (int id in Activities()) r.AddActivities(id);
            Send(MessageID.SCQuickPlayerLogin, r);
        }

        /// <summary>An account id this server has not seen gets a new player under that id (the store is in memory only).</summary>
        void NormalLogin(byte[] data)
        {
            CSNormalLogin m = Parse<CSNormalLogin>(data);
            long id;
            Player p = long.TryParse(m.AccountId, out id) && id > 0 ? store.Find(id) : null;
            if (id <= 0 || (p != null && p.Bot))
            {
                Error(ErrorType.ACCOUNT_ID_ERROR);
                return;
            }
            if (p == null) p = store.NewPlayer(m.Rmid, id);
            Begin(p.Account, p);
            SCPlayerLogin r = new SCPlayerLogin();
            r.SetAccountId(p.Id.ToString());
            r.SetGuide_finished_step(p.GuideStep);
            foreach (int a in Activities()) r.AddActivities(a);
            Send(MessageID.SCPlayerLogin, r);
        }

        /// <summary>The player of a platform user (91 UIN, 360 uid) or of an account's UID, made on first use with the Base64 nickname.</summary>
        void UIDPlayerLogin(byte[] data)
        {
            CSUIDPlayerRegister m = Parse<CSUIDPlayerRegister>(data);
            if (string.IsNullOrEmpty(m.Uid))
            {
                Error(ErrorType.ACCOUNT_ID_ERROR);
                return;
            }
            Account a = store.Accounts.Values.FirstOrDefault(x => x.Uid == m.Uid);
            string key = a != null ? "account:" + a.Uid : m.Platform + ":" + m.Uid;
            Player p;
            if (!store.ByUid.TryGetValue(key, out p))
            {
                p = store.NewPlayer(m.Rmid, null);
                string nick = Store.Decode(m.AccountName);
                if (nick.Length > 0) p.Name = nick;
                store.ByUid[key] = p;
                if (a != null) store.Bind(a, p);
            }
            SCUIDPlayerRegister r = new SCUIDPlayerRegister();
            r.SetRmid(p.Rmid);
            r.SetAccountId(p.Id.ToString());
            Send(MessageID.SCUIDPlayerRegister, r);
        }

        /// <summary>LoginLogic's passport login (withAccount 1: Type set, RetCode 0 ok, 2 no user, 3 bad password) or its quick login.</summary>
        void FirstLogin(byte[] data)
        {
            CSFirstLogin m = Parse<CSFirstLogin>(data);
            if (m.WithAccount != 1)
            {
                LoginRet(m.AccountId, m.Rmid);
                return;
            }
            SCLoginRet r = new SCLoginRet();
            Account a;
            r.SetType(1);
            if (!store.Accounts.TryGetValue(Store.Decode(m.AccountName), out a)) r.SetRetCode(2);
            else if (a.Password != Store.Decode(m.Password)) r.SetRetCode(3);
            else
            {
                if (a.Player == null) store.Bind(a, store.NewPlayer(m.Rmid, null));
                r.SetRetCode(0);
                r.SetAccountId(a.Player.Id);
                r.SetUid(a.Uid);
            }
            Send(MessageID.SCLoginRet, r);
        }

        /// <summary>State 1 marks a player that has not made its character yet.</summary>
        void LoginRet(string accountId, string rmid)
        {
            long id;
            Player p = long.TryParse(accountId, out id) ? store.Find(id) : null;
            if (p != null && p.Bot) p = null;
            if (p == null && !string.IsNullOrEmpty(rmid) && store.ByRmid.TryGetValue(rmid, out p) && p.Bot) p = null;
            if (p == null) p = store.NewPlayer(rmid, null);
            Begin(p.Account, p);
            SCLoginRet r = new SCLoginRet();
            r.SetAccountId(p.Id);
            r.SetRetCode(0);
            r.SetState(p.Cards.Count == 0 ? 1 : 0);
            r.SetRmid(p.Rmid);
            r.SetGuide_finished_step(p.GuideStep);
            if (p.Account != null)
            {
                r.SetUid(p.Account.Uid);
                r.SetUsername(p.Account.Name);
            }
            Send(MessageID.SCLoginRet, r);
        }

        /// <summary>
        /// Mode 2 signs up a passport, mode 1 checks an existing one; either is bound to the logged-in
        /// player when there is one, and needs none (RetCode as in FirstLogin, 1 for bad input or a
        /// passport or player bound elsewhere).
        /// </summary>
        void BindIxriniaAccount(byte[] data)
        {
            CSBindIxriniaAccount m = Parse<CSBindIxriniaAccount>(data);
            string name = Store.Decode(m.AccountName), password = Store.Decode(m.Password);
            Account a = null;
            int code;
            if (name.Length == 0 || password.Length == 0) code = 1;
            else if (m.Mode == 2)
            {
                code = store.Accounts.ContainsKey(name) || (me != null && me.Account != null) ? 1 : 0;
                if (code == 0) a = store.NewAccount(name, password);
            }
            else if (!store.Accounts.TryGetValue(name, out a)) code = 2;
            else if (a.Password != password) code = 3;
            else if (me != null && ((a.Player != null && a.Player != me) || (me.Account != null && me.Account != a))) code = 1;
            else code = 0;
            if (code == 0 && me != null) store.Bind(a, me);
            SCBindAccount r = new SCBindAccount();
            r.SetRetCode(code);
            if (code == 0) r.SetUid(a.Uid);
            Send(MessageID.SCBindAccount, r);
        }

        /// <summary>360's codes can't be checked here: any non-empty code is taken, and it stands for the 360 user.</summary>
        void Login360AuthCode(byte[] data)
        {
            SC360LoginCode r = new SC360LoginCode();
            r.SetSendOk(string.IsNullOrEmpty(Parse<CSLogin360AuthCode>(data).AuthCode) ? 0 : 1);
            Send(MessageID.SC360LoginCode, r);
        }

        void Get360UserInfo(byte[] data)
        {
            string code = Parse<CSLogin360AuthCode>(data).AuthCode;
            SC360UserInfo r = new SC360UserInfo();
            if (!string.IsNullOrEmpty(code))
            {
                r.SetUid(code);
                r.SetNickName("360_" + code);
            }
            r.SetIsOk(string.IsNullOrEmpty(code) ? 0 : 1);
            Send(MessageID.SC360UserInfo, r);
        }

        // ---- the player ----

        /// <summary>The first call gives the starter card (and name); later calls only answer the user data.</summary>
        void CreateNewUser(byte[] data)
        {
            CSCreateNewUser m = Parse<CSCreateNewUser>(data);
            if (TableManager.GetCardByID(m.CardTempletId) == null)
            {
                Error(ErrorType.BATTLE_ERR_CARD_ERR);
                return;
            }
            if (me.Cards.Count == 0)
            {
                store.AddCard(me, m.CardTempletId);
                if (!string.IsNullOrEmpty(m.Name)) me.Name = m.Name;
                store.NewMail(me, 1, null);
            }
            SendUserData();
        }

        /// <summary>
        /// Keeps the step as the last finished one. SCGuide makes the client end the guide, so it
        /// answers only steps from GuideManager.GUIDE_STEP.COPY_END (108) on, where the client's
        /// guide counts as finished; an earlier step is answered with the user data.
        /// </summary>
        void GuideFinishStep(byte[] data)
        {
            me.GuideStep = Parse<CSGuideFinishStep>(data).Step;
            if (me.GuideStep < GuideFinished)
            {
                SendUserData();
                return;
            }
            SCGuide r = new SCGuide();
            r.SetBaseData(me.Base());
            r.SetBagData(me.Bag());
            Send(MessageID.SCGuide, r);
        }

        void AskCardSetList(byte[] data)
        {
            SCCardSet r = new SCCardSet();
            foreach (int template in me.Collected.OrderBy(t => t))
            {
                Tab_Card card = TableManager.GetCardByID(template);
                if (card != null) r.AddCardId(card.Appearance);
            }
            Send(MessageID.SCCardSet, r);
        }

        void SendChangeName(byte[] data)
        {
            string name = (Parse<CSSendChangeName>(data).Name ?? string.Empty).Trim();
            if (name.Length > 0 && store.Players.Values.Any(p => p != me && p.Name == name))
            {
                Error(ErrorType.LOGIN_NAME_SAME);
                return;
            }
            SCChangeName r = new SCChangeName();
            if (name.Length == 0 || Blocked.Any(w => name.ToLowerInvariant().Contains(w))) r.SetType(3);
            else if (me.Dollar < NamePrice) r.SetType(2);
            else
            {
                me.Dollar -= NamePrice;
                me.Name = name;
                r.SetType(1);
            }
            r.SetBaseData(me.Base());
            Send(MessageID.SCChangeName, r);
        }

        /// <summary>1: five more bag places, 2: stamina to full at 50 diamonds per buy of the day, 3: five more friend places.</summary>
        void BuySth(byte[] data)
        {
            int type = Parse<CSBuySth>(data).BuyType;
            int price = type == 2 ? 50 * (me.PowerBuys + 1) : 50;
            if (type < 1 || type > 3) Error(ErrorType.SHOP_ERR);
            else if (type == 1 && me.BagCapacity >= 100) Error(ErrorType.BAG_MAX);
            else if (type == 2 && me.Power >= me.MaxPower) Error(ErrorType.POWER_FULL);
            else if (type == 2 && me.PowerBuys >= 10) Error(ErrorType.SHOP_POWER_TIMES);
            else if (type == 3 && me.FriendMax >= 50) Error(ErrorType.FRIEND_MAX);
            else if (me.Dollar < price) Error(ErrorType.SHOP_DOLLAR);
            else
            {
                me.Dollar -= price;
                if (type == 1) me.BagCapacity += 5;
                else if (type == 3) me.FriendMax += 5;
                else
                {
                    me.Power = me.MaxPower;
                    me.PowerBuys++;
                }
                SCShopRet r = new SCShopRet();
                r.SetResult(0);
                r.SetBaseData(me.Base());
                Send(MessageID.SCShopRet, r);
            }
        }

        void VertifyActiveCode(byte[] data)
        {
            string code = (Parse<CSscode>(data).Scode ?? string.Empty).Trim().ToUpperInvariant();
            object[] gift;
            if (!Codes.TryGetValue(code, out gift))
            {
                Error(ErrorType.SCODE_ERR);
                return;
            }
            if (me.UsedCodes.Contains(code))
            {
                Error(ErrorType.SCODE_use_ERR);
                return;
            }
            int money = (int)gift[0], dollar = (int)gift[1], card = (int)gift[2];
            if (card > 0 && me.Cards.Count >= me.BagCapacity)
            {
                Error(ErrorType.BAG_FULL);
                return;
            }
            me.UsedCodes.Add(code);
            SCSgHotScode r = new SCSgHotScode();
            if (money >= 0)
            {
                me.Money += money;
                r.SetMoney(money);
            }
            if (dollar >= 0)
            {
                me.Dollar += dollar;
                r.SetDollar(dollar);
            }
            if (card > 0 && TableManager.GetCardByID(card) != null)
            {
                store.AddCard(me, card);
                r.AddCardId(card);
            }
            if (gift[3] != null) r.SetOtherMsg((string)gift[3]);
            r.SetBaseData(me.Base());
            r.SetBagData(me.Bag());
            Send(MessageID.SCSgHotScode, r);
        }

        // ---- lottery and scratch card ----

        void LotteryCard(byte[] data)
        {
            CSLotteryCard m = Parse<CSLotteryCard>(data);
            List<int> cards = m.Type == 0 ? Draw(0, m.Times, false) : null;
            if (m.Type != 0) Error(ErrorType.GAMBLE_ERR);
            if (cards == null) return;
            SCGambleRet r = new SCGambleRet();
            foreach (int t in cards) r.AddTemplateID(t);
            r.SetBaseData(me.Base());
            r.SetBagData(me.Bag());
            Send(MessageID.SCGambleRet, r);
        }

        void LotteryCardByMoney(byte[] data)
        {
            CSchouka m = Parse<CSchouka>(data);
            List<int> cards = m.Type == 1 || m.Type == 2 ? Draw(m.Type, m.Times, m.IsFree == 1) : null;
            if (m.Type != 1 && m.Type != 2) Error(ErrorType.GAMBLE_ERR);
            if (cards == null) return;
            SCchouka r = new SCchouka();
            foreach (int t in cards) r.AddTemplateID(t);
            r.SetBaseData(me.Base());
            r.SetBagData(me.Bag());
            Send(MessageID.SCchouka, r);
        }

        /// <summary>
        /// Pool 0 costs friend points and gives cards of up to 2 stars, pool 1 diamonds (up to 3
        /// stars), pool 2 diamonds (3 stars and up); prices from Tab_GambleCost. A free single draw
        /// before its cooldown ends is answered with error 94, whose params give the client the
        /// seconds left (param1 - param2 - window).
        /// </summary>
        List<int> Draw(int pool, int times, bool free)
        {
            Tab_GambleCost cost = TableManager.GetGambleCostByID(pool);
            DateTime now = DateTime.Now;
            if (cost == null || (times != 1 && times != 10) || (free && times != 1))
            {
                Error(ErrorType.GAMBLE_ERR);
                return null;
            }
            if (me.Cards.Count + times > me.BagCapacity)
            {
                Error(ErrorType.BAG_FULL);
                return null;
            }
            int price = times == 1 ? cost.OneCost : cost.TenCost;
            if (free)
            {
                DateTime next = pool == 1 ? me.FreeLow : me.FreeHigh;
                int window = pool == 1 ? Player.LowFreeWindow : Player.HighFreeWindow;
                if (next > now)
                {
                    long unix = DateTimeOffset.Now.ToUnixTimeSeconds();
                    Error(94, pool, (int)(unix + (long)Math.Ceiling((next - now).TotalSeconds) + window), (int)unix);
                    return null;
                }
                if (pool == 1) me.FreeLow = now.AddSeconds(window);
                else me.FreeHigh = now.AddSeconds(window);
                price = 0;
            }
            else if (pool == 0 ? me.FriendPoint < price : me.Dollar < price)
            {
                Error(pool == 0 ? ErrorType.GAMBLE_NO_FRIEND_POINT : ErrorType.GAMBLE_NO_DOLLAR);
                return null;
            }
            if (pool == 0) me.FriendPoint -= price;
            else me.Dollar -= price;
            List<int> all = Store.Ids(TableManager.GetCard());
            List<int> candidates = all.Where(id =>
            {
                int star = TableManager.GetCardByID(id).Star;
                return pool == 0 ? star <= 2 : pool == 1 ? star <= 3 : star >= 3;
            }).ToList();
            if (candidates.Count == 0) candidates = all;
            List<int> drawn = new List<int>();
            for (int i = 0; i < times; i++)
            {
                int t = candidates[Store.Random.Next(candidates.Count)];
                store.AddCard(me, t);
                drawn.Add(t);
            }
            return drawn;
        }

        /// <summary>A free try or 20 diamonds draws a result 0-5; asking again before the reward is claimed answers the same result.</summary>
        void RequestGiftResult(byte[] data)
        {
            if (me.GuaguaPending < 0)
            {
                if (me.GuaguaFree > 0) me.GuaguaFree--;
                else if (me.Dollar < ScratchPrice)
                {
                    Error(ErrorType.SHOP_DOLLAR);
                    return;
                }
                else me.Dollar -= ScratchPrice;
                int roll = Store.Random.Next(ScratchWeights.Sum());
                me.GuaguaPending = 0;
                while (roll >= ScratchWeights[me.GuaguaPending]) roll -= ScratchWeights[me.GuaguaPending++];
            }
            SCguaguale r = new SCguaguale();
            r.AddPIndex(me.GuaguaPending);
            r.SetBaseData(me.Base());
            Send(MessageID.SCguaguale, r);
        }

        void AskRewardGift(byte[] data)
        {
            if (me.GuaguaPending < 0)
            {
                Error(ErrorType.GAMBLE_ERR);
                return;
            }
            me.Dollar += ScratchPrizes[me.GuaguaPending];
            me.GuaguaPending = -1;
            SCguagualeReward r = new SCguagualeReward();
            r.SetBaseData(me.Base());
            Send(MessageID.SCguagualeReward, r);
        }

        // ---- battles ----

        /// <summary>Round 1 starts a battle (checks, stamina paid); rounds 2 and 3 follow a won round; a repeated round is answered again.</summary>
        void AskBattleData(byte[] data)
        {
            CSAskBattleData m = Parse<CSAskBattleData>(data);
            Tab_Dungeon stage = TableManager.GetDungeonByID(m.DungeonId);
            PendingBattle b = me.Battle;
            if (stage == null)
            {
                Error(ErrorType.BATTLE_ERR_COPY_NULL);
                return;
            }
            if (b != null && b.Dungeon == m.DungeonId && b.Round == m.Round)
            {
                SendBattle(b.LastRound());
                return;
            }
            if (m.Round == 1)
            {
                ErrorType? refused = Refuse(m.DungeonId, stage);
                if (refused != null)
                {
                    Error(refused.Value);
                    return;
                }
                me.Power -= stage.CostValue;
                b = me.Battle = new PendingBattle();
                b.Dungeon = m.DungeonId;
                b.Round = 1;
            }
            else if (m.Round > Battle.Rounds || b == null || b.Dungeon != m.DungeonId || b.Round != m.Round - 1 || b.Over)
            {
                Error(ErrorType.ERR_NOT_IN_SAME_STAGE);
                return;
            }
            else
            {
                b.Round = m.Round;
                Revive(b, m.cardStateList);
            }
            SendBattle(Battle.Play(store, me, b));
        }

        /// <summary>A dead card that the client reports alive was revived for gold, the n-th of the round at n*1000 as the client prices it.</summary>
        void Revive(PendingBattle b, IList<int> states)
        {
            int n = 0;
            for (int slot = 0; slot < states.Count; slot++)
            {
                if (states[slot] != 0 || !b.Dead.Contains(slot) || me.Money < (n + 1) * 1000) continue;
                me.Money -= ++n * 1000;
                b.Dead.Remove(slot);
            }
        }

        ErrorType? Refuse(int id, Tab_Dungeon stage)
        {
            Tab_Dungeoncollection chapter = TableManager.GetDungeoncollectionByID(stage.Dungeonparent);
            if (chapter == null) return ErrorType.BATTLE_ERR_COPY_NULL;
            if (chapter.PlayerLevel > me.Level) return ErrorType.BATTLE_ERR_COPY_LEVEL;
            if (chapter.GetDungeonTypebyIndex(0) == 0)
            {
                List<int> stages = Store.Stages(stage.Dungeonparent);
                int i = stages.IndexOf(id);
                int previous = Store.Ids(TableManager.GetDungeoncollection())
                    .Where(c => TableManager.GetDungeoncollectionByID(c).GetDungeonTypebyIndex(0) == 0
                        && TableManager.GetDungeoncollectionByID(c).DungeonOrder < chapter.DungeonOrder)
                    .OrderBy(c => TableManager.GetDungeoncollectionByID(c).DungeonOrder).LastOrDefault();
                bool open = i > 0 ? me.Cleared.ContainsKey(stages[i - 1]) : previous == 0 || Store.Stages(previous).All(s => me.Cleared.ContainsKey(s));
                if (!open) return ErrorType.BATTLE_ERR_COPY_NOTOPEN;
            }
            if (!me.Team.Any()) return ErrorType.BATTLE_ERR_CARD_ERR;
            if (me.Cards.Count >= me.BagCapacity) return ErrorType.BAG_FULL;
            if (me.Power < stage.CostValue) return ErrorType.BATTLE_ERR_PLAYER_POWER;
            return null;
        }

        void SendBattle(DataBattle battle)
        {
            SCBattleData r = new SCBattleData();
            r.SetBattle(battle);
            r.SetBagData(me.Bag());
            r.SetCopyData(me.Copy());
            Send(MessageID.SCBattleData, r);
        }

        void ClearBattleData(byte[] data)
        {
            me.Battle = null;
            SCClearBattleData r = new SCClearBattleData();
            r.SetResult(0);
            r.SetBaseData(me.Base());
            r.SetCopyData(me.Copy());
            Send(MessageID.SCClearBattleData, r);
        }

        // ---- friends, assists, mail, tasks ----

        void GetFriendsList(byte[] data)
        {
            SCFriendsList r = new SCFriendsList();
            r.SetFriends_num(me.Friends.Count);
            r.SetFriends_max(me.FriendMax);
            foreach (Player f in me.Friends) r.AddFriendsList(f.Friend(me));
            Send(MessageID.SCFriendsList, r);
        }

        void SearchFriendsList(byte[] data)
        {
            Player p = store.Find(Parse<CSSearchFriendsList>(data).PlayerId);
            if (p == null || p == me) Error(ErrorType.SEARCH_FRIEND_NOT_FOUND);
            else if (me.Friends.Contains(p)) Error(ErrorType.SEARCH_FRIEND_ALREADY_MY_FRIEND);
            else
            {
                SCSearchFriend r = new SCSearchFriend();
                r.SetFriend_info(p.Friend(me));
                Send(MessageID.SCSearchFriend, r);
            }
        }

        /// <summary>Puts a friend request (mail type 2) in the other player's mailbox; State 1 is sent.</summary>
        void ADDFriend(byte[] data)
        {
            Player p = store.Find(Parse<CSADDFriend>(data).PlayerGuid);
            if (p == null || p == me) Error(ErrorType.ADD_FRIEND_NOTFIND);
            else if (me.Friends.Contains(p)) Error(ErrorType.ADD_FRIEND_ALREADY_FRIEND);
            else if (me.Friends.Count >= me.FriendMax) Error(ErrorType.ADD_FRIEND_MY_FULL);
            else if (p.Friends.Count >= p.FriendMax) Error(ErrorType.ADD_FRIEND_HE_FULL);
            else if (p.Mails.Any(m => m.Type == 2 && m.From == me)) Error(ErrorType.ADD_FRIEND_ALREADY_MAIL);
            else if (p.Mails.Count(m => m.Type == 2) >= MaxRequests) Error(ErrorType.FRIEND_MAIL_FULL);
            else
            {
                store.NewMail(p, 2, me);
                SCADDFriend r = new SCADDFriend();
                r.SetState(1);
                Send(MessageID.SCADDFriend, r);
            }
        }

        /// <summary>Answer 1 makes both players friends, 2 turns the request down; either way the request mail goes.</summary>
        void SendFriendApplyResult(byte[] data)
        {
            CSSendFriendApplyResult m = Parse<CSSendFriendApplyResult>(data);
            Mail mail = me.Mails.Find(x => x.Id == m.MailId && x.Type == 2);
            if (mail == null)
            {
                Error(ErrorType.MAIL_NOT_EXIST);
                return;
            }
            Player from = mail.From;
            if (m.Answer == 1 && !me.Friends.Contains(from))
            {
                if (me.Friends.Count >= me.FriendMax)
                {
                    Error(ErrorType.FRIEND_FULL);
                    return;
                }
                if (from.Friends.Count >= from.FriendMax)
                {
                    Error(ErrorType.ADD_FRIEND_HE_FULL);
                    return;
                }
                me.Friends.Add(from);
                from.Friends.Add(me);
                from.Mails.RemoveAll(x => x.Type == 2 && x.From == me);
            }
            me.Mails.Remove(mail);
            Send(MessageID.SCMailFriend, new SCMailFriend());
        }

        /// <summary>Friends first, then up to five other players, all with a card to lend.</summary>
        void AskRandomAssistanceList(byte[] data)
        {
            SCGetRandomAssistanceList r = new SCGetRandomAssistanceList();
            IEnumerable<Player> others = store.Players.Values.Where(p => p != me && !me.Friends.Contains(p)).OrderBy(p => Store.Random.Next()).Take(5);
            foreach (Player p in me.Friends.Concat(others).Where(p => p.Cards.Count > 0)) r.AddAssistanceList(p.Friend(me));
            Send(MessageID.SCGetRandomAssistanceList, r);
        }

        void GetMailList(byte[] data)
        {
            SCMailList r = new SCMailList();
            foreach (Mail mail in me.Mails)
            {
                PBMail pb = new PBMail();
                Card leader = mail.From == null ? null : mail.From.Leader;
                pb.SetMailId(mail.Id);
                pb.SetMailType(mail.Type);
                pb.SetSource(mail.From == null ? "System" : mail.From.Name);
                pb.SetLevel(mail.From == null ? 0 : mail.From.Level);
                pb.SetIcon_id(leader == null ? 0 : leader.Template);
                pb.SetCardId(leader == null ? 0 : leader.Guid);
                pb.SetCardTempleId(leader == null ? 0 : leader.Template);
                pb.SetCardLevel(leader == null ? 0 : leader.Level);
                pb.SetSkill_level(leader == null ? 0 : leader.SkillLevel);
                pb.SetAdd_quality_att(leader == null ? 0 : leader.AddAtt);
                pb.SetAdd_quality_hp(leader == null ? 0 : leader.AddHp);
                r.AddPbMail(pb);
            }
            r.SetIsfull(me.Mails.Count >= 50 ? 1 : 0);
            r.SetFriendIsfull(me.Mails.Count(x => x.Type == 2) >= MaxRequests ? 1 : 0);
            Send(MessageID.SCMailList, r);
        }

        void GetTaskList(byte[] data)
        {
            SCTaskList r = new SCTaskList();
            foreach (PBTask t in me.Tasks()) r.AddPbTask(t);
            Send(MessageID.SCTaskList, r);
        }

        /// <summary>Pays a finished task's Tab_Quest reward (-1 none): gold, diamonds, card RewardID, stamina, attack (item 1) and health (item 3) items.</summary>
        void SendFinishTask(byte[] data)
        {
            int id = Parse<CSSendFinishTask>(data).Templet_id;
            PBTask task = me.Tasks().Find(t => t.Templet_id == id);
            Tab_Quest q = TableManager.GetQuestByID(id);
            if (task == null || task.State != 1 || (q.RewardID > 0 && me.Cards.Count >= me.BagCapacity))
            {
                Error(task != null && task.State == 1 ? ErrorType.BAG_FULL : ErrorType.TASK_FINISH);
                return;
            }
            if (q.QuestType == 5) me.SigninDay = me.Day;
            else me.Claimed.Add(id);
            me.Money += Math.Max(0, q.RewardGold);
            me.Dollar += Math.Max(0, q.RewardDollar);
            me.Power += Math.Max(0, q.RewardPower);
            if (q.RewardID > 0 && TableManager.GetCardByID(q.RewardID) != null) store.AddCard(me, q.RewardID);
            AddItem(1, q.AttitemNUM);
            AddItem(3, q.HpitemNUM);
            SCFinishTask r = new SCFinishTask();
            r.SetTemplet_id(id);
            r.SetBagData(me.Bag());
            r.SetBaseData(me.Base());
            Send(MessageID.SCFinishTask, r);
        }

        void AddItem(int item, int count)
        {
            int had;
            me.Items.TryGetValue(item, out had);
            if (count > 0) me.Items[item] = had + count;
        }

        // ---- domination and PVP ----

        /// <summary>Each day's first run offers a first bonus; choosing it, or a battle outside a run, starts a run (three a day).</summary>
        void RequestEnterDomination(byte[] data)
        {
            SCDominnation r = new SCDominnation();
            r.SetLastGodStar(0);
            r.SetAddBonus(me.DomFirstChosen ? 0 : FirstBonus);
            r.SetDomMaxBattleCount(me.DomBestLevels);
            r.SetDomCount(me.DomCount);
            r.SetDomMaxCurrentBattleCount(me.DomLevels);
            r.SetDomMaxBattleStar(me.DomBestStars);
            r.SetDomAddedBonus0(me.DomBonus[0]);
            r.SetDomAddedBonus1(me.DomBonus[1]);
            r.SetDomAddedBonus2(me.DomBonus[2]);
            r.SetRemainStar(me.DomStars);
            Send(MessageID.SCDominnation, r);
        }

        void ChooseBonus(byte[] data)
        {
            int kind = Parse<CSChooseBonus>(data).BonusType;
            if (kind < 0 || kind > 2) Error(ErrorType.BATTLE_ERR);
            else if (me.DomCount >= 3) Error(ErrorType.DOM_DAY_TIMES_LIMIT);
            else
            {
                StartRun();
                me.DomFirstChosen = true;
                me.DomBonus[kind] = FirstBonus;
                Send(MessageID.SCChooseBonus, new SCChooseBonus());
            }
        }

        void StartRun()
        {
            me.DomCount++;
            me.DomRun = true;
            me.DomLevels = me.DomStars = me.DomRunStars = me.DomFive = 0;
            me.DomBonus = new int[3];
        }

        /// <summary>
        /// A battle against a Tab_DominationLocation team (the client names no request for it: the GM
        /// command stands in for the formation window's). A won level earns the team's star times
        /// 3 less the cards lost (at least 1); a lost one ends the run.
        /// </summary>
        void DominationBattle(int team)
        {
            if (!me.DomRun && me.DomCount >= 3)
            {
                Error(ErrorType.DOM_DAY_TIMES_LIMIT);
                return;
            }
            if (!me.DomRun) StartRun();
            Tab_DominationLocation row = TableManager.GetDominationLocationByID(team);
            int lost;
            DataBattle battle = Battle.Duel(me, Enumerable.Range(0, 5).Select(row.GetTeambyIndex).Where(t => t > 0), 0.5 * row.Star, me.DomBonus, out lost);
            if (battle.IsWin == 1)
            {
                int stars = row.Star * (3 - Math.Min(2, lost));
                me.DomLevels++;
                me.DomStars += stars;
                me.DomRunStars += stars;
                me.DomFive += stars;
                me.DomLeader = row.GetTeambyIndex(row.Leader);
                me.DomBestLevels = Math.Max(me.DomBestLevels, me.DomLevels);
                me.DomBestStars = Math.Max(me.DomBestStars, me.DomRunStars);
            }
            SCDominnationBattle r = new SCDominnationBattle();
            r.SetBattle(battle);
            r.SetGodStar(me.DomRunStars);
            r.SetBattleCount(me.DomLevels);
            r.SetRemainStar(me.DomStars);
            Send(MessageID.SCDominnationBattle, r);
            if (battle.IsWin == 1) return;
            me.DomRun = false;
            me.DomLevels = me.DomStars = 0;
            me.DomBonus = new int[3];
        }

        /// <summary>A gongfu battle against one card (the client names no request for it: the GM command stands in for the gongfu page's).</summary>
        void GongfuBattle(int card)
        {
            int lost;
            SCGongfuBattle r = new SCGongfuBattle();
            r.SetBattle(Battle.Duel(me, new[] { card }, 1, new int[3], out lost));
            Send(MessageID.SCGongfuBattle, r);
        }

        /// <summary>One Tab_DominationLocation row of each star, picked at random.</summary>
        void AskDominationTeamID(byte[] data)
        {
            int[] team = new int[4];
            for (int star = 1; star <= 3; star++)
            {
                List<int> rows = Store.Ids(TableManager.GetDominationLocation()).Where(id => TableManager.GetDominationLocationByID(id).Star == star).ToList();
                team[star] = rows.Count == 0 ? -1 : rows[Store.Random.Next(rows.Count)];
            }
            SCDominnationPerBattle r = new SCDominnationPerBattle();
            r.SetTeamId1(team[1]);
            r.SetTeamId2(team[2]);
            r.SetTeamId3(team[3]);
            Send(MessageID.SCDominnationPerBattle, r);
        }

        void BattleBonusShow(byte[] data)
        {
            SCBattleBonusShow r = new SCBattleBonusShow();
            r.SetGong(BonusRate);
            r.SetGongStar(BonusStars[0]);
            r.SetFang(BonusRate);
            r.SetFangStar(BonusStars[1]);
            r.SetXue(BonusRate);
            r.SetXueStar(BonusStars[2]);
            r.SetRemainStar(me.DomStars);
            r.SetDomMaxBattleCount(me.DomBestLevels);
            r.SetDomMaxBattleStar(me.DomBestStars);
            r.SetDomAddedBonus0(me.DomBonus[0]);
            r.SetDomAddedBonus1(me.DomBonus[1]);
            r.SetDomAddedBonus2(me.DomBonus[2]);
            Send(MessageID.SCBattleBonusShow, r);
        }

        void BattleAddBonus(byte[] data)
        {
            int kind = Parse<CSChooseBonus>(data).BonusType;
            if (kind < 0 || kind > 2 || me.DomStars < BonusStars[kind])
            {
                Error(ErrorType.BATTLE_ERR);
                return;
            }
            me.DomStars -= BonusStars[kind];
            me.DomBonus[kind] += BonusRate;
            Send(MessageID.SCBattleAddBonus, null);
        }

        /// <summary>
        /// Stars of the last five levels beyond today's best five pay 100 gold and 1 diamond each,
        /// and the leader card of the last team beaten when the bag has room.
        /// </summary>
        void BattleReward(byte[] data)
        {
            int extra = Math.Max(0, me.DomFive - me.DomBestFive);
            SCBattleReward r = new SCBattleReward();
            r.SetMoney(100 * extra);
            r.SetYuanbao(extra);
            r.SetGodStar(me.DomFive);
            r.SetLastStar(me.DomBestFive);
            me.Money += 100 * extra;
            me.Dollar += extra;
            if (extra > 0 && me.Cards.Count < me.BagCapacity && TableManager.GetCardByID(me.DomLeader) != null)
            {
                store.AddCard(me, me.DomLeader);
                r.AddCardIds(me.DomLeader);
            }
            me.DomBestFive = Math.Max(me.DomBestFive, me.DomFive);
            me.DomFive = 0;
            r.SetBaseData(me.Base());
            r.SetBagData(me.Bag());
            Send(MessageID.SCBattleReward, r);
        }

        void DominationRank(byte[] data)
        {
            SCDomRank r = new SCDomRank();
            foreach (Player p in store.Players.Values.Where(p => p.Leader != null).OrderByDescending(p => p.DomBestLevels).ThenByDescending(p => p.DomBestStars).ThenBy(p => p.Id).Take(20))
            {
                Card leader = p.Leader;
                DomRankUserData u = new DomRankUserData();
                u.SetPlayerName(p.Name);
                u.SetPlayerLevel(p.Level);
                u.SetDomBattleCount(p.DomBestLevels);
                u.SetDomBattleStar(p.DomBestStars);
                u.SetDomContinueDay(p.DomDays);
                u.SetMainCardId(leader == null ? 0 : leader.Template);
                u.SetMainCardLevel(leader == null ? 0 : leader.Level);
                r.AddUserInfo(u);
            }
            Send(MessageID.SCDomRank, r);
        }

        /// <summary>Players ranked by the fight value of their team; the ten best others are listed.</summary>
        void GetPvPPlayerInfoList(byte[] data)
        {
            List<Player> ladder = store.Players.Values.Where(p => p == me || p.Cards.Count > 0).OrderByDescending(p => p.FightValue).ThenBy(p => p.Id).ToList();
            SCAskPVPList r = new SCAskPVPList();
            r.SetNHeroRank(ladder.IndexOf(me) + 1);
            r.SetNHeroPVPTimes(5);
            r.SetNHeroScore(0);
            foreach (Player p in ladder.Where(p => p != me).Take(10))
            {
                Card leader = p.Leader;
                PVPUserBaseData u = new PVPUserBaseData();
                u.SetNGuid(p.Id);
                u.SetName(p.Name);
                u.SetNTempleID(leader.Template);
                u.SetNLevel(p.Level);
                u.SetNRank(ladder.IndexOf(p) + 1);
                u.SetNFight(p.FightValue);
                u.SetSkill_level(leader.SkillLevel);
                u.SetAdd_quality_att(leader.AddAtt);
                u.SetAdd_quality_hp(leader.AddHp);
                foreach (Card c in p.Team.Where(c => c != leader)) u.AddCardId(c.Template);
                r.AddUserInfo(u);
            }
            Send(MessageID.SCAskPVPList, r);
        }

        // ---- GM commands ----

        /// <summary>
        /// "key:value" pairs separated by ';', ',' or spaces; all are checked before any is applied.
        /// Result 1 (nothing changed) for an unknown key or a bad value.
        /// </summary>
        void GMCommand(byte[] data)
        {
            string text = Parse<CSGMCommand>(data).Command ?? string.Empty;
            List<Action> changes = new List<Action>();
            foreach (string part in text.Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = part.Split(':');
                int value;
                Action change = kv.Length == 2 && int.TryParse(kv[1], out value) ? Gm(kv[0].Trim().ToLowerInvariant(), value) : null;
                if (change == null)
                {
                    changes = null;
                    break;
                }
                changes.Add(change);
            }
            if (changes != null) changes.ForEach(c => c());
            SCGMcmds r = new SCGMcmds();
            r.SetResult(changes != null && changes.Count > 0 ? 0 : 1);
            r.SetBagData(me.Bag());
            r.SetBaseData(me.Base());
            r.SetCopyData(me.Copy());
            Send(MessageID.SCGMcmds, r);
        }

        Action Gm(string key, int v)
        {
            switch (key)
            {
                case "money": return v < 0 ? null : (Action)(() => me.Money = v);
                case "dollar": return v < 0 ? null : (Action)(() => me.Dollar = v);
                case "friendpoint": return v < 0 ? null : (Action)(() => me.FriendPoint = v);
                case "level": return TableManager.GetIdexperienceByID(v) == null ? null : (Action)(() => { me.Level = v; me.Exp = 0; });
                case "exp": return v < 0 ? null : (Action)(() => me.AddExp(v));
                case "power": return v < 0 ? null : (Action)(() => me.Power = v);
                case "bag": return v < me.Cards.Count ? null : (Action)(() => me.BagCapacity = v);
                case "card": return TableManager.GetCardByID(v) == null ? null : (Action)(() => store.AddCard(me, v));
                case "pass": return TableManager.GetDungeonByID(v) == null ? null : (Action)(() => me.Cleared[v] = new int[] { me.Cleared.ContainsKey(v) ? me.Cleared[v][0] : 1, Battle.Rounds });
                case "guide": return () => me.GuideStep = v;
                case "domination": return TableManager.GetDominationLocationByID(v) == null ? null : (Action)(() => DominationBattle(v));
                case "gongfu": return TableManager.GetCardByID(v) == null ? null : (Action)(() => GongfuBattle(v));
                case "battle":
                    if (v == 0) return () => me.Battle = null;
                    if (TableManager.GetDungeonByID(v) == null) return null;
                    return () =>
                    {
                        me.Battle = new PendingBattle();
                        me.Battle.Dungeon = v;
                        me.Battle.Round = 1;
                        Battle.Play(store, me, me.Battle);
                    };
                default: return null;
            }
        }
    }
}
