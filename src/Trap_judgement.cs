/*
 * Ends the round when Role or convey_collider touches this trigger: it flags blood, disables
 * gravity, plays the death sound, shows the lose panel and sets Time.timeScale to 0.
 */
using UnityEngine;

public class Trap_judgement : MonoBehaviour {

	/// <summary>
	/// Set on the first hit, so Enter and Stay together run the death sequence only once.
	/// </summary>
	private bool isTouch;

	void OnTriggerEnter2D(Collider2D _object)
	{
		if((_object.tag=="Role"||_object.tag=="convey_collider")&&isTouch==false)
		{
			PlayerController._instance.isBlood=true;
			//停止一切游戏物体的移动和逻辑判断
			PlayerController._instance.GravityDisable();
			//播放老王死亡音乐
			ButtomJudgement._instance.diePlay();
			//弹出失败UI面板
			ButtomJudgement._instance.ShowLoseUI();
			//对游戏时间进行暂停
			Time.timeScale=0;
			isTouch=true;
			
		}
	}
	
	void OnTriggerStay2D(Collider2D _object)
	{
		if(_object.tag=="Role"||_object.tag=="convey_collider")
		{

			if(isTouch==false)
			{
				PlayerController._instance.isBlood=true;
				//停止一切游戏物体的移动和逻辑判断
				PlayerController._instance.GravityDisable();
				//播放老王死亡音乐
				ButtomJudgement._instance.diePlay();
				//弹出失败UI面板
				ButtomJudgement._instance.ShowLoseUI();
				//对游戏时间进行暂停
				Time.timeScale=0;
				isTouch=true;
			}
			


		}
	}
}
