/*
 * When a Role enters this bottom trigger, it plays the death sound, starts the cross, angel and
 * light tweens, and deactivates the Role. ShowLoseUI shows the mask, runs FightAds_1 and swaps the
 * success buttons. It then either opens the revive UI in limit mode or loads the loseUI prefab.
 */
using UnityEngine;

public class ButtomJudgement : MonoBehaviour
{
	public static ButtomJudgement _instance;
	
	private AudioSource die;
	
	public TweenPosition lose_tween;
	public GameObject mask;
	
	public TweenPosition limit_tween;
	
	public TweenPosition cross,angel;
	public TweenScale _light;
	public TweenAlpha mask_tween;
	void Awake()
	{
		_instance = this;
	}
	
	void Start()
	{
		// die is fetched in Start, so diePlay has no source to play before Start has run.
		die=GetComponent<AudioSource>();
	}
	
	void OnTriggerEnter2D(Collider2D _object)
	{
		if (_object.tag == "Role") {
			ShowAngel();
			_object.gameObject.SetActive(false);
		}
	}
	
	void ShowAngel()
	{
		diePlay ();
		cross.PlayForward();
		angel.PlayForward();
		_light.PlayForward();
	}
	
	public void ShowLoseUI()
	{
		PlayerDate._instance.FightAds_1();
		mask.SetActive(true);
		mask_tween.PlayForward();
		SuccessEntrance._instance.ChangeBtns();
		if (PlayerPrefs.GetString("IsLimit")=="Yes") {
			PlayerDate._instance.reviveUI();
			// In limit mode, limitCount stores the loaded scene index minus one, so scene 10
			// stores 9. Scene 26 also reports achievement 4.
			PlayerPrefs.SetInt("limitCount", Application.loadedLevel-1);
			if (Application.loadedLevel==26) {
				AndroidSDK._instance.SetAchievement(4);
			}
		}else
		{
			LoadLoseTween();
		}
	}
	
	public   void diePlay()
	{
		MusicEffectManagement.EffectMusic_play(die);
	}
	
	private void LoadLoseTween()
	{
		GameObject res = Resources.Load<GameObject>("loseUI");
		GameObject temp = GameObject.FindGameObjectWithTag("UI_root");
		GameObject lose = NGUITools.AddChild(temp,res);
		
		// lose_tween is reassigned to the tween on the newly created lose panel.
		lose_tween = lose.GetComponent<TweenPosition >();
	}
	
}
