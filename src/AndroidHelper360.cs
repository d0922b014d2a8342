/*
 * Bridges the game and a 360 SDK running in the current Android activity. Each outgoing helper
 * fetches UnityPlayer.currentActivity and calls one named Java method, passing fields from the
 * player's in-memory receipt or 360 account data. Methods that take a single string or no argument
 * receive results back from the Java side. Update runs a roughly one-second tick that counts down
 * a shop timeout and periodically resends a locally stored receipt for server verification. A paid
 * result or a resent receipt goes through Verify360Charge, then GetUserInfo, then the payment
 * controller's FinishPay.
 */
using UnityEngine;
using System.Security.Cryptography;
using Games.CharacterLogic;
using card.net;
using card.PlayerAccount;

///360的消息通知是通过AndroidHelper360对象进行的，请不要删除或修改该对象的名称!
public class AndroidHelper360 : MonoBehaviour {

	/// <summary>
	/// Collects frame time until it reaches one second. Update then runs its counters once and
	/// resets it to zero, so the counters below count roughly in seconds.
	/// </summary>
	float mTimeDelta = 0.0f;
	bool mIsShowToolbar = false;
	/// <summary>
	/// The shop timeout only counts down while this flag is set. Reaching the timeout clears it.
	/// </summary>
	bool mIsIn360Shop = false;
	
	/// <summary>
	/// Number of ticks before the next stored-receipt check. It counts 30 down to 0, and the check
	/// fires on the following tick and reloads 30, so checks happen every 31 ticks.
	/// </summary>
	int mTimeVerify = 30;
	/// <summary>
	/// Counted down once per tick while the player cannot buy and the shop flag is set. At zero the
	/// flag is cleared and a timeout tip is shown.
	/// </summary>
	int mTimeOut = 300;
	/// <summary>
	/// Set to 10 when the server replies without 360 user info.
	/// </summary>
	int mTimeAskUserInfo = 15;
	
	// Use this for initialization
	void Start () {
		// Attaches this thread to the Java VM so the JNI calls made from it can run.
		AndroidJNI.AttachCurrentThread ();
		// Keeps the component across scene loads, so the callback methods below stay reachable
		// after a scene change.
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
		
		//检测用户的手机上的按键，当用户点击返回键的时候
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// The back key hands over to the SDK's quit flow rather than closing the app directly.
			Android360Exit();
		} 
		else if (Input.GetKeyDown(KeyCode.Home)) 
		{
		}
		
		mTimeDelta += Time.deltaTime;
		// Frames before a full second has accumulated return here, so everything below runs at
		// most once per tick.
		if(mTimeDelta < 1.0f)
		{
			return;
		}
		
		if(!Obj_MyselfPlayer.GetMe().CanBuy() && mIsIn360Shop)
		{
			if(mTimeOut <= 0)
			{
				mIsIn360Shop = false;
				
				// Clears any tip already on screen before showing the timeout message.
				TipsManager.removeMessage();
				TipsManager.showMessage("360商店访问超时", "360购买");
			}
			else
			{
				mTimeOut --;
			}
		}
		
		if(mTimeVerify <= 0)
		{
			mTimeVerify = 30;
			
			// A stored receipt is only looked up and resent while the player cannot buy.
			if(!Obj_MyselfPlayer.GetMe().CanBuy())
			{
				Debug.Log("There is a receipt need verify 360!!!");
				ReceiptInfo receiptInfo = Obj_MyselfPlayer.GetMe().GetLocalReceipt();
				
				// A stored receipt without an order id is deleted rather than sent.
				if(!string.IsNullOrEmpty(receiptInfo.orderID))
				{
					// On success, Verify360ChargeEnd goes on to refresh user info and close the
					// payment.
					NetworkSender.Instance().Verify360Charge(new UIListener.OnReceive(Verify360ChargeEnd), 
						receiptInfo.goodsID,
						receiptInfo.productID,
						receiptInfo.price,
						receiptInfo.orderID,
						receiptInfo.userID,
						receiptInfo.zoneID
					);
				}
				else
				{
					//如果本地保存的信息是非法的话，则直接删除。
					Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
				}
			}
		}
		else
		{
			mTimeVerify --;
		}
		
		mTimeDelta = 0.0f;
	}
	
	void Android360Login()
	{
		// Every SDK helper follows this pattern: take UnityPlayer.currentActivity, call one Java
		// method by name, and let the using blocks dispose the Java references.
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			jo.Call("doSdkLogin");
		}
	}
	
	void Android360ProductName()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			string sProductName = Obj_MyselfPlayer.GetMe().mReceiptInfo.productName;
			jo.Call("setProductName", sProductName);
		}
	}
	
	void Android360ProductID()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			string sProductID = Obj_MyselfPlayer.GetMe().mReceiptInfo.productID;
			jo.Call("setProductID", sProductID);
		}
	}

	void Android360Price()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			// Price is multiplied by 100 before being sent as text; for example, a price of 6
			// becomes "600".
			int iPrice = Obj_MyselfPlayer.GetMe().mReceiptInfo.price * 100;
			string sPrice = iPrice.ToString();
			jo.Call("setPrice", sPrice);
		}
	}

	void Android360UserName()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			string sUserName = Obj_MyselfPlayer.GetMe().accountName;
			jo.Call("setUserName", sUserName);
		}
	}

	void Android360UserID()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			// The user id comes from the account manager, not from the receipt.
			string sUserID = PlayerAccountManager.Instance().AccountID;
			jo.Call("setUserID", sUserID);
		}
	}

	void Android360ServerID()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			string sZoneID = Obj_MyselfPlayer.GetMe().mReceiptInfo.zoneID.ToString();
			jo.Call("setServerID", sZoneID);
		}
	}

	void Android360GoodsID()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			string sGoodsID = Obj_MyselfPlayer.GetMe().mReceiptInfo.goodsID.ToString();
			jo.Call("setGoodsID", sGoodsID);
		}
	}

	void Android360AccountID()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			// The 360 account id and access token come from the 360 user info stored on the
			// account manager.
			string sAccountID = PlayerAccountManager.Instance().mUserInfo360.mUID360;
			jo.Call("set360AccountID",sAccountID);
		}
	}

	void Android360AccessToken()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			string sAccessToken = PlayerAccountManager.Instance().mUserInfo360.mAccessToken;
			jo.Call("setAccessToken",sAccessToken);
		}
	}

	void Android360OrderID()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			string sOrderID = Obj_MyselfPlayer.GetMe().mReceiptInfo.orderID;
			jo.Call("setOrderID",sOrderID);
		}
	}

	void Android360PayforDiamond()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			jo.Call("doSdkPay");
		}
	}


	void Android360Exit()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			jo.Call("doSdkQuit");
		}
	}
	/*
	TSS_ERROR_CODE_SUCCESS = 0;			//支付成功，具体请查询支付通知。如果未收到支付通知请与应用联系确认。
	TSS_ERROR_PAY_USER_EXIT = -1;		//用户取消支付。
	TSS_ERROR_PAY_FAIL = 1;             //支付失败。未充值成功。
	TSS_ERROR_PAY_SUBMIT_ORDER = -2;	//订单已经提交，支付结果未知，建议查询余额。
	*/
	void Android360PayforDiamondResult(string errorCode)
	{
		// int.Parse throws on non-numeric text. Numbers other than the four handled codes fall
		// through the switch with no action.
		int iPayResult = int.Parse(errorCode);
		Debug.Log("360购买结果:" + iPayResult);
		
		switch(iPayResult){
			//支付成功，具体请查询支付通知。如果未收到支付通知请与应用联系确认。
			case 0:
			// Sends the in-memory receipt for verification. Neither receipt copy is removed here.
			NetworkSender.Instance().Verify360Charge(new UIListener.OnReceive(Verify360ChargeEnd), 
						Obj_MyselfPlayer.GetMe().mReceiptInfo.goodsID,
						Obj_MyselfPlayer.GetMe().mReceiptInfo.productID,
						Obj_MyselfPlayer.GetMe().mReceiptInfo.price,
						Obj_MyselfPlayer.GetMe().mReceiptInfo.orderID,
						Obj_MyselfPlayer.GetMe().mReceiptInfo.userID,
						Obj_MyselfPlayer.GetMe().mReceiptInfo.zoneID
			);
			break;
			
			//用户取消支付。
			case -1:
			TipsManager.showMessage("用户取消购买", "商品购买结果");
	
			//从本地删购买纪录
			Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
			Obj_MyselfPlayer.GetMe().ResetMemReceipt();
			break;
			
			//支付失败。
			case 1:
			TipsManager.showMessage("商品购买失败", "商品购买结果");
	
			//从本地删购买纪录
			Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
			Obj_MyselfPlayer.GetMe().ResetMemReceipt();
			break;
			
			//订单已经提交，支付结果未知。
			case -2:
			// Leaves both receipt copies in place, so a later check can still verify the order.
			TipsManager.showMessage("订单已提交，需要1~2分钟后查询支付结果", "商品购买结果");
			
			
			break;
		}
	}
	
	void Verify360ChargeEnd(bool succeed)
	{
		// A failed verification does nothing further.
		if(succeed)
		{
			NetworkSender.Instance().GetUserInfo(new UIListener.OnReceive(OnGetUserInfoDone));
		}
	}
	
	public void OnGetUserInfoDone(bool bSuccess)
	{
		if( bSuccess ) {
		// If MainUILogic, the payment controller or the popup row is missing, the chain stops
		// silently.
		GameObject mainUIObject = GameObject.Find( "MainUILogic" );
		MainUILogic mainUILogic = mainUIObject != null ? mainUIObject.GetComponent<MainUILogic>() : null;
			
		if(mainUILogic != null) {
			GameObject paymentController = mainUILogic.getController(MainUILogic.ChildIndex.PaymentController);
			
			if(paymentController != null) {
				// The content of popup table row 129 is passed to FinishPay as the message.
				GCGame.Table.Tab_Popup popupTab = GCGame.Table.TableManager.GetPopupByID(129);
				if(popupTab != null) {
				paymentController.GetComponent<PaymentController>().FinishPay( true, popupTab.Content);
					
				}
		}
		}
		}
	}
	
	public void RefreshProductListEnd(bool isSucceed)
	{
		if(isSucceed)
		{
			
		}
	}
	
	//直接通过JAVA的注册，即可到达回调的方法中来
	void Android360FinishGetAuthCode(string authorCode)
	{
		
		Debug.Log("Android360FinishGetAuthCode received");
		// Only stores the auth code; nothing else is triggered here.
		PlayerAccountManager.Instance().mUserInfo360.mAuthCode = authorCode;
	}
	
	//当就是不清楚（360、10086或 渠道BUG情况下），会直接成功通知
	//界面在FinishGetAuthCode，到此，如果没有获取到信息会尝试在此获取一次
	void FinishAsk360UserInfo(bool isSuccess)
	{
		if(isSuccess)
		{
			// A successful reply still counts as incomplete unless the 360 user info is flagged as
			// received.
			if(PlayerAccountManager.Instance().mUserInfo360.mIsGetUserInfo)
			{
				Debug.Log ("Server return 360 user info succeed");
			}
			else
			{
				Debug.Log ("Server return 360 user info is not ok!!");
				mTimeAskUserInfo = 10;
			}
			
		}
		else
		{
			Debug.Log ("Ask 360 userinfo failed.");
		}
	}
	
	void Android360Query()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			jo.Call("doAntiAddictionQuery");
		}
	}
	
	void FinishQuery(string state)
	{
		// Handles states 0, 1 and 2; any other number leaves the flags unchanged.
		int iState = int.Parse(state);
		switch(iState)
		{
			case 0:
			//0	未实名验证或者游客账户登录
			PlayerAccountManager.Instance().mUserInfo360.mIsRegiser = false;
			
			//只有这个时候，才会调用注册
			Android360Register();
			// State 0 is the only path that starts real-name registration.
			break;
			
			//1	已实名验证账户且开启防沉迷
			case 1:
			PlayerAccountManager.Instance().mUserInfo360.mIsRegiser = true;
			PlayerAccountManager.Instance().mUserInfo360.mIsOver18 = false;
			break;
			
			//2	已实名验证账户且关闭防沉迷（包括开启防沉迷情况下，年龄超过18岁）
			case 2:
			PlayerAccountManager.Instance().mUserInfo360.mIsRegiser = true;
			PlayerAccountManager.Instance().mUserInfo360.mIsOver18 = true;
			break;
		}
	}
	
	void Android360Register()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			jo.Call("doSdkRealNameRegister");
		}
	}
	
	//会直接从android调过来，三者共同，不区分什么情况了。
	void Android360FinishRegister()
	{
		// Marks the account as registered whatever the outcome reported by Java.
		PlayerAccountManager.Instance().mUserInfo360.mIsRegiser = true;
	}
}
