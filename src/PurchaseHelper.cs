using System;
using UnityEngine;
using Games.CharacterLogic;
using card.net;
using card.PlayerAccount;

/// <summary>
/// Payments through the platform helper on the "AndroidHelper" object. Nothing is credited here:
/// the server verifies each receipt with the platform, and only its answer counts.
/// </summary>
public class PurchaseHelper
{
    public delegate void PurchaseCallback(bool bSuccess, string result);

    /// <summary>The server's answer to the last charge verification; 0 = paid.</summary>
    public static int PayVarifyResult = -1;

    private static PurchaseHelper mInstance = null;
    private PurchaseCallback checkOrderCallback;

    public static PurchaseHelper Instance()
    {
        if (mInstance == null)
        {
            mInstance = new PurchaseHelper();
        }
        return mInstance;
    }

    /// <summary>
    /// False when no receipt of an earlier purchase waits; otherwise the receipt goes to the
    /// server for verification and onFinish gets the outcome.
    /// </summary>
    public bool BeginCheckOrder(PurchaseCallback onFinish)
    {
        Obj_MyselfPlayer me = Obj_MyselfPlayer.GetMe();
        me.ResetMemReceipt();
        if (me.CanBuy())
        {
            return false;
        }
        ReceiptInfo receipt = me.GetLocalReceipt();
        checkOrderCallback = onFinish;
        PayVarifyResult = -1;
        switch (PlatfomDefine.Instance().mPlatform)
        {
            case PlatfomDefine.PlatformType.PLATFORM_91:
                NetworkSender.Instance().Verify91Charge(OnCheckOrderEnd, receipt.goodsID, receipt.productID, receipt.price, receipt.orderID, receipt.userID, receipt.zoneID);
                break;
            case PlatfomDefine.PlatformType.PLATFORM_360:
                NetworkSender.Instance().Verify360Charge(OnCheckOrderEnd, receipt.goodsID, receipt.productID, receipt.price, receipt.orderID, receipt.userID, receipt.zoneID);
                break;
            case PlatfomDefine.PlatformType.PLATFORM_ALIPAY:
                NetworkSender.Instance().VerifyAlipayCharge(OnCheckOrderEnd, receipt.goodsID, receipt.productID, receipt.price, receipt.orderID, receipt.userID, receipt.zoneID);
                break;
            default:
                return false;
        }
        return true;
    }

    private void OnCheckOrderEnd(bool bSuccess)
    {
        bool paid = bSuccess && PayVarifyResult == 0;
        string result;
        if (paid)
            result = "充值成功";
        else if (Obj_MyselfPlayer.GetMe().CanBuy())
            result = "订单未支付成功，已取消";
        else
            result = "订单尚未确认，请稍后再试";
        checkOrderCallback(paid, result);
    }

    /// <summary>
    /// Stores the receipt of a new order and hands it to the platform's payment. The platform's
    /// answer reaches the helper object; onFinish is called here only when no payment starts. While
    /// an earlier receipt is stored, that order is checked instead and onFinish gets its result.
    /// </summary>
    public void MakePurchase(PurchaseInfo item, PurchaseCallback onFinish)
    {
        Obj_MyselfPlayer me = Obj_MyselfPlayer.GetMe();
        GameObject helper = GameObject.Find("AndroidHelper");
        if (!me.CanBuy() && BeginCheckOrder(onFinish))
        {
            return;
        }
        if (helper == null || string.IsNullOrEmpty(item.productId))
        {
            onFinish(false, "商品购买失败");
            return;
        }
        PlayerAccountManager account = PlayerAccountManager.Instance();
        ReceiptInfo receipt = me.mReceiptInfo;
        int zoneID;
        int.TryParse(account.LastServerID, out zoneID);
        receipt.goodsID = item.goodsId;
        receipt.productID = item.productId;
        receipt.productName = item.goodsName;
        receipt.productDec = item.goodDec;
        receipt.price = item.goodsPrice;
        receipt.zoneID = zoneID;
        receipt.orderID = account.AccountID + "_" + zoneID + "_" + me.GetReceiptOrder() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
        string[] calls;
        switch (PlatfomDefine.Instance().mPlatform)
        {
            case PlatfomDefine.PlatformType.PLATFORM_91:
                receipt.userID = account.UIN;
                calls = new string[] { "SetSerialNo", "SetServerID", "SetProductID", "SetProductName", "SetProductPrice", "SetProductOrignalPrice", "SetProductCount", "PayDiamond" };
                break;
            case PlatfomDefine.PlatformType.PLATFORM_360:
                receipt.userID = account.mUserInfo360.mUID360;
                calls = new string[] { "Android360ProductName", "Android360ProductID", "Android360Price", "Android360UserName", "Android360UserID", "Android360ServerID", "Android360GoodsID", "Android360AccountID", "Android360AccessToken", "Android360OrderID", "Android360PayforDiamond" };
                break;
            case PlatfomDefine.PlatformType.PLATFORM_ALIPAY:
                receipt.userID = account.AccountID;
                calls = new string[] { "AndroidAlipaySetOrderID", "AndroidAlipaySetServerID", "AndroidAlipaySetProductName", "AndroidAlipaySetDescription", "AndroidAlipaySetPrice", "AndroidAlipaySetGoodsID", "AndroidAlipayPayDiamond" };
                break;
            default:
                onFinish(false, "商品购买失败");
                return;
        }
        me.SaveLocalReceipt(receipt);
        foreach (string call in calls)
        {
            helper.SendMessage(call);
        }
    }
}
