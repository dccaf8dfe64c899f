/*
 * Runs the main menu. Awake uses the static isPlayLoading to decide whether this is the first
 * visit of the session, seeds save defaults and makes sure the persistent PlayerDate object
 * exists, while Start restores the sound toggles. Each panel opens by playing its tween forward
 * while showing mask and hiding btns, and closes by playing it in reverse. Update spins this
 * transform and watches for a double Escape press to quit.
 */
using UnityEngine;
using System.Collections;
using System;

public class UIController : MonoBehaviour {

	
	public TweenPosition hint_tween;//提示界面的动画
	public TweenPosition set_tween;//设置界面的动画
	public TweenPosition share_tween;//分享界面的动画

	public GameObject loading;//读取界面

	public GameObject music_button;//音效的开关按钮
	public GameObject music_effect_button;//音效开关按钮
	public GameObject mask;
	public GameObject bg_music_prefab;

	public AudioSource button_music;//当前按钮的按钮音乐
	public AudioSource slider_music;//滑动标签的按钮音乐

	private static GameObject playerDate;//存储数据
	public static GameObject btns;//按钮界面
	
	public TweenPosition bar;
	public TweenScale scale;
	public TweenPosition shop_tween;//商店界面的动画


	private float bg_Speed = 5;
	private bool isPlayMusic=true;//判断是否需要播放背景声音

	public GameObject ContinuteButton;//继续游戏廉价的按钮

	private bool isPlayComic=true;
	public GameObject comic;//漫画
	/// <summary>
	/// False only until ShowLoading first finishes; because it is static, it stays true when the
	/// menu scene loads again in the same session.
	/// </summary>
	public static bool isPlayLoading=false;
	
	public GameObject Set_bg;//设置的背景
	
	public TweenPosition jiangshi_bg;
	public TweenScale _light;//万能的界面动画脚本
	
	/// <summary>
	/// Creates the holder once, adds PlayerDate and keeps it through scene loads; because the field
	/// is static, later calls return that same object.
	/// </summary>
	public static GameObject Get_storeInstance()
	
	{
		//创建数据的储存对象
		if(playerDate==null)
		{
			playerDate=new GameObject();
			playerDate.AddComponent<PlayerDate>();
			DontDestroyOnLoad(playerDate);
		}

		return playerDate;
	}

	void Awake()
	{
		//关联按钮事件的游戏物体
		btns=GameObject.Find("Btns");

		//初始第一次进来的时候，播放读取的动画
		if(isPlayLoading==false)
		{
			StartCoroutine(ShowLoading());

		}
		else
		{
			loading.SetActive(false);
			BG_music._instance.ChangeMusic(0);
		}
		// Runs in Awake, so the holder exists before Start reads PlayerDate._instance.
		Get_storeInstance();

		//用户账户的保存记录
		if(!PlayerPrefs.HasKey("FlowerCount"))
		{
			// Defaults are written only when a key is missing, so existing saves are kept.
			PlayerPrefs.SetInt("FlowerCount",0);
		}
		//能量值保存记录
		if(!PlayerPrefs.HasKey("EnergyCount"))
		{
			PlayerPrefs.SetInt("EnergyCount",20);
		}
		//可解锁关卡保存记录
		if(!PlayerPrefs.HasKey("UnLockCount"))
		{
			//保存可解锁的关卡数为1
			PlayerPrefs.SetInt("UnLockCount",1);
			//保存关卡的评价
			PlayerPrefs.SetInt("Level_1",0);	
		}



		//数数统计
		try
		{
		// Any exception from DCAgent initialization is caught and ignored, so it is neither logged
		// nor thrown out of Awake.
		DCAgent.getInstance().initWithAppIdAndChannelId("YOUR_DC_APP_ID","google_play");
		}catch(Exception){

		}
	}
	
	void Start()
	{
		//默认从章节界面进入的关卡页面
		PlayerPrefs.SetInt("PageIndex",0);
		//判断第一次进入时的音效开关
		if(!PlayerPrefs.HasKey("EffectMusic"))
		{
			// For both toggles, a saved 1 shows the button's child 0; for Music, 1 also sets
			// AudioListener.volume to 0, so 1 means muted.
			PlayerPrefs.SetInt("EffectMusic",0);
		}
		else
		{
			if(PlayerPrefs.GetInt("EffectMusic")==1)
			{
				music_effect_button.transform.GetChild(0).gameObject.SetActive(true);
			}
		}
		//判断第一次进入时的背景音乐开关
		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetInt("Music",0);
		}
		else
		{
			if(PlayerPrefs.GetInt("Music")==1)
			{
				music_button.transform.GetChild(0).gameObject.SetActive(true);
				AudioListener.volume=0;
			}
		}


		// isPlayLoading is still false on the session's first visit, so this branch covers
		// returning to the menu; on the first visit ShowLoading decides instead.
		if(PlayerDate._instance.ShowGift()==0 && isPlayLoading ==true && PlayerDate._instance.isShowJiangshi_UI == true)
		{
			Jiangshi_UI();
		}
		if(PlayerDate._instance.isExchange)
		{
			exchangeObject.SetActive(true);
		}
	}
	private void Update()
	{

		transform.Rotate(transform.forward,bg_Speed*Time.deltaTime);
		//判断返回按键
		ExitGame();
	}
	#region 关卡游戏开始
	public void OnStartGameClick()
	{
		PlayerPrefs.SetInt("PageIndex",0);
		PlayerPrefs.SetString("IsLimit","No");
		//播放点击按钮的音方法
		MusicEffectManagement.EffectMusic_play(button_music);
		Application.LoadLevel(1);
	}
	#endregion
	#region 限时模式
	public void OnLimitGameClick()
	{
		PlayerPrefs.SetString("IsLimit","Yes");
		//播放点击按钮的音方法
		MusicEffectManagement.EffectMusic_play(button_music);
		PlayerDate.targetScene=2;
		Application.LoadLevel("LoadingScene");
	}
	#endregion
	#region 游戏提示界面
	public void OnHintClick()
	{
		//播放点击按钮的音方法
		MusicEffectManagement.EffectMusic_play(button_music);

		mask.SetActive(true);

		hint_tween.PlayForward();

		btns.SetActive(false);
	}
	public void OnReturnClcik()
	{
		//播放点击按钮的音方法
		MusicEffectManagement.EffectMusic_play(button_music);
		//掩藏掉提示的遮罩层
		mask.SetActive(false);
		//播放往回退的动画
		hint_tween.PlayReverse();

		btns.SetActive(true);
	}
	#endregion
	#region 游戏设置界面
	public void OnSetClick()
	{
		//播放点击按钮的音方法
		MusicEffectManagement.EffectMusic_play(button_music);
		//开启遮罩层
		mask.SetActive(true);
		//播放设置界面的出现动画
		set_tween.PlayForward();
		btns.SetActive(false);
		// The callback checks direction, so it acts only when the opening tween finishes and not
		// when the closing PlayReverse finishes.
		set_tween.AddOnFinished( delegate(){if(set_tween.direction==AnimationOrTween.Direction.Forward)SetScroll.isSelfMove=true;	
		});
		//如果分享功能没用的时候
		if(!PlayerDate._instance.isShowShare)
		{
			share.SetActive(false);
			// With the share button hidden, the diary button moves to (187, -106) in its parent's
			// space.
			diary.transform.localPosition=new Vector3(187 ,-106 ,0);
			print("-----------isShowShare----------");
		}
	}

	public void OnAchievementClick()
	{
		AndroidSDK._instance.ShowAchievement();
	}

	//点击设置界面返回按钮
	public void OnSetReturnClick()
	{
		//播放点击按钮的音方法
		MusicEffectManagement.EffectMusic_play(button_music);
		mask.SetActive(false);
		//播放设置界面的往回动画
		set_tween.PlayReverse();
		btns.SetActive(true);

		SetScroll.isSelfMove=false;
	}
	#endregion
	#region 打开商店界面
	public void OnShopClick()
	{
		
		mask.SetActive(true);
		// Opening the shop plays three tweens together; OnShopCloseClick reverses the same three.
		shop_tween.PlayForward();
		bar.PlayForward();
		scale.PlayForward();
		btns.SetActive(false);
		Store.instance.OnStoreClick();
	}
	//商店关闭的时候
	public void OnShopCloseClick()
	{
		mask.SetActive(false);
		shop_tween.PlayReverse();

		bar.PlayReverse();
		scale.PlayReverse();

		btns.SetActive(true);
	}
	#endregion

	#region 音乐开关
	public void OnMusicClick()
	{
		//如果音乐声之前处于开启的状态时
		if(PlayerPrefs.GetInt("Music")==0)
		{
			// Music is 0 while sound is on; this branch mutes all audio through
			// AudioListener.volume and shows child 0 as the muted mark.
			PlayerPrefs.SetInt("Music",1);
			AudioListener.volume=0;
			music_button.transform.GetChild(0).gameObject.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("Music",0);
			AudioListener.volume=1;
			music_button.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	#endregion
	#region 音效开关
	public void OnMusicEffectClick()
	{
		if(PlayerPrefs.GetInt("EffectMusic")==0)
		{
			PlayerPrefs.SetInt("EffectMusic",1);
			music_effect_button.transform.GetChild(0).gameObject.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("EffectMusic",0);
			music_effect_button.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	#endregion
	
	//创建背景音乐
	void CreateBG_music()
	{
		GameObject bg_music = null;

		
		// A new container is made only when none tagged bg_music exists, so returning to the menu
		// does not stack a second one.
		if(GameObject.FindGameObjectWithTag("bg_music")==null)
		{
			
			//实例化出背景音乐的容器
			bg_music = Instantiate (bg_music_prefab,new Vector3(0,0,0),Quaternion.identity)as GameObject;
		}
		//下一个场景仍存在
		DontDestroyOnLoad(bg_music);
	}
	
	public GameObject share;
	public TweenPosition exchangeTween;//手机检验码界面
	public GameObject exchangeObject;
	public void ExchangeClick()
	{
		btns.SetActive(false);
		exchangeTween.PlayForward();
		mask.SetActive(true);

	}
	
	public void ExchangeClose()
	{
		btns.SetActive(true);
		exchangeTween.PlayReverse();
		mask.SetActive(false);

	}
	
	
	public void OnShareClick()
	{
		share_tween.PlayForward();
		// The mask depth is 7 while sharing and is set back to 3 in OnCloseShareClick.
		mask.GetComponent<UISprite>().depth = 7;
		//暂时隐藏音乐开关
		Set_bg.SetActive (false);

	}
	//设置界面中的分享功能按钮的方式
	public void QQ()
	{


		AndroidSDK._instance.ShareTo(0 ,"老王日记","你分分钟会爱上俺～  恩恩爱爱，老王荡悠悠～","quarino");
		
		
	}	
	public void Weichat()
	{

		AndroidSDK._instance.ShareTo(2,"老王日记","你分分钟会爱上俺～  恩恩爱爱，老王荡悠悠～","quarino");

	}
	
	public void OnCloseShareClick()
	{
		share_tween.PlayReverse();
		mask.GetComponent<UISprite>().depth =3;

		//再次显示出要关闭的新界面(为了美观才的方法xx)
		Set_bg.SetActive (true);

		
	}
	
	#region 
	void LoadLimitGame()
	{
		
	}
	public GameObject diary;

	#endregion
	public void OnFinishComics()
	{
		ContinuteButton.SetActive(true);
	}
	public void OnContinuteClick()
	{


		// The grandparent of ContinuteButton, not a music object, is destroyed once the music
		// container is ensured.
		GameObject bg_music=ContinuteButton.transform.parent.transform.parent.gameObject;
		CreateBG_music();
		DestroyImmediate(bg_music);

		Jiangshi_UI();
	}

	public void Jiangshi_UI()
	{

		jiangshi_bg.PlayForward();
		mask.SetActive(true);
		btns.SetActive(false);



		
	}
	public void Jiangshi_close()
	{
		jiangshi_bg.PlayReverse();
		mask.SetActive(false);
		_light.PlayReverse();
		_light.gameObject.SetActive(false);
		btns.SetActive(true);
	}
	public void LightTween()
	{
		_light.PlayForward();
	}
	public void DiaryClick()
	{

		
		GameObject comics=Resources.Load<GameObject>("comics");
		GameObject ui_root=GameObject.FindGameObjectWithTag("UI_root");
		// Replaces whatever comic referenced with the new instance, so Close_comic destroys this
		// copy.
		comic=NGUITools.AddChild(ui_root,comics);
		GameObject finish_Comic=comic.transform.GetChild(0).gameObject;
		UIEventListener.Get(finish_Comic).onClick=Close_comic;


		
	}
	
	public void Close_comic(GameObject button)
	{
		DestroyImmediate(comic);
		print("Enter");
	}

	
	IEnumerator ShowLoading()
	{
		yield return new WaitForSeconds(3);

	    //如果以前没进来过，就播放漫画和进入下面的代码
		if(!PlayerPrefs.HasKey("comics")&&isPlayComic)
		{
			// The comics key marks the intro comic as seen, so only the first launch ever shows
			// it; later launches go straight to ads, music and the Jiangshi check.
			PlayerPrefs.SetInt("comics",1);
			comic.SetActive(true);

		}
		//否则就直接进行托事件
		else
		{ 
			PlayerDate._instance.MainAds_1();
			CreateBG_music();
			if(PlayerDate._instance.isShowJiangshi_UI == true)
			{
				Jiangshi_UI();
			}
		}
		
		// Marks loading as done for the session, so Awake skips it when the menu loads again.
		isPlayLoading=true;
		if(PlayerDate._instance.isExchange)
		{
			exchangeObject.SetActive(true);
		}
		yield return new WaitForSeconds(0.05f);
		loading.SetActive(false);

	}
	
	/// <summary>
	/// Armed by the first Escape press and cleared after exitTime runs out.
	/// </summary>
	bool isPlanExit;
	float exitTime=2;
	void ExitGame()
	{
		
		// The first Escape shows a toast and arms the exit, and a second press within about 2
		// seconds quits. For example, presses at 0 s and 1.5 s quit, while presses at 0 s and 2.5
		// s only show the toast again.
		if(Input.GetKeyDown(KeyCode.Escape)&&isPlanExit==false)
		{
			print("------Toast--------");
			AndroidSDK._instance.ShowToast();	
			isPlanExit=true;
			print("isPlanExit"+isPlanExit);
			return;
		}
		else if(Input.GetKeyDown(KeyCode.Escape)&&isPlanExit==true)
		{
			print("-----ExitGame-----");
			Application.Quit();

		}
		
		if(isPlanExit==true)
		{
			// Unscaled time keeps the window running even while Time.timeScale is 0.
			exitTime-=Time.unscaledDeltaTime;
			if(exitTime<0)
			{
				exitTime=2;
				isPlanExit=false;
			}
		}
	}
	
	private static EventDelegate.Callback cf;
	
	public void PrivacyRegulations()
	{
		Application.OpenURL("http://www.quarino.example/privacy.html");
	}
}
