/*
 * Decodes server replies for the card game client and applies them to the client's shared
 * singletons. handle receives a MessageID and the raw protobuf bytes, builds the matching message
 * type and calls ParseFrom on it. It then copies the fields the reply carries into
 * PlayerAccountManager, Obj_MyselfPlayer, GuideManager, ActivityDominationManager, PlayerPrefs or
 * PurchaseHelper. After a recognised message it tells NetworkSender the request finished and
 * notifies UIListener, so screens waiting on a reply read state that is already updated; an error
 * reply does this itself and returns early. handleError covers HTTP-level failures by showing
 * tips, and CheckIsShowErrorInfo decides whether an error reply reaches the player while a battle
 * screen is open.
 */
using UnityEngine;
using game.message;
using Games.CharacterLogic;
using card.PlayerAccount;
using Google.ProtocolBuffers;
using utils;
using System;

namespace card.net
{
	/// <summary>
	/// Implements HTTPPacketHandler so the HTTP layer can hand it each opcode and payload. It keeps
	/// no fields of its own, and every effect goes through static singletons, so any instance
	/// behaves the same.
	/// </summary>
	class NetworkReceiver : HTTPPacketHandler
	{
		public NetworkReceiver ()
		{
		}
		/// <summary>
		/// Returns true when the opcode has a case here and false for the default branch. Most
		/// cases follow one pattern: create the message, ParseFrom the bytes, then copy only the
		/// fields whose Has flag is set. Fields absent from a reply therefore leave earlier client
		/// values in place. The singletons are already updated by the time OnReceiveMsg(result)
		/// runs at the end, so listeners reacting to it read the new values.
		/// </summary>
		public bool handle (MessageID opcode, byte[] data)
		{
			bool result = true;
			switch (opcode) {
			case MessageID.SCErrorMsg:
				{
					// Error replies take their own exit. They notify UIListener with bRelease
					// false and finish the send before the type is inspected, then return true at
					// the end of this block. The shared sendFinish and OnReceiveMsg(result) calls
					// after the switch never run for them.
					SCErrorMsg errorMsg = new SCErrorMsg ();
					errorMsg.ParseFrom (data);
					Debug.Log ("Error Message:" + (game.message.ErrorType)errorMsg.Type);
					UIListener.Instance ().OnReceiveMsg (bRelease: false);
                                                NetworkSender.Instance().sendFinish(true);

					// Type 93 makes the client drop its stored account through
					// PlayerAccountManager.RemoveAccount; the check compares the raw integer
					// rather than an ErrorType member.
					if (errorMsg.Type==93)
					{
						PlayerAccountManager.Instance().RemoveAccount();
					}

					// Type 94 carries three integer parameters. Index 0 selects which cooldown is
					// set, and index 2 is subtracted from index 1 to get the difference the
					// cooldown is derived from.
					if(errorMsg.Type == 94)
					{
						Debug.Log(errorMsg.GetMsgParam1(0));
						Debug.Log(errorMsg.GetMsgParam1(1));
						Debug.Log(errorMsg.GetMsgParam1(2));
						
						// Worked example: params (1, 100000, 10000) give differences 90000. Kind 1
						// subtracts 86400, leaving 3600 in freeLowCD. Kind 2 with the same numbers
						// subtracts 259200 and stores -169200 in freeHighCD. Any other kind leaves
						// both cooldowns unchanged.
						double differences = errorMsg.GetMsgParam1(1) - errorMsg.GetMsgParam1(2);
						Debug.Log("diffeneces:"+differences);
						if(errorMsg.GetMsgParam1(0) == 1)
						{
							//novice cdtime

							double tm = differences - 86400;
							Debug.Log("realtime:" + tm);
							Obj_MyselfPlayer.GetMe().freeLowCD = tm;
						}
						else if(errorMsg.GetMsgParam1(0) == 2)
						{
							//senior cdtime
							
							double tm = differences - 3*86400;
							Debug.Log("realtime:" + tm);
							
							Obj_MyselfPlayer.GetMe().freeHighCD = tm;
						}
					}
                    // Whether the tip appears depends on CheckIsShowErrorInfo, which hides one
                    // error type while a battle screen is open; the account and cooldown updates
                    // above happen either way.
                    if(CheckIsShowErrorInfo(errorMsg.Type))
						TipsManager.showErrorMessage(errorMsg.Type);
				}
				return result;

			case MessageID.SCAccountLogin:
				{
                                // Account login reply: UID and the decoded account name are copied
                                // when present, and IsLoginByAccount is set to true whatever the
                                // reply held.
                                SCAccountLogin accountlogin = new SCAccountLogin();
					accountlogin.ParseFrom (data);
                                if (accountlogin.HasUid)
                                {
                                    PlayerAccountManager.Instance().UID = accountlogin.Uid;
                                }
					    if (accountlogin.HasAccountName) {
						// AccountName arrives Base64-encoded and is stored decoded through
						// AccountInfo.Base64Decode, while UID is stored exactly as sent.
						PlayerAccountManager.Instance ().AccountName = AccountInfo.Base64Decode (accountlogin.AccountName);

					   }
					   if (accountlogin.HasAccountId) {
						PlayerAccountManager.Instance ().AccountID = accountlogin.AccountId;
					    } 
						else
						PlayerAccountManager.Instance ().AccountID = "-1";
						// AccountID ends up as "-1" both when the field is missing and when it is
						// present but empty, so later code sees a single marker for no account id
						// instead of an empty string.
						if(PlayerAccountManager.Instance().AccountID==String.Empty)
						{
							PlayerAccountManager.Instance().AccountID="-1";
						}
							

					   Debug.Log ("PlayerAcount ID = " + accountlogin.AccountId);
					   PlayerAccountManager.Instance ().IsLoginByAccount = true;

				}
				break;
			case MessageID.SCAccountRegister :
				{
					// Registration reply updates name, UID and RMid, each only when present, then
					// marks the player as logged in by account. This is like the account login
					// case, but AccountID is not touched.
					SCAccountRegister accountRegist = new SCAccountRegister ();
					accountRegist.ParseFrom (data);
					if (accountRegist.HasAccountName) {
						PlayerAccountManager.Instance ().AccountName = AccountInfo.Base64Decode(accountRegist.AccountName);
					}
					
					if(accountRegist.HasUid)
					{
						PlayerAccountManager.Instance().UID = accountRegist.Uid;
					}
					if (accountRegist.HasRmid) {
						PlayerAccountManager.Instance ().RMid = accountRegist.Rmid;
					}
					PlayerAccountManager.Instance ().IsLoginByAccount = true;
				}
				break;
			case MessageID.SCQuickPlayerLogin :
				{
					// Quick login reply: stores RMid and AccountID and mirrors the id into
					// Obj_MyselfPlayer as a long. It then restores tutorial progress and replaces
					// the list of opened activity ids.
					SCQuickPlayerLogin uidLogin = new SCQuickPlayerLogin ();
					uidLogin.ParseFrom (data);
					if (uidLogin.HasRmid) {
						PlayerAccountManager.Instance ().RMid = uidLogin.Rmid;
					}
					if (uidLogin.HasAccountId) {
						PlayerAccountManager.Instance ().AccountID = uidLogin.AccountId;
						// long.Parse throws a FormatException if the account id text is not a
						// whole number. Such an id would leave this case before the guide and
						// activity steps run.
						Obj_MyselfPlayer.GetMe().accountID = long.Parse(PlayerAccountManager.Instance().AccountID);
					}
                                    if (uidLogin.HasGuide_finished_step) {
					    // The server sends the last finished tutorial step, and the client stores
					    // the step to resume at. Steps 0, 108 and 2001 are kept as they are, 102
					    // maps to COPY, 103 maps to LOTTERY, and any other value moves one step
					    // on. For example, a finished step of 5 yields GUIDE_STEP value 6. The
					    // same mapping is repeated in the SCPlayerLogin case, so a change has to
					    // be made in both places.
					    if (uidLogin.Guide_finished_step == 0 || uidLogin.Guide_finished_step == 108
						|| uidLogin.Guide_finished_step == 2001)
						GuideManager.Instance.currentStep = (GuideManager.GUIDE_STEP)uidLogin.Guide_finished_step;
					    else if (uidLogin.Guide_finished_step == 102)
						GuideManager.Instance.currentStep = GuideManager.GUIDE_STEP.COPY;
					    else if (uidLogin.Guide_finished_step == 103)
						GuideManager.Instance.currentStep = GuideManager.GUIDE_STEP.LOTTERY;
					    else
						GuideManager.Instance.currentStep = (GuideManager.GUIDE_STEP)(++uidLogin.Guide_finished_step);

					    Debug.Log ("Login guide state:" + GuideManager.Instance.currentStep);
					}	
					
					// Opened activities are cleared before the loop, so afterwards the list
					// matches this reply exactly. An empty list in the reply leaves no activities
					// open.
					Obj_MyselfPlayer.GetMe().OpenedlimitID.Clear();
					foreach(int waiId in uidLogin.activitiesList)
					{
						Obj_MyselfPlayer.GetMe().OpenedlimitID.Add(waiId);
					}
				}
				break;
			case MessageID.SCPlayerLogin :
			{
				Debug.Log("===== handle MessageID.SCPlayerLogin =====");
					// Normal login reply: handles the account id, guide step and activity list the
					// same way as the quick login case. Unlike that case, RMid is not read, and
					// each activity id is also logged.
					SCPlayerLogin uidLogin = new SCPlayerLogin ();
					uidLogin.ParseFrom (data);
					
					if (uidLogin.HasAccountId) {
						PlayerAccountManager.Instance().AccountID = uidLogin.AccountId;
						Obj_MyselfPlayer.GetMe().accountID = long.Parse(PlayerAccountManager.Instance().AccountID);
					}
				if (uidLogin.HasGuide_finished_step) {
				    if (uidLogin.Guide_finished_step == 0 || uidLogin.Guide_finished_step == 108
					|| uidLogin.Guide_finished_step == 2001)
					GuideManager.Instance.currentStep = (GuideManager.GUIDE_STEP)uidLogin.Guide_finished_step;
				    else if (uidLogin.Guide_finished_step == 102)
					GuideManager.Instance.currentStep = GuideManager.GUIDE_STEP.COPY;
				    else if (uidLogin.Guide_finished_step == 103)
					GuideManager.Instance.currentStep = GuideManager.GUIDE_STEP.LOTTERY;
				    else
					GuideManager.Instance.currentStep = (GuideManager.GUIDE_STEP)(++uidLogin.Guide_finished_step);

				    Debug.Log ("Login guide state:" + GuideManager.Instance.currentStep);
				}

					Obj_MyselfPlayer.GetMe().OpenedlimitID.Clear();
					foreach(int waiId in uidLogin.activitiesList)
					{
					Debug.Log("activity ID = " + waiId);
						Obj_MyselfPlayer.GetMe().OpenedlimitID.Add(waiId);
					}
				}
				break;
			case MessageID.SCUIDPlayerRegister :
				{
					// UID-based registration stores RMid and AccountID when present. Unlike the
					// login cases, it does not copy the id into Obj_MyselfPlayer and does not set
					// IsLoginByAccount.
					SCUIDPlayerRegister uidRegister = new SCUIDPlayerRegister ();
					uidRegister.ParseFrom (data);
					if (uidRegister.HasRmid) {
						PlayerAccountManager.Instance ().RMid = uidRegister.Rmid;
					}
					if (uidRegister.HasAccountId) {
						PlayerAccountManager.Instance ().AccountID = uidRegister.AccountId;
					}
					Debug.Log("------------------uidLogin.AccountId = " + uidRegister.AccountId);

				}
				break;
			case MessageID.SCAccountBinding :
				{
					// Account binding updates UID only when it is present, but sets
					// IsLoginByAccount to true unconditionally.
					SCAccountBinding accountBinding = new SCAccountBinding ();
					accountBinding.ParseFrom (data);
					if (accountBinding.HasUid) {
						PlayerAccountManager.Instance ().UID = accountBinding.Uid;
					}
					
					
					PlayerAccountManager.Instance ().IsLoginByAccount = true;
				}
				break;
			case MessageID.SCLoginRet :
				{
					SCLoginRet loginRet = new SCLoginRet ();
					loginRet.ParseFrom (data);
					// The last account id and the UID are saved in PlayerPrefs under the keys
					// LastAccountId and PLAYER_UID, so they stay available across launches of the
					// app.
					if(loginRet.AccountId.ToString() != string.Empty)
						PlayerPrefs.SetString("LastAccountId", loginRet.AccountId.ToString());
					
					if(loginRet.HasUid)
					{
						PlayerPrefs.SetString("PLAYER_UID", loginRet.Uid);
						Debug.LogWarning("PLAYER_UID\t|\t" + loginRet.Uid);
					}
					
					// A reply with the type field set goes only to SetIxriniaLoginData. It does
					// not call userLoginDone or SetLoginData.
					if(loginRet.HasType ) 
					{
						//收到的数据为通行证数据,特殊处理		
						Obj_MyselfPlayer.GetMe().SetIxriniaLoginData(loginRet);
					}
					else
					{
						Debug.Log("登录成功");
						
						// For an ordinary login, GameManager.userLoginDone is called before
						// SetLoginData copies the reply into the player. Anything running inside
						// userLoginDone therefore cannot rely on the new login data having been
						// stored yet.
						GameManager.userLoginDone();
						Obj_MyselfPlayer.GetMe().SetLoginData (loginRet);
						
						Debug.Log("state:"+ loginRet.State);
						Debug.Log("AccountId:" + loginRet.AccountId);
						
						loginRet = null;
					}
				}
				break;
			case MessageID.SCTongji :
				{
					SCTongji tongji = new SCTongji ();
					tongji.ParseFrom (data);
				}
				break;
			case MessageID.SCAskUserData :
				{
					// The full user data reply is handed unchanged to setUserInfo; this case reads
					// none of its fields itself.
					SCAskUserData userData = new SCAskUserData ();
					userData.ParseFrom (data);
					
					
					Obj_MyselfPlayer.GetMe ().setUserInfo (userData);
					
					userData = null;
				}		
				break;
			case MessageID.SCPVPBattleData :
				{
					// PvP, normal and cleared battle replies are each passed whole to the matching
					// Obj_MyselfPlayer setter, which decides how their contents are used.
					SCPVPBattleData pvpbattledata = new SCPVPBattleData ();
					pvpbattledata.ParseFrom (data);
					
					Obj_MyselfPlayer.GetMe ().SetPVPBattleData (pvpbattledata);
				}		
				break;
			case MessageID.SCBattleData :
				{
					SCBattleData battledata = new SCBattleData ();
					battledata.ParseFrom (data);
					

					Obj_MyselfPlayer.GetMe ().SetBattleData (battledata);
					Debug.Log("battle data");
				}		
				break;
			case MessageID.SCClearBattleData :
				{
					SCClearBattleData clearbattledata = new SCClearBattleData ();
					clearbattledata.ParseFrom (data);
					
					Obj_MyselfPlayer.GetMe ().SetClearBattleData (clearbattledata);
				}		
				break;	
			case MessageID.SCCardCombiningRet :
				{
					// Card combining and evolution results go straight to the matching
					// Obj_MyselfPlayer setters as whole messages.
					SCCardCombiningRet cardCombining = new SCCardCombiningRet ();
					cardCombining.ParseFrom (data);

                    Obj_MyselfPlayer.GetMe().SetCardCombingData(cardCombining);
                }
				break;	
			case MessageID.SCCardEvolveRet :
				{
					SCCardEvolveRet cardEvolution = new SCCardEvolveRet ();
					cardEvolution.ParseFrom (data);

                    Obj_MyselfPlayer.GetMe().SetCardEvolutionData(cardEvolution);

                }
				break;
			case MessageID.SCCardStrengthenRet :
				{
					SCCardStrengthenRet cardStrengthen = new SCCardStrengthenRet ();
					cardStrengthen.ParseFrom (data);
				}
				break;
			case MessageID.SCFriendsList :
				{
					SCFriendsList friendsList = new SCFriendsList ();
					friendsList.ParseFrom (data);
					
					// Friends_num and Friends_max are passed as separate arguments, together with
					// the whole list message.
					Obj_MyselfPlayer.GetMe().setFriendsData(friendsList,friendsList.Friends_num,friendsList.Friends_max);
					
					friendsList = null;
					
				}
				break;
			case MessageID.SCSearchFriend :
				{
					// Search, power gifting, adding, deleting and the random assistance list are
					// each forwarded whole to the Obj_MyselfPlayer method of the same purpose.
					SCSearchFriend searchFriend = new SCSearchFriend ();
					searchFriend.ParseFrom (data);
					Obj_MyselfPlayer.GetMe().setSearchResult(searchFriend);
					
				}
				break;
			case MessageID.SCGiveFriendPower :
				{
					SCGiveFriendPower giveFriendPower = new SCGiveFriendPower ();
					giveFriendPower.ParseFrom (data);
					Obj_MyselfPlayer.GetMe().giveFriendPower(giveFriendPower);
				}
				break;
			case MessageID.SCGetFriendPower :
				{
					SCGetFriendPower getFriendPower = new SCGetFriendPower ();
					getFriendPower.ParseFrom (data);
					Obj_MyselfPlayer.GetMe().getFriendPower(getFriendPower);
					
					
				}
				break;
			case MessageID.SCADDFriend :
				{
					SCADDFriend addFriend = new SCADDFriend ();
					addFriend.ParseFrom (data);
					Obj_MyselfPlayer.GetMe().addFriend(addFriend);
				}
				break;
			case MessageID.SCDeleteFriend :
				{
					SCDeleteFriend deleteFriend = new SCDeleteFriend ();
					deleteFriend.ParseFrom (data);					
					Obj_MyselfPlayer.GetMe().deleteFriend(deleteFriend);
					
				}
				break;
			case MessageID.SCGetRandomAssistanceList :
				{
					SCGetRandomAssistanceList checkRandomFriends = new SCGetRandomAssistanceList ();
					checkRandomFriends.ParseFrom (data);
					Obj_MyselfPlayer.GetMe().setAssistanceList(checkRandomFriends);
				}
				break;
                case MessageID.SCSellCard:
                    {
                        // Card selling and task list replies are forwarded whole. The
                        // finished-task case also logs BaseData.Money before and after
                        // setFinishTask.
                        SCSellCard sellCard = new SCSellCard();
                        sellCard.ParseFrom(data);
                        Obj_MyselfPlayer.GetMe().setSellCard(sellCard);
                    }
                    break;
                case MessageID.SCTaskList:
                    {
                        SCTaskList taskList = new SCTaskList();
                        taskList.ParseFrom(data);
                        Obj_MyselfPlayer.GetMe().setTaskData(taskList);
                    }
                    break;
                case MessageID.SCFinishTask:
                    {
                        SCFinishTask finishTask = new SCFinishTask();
                        finishTask.ParseFrom(data);
                        UnityEngine.Debug.Log("################################################Before Money = " + finishTask.BaseData.Money);
                        Obj_MyselfPlayer.GetMe().setFinishTask(finishTask);
                        UnityEngine.Debug.Log("################################################After Money = " + finishTask.BaseData.Money);
                    }
                    break;
                case MessageID.SCChangeMember:
                    {
                        SCChangeMember changeTeam = new SCChangeMember();
                        changeTeam.ParseFrom(data);
                        // Team changes only touch the bag: when the reply has no BagData, the
                        // client's bag stays as it was.
                        if (changeTeam.HasBagData)
                        {
                            Obj_MyselfPlayer.GetMe().SetUserBagData(changeTeam.BagData);
                        }
                    }
                    break;
                case MessageID.SCMailList:
                    {
                        SCMailList mailList = new SCMailList();
                        mailList.ParseFrom(data);

                        //reset mail
                        Obj_MyselfPlayer.GetMe().setMailList(mailList);

                    }
                    break;
                case MessageID.SCMailSystem:
                    {
                        SCMailSystem SCMailSystem = new SCMailSystem();
                        SCMailSystem.ParseFrom(data);

                        // System mail is passed whole to receiveGoods, so the handling of any
                        // attached goods lives in Obj_MyselfPlayer.
                        Obj_MyselfPlayer.GetMe().receiveGoods(SCMailSystem);
                    }
                    break;
                case MessageID.SCMailFriend:
                    {
                        SCMailFriend SCMailFriend = new SCMailFriend();
                        SCMailFriend.ParseFrom(data);
                    }
                    break;
                case MessageID.SCMailDelete:
                    {
                        SCMailDelete SCMailDelete = new SCMailDelete();
                        SCMailDelete.ParseFrom(data);
                    }
                    break;
                case MessageID.SCMailRead:
                    {
                        SCMailRead SCMailRead = new SCMailRead();
                        SCMailRead.ParseFrom(data);
                    }
                    break;
                case MessageID.SCMailSend:
                    {
                        SCMailSend SCMailSend = new SCMailSend();
                        SCMailSend.ParseFrom(data);
                    }
                    break;
				case MessageID.SCGMcmds:
                {
                    SCGMcmds scgm = new SCGMcmds();
                    scgm.ParseFrom(data);
                    Obj_MyselfPlayer.GetMe().GMCommand(scgm);
					scgm = null;
				}
				break;
				case MessageID.SCGambleRet:
                {
                    // There are three lottery paths. SCGambleRet feeds setLotteryData, SCchouka
                    // feeds setLotteryByMoneyData, and the free draw further down uses
                    // setFreeLotteryData.
                    SCGambleRet gambleScret = new SCGambleRet();
                    gambleScret.ParseFrom(data);
                    Obj_MyselfPlayer.GetMe().setLotteryData(gambleScret);
				}
				break;
			case MessageID.SCchouka:
				{
					SCchouka scGamble= new SCchouka();
					scGamble.ParseFrom(data);
					Obj_MyselfPlayer.GetMe().setLotteryByMoneyData(scGamble);
				}
				break;
			case MessageID.SCGuide:
				{
					SCGuide scGuide = new SCGuide();
					scGuide.ParseFrom(data);

					// Update guide status
					GuideManager.Instance.FinishedStep(GuideManager.GUIDE_STEP.END);

					// FinishedStep(END) runs for every guide reply, before and independent of the
					// optional base and bag data applied here.
					if(scGuide.HasBaseData)
					{
						Obj_MyselfPlayer.GetMe ().SetUserBaseData (scGuide.BaseData, 0);
					}
					
					if(scGuide.HasBagData)
					{
						Obj_MyselfPlayer.GetMe ().SetUserBagData (scGuide.BagData);
					}
				}
				break;
			case MessageID.SCShopRet:
				{
					SCShopRet shopRet = new SCShopRet();
					shopRet.ParseFrom(data);
                    Debug.Log("Receive SCShopRet: Result is : " + shopRet.Result);
					// The shop result is only logged; base data is refreshed when the reply
					// includes it.
					if(shopRet.HasBaseData)
                    {
                        Obj_MyselfPlayer.GetMe().SetUserBaseData(shopRet.BaseData, 0);
                    }
				}
				break;
            case MessageID.SCPVPShopRet:
                {
                    SCPVPShopRet sc = new SCPVPShopRet();
                    sc.ParseFrom(data);
                    // PvP shop purchase replies and score shop refresh replies are both passed
                    // whole to the player object.
                    Obj_MyselfPlayer.GetMe().SetPvPShopBuyRetData(sc);
                }
                break;
            case MessageID.SCAskScoreShopFresh:
                {
                    SCAskScoreShopFresh sc = new SCAskScoreShopFresh();
                    sc.ParseFrom(data);
                    Obj_MyselfPlayer.GetMe().SetPvPShopScore(sc);
                }
                break;


				case MessageID.SCChangeName:
                {
					SCChangeName shopRet = new SCChangeName();
					shopRet.ParseFrom(data);
                    Debug.Log("Receive SCChangeName: Result is : " + shopRet.Type);

						// changeNameType is overwritten only when Type is present, so a reply
						// without it leaves the previous value in place.
						if(shopRet.HasType)
                    	{
							Obj_MyselfPlayer.GetMe().changeNameType=shopRet.Type;
						}
					if(shopRet.HasBaseData)
						{
							Obj_MyselfPlayer.GetMe().SetUserBaseData(shopRet.BaseData, 0);
						}
                }
                break;
                case MessageID.SCBindAccount:
				{
					SCBindAccount bind_ret = new SCBindAccount();
					bind_ret.ParseFrom(data);
					// Bind replies go to SetIxriniaBindData, alongside SetIxriniaLoginData, which
					// receives login replies that carry a type.
					Obj_MyselfPlayer.GetMe ().SetIxriniaBindData (bind_ret);
					break;
				}
				case MessageID.SCAskPVPList:
				{
					SCAskPVPList PVPList = new SCAskPVPList();
					PVPList.ParseFrom(data);
					Obj_MyselfPlayer.GetMe().SetPVPPlayerInfoData(PVPList);
					break;
				}
				case MessageID.SCProductList:
				{
					SCProductList scProductList = new SCProductList();
					scProductList.ParseFrom(data);
					Obj_MyselfPlayer.GetMe().setPurchaseInfoData(scProductList);
					break;
				}
				case MessageID.SCRandomCardFree:
				{
					SCRandomCardFree scRandom = new SCRandomCardFree();
					scRandom.ParseFrom(data);
					Obj_MyselfPlayer.GetMe().setFreeLotteryData(scRandom);
					break;
				}
				case MessageID.SCscode:
				{
					SCscode scScode = new SCscode();
					scScode.ParseFrom(data);
					bool bModified = false;
					// A code redemption reply can carry bag data, base data, both or neither. Each
					// part that is present replaces the client copy independently of the other.
					if(scScode.HasBagData)
					{
						Obj_MyselfPlayer.GetMe().SetUserBagData(scScode.BagData);
						bModified = true;
					}
					
					if(scScode.HasBaseData)
					{
						Obj_MyselfPlayer.GetMe().SetUserBaseData(scScode.BaseData, 0);
						bModified = true;
					}
					break;
				}
				case MessageID.SC30039:
				{
					SC30039 scOrder = new SC30039();
					scOrder.ParseFrom(data);
					// Both order replies store the server result in
					// PurchaseHelper.PayVarifyResult. They also overwrite the player's dollar
					// balance with PlayerDollar, with no Has check on either field.
					PurchaseHelper.PayVarifyResult = scOrder.Result;
					Obj_MyselfPlayer.GetMe().dollar = scOrder.PlayerDollar;
					break;
				}
				
				
				case MessageID.SC30041:
				{
					SC30041 scOrder = new SC30041();
					scOrder.ParseFrom(data);
					PurchaseHelper.PayVarifyResult = scOrder.Result;
					Obj_MyselfPlayer.GetMe().dollar = scOrder.PlayerDollar;
					break;
				}
				case MessageID.SC30038:
				{
					// Product lists from every payment channel end in setPurchaseInfoData, each
					// called with its own message type. This covers SCProductList, these two, and
					// the 91, 360 and Ali lists below.
					SC30038 scProductList = new SC30038();
					scProductList.ParseFrom(data);
					Obj_MyselfPlayer.GetMe().setPurchaseInfoData(scProductList);
					break;
				}
				case MessageID.SC30040:
				{
					SC30040 scProductList = new SC30040();
					scProductList.ParseFrom(data);
					Obj_MyselfPlayer.GetMe().setPurchaseInfoData(scProductList);
					break;
				}
				case MessageID.SCDominnation:
				{
					SCDominnation dominnation = new SCDominnation();
					dominnation.ParseFrom(data);
					
					// Domination status reply: each Has check guards one manager field. Fields the
					// server omits keep their previous values and still feed the derived checks
					// below.
					if(dominnation.HasLastGodStar)
					{
						ActivityDominationManager.Instance().ActivityList.lastGetStarCount = dominnation.LastGodStar;
					}
					
					// Receiving AddBonus also resets IsSucceed to false.
					if(dominnation.HasAddBonus)
					{
						ActivityDominationManager.Instance().ActivityList.lastBonus = dominnation.AddBonus; 
						ActivityDominationManager.Instance().IsSucceed = false;
					}
					// The first bonus is closed only when both the last bonus and the last star
					// count are zero or below. For example, lastBonus 0 with lastGetStarCount 2
					// keeps it open. Either value may come from an earlier reply if this one
					// omitted it.
					if(ActivityDominationManager.Instance().ActivityList.lastBonus <= 0 &&
						ActivityDominationManager.Instance().ActivityList.lastGetStarCount <=0)
					{
						ActivityDominationManager.Instance().IsOpenFirstBonus = false;
					}else
					{
						ActivityDominationManager.Instance().IsOpenFirstBonus = true;
					}
					
					if(dominnation.HasDomMaxBattleCount)
					{
						ActivityDominationManager.Instance().ArriveLevelCountToday = dominnation.DomMaxBattleCount;
					}
					
					if(dominnation.HasDomCount)
					{
						PlayerAccountManager.Instance().DominationTimes = dominnation.DomCount;
					}
					
					if(dominnation.HasDomMaxCurrentBattleCount)
					{
						// From the current battle count c, NextLevelNumber is c+1.
						// NeedLevelCountBalance counts the battles left to the next multiple of 5,
						// and NeedLevelCountBonus the battles left to the next multiple of 3; on
						// an exact multiple they give the full 5 or 3. Example: c = 7 gives next
						// 8, balance 3, bonus 2; c = 15 gives next 16, balance 5, bonus 3.
						ActivityDominationManager.Instance().NextLevelNumber = dominnation.DomMaxCurrentBattleCount + 1;
						ActivityDominationManager.Instance().NeedLevelCountBalance = 5 - dominnation.DomMaxCurrentBattleCount%5;
						ActivityDominationManager.Instance().NeedLevelCountBonus = 3 - dominnation.DomMaxCurrentBattleCount%3;
					}
					if(dominnation.HasDomMaxBattleStar)
					{
						ActivityDominationManager.Instance().GetScoreToday = dominnation.DomMaxBattleStar;
					}
					
					// The bonus window opens when the bonus counter is 3, the next level is not 1
					// and the bonus is not already finished. Continuing the example, c = 15 with
					// IsFinishBonus false sets IsOpenBonus, while c = 0 gives next level 1 and is
					// excluded. This code only ever sets IsOpenBonus to true, never back to false.
					if (ActivityDominationManager.Instance().NeedLevelCountBonus == 3 && ActivityDominationManager.Instance().NextLevelNumber != 1 &&
						!ActivityDominationManager.Instance().IsFinishBonus)
					{
						ActivityDominationManager.Instance().IsOpenBonus = true;
					}
					
					Debug.Log("NeedLevelCountBalance = "+ActivityDominationManager.Instance().NeedLevelCountBalance);
					Debug.Log("NextLevelNumber = "+ActivityDominationManager.Instance().NextLevelNumber);
					Debug.Log("IsFinishReward = "+ActivityDominationManager.Instance().IsFinishReward);
					// Likewise, when the balance counter is 5, the next level is not 1 and the
					// reward is not finished, TargetWindow points the main UI at the
					// finished-challenge window. Otherwise TargetWindow keeps whatever value it
					// had.
					if (ActivityDominationManager.Instance().NeedLevelCountBalance == 5 && ActivityDominationManager.Instance().NextLevelNumber != 1 &&
						!ActivityDominationManager.Instance().IsFinishReward)
					{
						Obj_MyselfPlayer.GetMe().TargetWindow = MainUILogic.ChildIndex.FinishChallengeWorldController;
					}
					Debug.Log("Obj_MyselfPlayer.GetMe().TargetWindow = " + Obj_MyselfPlayer.GetMe().TargetWindow);

					
					// Added bonus slots 0, 1 and 2 map to the attack, defense and HP bonuses.
					// SCBattleBonusShow uses the same mapping.
					if(dominnation.HasDomAddedBonus0)
					{
						ActivityDominationManager.Instance().BonusOfAttack = dominnation.DomAddedBonus0;
					}
					if(dominnation.HasDomAddedBonus1)
					{
						ActivityDominationManager.Instance().BonusOfDefense = dominnation.DomAddedBonus1;
					}
					if(dominnation.HasDomAddedBonus2)
					{
						ActivityDominationManager.Instance().BonusOfHP = dominnation.DomAddedBonus2;
					}
					
					if(dominnation.HasRemainStar)
					{
						ActivityDominationManager.Instance().LeftStar = dominnation.RemainStar;
					}
					
					Debug.Log("~~~~~~~~~~~~~~~~~MessageID.SCDominnation~~~~~~~~~~~~~~~~");
					Debug.Log("lastBonus = " + ActivityDominationManager.Instance().ActivityList.lastBonus);
					Debug.Log("lastGetStarCount = " + ActivityDominationManager.Instance().ActivityList.lastGetStarCount);
					Debug.Log("DominationTimes = " + PlayerAccountManager.Instance().DominationTimes);
					Debug.Log("BonusOfAttack = " + ActivityDominationManager.Instance().BonusOfAttack);
					Debug.Log("BonusOfDefense = " + ActivityDominationManager.Instance().BonusOfDefense);
					Debug.Log("BonusOfHP = " + ActivityDominationManager.Instance().BonusOfHP);
					Debug.Log("NextLevelNumber = " + ActivityDominationManager.Instance().NextLevelNumber);
					Debug.Log("NeedLevelCountBalance = " + ActivityDominationManager.Instance().NeedLevelCountBalance);
					Debug.Log("NeedLevelCountBonus = " + ActivityDominationManager.Instance().NeedLevelCountBonus);
					Debug.Log("GetStar5 = " + ActivityDominationManager.Instance().Every5StarCount);
					Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
					
				}
					break;
				case MessageID.SCChooseBonus:
				{
					SCChooseBonus chooseBonus = new SCChooseBonus();
					chooseBonus.ParseFrom(data);
				}
					break;
				case MessageID.SCDominnationPerBattle:
				{
					SCDominnationPerBattle dominationTeam = new SCDominnationPerBattle();
					dominationTeam.ParseFrom(data);
					
					Debug.Log("DominationTeam.TeamId3: "+dominationTeam.TeamId3
						+",DominationTeam.SetTeamId2: "+dominationTeam.TeamId2
						+",DominationTeam.TeamId1: "+dominationTeam.TeamId1);
					// The team ids are copied by matching number: TeamId3 to TeamStar3ID, TeamId2
					// to TeamStar2ID and TeamId1 to TeamStar1ID.
					Obj_MyselfPlayer.GetMe().TeamStar3ID = dominationTeam.TeamId3;
					Obj_MyselfPlayer.GetMe().TeamStar2ID = dominationTeam.TeamId2;
					Obj_MyselfPlayer.GetMe().TeamStar1ID = dominationTeam.TeamId1;
					
				}
					break;
				case MessageID.SCDominnationBattle:
				{
					Debug.Log("~~~~~~~~~~~~~~~~~MessageID.SCDominnationBattle~~~~~~~~~~~~~~~~");
					SCDominnationBattle dominnationBattle = new SCDominnationBattle();
					dominnationBattle.ParseFrom(data);
					
					// GetScoreToday acts as a daily maximum here: it rises to the battle's GodStar
					// only when that is higher. For example, today 5 and battle 7 gives 7, while
					// battle 3 leaves it at 5.
					if(dominnationBattle.HasGodStar)
					{
						ActivityDominationManager.Instance().GetScore = dominnationBattle.GodStar;
						if(ActivityDominationManager.Instance().GetScore > ActivityDominationManager.Instance().GetScoreToday)
						{
							ActivityDominationManager.Instance().GetScoreToday = ActivityDominationManager.Instance().GetScore;
						}
					}
					
					if(dominnationBattle.HasBattleCount)
					{
						// NextLevelNumber follows the reported BattleCount plus one.
						// ArriveLevelCountToday is raised only if BattleCount exceeds it, so this
						// case never lowers it.
						ActivityDominationManager.Instance().NextLevelNumber = dominnationBattle.BattleCount + 1;
						if (dominnationBattle.BattleCount > ActivityDominationManager.Instance().ArriveLevelCountToday)
						{
							ActivityDominationManager.Instance().ArriveLevelCountToday = dominnationBattle.BattleCount;
						}
					}
					
					if(dominnationBattle.HasRemainStar)
					{
						ActivityDominationManager.Instance().LeftStar = dominnationBattle.RemainStar;
					}


					
					// The whole battle message is stored both on the player and as
					// ActivityDominationManager.BattleData, after the derived fields above are
					// updated.
					Obj_MyselfPlayer.GetMe().SetDominationBattleData(dominnationBattle);
					ActivityDominationManager.Instance().BattleData = dominnationBattle;
					Debug.Log("GetScore = "+ActivityDominationManager.Instance().GetScore);
					Debug.Log("NextLevelNumber = "+ActivityDominationManager.Instance().NextLevelNumber);
					Debug.Log("ArriveLevelCountToday = "+ActivityDominationManager.Instance().ArriveLevelCountToday);
					Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
					
				}
					break;
				case MessageID.SCBattleBonusShow:
				{
					Debug.Log("~~~~~~~~~~~~~~~~~MessageID.SCBattleBonusShow~~~~~~~~~~~~~~~~");
					SCBattleBonusShow battleBonusShow = new SCBattleBonusShow();
					battleBonusShow.ParseFrom(data);
					// The bonus choices are rebuilt from scratch. The list is cleared, then up to
					// three entries are appended in the fixed order attack, defense, HP, each only
					// if its rate field is present and with its star cost in Expend. A reply with
					// only Fang and Xue yields two entries, defense first.
					ActivityDominationManager.Instance().ActivityList.bonusItemList.Clear();
					if(battleBonusShow.HasGong)
					{
						ActivityBonus bonusItem = new ActivityBonus();
						bonusItem.BonusRate = battleBonusShow.Gong;
						bonusItem.BonusType = ItemType.ATTACK;
						bonusItem.Expend = battleBonusShow.GongStar;
						ActivityDominationManager.Instance().ActivityList.bonusItemList.Add(bonusItem);
						Debug.Log("bonusItem.BonusType = " + bonusItem.BonusType);
						Debug.Log("bonusItem.BonusRate = " + bonusItem.BonusRate);
						Debug.Log("bonusItem.Expend = " + bonusItem.Expend);
					}
					
					if(battleBonusShow.HasFang)
					{
						ActivityBonus bonusItem = new ActivityBonus();
						bonusItem.BonusRate = battleBonusShow.Fang;
						bonusItem.BonusType = ItemType.DEFENSE;
						bonusItem.Expend = battleBonusShow.FangStar;
						ActivityDominationManager.Instance().ActivityList.bonusItemList.Add(bonusItem);
						Debug.Log("bonusItem.BonusType = " + bonusItem.BonusType);
						Debug.Log("bonusItem.BonusRate = " + bonusItem.BonusRate);
						Debug.Log("bonusItem.Expend = " + bonusItem.Expend);
					}
					
					if(battleBonusShow.HasXue)
					{
						ActivityBonus bonusItem = new ActivityBonus();
						bonusItem.BonusRate = battleBonusShow.Xue;
						bonusItem.BonusType = ItemType.HP;
						bonusItem.Expend = battleBonusShow.XueStar;
						ActivityDominationManager.Instance().ActivityList.bonusItemList.Add(bonusItem);
						Debug.Log("bonusItem.BonusType = " + bonusItem.BonusType);
						Debug.Log("bonusItem.BonusRate = " + bonusItem.BonusRate);
						Debug.Log("bonusItem.Expend = " + bonusItem.Expend);
					}
					
					if (battleBonusShow.HasRemainStar)
					{
						ActivityDominationManager.Instance().LeftStar = battleBonusShow.RemainStar;	
						Debug.Log("battleBonusShow.HasRemainStar ================ " + battleBonusShow.RemainStar);
					}

					// Unlike the battle reply, these maximum fields are overwritten directly
					// rather than compared, so a lower server value replaces a higher local one.
					if (battleBonusShow.HasDomMaxBattleCount)
					{
						ActivityDominationManager.Instance().ArriveLevelCountToday = battleBonusShow.DomMaxBattleCount;
					}

					if (battleBonusShow.HasDomMaxBattleStar)
					{
						ActivityDominationManager.Instance().GetScoreToday = battleBonusShow.DomMaxBattleStar;
					}
					
					if(battleBonusShow.HasDomAddedBonus0)
					{
						ActivityDominationManager.Instance().BonusOfAttack = battleBonusShow.DomAddedBonus0;
					}
					if(battleBonusShow.HasDomAddedBonus1)
					{
						ActivityDominationManager.Instance().BonusOfDefense = battleBonusShow.DomAddedBonus1;
					}
					if(battleBonusShow.HasDomAddedBonus2)
					{
						ActivityDominationManager.Instance().BonusOfHP= battleBonusShow.DomAddedBonus2;
					}
					Debug.Log("LeftStar = "+ActivityDominationManager.Instance().LeftStar);
					Debug.Log("ArriveLevelCountToday = "+ActivityDominationManager.Instance().ArriveLevelCountToday);
					Debug.Log("GetScoreToday = "+ActivityDominationManager.Instance().GetScoreToday);
					Debug.Log("BonusOfAttack = "+ActivityDominationManager.Instance().BonusOfAttack);
					Debug.Log("BonusOfDefense = "+ActivityDominationManager.Instance().BonusOfDefense);
					Debug.Log("BonusOfHP = "+ActivityDominationManager.Instance().BonusOfHP);
					Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
					
				}
					break;
				case MessageID.SCBattleAddBonus:
				{
					
				}
					break;
				case MessageID.SCBattleReward:
				{
					SCBattleReward battleReward = new SCBattleReward();
					battleReward.ParseFrom(data);
					// Battle reward reply: money and dollar amounts are stored on the activity
					// list when present. rewardCardList is cleared and refilled, so it holds only
					// the cards from this reward.
					if(battleReward.HasMoney)
					{
						ActivityDominationManager.Instance().ActivityList.money = battleReward.Money;
					}
					if(battleReward.HasYuanbao)
					{
						ActivityDominationManager.Instance().ActivityList.dollar = battleReward.Yuanbao;
					}
					ActivityDominationManager.Instance().ActivityList.rewardCardList.Clear();
					foreach(int cardId in battleReward.cardIdsList)
					{
						ActivityDominationManager.Instance().ActivityList.rewardCardList.Add(cardId);
					}

					if(battleReward.HasBaseData)
					{
						Obj_MyselfPlayer.GetMe().SetUserBaseData(battleReward.BaseData, 0);
					}

					if (battleReward.HasBagData)
					{
						Obj_MyselfPlayer.GetMe().SetUserBagData(battleReward.BagData);
					}
					
					// GodStar sets Every5StarCount and LastStar sets MaxStarCount5, each only when
					// present.
					if(battleReward.HasGodStar)
					{
						ActivityDominationManager.Instance().Every5StarCount = battleReward.GodStar;
					}
					if(battleReward.HasLastStar)
					{
						ActivityDominationManager.Instance().MaxStarCount5 = battleReward.LastStar;
					}

					Debug.Log("~~~~~~~~~~~~~~~~~MessageID.SCBattleReward~~~~~~~~~~~~~~~~");
					Debug.Log("money = " + ActivityDominationManager.Instance().ActivityList.money);
					Debug.Log("dollar = " + ActivityDominationManager.Instance().ActivityList.dollar);
					Debug.Log("Every5StarCount = " + ActivityDominationManager.Instance().Every5StarCount);
					Debug.Log("MaxStarCount5 = " + ActivityDominationManager.Instance().MaxStarCount5);
					Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");

				}
					break;
				case MessageID.SCDomRank:
				{
					SCDomRank domrank = new SCDomRank();
					domrank.ParseFrom(data);
					// Rank entries are cleared before SetRankUserData fills them, so the list
					// reflects only this reply.
					ActivityDominationManager.Instance().ActivityList.activityRankItem.Clear();
					ActivityDominationManager.Instance().SetRankUserData(domrank);
				}
					break;
			case MessageID.SCGongfu:
			    {
			    	SCGongfu gongfu = new SCGongfu();
						gongfu.ParseFrom(data);

						Debug.Log("gongfu.GfStoryId: " + gongfu.GfStoryId + "gongfu.GfProcessStep: " + gongfu.GfProcessStep);

						// Story id and process step are copied with no Has check, here and in
						// SCGongfuStep. A field the reply lacks therefore overwrites the stored
						// value with the message's default.
						Obj_MyselfPlayer.GetMe().gfStoryID = gongfu.GfStoryId;
						Obj_MyselfPlayer.GetMe().gfProcessStep = gongfu.GfProcessStep;
			    }
			    break;
			case MessageID.SCGongfuStep:
	        {
		       SCGongfuStep gongfuStep = new SCGongfuStep();
		       gongfuStep.ParseFrom(data);
				
		       Debug.Log("gongfu.GfStoryId: " + gongfuStep.GfStoryId + "gongfu.GfProcessStep: " + gongfuStep.GfProcessStep);
				
		       Obj_MyselfPlayer.GetMe().gfStoryID = gongfuStep.GfStoryId;
		       Obj_MyselfPlayer.GetMe().gfProcessStep = gongfuStep.GfProcessStep;
				
		       if(gongfuStep.HasBaseData)
		       {
		           Obj_MyselfPlayer.GetMe().SetUserBaseData(gongfuStep.BaseData, 0);
		       }
				
		       if(gongfuStep.HasBagData)
		       {	
		           Obj_MyselfPlayer.GetMe().SetUserBagData(gongfuStep.BagData);
		       }
	        }
	        break;
	        case MessageID.SCGongfuBattle:
	        {
		       SCGongfuBattle gongfuBattle = new SCGongfuBattle();
		       gongfuBattle.ParseFrom(data);
				
		        // Battle data is handed over only when the reply carries a battle; otherwise the
		        // player object is left untouched.
		        if(gongfuBattle.HasBattle)
			        Obj_MyselfPlayer.GetMe().SetGongfuBattleData(gongfuBattle);
	        }
	        break;
	        case MessageID.SCGongfuRank:
			{
				SCGongfuRank gongfuRank = new SCGongfuRank();
				gongfuRank.ParseFrom(data);
					
				Debug.Log("gongfuRank.userInfoCount: " + gongfuRank.userInfoCount);
				
				Obj_MyselfPlayer.GetMe().SetGongFuRankData(gongfuRank);
			}
				break;
			case MessageID.SCguaguale:
			{
				SCguaguale guaguale = new SCguaguale();
				guaguale.ParseFrom(data);
				// Only the first entry of pIndexList is kept as guagualeresult. An empty list
				// leaves the previous result in place.
				if(guaguale.pIndexCount > 0){
					Debug.Log("guaguale, result:" + guaguale.pIndexList[0]);
					Obj_MyselfPlayer.GetMe().guagualeresult = guaguale.pIndexList[0];
				}
				if(guaguale.HasBaseData)
				{
					Obj_MyselfPlayer.GetMe().SetUserBaseData(guaguale.BaseData, 0);
				}
			}
				break;
			case MessageID.SCguagualeReward:	
			{
				SCguagualeReward guaguale = new SCguagualeReward();
				guaguale.ParseFrom(data);
				if(guaguale.HasBaseData)
				{
					Obj_MyselfPlayer.GetMe().SetUserBaseData(guaguale.BaseData, 0);
				}
				Debug.Log("SCguagualeReward......");
			}
				break;
			case MessageID.SCSgHotScode:
			{
				SCSgHotScode sc = new SCSgHotScode();
				sc.ParseFrom(data);
				
				if(sc.HasBaseData)
				{
					Obj_MyselfPlayer.GetMe().SetUserBaseData(sc.BaseData, 0);
				}
				
				if(sc.HasBagData)
				{
					Obj_MyselfPlayer.GetMe().SetUserBagData(sc.BagData);
				}
				
				// Each reward field is reset before it is read: acDollar and acMoney to -1,
				// acCardIDList to empty, and acMsg to an empty string. A field the reply lacks
				// then shows that marker rather than a value left over from an earlier redemption.
				// For example, a reply with only Money 500 leaves acDollar -1, acMoney 500 and no
				// cards.
				Obj_MyselfPlayer.GetMe().acDollar = -1;
				
				if(sc.HasDollar)
				{
					Obj_MyselfPlayer.GetMe().acDollar = sc.Dollar;
				}
				
				Obj_MyselfPlayer.GetMe().acMoney = -1;
				
				if(sc.HasMoney)
				{
					Obj_MyselfPlayer.GetMe().acMoney = sc.Money;
				}
				
				Obj_MyselfPlayer.GetMe().acCardIDList.Clear();
				
				if(sc.cardIdCount > 0)
				{
					foreach(int cardId in sc.cardIdList)
					{
						Obj_MyselfPlayer.GetMe().acCardIDList.Add( cardId );
					}
				}
				
				Obj_MyselfPlayer.GetMe().acMsg = string.Empty;
				
				if(sc.HasOtherMsg)
				{
					Obj_MyselfPlayer.GetMe().acMsg = sc.OtherMsg;
				}
			}
				break;
			case MessageID.SC91ProductList:
			{
				SC91ProductList scProductList91 = new SC91ProductList();
				scProductList91.ParseFrom(data);
				Obj_MyselfPlayer.GetMe().setPurchaseInfoData(scProductList91);
				break;
			}
				
			case MessageID.SC91VerifyCharge:
			{
				SC91VerifyCharge scVerifyCharge = new SC91VerifyCharge();
				scVerifyCharge.ParseFrom(data);
				// Verification result codes: 0, -1 and -3 remove the stored receipt from local
				// storage and reset the in-memory copy. 1 and -2 keep the receipt, and -4 only
				// logs. Any other value, or a missing Result, does nothing. The 360 and Ali cases
				// below use the same table.
				if(scVerifyCharge.HasResult)
				{
					int result2 = scVerifyCharge.Result;
					Debug.Log("Result = " + result2);
					switch(result2)
					{
						case 0: // success
						{
							Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
							Obj_MyselfPlayer.GetMe().ResetMemReceipt();
							break;
						}
						
						case 1:	// user exist
						{
							break;
						}
						
						case -1:// invalid
						{
							Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
							Obj_MyselfPlayer.GetMe().ResetMemReceipt();
							break;
						}
						
						case -2:// product id
						{
							break;
						}
						
						case -3:// already charged
						{
							Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
							Obj_MyselfPlayer.GetMe().ResetMemReceipt();
							break;
						}
						
						case -4:// param error
						{
							Debug.Log("Verify param is not right!!!");
							break;
						}
					}
				}
				break;
			}
			// 360
			case MessageID.SC360LoginCode:
			{
				SC360LoginCode sc = new SC360LoginCode();
				sc.ParseFrom(data);
				
				// The auth code attempt counts as successful only when SendOk equals 1, and the
				// outcome is recorded in mIsAuthCodeSuccess. A reply without SendOk changes
				// nothing.
				if(sc.HasSendOk)
				{
					bool ret = sc.SendOk == 1 ? true : false;
					if(!ret)	// 失败时再次向AndroidHelper发送login准备
					{
						card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mIsAuthCodeSuccess = false;

						// On failure, SendMessage calls a method named Android360Login on the
						// components of the AndroidHelper object. If no object of that name
						// exists, only an error is logged.
						if(GameObject.Find("AndroidHelper"))
						{
							GameObject helper = GameObject.Find("AndroidHelper").gameObject;
							helper.SendMessage("Android360Login");
						}
						else
						{
							Debug.Log("Error : Can not find AndroidHelper gameObject!!");
						}
					}
					else
					{
						card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mIsAuthCodeSuccess = true;
					}
				}
				break;
			}
			case MessageID.SC360UserInfo:
			{
				SC360UserInfo sc = new SC360UserInfo();
				sc.ParseFrom(data);
				if(sc.HasUid)
				{
					card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mUID360 = sc.Uid;
				}
				if(sc.HasNickName)
				{
					// When the nickname differs from the stored Name360, the stored account is
					// removed before the new name is recorded, so a different 360 user starts
					// without the previous stored account. A matching name keeps the account.
					if(sc.NickName == card.PlayerAccount.PlayerAccountManager.Instance().Name360)
					{
					}
					else
					{
						card.PlayerAccount.PlayerAccountManager.Instance ().RemoveAccount ();
					}
					card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mNickName = sc.NickName;
					card.PlayerAccount.PlayerAccountManager.Instance().Name360 = sc.NickName;
				}
				if(sc.HasIsOk)
				{
					// mIsGetUserInfo becomes true only when IsOk equals 1; any other value sets it
					// to false.
					card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mIsGetUserInfo = sc.IsOk == 1 ? true : false;
				}
				break;
			}
			case MessageID.SC360Token:
			{
				SC360Token sc = new SC360Token();
				sc.ParseFrom(data);
				// A token is stored only if it is present and non-empty. Otherwise the player is
				// told that purchasing is unavailable and to log in again, and any previous token
				// is left unchanged.
				if(sc.HasToken && sc.Token.Length > 0)
				{
					card.PlayerAccount.PlayerAccountManager.Instance().mUserInfo360.mAccessToken = sc.Token.ToString();
				}
				else
				{
					TipsManager.showMessage( "暂时不能购买，请重新登录尝试" , "360购买");
				}
				break;
			}
			case MessageID.SC360ProductList:
			{
				SC360ProductList scProductList = new SC360ProductList();
				scProductList.ParseFrom(data);
				Obj_MyselfPlayer.GetMe().setPurchaseInfoData(scProductList);
				break;
			}
			case MessageID.SC360VerifyCharge:
			{
				SC360VerifyCharge scVerifyCharge = new SC360VerifyCharge();
				scVerifyCharge.ParseFrom(data);
				// 360 verification follows the same result table as the 91 verification, with
				// different log text for -4.
				if(scVerifyCharge.HasResult)
				{
					int result2 = scVerifyCharge.Result;
					switch(result2)
					{
						case 0: // success
						{
							Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
							Obj_MyselfPlayer.GetMe().ResetMemReceipt();
							break;
						}
						
						case 1:	// user exist
						{
							break;
						}
						
						case -1:// invalid
						{
							Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
							Obj_MyselfPlayer.GetMe().ResetMemReceipt();
							break;
						}
						
						case -2:// product id
						{
							break;
						}
						
						case -3:// already charged
						{
							Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
							Obj_MyselfPlayer.GetMe().ResetMemReceipt();
							break;
						}
						
						case -4:// param error
						{
							Debug.Log("Verify 360 param is not right!!!");
							break;
						}
					}
				}
				break;
			}
			// 支付宝
			case MessageID.SCAliProductList:
			{
				SCAliProductList scProductList = new SCAliProductList();
				scProductList.ParseFrom(data);
				Obj_MyselfPlayer.GetMe().setPurchaseInfoData(scProductList);
				break;
			}
			case MessageID.SCAliVerifyCharge:
			{
				SCAliVerifyCharge scVerifyCharge = new SCAliVerifyCharge();
				scVerifyCharge.ParseFrom(data);
				// Ali verification applies the same result table as the 91 and 360 verifications.
				if(scVerifyCharge.HasResult)
				{
					int result2 = scVerifyCharge.Result;
					switch(result2)
					{
						case 0: // success 验证之前把之前的收据都清除
						{
							Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
							Obj_MyselfPlayer.GetMe().ResetMemReceipt();
							break;
						}
						
						case 1:	// user exist
						{
							break;
						}

						case -1:// invalid 无效
						{
							Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
							Obj_MyselfPlayer.GetMe().ResetMemReceipt();
							break;
						}
						
						case -2:// product id
						{
							break;
						}
						
						case -3:// already charged
						{
							Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
							Obj_MyselfPlayer.GetMe().ResetMemReceipt();
							break;
						}
						
						case -4:// param error
						{
							Debug.Log("Verify 360 param is not right!!!");
							break;
						}
					}
				}
				break;
			}

                case MessageID.SCCardSet:
                {
                    Debug.Log("===== MessageID.SCCardSet =====");
                    SCCardSet cardSetResult = new SCCardSet();
                    cardSetResult.ParseFrom(data);
                    Debug.Log("card id count = " + cardSetResult.cardIdCount);
                    // The head icon list is rebuilt to hold exactly the card ids in the reply, in
                    // reply order. A reply with zero ids leaves it empty.
                    Obj_MyselfPlayer.GetMe().headIconList.Clear();
                    for (int index = 0; index < cardSetResult.cardIdCount; index++)
                    {
                        int cardId = cardSetResult.GetCardId(index);
                        Obj_MyselfPlayer.GetMe().headIconList.Add(cardId);
                    }

                    Debug.Log("===== MessageID.SCCardSet End=====");
                }
                break;
		default:
                    // An unknown opcode makes handle return false, and that false is also passed
                    // to OnReceiveMsg; sendFinish(true) is still called.
                    result = false;
                    break;
			}

            // Every path except the error reply reaches these two calls. The send is marked
            // finished first, then the UI is notified with the case result.
            NetworkSender.Instance().sendFinish(true);
			UIListener.Instance ().OnReceiveMsg (result);
			return result;
    	}	

                        //错误返回
                        public bool handleError(HttpErrorID errorId)
                        {
                            // Returns true only for the four listed error ids, each of which first
                            // shows its own tip. Every id, listed or not, then gets the generic
                            // ERROR tip, so the listed ids show two tips. UIListener is notified
                            // with false in every case.
                            bool result = false;

                            switch (errorId)
                            {
                                case HttpErrorID.VERSION_ERROR: Utils.ShowTip("VERSION_ERROR error iis in hand : " + errorId); result = true; break;
                                case HttpErrorID.PLAYER_ID_ERROR: Utils.ShowTip("Login error is in hand: ID error " + errorId); result = true; break;
                                case HttpErrorID.PLAYER_ACCOUNT_EXCEPTION: Utils.ShowTip("ACCOUNT_EXCEPTION error is in hand: " + errorId); result = true; break;
                                case HttpErrorID.ERROR_PLAYER_UPGREAD_LEVEL_ERROR: Utils.ShowTip("PLAYER_UPGREAD_LEVEL_ERROR: " + errorId); result = true; break;
                            }

                            Utils.ShowTip("ERROR: " + errorId);
                            UIListener.Instance().OnReceiveMsg(false);
                            return result;
                        }
	
	///<summary>
	///检测是否显示某些错误提示
	///</summary>
	private bool CheckIsShowErrorInfo(int errorType)
	{  
		// Returns false only for ERR_NOT_IN_SAME_STAGE while a child named BattleController exists
		// under the object named UI Root (2D). Every other type, and that type outside battle,
		// returns true. Because of the && short-circuit, the root found by name is dereferenced
		// only when the type matches.
		GameObject UIRoot = GameObject.Find("UI Root (2D)");
		//战斗界面中不显示的错误提示
		if(errorType == (int)game.message.ErrorType.ERR_NOT_IN_SAME_STAGE
		   && UIRoot.transform.FindChild("BattleController"))
		{
			Debug.Log("Battle scene can not show this error!!!");
			return false;
		}
		Debug.Log("Show this error!!!");
		return true;
	}
    }
}
