/*
 * Bridges the game to the Android activity: outgoing calls invoke Java methods on the activity
 * object fetched in Awake, and the On... methods take string replies, parsing JSON where needed.
 * OnInitCallback copies the ad, payment, share, exchange and pop-up thresholds from a JSON config
 * into PlayerDate. Pay stores a callback that OnPayCallBack later invokes with "1" or "-1".
 * OnAdCallBack tracks open ads in AdMask.ad_count and adds a mask for each. Awake must run before
 * any other method, because every outgoing call goes through jo.
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class AndroidSDK : MonoBehaviour {	
	public static AndroidSDK _instance;
	private int productId;
	private int produceType;
	private Action<string> payAction;
	private Action<string> shareAction;
	private AndroidJavaObject jo;
	void Awake()
	{
		_instance = this;
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
	}
	
	public void InitGameConfig()
	{
		jo.CallStatic("initGameConfig");
		Debug.Log("----------Enter_initGameConfig---------------");
	}
	
	
	
	
	public void OnInitCallback(string jsonStr)
	{
		// A null reply returns early and leaves every PlayerDate setting as it was.
		if(jsonStr == null)
		{
			return;
		}
		JsonData jd = JsonMapper.ToObject(jsonStr);
		// Both steps write into PlayerDate._instance, so that object must already exist when the
		// config arrives.
		GetAD_Pay(jd);
		Get_Extra(jd);
	}
	
	private static Dictionary<string, int> positionCodes;
	
	/// <summary>
	/// 调用支付接口，开始计费
	/// </summary>
	public void Pay(int payMethod, int count, int productId, Action<string> payAction,int produceType)
	{
		// Only the latest callback is kept, so a second Pay before the first reply replaces it and
		// only the newer caller hears the result.
		this.payAction = payAction;
		this.productId = productId;
		this.produceType = produceType;
		jo.Call("pay", new object[] { count, productId,produceType});
		print("-------pay---------");
	}
	
	
	

	
	/// <summary>
	/// 暂停服务,主界面暂停菜单调用
	/// </summary>
	public void GamePause()
	{
		jo.CallStatic("gamePause");
		print("-------gamePause---------");
	}
	
	/// <summary>
	/// 退出游戏
	/// </summary>
	public void GameExit()
	{
		jo.CallStatic("gameExit");
		print("-------gameExit---------");
	}
	
	public void ShareTo(int platform,string title,string content,string web)
	{
		jo.CallStatic("shareTo", platform,title,content,web);
	}
	
	public void MoreGame()
	{
		jo.CallStatic("moregame");
	}
	
	public void showAds(int Adtype,int position)
	{
		jo.CallStatic("showAds",Adtype,position);
		print("------------------AdSuccessful-----------------------------------");
	}
	
	public void OnAdCallBack(string code)
	{
		JsonData jd = JsonMapper.ToObject(code);
		// The reply carries a code field. "1" means an ad opened, so the counter rises and one
		// mask is added. "0" lowers the counter, and masks remove themselves once it reaches zero.
		// Other codes are ignored. For example, two opens and one close leave ad_count at 1, so
		// the masks stay.
		string _code = jd ["code"].ToString ();
		print ("adCallBack------code-----" + code);
		if (_code == "1") {
			AdMask.ad_count++;
			AdMask.Add_mask();
			print ("______________addMask____________");
		} else if (_code == "0") {
			print ("______________closeMask____________");
			AdMask.ad_count--;
		} 
	}
	
	public void OnPayCallBack(string code)
	{
		print("paycallback---------code----------"+code);
		// Unlike the ad reply, this string is compared raw rather than parsed as JSON. Anything
		// other than exactly "1" counts as failure, and payAction must have been set by Pay.
		if (code == "1") {
			Console.WriteLine("----------paySuccess---------");
			payAction("1");
		} else {
			Console.WriteLine("-------------payFail----------");
			payAction("-1");
		}
	}
	
	public void ShowToast()
	{
		int _language=PlayerPrefs.GetInt("languageIndex");
		// PlayerPrefs.GetInt returns 0 when languageIndex is unset, so the first text is the
		// default. Values other than 0–2 show no toast.
		switch(_language)
		{
			case 0:
				jo.CallStatic("showToast", "再次点击退出游戏");
				break;
			case 1:
				jo.CallStatic("showToast", "再次點擊退出遊戲");
				break;
			case 2:
				jo.CallStatic("showToast", "Click again to exit the game");
				break;
		}
	}
	
	public void Exchange(string ExchangeCode)
	{
		jo.CallStatic("exchange", ExchangeCode);
	}
	
	/// <summary>
	/// The host's answer to a valid code is the item code 001..009, granted by the exchange panel.
	/// </summary>
	public void OnExchangeCallback(string code)
	{
		// An Exchange component is searched for on every reply, so one must be in the loaded scene
		// when the answer arrives.
		FindObjectOfType<Exchange>().exchangeTween(code);
	}
	
	public void SetAchievement(int id)
	{
		jo.Call("setAchievement", id);
	}
	
	public void ShowAchievement()
	{
		jo.Call("showAchievement");
	}
	
	private void GetAD_Pay(JsonData jd)
	{
		// Lowercased, so "True" also matches; ads removed by a purchase (canShowAD 1) stay off, and a
		// value other than true or false leaves the current flag unchanged.
		string canShowAd = jd["canShowAd"].ToString().ToLower();
		Debug.Log("canShowAd"+jd["canShowAd"]+"  "+canShowAd);
		if(canShowAd.Equals("true") && PlayerPrefs.GetInt("canShowAD") != 1)
		{
			PlayerDate._instance.isShowAD = true;
		}
		else if(canShowAd.Equals("false"))
		{
			PlayerDate._instance.isShowAD = false;
		}
		
		string canShowVideoAd = jd["canShowVideoAd"].ToString().ToLower();
		Debug.Log("canShowVideoAd"+jd["canShowVideoAd"]+"  "+canShowVideoAd);
		if(canShowVideoAd.Equals("true"))
		{
			PlayerDate._instance.isShowVideoAd = true;
		}
		else if(canShowVideoAd.Equals("false"))
		{
			PlayerDate._instance.isShowVideoAd = false;
		}
		
		// Matched after lowercasing against sms, sdk and both. Any other value keeps the current
		// PlayerDate.pay.
		string payMethod = jd["payMethod"].ToString().ToLower();
		Debug.Log("payMethod"+jd["payMethod"]);
		switch(payMethod)
		{
			case "sms":
				PlayerDate.pay = Payments.SMS;
				break;
			case "sdk":
				PlayerDate.pay = Payments.SDK;
				break;
			case "both":
				PlayerDate.pay = Payments.BOTH;
				break;
		}
	}
	
	private void Get_Extra(JsonData jd)
	{
		string canShare = jd["canShare"].ToString().ToLower();
		Debug.Log("canShare"+jd["canShare"]+"  "+canShare);
		if(canShare.Equals("false"))
		{
			PlayerDate._instance.isShowShare = false;
		}
		else if(canShare.Equals("true"))
		{
			PlayerDate._instance.isShowShare = true;
		}
		
		// Convert.ToInt32 throws on non-numeric text, which would stop the method before
		// showExchange and SecondCountPopAd are read.
		PlayerDate._instance.Max_dieCount = Convert.ToInt32(jd["deadCountPopAd"].ToString());
		Debug.Log("deadCountPopAd"+jd["deadCountPopAd"]);
		
		string showExchange = jd["showExchange"].ToString().ToLower();
		
		if(showExchange.Equals("true"))
		{
			PlayerDate._instance.isExchange = true;
		}
		else if(showExchange.Equals("false"))
		{
			PlayerDate._instance.isExchange = false;
		}
		
		PlayerDate._instance.Max_secondCount = Convert.ToInt32(jd["SecondCountPopAd"].ToString());
	}
}
