// Analytics stand-in (stands for the DataEye analytics SDK): each call is printed as [analytics].
using UnityEngine;

public class DCAgent
{
    private static readonly DCAgent instance = new DCAgent();

    public static DCAgent getInstance() { return instance; }

    public void initWithAppIdAndChannelId(string appId, string channelId)
    {
        Host.Print("analytics", "init " + appId + " " + channelId);
    }
}

public class DCVirtualCurrency
{
    public static void paymentSuccess(string orderId, string iapId, double currencyAmount, string currencyType, string paymentType)
    {
        Host.Print("analytics", "paymentSuccess " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + paymentType);
    }
}
