/*
 * Redeem-code screen. The click sends the typed text to AndroidSDK._instance.Exchange.
 * exchangeTween(code) shows the exchangeTween prefab under the UI root and grants the reward for
 * codes 001 to 009. Rewards either add flowers or energy through PlayerDate or set PlayerPrefs
 * keys; some of those keys, such as UnLockCount and the skin keys, are read by ChooseCheckPoint
 * and ChangeSkin.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections.Generic;

public class Exchange : MonoBehaviour {
    private Action<string> exchangeAction;
    private static Dictionary<string, int> bi;
    public UIInput input;//兑换码输入框
    
    public void  OnExchangeClick()
    {
            AndroidSDK._instance.Exchange(input.value);
    }

    public void exchangeTween(String code) {
        
        GameObject temp = Resources.Load<GameObject>("exchangeTween");
        GameObject root = GameObject.FindGameObjectWithTag("UI_root");
        GameObject tempGo = NGUITools.AddChild(root, temp);
        // An unknown code still shows the animation but grants nothing.
        switch (code)
        {
            case "001":
                //20支玫瑰
                PlayerDate._instance.PlusFlowerCount(20);
                break;

            case"002"://20倍补体力
                PlayerDate._instance.PlusEnergy(20);
                break;
            case "003":
                PlayerDate._instance.PlusFlowerCount(200);
                break;
            case "004":
                //解锁所有关卡
                PlayerPrefs.SetInt("IsUnlockAll", 1);
                // UnLockCount 50 makes every level up to 50 pass the unlock check in
                // ChooseCheckPoint.
                PlayerPrefs.SetInt("UnLockCount", 50);
                break;
            case "005":
                //相扑皮肤
                PlayerPrefs.SetInt("xiangpu", 1);
                break;
            case "006":
                //鸟叔皮肤
                PlayerPrefs.SetInt("niaoshu", 1);
                break;
            case "007"://无限体力
                // Both the runtime flag and the saved key are set, so limitless energy applies now
                // and after a restart.
                PlayerDate._instance.isLimitless=true;
                PlayerPrefs.SetInt("limitlessEnergy", 1);
                break;
            case "008":
                PlayerPrefs.SetInt("jiangshi", 1);
                break;

            case "009":
                PlayerPrefs.SetInt("canShowAD", 1);
                //关广告
                break;


        }
            
    }
}
