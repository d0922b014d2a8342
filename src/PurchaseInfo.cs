/*
 * Shop item built either empty or from a server ProductInfo message.
 */
using System;

//商城物品信息类商场的界面
public class PurchaseInfo
{
    public int goodsId;
    //产品ID
    public string productId;
    public string goodsIcon;
    public int goodsNumber;
    public int goodsPrice;
    //商品名称
    public string goodsName;
    //商品描述
    public string goodDec;

    public PurchaseInfo()
    {
    }

    //以protobuffer 中的 ProuctInfo。初始化内容
    public PurchaseInfo(game.message.ProductInfo msg)
    {
        this.goodsId = msg.GoodsId;
        this.productId = msg.ProductId;
        this.goodsIcon = msg.GoodsIcon;
        this.goodsNumber = msg.GoodsNumber;
        string[] tmp = msg.GoodsPrice.Split('.');
        //转整数有问题
        this.goodsPrice = int.Parse(tmp[0]);
        this.goodsName = msg.GoodsName;
        this.goodDec = msg.GoodDec;
    }
}
