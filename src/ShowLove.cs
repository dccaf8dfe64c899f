/*
 * Plays a heart animation before returning to the game when IsLimit is "No", energy remains and
 * energy isn't limitless; otherwise it returns at once.
 */
using UnityEngine;

public class ShowLove : MonoBehaviour {
    
    private TweenPosition loveTween;
    

	public void CreateLove()
    {
        if (PlayerPrefs.GetString("IsLimit")=="No" && PlayerDate._instance.GetEnergyCount>0 && !PlayerDate._instance.isLimitless)
        {
            // A transparent mask is added under UI_root to block input while the heart tweens, and
            // the return runs from the tween's finish callback.
            GameObject prefab = Resources.Load<GameObject>("mask_transparent");
            GameObject root = GameObject.FindGameObjectWithTag("UI_root");
            GameObject mask = NGUITools.AddChild(root, prefab);
            //动态加载出消息
            GameObject lovePrefab = Resources.Load<GameObject>("love_1");
            GameObject go_love = NGUITools.AddChild(this.gameObject, lovePrefab);
            loveTween = go_love.GetComponent<TweenPosition>();
            loveTween.AddOnFinished(() =>
            {
                SuccessEntrance._instance.OnReturnGameClick();
            });
        }
        else
        {
            SuccessEntrance._instance.OnReturnGameClick();
        }
	}
	
    
}
