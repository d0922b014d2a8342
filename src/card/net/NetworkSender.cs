/*
 * Turns each game action into a request and sends it through one shared instance. Every public
 * request method fills a message object, or passes null when the request carries no data, and
 * calls Send. Send records the callback, opcode and message as the last request, registers the
 * callback with UIListener, shows the waiting tip and posts through HTTPClientAPI. sendFinish ends
 * the wait: on a timeout it makes HTTPClientAPI drop the late reply and clears the listener, after
 * which Resend can replay the recorded request unchanged. Only one request is recorded, so each
 * new Send replaces what a later Resend would repeat.
 */
using game.message;

namespace card.net
{
	/// <summary>
	/// Builds each request's message, posts it through HTTPClientAPI and holds its callback until
	/// the reply is handled. The waiting tip stays up until sendFinish.
	/// </summary>
	public class NetworkSender
	{
		/// <summary>
		/// Created by the first Instance call; every later call returns that same object, so the
		/// last-request fields below are shared by all callers.
		/// </summary>
		private static NetworkSender instance;
		/// <summary>
		/// These three fields exist so that Resend can repeat the request. Each Send overwrites all
		/// three, and sendFinish leaves them in place so they are still there after a timeout.
		/// </summary>
		private UIListener.OnReceive lastCallback;
		private MessageID lastOpcode;
		private PacketDistributed lastMessage;

		public static NetworkSender Instance ()
		{
			if (instance == null)
				instance = new NetworkSender ();
			return instance;
		}

		/// <summary>
		/// The callback is registered and the tip shown before posting. HTTPClientAPI handles the
		/// reply only after its coroutine resumes on a later frame, so the listener is always in
		/// place before the reply arrives.
		/// </summary>
		private void Send (UIListener.OnReceive callback, MessageID opcode, PacketDistributed message)
		{
			lastCallback = callback;
			lastOpcode = opcode;
			lastMessage = message;
			UIListener.Instance ().Listen (callback);
			TipsManager.showWaitingTips (string.Empty);
			// Post serializes the message at this point. Because Resend hands in the same object,
			// a replay serializes it again and carries whatever that object holds by then.
			HTTPClientAPI.Post (opcode, message);
		}

		/// <summary>
		/// true: the reply came. false: the wait timed out, and the request in flight is given up.
		/// </summary>
		public void sendFinish (bool ok)
		{
			// The tip is removed whether the reply came or not. On a timeout, Abandon increments
			// HTTPClientAPI's request counter, so the pending request's number no longer matches
			// when its reply arrives, and HTTPClientAPI.Send drops it before any handler runs.
			// Listening with null then unregisters the callback.
			TipsManager.removeWaitingMessage ();
			if (!ok) {
				HTTPClientAPI.Abandon ();
				UIListener.Instance ().Listen (null);
			}
		}

		/// <summary>
		/// Goes through Send, so the recorded callback is registered again and the waiting tip
		/// reappears after sendFinish(false) cleared both.
		/// </summary>
		public void Resend ()
		{
			Send (lastCallback, lastOpcode, lastMessage);
		}

		public void ADDFriend (UIListener.OnReceive cb, long playerGuid)
		{
			CSADDFriend msg = new CSADDFriend ();
			msg.SetPlayerGuid (playerGuid);
			Send (cb, MessageID.CSADDFriend, msg);
		}

		public void AccountLogin (UIListener.OnReceive cb, string account, string password)
		{
			CSAccountLogin msg = new CSAccountLogin ();
			msg.SetAccountName (account);
			msg.SetPassword (password);
			Send (cb, MessageID.CSAccountLogin, msg);
		}

		public void AccountRegister (UIListener.OnReceive cb, string account, string password, string refCode)
		{
			CSAccountRegister msg = new CSAccountRegister ();
			msg.SetAccountName (account);
			msg.SetPassword (password);
			msg.SetRefCode (refCode);
			Send (cb, MessageID.CSAccountRegister, msg);
		}

		public void AskBattleData (UIListener.OnReceive cb, int round, int dungeonId)
		{
			CSAskBattleData msg = new CSAskBattleData ();
			msg.SetRound (round);
			msg.SetDungeonId (dungeonId);
			// The player's cardStates are copied into the message one by one, in list order.
			foreach (int state in Games.CharacterLogic.Obj_MyselfPlayer.GetMe ().cardStates)
				msg.AddCardState (state);
			Send (cb, MessageID.CSAskBattleData, msg);
		}

		public void AskCardSetList (UIListener.OnReceive cb)
		{
			// A null message is posted with an empty payload, so HTTPPacket.Write still emits 8
			// bytes: the opcode and a length of 0.
			Send (cb, MessageID.CSAskCardSetList, null);
		}

		public void AskDominationTeamID (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSAskDominationTeamID, null);
		}

		public void AskRewardGift (UIListener.OnReceive cb, int type)
		{
			CSguagualeReward msg = new CSguagualeReward ();
			msg.SetType (type);
			Send (cb, MessageID.CSguagualeReward, msg);
		}

		public void BattleAddBonus (UIListener.OnReceive cb, int bonusType)
		{
			CSChooseBonus msg = new CSChooseBonus ();
			msg.SetBonusType (bonusType);
			// Builds the same CSChooseBonus message as ChooseBonus; only the opcode written in the
			// packet header differs.
			Send (cb, MessageID.CSBattleAddBonus, msg);
		}

		public void BattleBonusShow (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSBattleBonusShow, null);
		}

		public void BattleReward (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSBattleReward, null);
		}

		public void BindIxriniaAccount (UIListener.OnReceive cb, int mode, string account, string password, int type)
		{
			CSBindIxriniaAccount msg = new CSBindIxriniaAccount ();
			msg.SetMode (mode);
			msg.SetAccountName (account);
			msg.SetPassword (password);
			msg.SetType (type);
			Send (cb, MessageID.CSBindIxriniaAccount, msg);
		}

		public void ChooseBonus (UIListener.OnReceive cb, int bonusType)
		{
			CSChooseBonus msg = new CSChooseBonus ();
			msg.SetBonusType (bonusType);
			Send (cb, MessageID.CSChooseBonus, msg);
		}

		public void ClearBattleData (UIListener.OnReceive cb, int type)
		{
			CSClearBattleData msg = new CSClearBattleData ();
			msg.SetType (type);
			Send (cb, MessageID.CSClearBattleData, msg);
		}

		public void DominationRank (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSDominationRank, null);
		}

		public void FirstLogin (UIListener.OnReceive cb, string account, string password, string rmid, string accountId, int withAccount, int type)
		{
			CSFirstLogin msg = new CSFirstLogin ();
			msg.SetAccountName (account);
			msg.SetPassword (password);
			msg.SetRmid (rmid);
			msg.SetAccountId (accountId);
			msg.SetWithAccount (withAccount);
			msg.SetType (type);
			Send (cb, MessageID.CSFirstLogin, msg);
		}

		public void GMCommand (UIListener.OnReceive cb, string command)
		{
			CSGMCommand msg = new CSGMCommand ();
			msg.SetCommand (command);
			Send (cb, MessageID.CSGMCommand, msg);
		}

		public void Get360ProductList (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSGet360ProductList, null);
		}

		public void Get360UserInfo (UIListener.OnReceive cb, string authCode)
		{
			CSLogin360AuthCode msg = new CSLogin360AuthCode ();
			msg.SetAuthCode (authCode);
			Send (cb, MessageID.CSGet360UserInfo, msg);
		}

		public void GetAlipayProductList (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSGetAlipayProductList, null);
		}

		public void GetPvPPlayerInfoList (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSGetPvPPlayerInfoList, null);
		}

		public void GetUserInfo (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSGetUserInfo, null);
		}

		public void Login (UIListener.OnReceive cb, string accountId, string rmid, int type)
		{
			CSLogin msg = new CSLogin ();
			msg.SetAccountId (accountId);
			msg.SetRmid (rmid);
			msg.SetType (type);
			Send (cb, MessageID.CSLogin, msg);
		}

		public void Login360AuthCode (UIListener.OnReceive cb, string authCode)
		{
			CSLogin360AuthCode msg = new CSLogin360AuthCode ();
			msg.SetAuthCode (authCode);
			Send (cb, MessageID.CSLogin360AuthCode, msg);
		}

		public void LotteryCardByMoney (UIListener.OnReceive cb, LotteryController.LOTTERY_TYPE type, int times, int isFree)
		{
			CSchouka msg = new CSchouka ();
			// The enum goes out as its int value, so the numbers behind LOTTERY_TYPE's members are
			// what the request carries.
			msg.SetType ((int)type);
			msg.SetTimes (times);
			msg.SetIsFree (isFree);
			Send (cb, MessageID.CSchouka, msg);
		}

		public void lotteryCard (UIListener.OnReceive cb, LotteryController.LOTTERY_TYPE type, int times)
		{
			CSLotteryCard msg = new CSLotteryCard ();
			msg.SetType ((int)type);
			msg.SetTimes (times);
			Send (cb, MessageID.CSLotteryCard, msg);
		}

		public void Request91ProductList (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSRequest91ProductList, null);
		}

		public void RequestEnterDomination (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSRequestEnterDomination, null);
		}

		public void RequestGiftResult (UIListener.OnReceive cb, int type)
		{
			CSguaguale msg = new CSguaguale ();
			msg.SetType (type);
			Send (cb, MessageID.CSguaguale, msg);
		}

		public void SearchFriendsList (UIListener.OnReceive cb, long playerId)
		{
			CSSearchFriendsList msg = new CSSearchFriendsList ();
			msg.SetPlayerId (playerId);
			Send (cb, MessageID.CSSearchFriendsList, msg);
		}

		public void Statistics (UIListener.OnReceive cb, int serverId, string accountId, string rmid, string locale, string country, string deviceName,
		                        string systemName, string extra, string networkState, string networkProvider, string rooted, string clientVersion)
		{
			CSStatistics msg = new CSStatistics ();
			msg.SetServerId (serverId);
			msg.SetAccountId (accountId);
			msg.SetRmid (rmid);
			msg.SetLocale (locale);
			msg.SetCountry (country);
			msg.SetDeviceName (deviceName);
			msg.SetSystemName (systemName);
			msg.SetExtra (extra);
			msg.SetNetworkState (networkState);
			msg.SetNetworkProvider (networkProvider);
			msg.SetRooted (rooted);
			msg.SetClientVersion (clientVersion);
			Send (cb, MessageID.CSStatistics, msg);
		}

		public void UIDPlayerLogin (UIListener.OnReceive cb, string rmid, string uid, string nickName, string platformName)
		{
			CSUIDPlayerRegister msg = new CSUIDPlayerRegister ();
			msg.SetRmid (rmid);
			// The client version is also sent inside this message, in addition to the Version
			// header that HTTPClientAPI adds to every request.
			msg.SetVersion (ClientConfigure.GetClientVersion ());
			msg.SetUid (uid);
			msg.SetAccountName (nickName);
			msg.SetPlatform (platformName);
			Send (cb, MessageID.CSUIDPlayerRegister, msg);
		}

		public void Verify360Charge (UIListener.OnReceive cb, int goodsId, string productId, int price, string orderId, string userId, int zoneId)
		{
			VerifyCharge (cb, MessageID.CSVerify360Charge, goodsId, productId, price, orderId, userId, zoneId);
		}

		public void Verify91Charge (UIListener.OnReceive cb, int goodsId, string productId, int price, string orderId, string userId, int zoneId)
		{
			VerifyCharge (cb, MessageID.CSVerify91Charge, goodsId, productId, price, orderId, userId, zoneId);
		}

		public void VerifyAlipayCharge (UIListener.OnReceive cb, int goodsId, string productId, int price, string orderId, string userId, int zoneId)
		{
			VerifyCharge (cb, MessageID.CSVerifyAlipayCharge, goodsId, productId, price, orderId, userId, zoneId);
		}

		/// <summary>
		/// The three charge-verification requests share this one message layout and differ only in
		/// the opcode they pass in.
		/// </summary>
		private void VerifyCharge (UIListener.OnReceive cb, MessageID opcode, int goodsId, string productId, int price, string orderId, string userId, int zoneId)
		{
			CSVerifyCharge msg = new CSVerifyCharge ();
			msg.SetGoodsId (goodsId);
			msg.SetProductId (productId);
			msg.SetPrice (price);
			msg.SetOrderId (orderId);
			msg.SetUserId (userId);
			msg.SetZoneId (zoneId);
			Send (cb, opcode, msg);
		}

		public void VertifyActiveCode (UIListener.OnReceive cb, string code)
		{
			CSscode msg = new CSscode ();
			msg.SetScode (code);
			Send (cb, MessageID.CSscode, msg);
		}

		public void accountBinding (UIListener.OnReceive cb, string account, string password)
		{
			// Reuses the login message with the account and password; only the binding opcode sets
			// this request apart from AccountLogin.
			CSAccountLogin msg = new CSAccountLogin ();
			msg.SetAccountName (account);
			msg.SetPassword (password);
			Send (cb, MessageID.CSAccountBinding, msg);
		}

		public void askRandomAssistanceList (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSAskRandomAssistanceList, null);
		}

		public void buySth (UIListener.OnReceive cb, int buyType)
		{
			CSBuySth msg = new CSBuySth ();
			msg.SetBuyType (buyType);
			Send (cb, MessageID.CSBuySth, msg);
		}

		public void createNewUser (UIListener.OnReceive cb, string name, int cardTempletId)
		{
			CSCreateNewUser msg = new CSCreateNewUser ();
			msg.SetName (name);
			msg.SetCardTempletId (cardTempletId);
			Send (cb, MessageID.CSCreateNewUser, msg);
		}

		public void getFriendsList (UIListener.OnReceive cb, string accountId)
		{
			CSGetFriendsList msg = new CSGetFriendsList ();
			msg.SetAccountId (accountId);
			Send (cb, MessageID.CSGetFriendsList, msg);
		}

		public void getMailList (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSGetMailList, null);
		}

		public void getTaskList (UIListener.OnReceive cb)
		{
			Send (cb, MessageID.CSGetTaskList, null);
		}

		public void guideFinishStep (UIListener.OnReceive cb, GuideManager.GUIDE_STEP step)
		{
			CSGuideFinishStep msg = new CSGuideFinishStep ();
			// The guide step is sent as its enum's int value.
			msg.SetStep ((int)step);
			Send (cb, MessageID.CSGuideFinishStep, msg);
		}

		public void normalLogin (UIListener.OnReceive cb, string rmid, string uid, string accountId, string platformName)
		{
			CSNormalLogin msg = new CSNormalLogin ();
			msg.SetRmid (rmid);
			msg.SetUid (uid);
			msg.SetAccountId (accountId);
			msg.SetPlatform (platformName);
			Send (cb, MessageID.CSNormalLogin, msg);
		}

		public void quickLogin (UIListener.OnReceive cb, string rmid)
		{
			CSQuickLogin msg = new CSQuickLogin ();
			msg.SetRmid (rmid);
			Send (cb, MessageID.CSQuickLogin, msg);
		}

		public void sendChangeName (UIListener.OnReceive cb, string name)
		{
			CSSendChangeName msg = new CSSendChangeName ();
			msg.SetName (name);
			Send (cb, MessageID.CSSendChangeName, msg);
		}

		public void sendFinishTask (UIListener.OnReceive cb, int templetId)
		{
			CSSendFinishTask msg = new CSSendFinishTask ();
			msg.SetTemplet_id (templetId);
			Send (cb, MessageID.CSSendFinishTask, msg);
		}

		public void sendFriendApplyResult (UIListener.OnReceive cb, long mailId, int answer)
		{
			CSSendFriendApplyResult msg = new CSSendFriendApplyResult ();
			msg.SetMailId (mailId);
			msg.SetAnswer (answer);
			Send (cb, MessageID.CSSendFriendApplyResult, msg);
		}
	}
}
