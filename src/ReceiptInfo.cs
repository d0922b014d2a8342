/*
 * Order record whose constructor sets numbers to zero and strings to empty, so no field is null
 * before it is filled.
 */
using UnityEngine;

//生成的订单信息
public class ReceiptInfo
{
    public int goodsID;
    public int price;
    public int zoneID;
    public string productID;
    public string productName;
    public string orderID;
    public string userID;
    public string productDec;

    public ReceiptInfo()
    {
        goodsID = 0;
        price = 0;
        zoneID = 0;

        productID = string.Empty;
        productName = string.Empty;
        orderID = string.Empty;
        userID = string.Empty;
        productDec = string.Empty;
    }
}
