/*
 * Drives the level result panel. On enable it shows the elapsed time from SuccessEntrance and
 * swaps in the chosen skin head. Once OnFinishTween sets isShowStar, each frame eases the star
 * sprite's fill toward a stage picked from SuccessEntrance.fillAmount.
 */
using UnityEngine;
using System.Collections.Generic;

public class SuccessUI : MonoBehaviour {
	
	private bool isShowStar;
	private UISprite star ;

	/// <summary>
	/// Indexed by the saved skinIndex; entry 0 is never loaded, because OnEnable only loads a skin
	/// for indexes above 0.
	/// </summary>
	private List<string> headNames=new List<string>(){"laowan","xiangpu_headMove","niaoshu_headMove","nangua_headMove","jiangshi_headMove"};
	private void OnEnable()
	{

		star=transform.GetChild(1).GetComponent<UISprite>();
		//读取游戏时间
		ShowGameTime();
		if(PlayerPrefs.GetInt("skinIndex")>0)
		{
			int index=PlayerPrefs.GetInt("skinIndex");
			GameObject skin=Resources.Load<GameObject>("skinFile/"+headNames[index]);
			NGUITools.AddChild(gameObject,skin);
			transform.GetChild(2).gameObject.SetActive(false);
		}
	}

	void Update()
	{
		ShowStar();

	}
	#region 按钮事件
	public void OnForwardClick()
	{
		SuccessEntrance._instance.OnForWardClick();
	}

	public void OnReturnClick()
	{
		SuccessEntrance._instance.OnReturnGameClick();
	}
	
	public void OnMenuClick()
	{
		SuccessEntrance._instance.OnMenuClick();
	}
	#endregion
	public void ShowGameTime()
	{
		int time= SuccessEntrance._instance.ConsumeTime();
		// For 125 seconds, minute is 2, second is 5 and the label reads 2:5.
		int minute=time/60;
		int second=time%60;
		transform.GetChild(0).GetComponent<UILabel>().text=minute+":"+second;
		
	}

	
	public void ShowStar()
	{
		float showStarFloat=0;
		float fillAmountValue=SuccessEntrance._instance.fillAmount;
		if(isShowStar)
		{
			if(fillAmountValue<0.32)
			{
				showStarFloat=0;
			}
			else if(fillAmountValue>0.32&&fillAmountValue<0.62)
			{
				showStarFloat=0.33f;
			}
			else if(fillAmountValue>0.62&&fillAmountValue<1)
			{
				showStarFloat=0.66f;
			}
			else if(fillAmountValue==1)
			{
				showStarFloat=1;
			}
			// Each frame closes 5% of the remaining gap; for example, starting from 0 toward 0.66,
			// the first frame gives 0.033.
			star.fillAmount=Mathf.Lerp(star.fillAmount,showStarFloat,0.05f);
		}
	}

	public void OnFinishTween()
	{
		isShowStar=true;
		if(SuccessEntrance._instance.assess>0)
		{
			AudioSource audio=GetComponent<AudioSource>();
			MusicEffectManagement.EffectMusic_play(audio);
		}

	}
}
