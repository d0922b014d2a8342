/*
 * Bridges Unity and the Android activity for Alipay purchases. Each setter reads one field of the
 * player's in-memory receipt and passes it to the current activity through JNI, and
 * AndroidAlipayPayDiamond asks the activity to pay. The activity's result string arrives in
 * AndroidAlipaysFinishPay: status 9000 sends the receipt to the server for verification, and the
 * other listed codes show a tip and clear both receipts. Once a second, Update counts down and
 * retries verification of a stored local receipt. A successful verification refreshes user info
 * and tells the MainController object to update.
 */
using UnityEngine;
using System;
using Games.CharacterLogic;
using card.PlayerAccount;
using card;
using card.net;

public class AndroidHelperAlipay : MonoBehaviour {
	private float mTimeDelta;
	private bool mIsShowToolbar;
	private bool mIsInAlipayShop=false;
	/// <summary>
	/// Counts down once per accumulated second: from 30 it reaches 0 after 30 ticks, and the 31st
	/// tick verifies and resets it, so retries come about every 31 seconds.
	/// </summary>
	private int mTimeVerify=30;
	//请求超过300秒就失效，和服务器协调后直接写死
	private int mTimeOut=300;
	private int mTimeAskUserInfo=15;
	void Start ()
	{
		// Attaches the Unity main thread to the Java VM so the AndroidJavaClass calls can run.
		// DontDestroyOnLoad keeps these callbacks alive across scene loads.
		AndroidJNI.AttachCurrentThread ();
		DontDestroyOnLoad (this);
	}
	
	// Update is called once per frame
	void Update ()
	{
		//按下手机物理 返回键时 调用 安卓返回键方法
		if(Input.GetKeyDown(KeyCode.Escape)){
			//   退出应用程序
			Application.Quit ();
		}
		// Runs the logic below at most once per second. The remainder is dropped: frames of 0.6
		// and 0.6 trigger at 1.2, then reset to 0, losing the extra 0.2.
		mTimeDelta += Time.deltaTime;
		if (mTimeDelta < 1.0f) {
				return;
		}
		if(mTimeVerify<=0){
			mTimeVerify=30;
			// When buying is blocked, the stored local receipt is retried if it has an order ID;
			// otherwise it is discarded.
			if(!Obj_MyselfPlayer.GetMe().CanBuy()){
				Debug.Log("There is a receipt need verify Alipay!!!");
				ReceiptInfo receipt= Obj_MyselfPlayer.GetMe().GetLocalReceipt();
				if(!string.IsNullOrEmpty(receipt.orderID)){
					NetworkSender.Instance().VerifyAlipayCharge(VerifyAlipayEnd,receipt.goodsID,receipt.productID,receipt.price,receipt.orderID,receipt.userID,receipt.zoneID);
				}else{
					Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
				}
			}
		}else{
			mTimeVerify-=1;
		}
		mTimeDelta = 0.0f;
	}
	void AndroidAlipaySetOrderID ()
	{
		// Every setter follows this pattern: fetch UnityPlayer.currentActivity, call one named
		// Java method, and let the using blocks dispose the JNI references.
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				string orderId=Obj_MyselfPlayer.GetMe().mReceiptInfo.orderID;
				Debug.Log("order id = "+orderId);
				jo.Call ("setOrderID",orderId);
			}
		}
	}
	void AndroidAlipaySetServerID ()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				string serverID=PlayerAccountManager.Instance().LastServerID;
				Debug.Log("server id = "+serverID);
				jo.Call ("setServerID","10003");
			}
		}
	}
	void AndroidAlipaySetProductName ()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				string productName=Obj_MyselfPlayer.GetMe().mReceiptInfo.productName;
				Debug.Log("product name = "+productName);
				jo.Call ("setProductName",productName);
			}
		}
	}
	void AndroidAlipaySetDescription ()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				string productDes=Obj_MyselfPlayer.GetMe().mReceiptInfo.productDec;
				Debug.Log("product description = "+productDes);
				jo.Call ("setProductDescription","购买钻石");
			}
		}
	}
	void AndroidAlipaySetPrice ()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				string price=Obj_MyselfPlayer.GetMe().mReceiptInfo.price.ToString();
				Debug.Log("product price = "+price);
				jo.Call ("setPrice",price);
			}
		}
	}
	void AndroidAlipaySetGoodsID ()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				string goodsid=Obj_MyselfPlayer.GetMe().mReceiptInfo.goodsID.ToString();
				Debug.Log("product price = "+goodsid);
				jo.Call ("setGoodsID",goodsid);
			}
		}
	}
	void AndroidAlipayPayDiamond ()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {

				Debug.Log ("===== payforDiamond =====");
				jo.Call ("payforDiamond");
			}
		}
	}
	void AndroidAlipaysFinishLogin (string loginRet)
	{
		Debug.Log ("AndroidAlipaysFinishLogin = " + loginRet);
	}
	/**
	 * result为接口返回的信息，形式为：
	 *  resultStatus={9000};memo={};result={...}
	 * 计算方式：以“resultStatus={”为基准切割，
	 * 获取resultStatus={”后面字符串取4位即为结果码
	 */
	int parseResult (string result)
	{
		Debug.Log ("1 parseResult = " + result);
		string flag = "resultStatus={";
		int len = flag.Length;
		// For "resultStatus={9000};memo={}", IndexOf gives 0 and the flag length is 14, so
		// Substring(14, 4) yields "9000". Fewer than four characters after the flag make Substring
		// throw, and non-digits make int.Parse throw.
		int index = result.IndexOf (flag) + len;
		string charResult = result.Substring (index, 4);
		Debug.Log ("2 parseResult = " + charResult);
		int Num = int.Parse (charResult);
		Debug.Log ("3 parseResult = " + Num);
		return Num;
	}
	void AndroidAlipaysFinishPay (string retString)
	{
		Debug.Log ("AndroidAlipaysFinishPay = " + retString);
		int result = parseResult (retString);
		Debug.Log ("支付宝购买结果:" + result);
		// Only 9000 keeps the receipts and sends them for verification. Unlisted codes match no
		// case and change nothing.
		switch (result) {
				
		case 9000:
				//"支付成功"
				NetworkSender.Instance().VerifyAlipayCharge(VerifyAlipayEnd,Obj_MyselfPlayer.GetMe().mReceiptInfo.goodsID,Obj_MyselfPlayer.GetMe().mReceiptInfo.productID,Obj_MyselfPlayer.GetMe().mReceiptInfo.price,
					Obj_MyselfPlayer.GetMe().mReceiptInfo.orderID,Obj_MyselfPlayer.GetMe().mReceiptInfo.userID, Obj_MyselfPlayer.GetMe().mReceiptInfo.zoneID);
				break;
		case 4000:
				TipsManager.showMessage ("系统异常", "商品购买结果");
				Obj_MyselfPlayer.GetMe ().RemoveLocalReceipt ();
				Obj_MyselfPlayer.GetMe ().ResetMemReceipt ();
				break;
		case 4001:
				TipsManager.showMessage ("数据格式不正确", "商品购买结果");
				Obj_MyselfPlayer.GetMe ().RemoveLocalReceipt ();
				Obj_MyselfPlayer.GetMe ().ResetMemReceipt ();
				break;
		case 4003:
				TipsManager.showMessage ("您绑定的支付宝账户被冻结或不允许支付", "商品购买结果");
				Obj_MyselfPlayer.GetMe ().RemoveLocalReceipt ();
				Obj_MyselfPlayer.GetMe ().ResetMemReceipt ();
				break;
		case 4004:
				TipsManager.showMessage ("您已解除绑定", "商品购买结果");
				Obj_MyselfPlayer.GetMe ().RemoveLocalReceipt ();
				Obj_MyselfPlayer.GetMe ().ResetMemReceipt ();
				break;
		case 4005:
				TipsManager.showMessage ("绑定失败或没有绑定", "商品购买结果");
				Obj_MyselfPlayer.GetMe ().RemoveLocalReceipt ();
				Obj_MyselfPlayer.GetMe ().ResetMemReceipt ();
				break;
		case 4006:
				TipsManager.showMessage ("订单支付失败", "商品购买结果");
				Obj_MyselfPlayer.GetMe ().RemoveLocalReceipt ();
				Obj_MyselfPlayer.GetMe ().ResetMemReceipt ();
				break;
		case 4010:
				TipsManager.showMessage ("重新绑定账户", "商品购买结果");
				Obj_MyselfPlayer.GetMe ().RemoveLocalReceipt ();
				Obj_MyselfPlayer.GetMe ().ResetMemReceipt ();
				break;
		case 6000:
				TipsManager.showMessage ("支付服务正在进行升级操作", "商品购买结果");
				Obj_MyselfPlayer.GetMe ().RemoveLocalReceipt ();
				Obj_MyselfPlayer.GetMe ().ResetMemReceipt ();
				break;
		case 6001:
				TipsManager.showMessage ("您已取消支付操作", "商品购买结果");
				Obj_MyselfPlayer.GetMe ().RemoveLocalReceipt ();
				Obj_MyselfPlayer.GetMe ().ResetMemReceipt ();
				break;
		case 7001:
				TipsManager.showMessage ("支付失败", "商品购买结果");
				Obj_MyselfPlayer.GetMe ().RemoveLocalReceipt ();
				Obj_MyselfPlayer.GetMe ().ResetMemReceipt ();
				break;
		}
	}
	/// <summary>
	/// 支付宝验证接收
	/// </summary>
	/// <param name="isSucceed"></param>
	public void VerifyAlipayEnd(bool isSucceed){
		// Neither outcome removes a receipt here; failure simply skips the user-info refresh.
		if (isSucceed) {
			NetworkSender.Instance().GetUserInfo(OnGetUserInfoDone);
		}
	}
	//收到服务器返回的角色信息后执行
	public void OnGetUserInfoDone(bool bSuccess)
	{
		// Unity's implicit bool on the found object skips the message when no object carries the
		// tag.
		if(bSuccess && GameObject.FindWithTag("MainController"))
			GameObject.FindWithTag("MainController").SendMessage("updateUserInfo");
	}

}
