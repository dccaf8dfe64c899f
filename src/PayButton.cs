/*
 * Wires the panel's first two children to pay for one product through AndroidSDK, by SMS or SDK,
 * with the caller's callback, then records the chosen method in PlayerDate; Init must run before
 * either click.
 */
using UnityEngine;
using System;

/// <summary>
/// The payment panel: child 0 pays by SMS, child 1 by SDK, child 2 closes (wired by PlayerDate).
/// </summary>
public class PayButton : MonoBehaviour
{
    private ProductItem item;
    private Action<string> payAction;

    public void Init(ProductItem item, Action<string> payAction)
    {
        this.item = item;
        this.payAction = payAction;
        // Get reuses an existing listener, so a second Init replaces these handlers instead of
        // adding more.
        UIEventListener.Get(transform.GetChild(0).gameObject).onClick = PaySMS;
        UIEventListener.Get(transform.GetChild(1).gameObject).onClick = PaySDK;
    }

    void PaySMS(GameObject button)
    {
        AndroidSDK._instance.Pay(PAY_METHOD.SMS, 1, item.productId, payAction, item.produceType);
        PlayerDate.PayMean = PAY_METHOD.SMS;
    }

    void PaySDK(GameObject button)
    {
        AndroidSDK._instance.Pay(PAY_METHOD.SDK, 1, item.productId, payAction, item.produceType);
        PlayerDate.PayMean = PAY_METHOD.SDK;
    }
}
