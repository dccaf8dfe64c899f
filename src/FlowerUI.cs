/*
 * Flower shop panel. The two buy methods pass a callback and a PlayerDate.items entry to
 * PayJudgement. On a positive integer result they add 20 or 200 flowers, refresh the total label
 * and report the payment. FlowerClose slides the panel away and restores the screen it covered.
 */
using UnityEngine;
using LitJson;
using System;

public class FlowerUI : MonoBehaviour
{
    public UILabel totalFlowerLabel;
    public void _20Flower()
    {
        ProductItem item = PlayerDate.items[0];
        Action<string> action = result =>
        {
            //成功处理
            if (System.Convert.ToInt32(result) > 0)
            {

                PlayerDate._instance.PlusFlowerCount(20);
                // The label is read back from PlayerDate after the addition, so it shows the new
                // total.
                totalFlowerLabel.text = PlayerDate._instance.GetTotalFlower + "";
                PlayerDate._instance.PaySuccess();
                DCVirtualCurrency.paymentSuccess(PlayerDate.CurrentTimeMillis(),"001", 100, "CNY", PlayerDate.PayMean.ToString());
            }
            else
            {
                PlayerDate._instance.PayFail();
            }
            // In Payments.BOTH mode, payment(Clone) is removed whether the payment succeeded or
            // failed.
            if (PlayerDate.pay == Payments.BOTH)
            {
                GameObject.DestroyImmediate(GameObject.Find("payment(Clone)"));
            }

        };
        PlayerDate._instance.PayJudgement(action, item);
    }
    
    public void _200Flower()
    {
        ProductItem item = PlayerDate.items[2];
        Action<string> action = result =>
        {
            //成功处理
            if (System.Convert.ToInt32(result) > 0)
            {

                PlayerDate._instance.PlusFlowerCount(200);
                totalFlowerLabel.text = PlayerDate._instance.GetTotalFlower + "";
                PlayerDate._instance.PaySuccess();
                DCVirtualCurrency.paymentSuccess(PlayerDate.CurrentTimeMillis(),"003", 400, "CNY", PlayerDate.PayMean.ToString());
            }
            else
            {
                PlayerDate._instance.PayFail();
            }
            if (PlayerDate.pay == Payments.BOTH)
            {
                GameObject.DestroyImmediate(GameObject.Find("payment(Clone)"));
            }

        };
        PlayerDate._instance.PayJudgement(action, item);
    }



    public void FlowerClose()
    {
        // Outside scene 1, the scene's flowerCount label is updated and a spawned mask(Clone) is
        // destroyed. In scene 1, SecondUIController owns the mask and buttons instead.
        if (Application.loadedLevel != 1)
        {
            GameObject.Find("flowerCount").GetComponent<UILabel>().text = PlayerDate._instance.GetTotalFlower + "";
        }
        GetComponent<TweenPosition>().PlayReverse();
        if (Application.loadedLevel == 1)
        {
            SecondUIController._instance.ShowButton();
            SecondUIController._instance.mask.SetActive(false);
        }
        else
        {
            GameObject.DestroyImmediate(GameObject.Find("mask(Clone)"));

        }
        
    }
}
