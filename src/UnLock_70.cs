/*
 * An unlock prompt that hands unlocking to PlayerDate and closes with its reverse tween.
 */
using UnityEngine;

public class UnLock_70 : MonoBehaviour {

	TweenPosition Unlock_tween;//解锁动画的api调用
	
	public void UnlcokAll()
	{
		PlayerDate._instance._All(gameObject);
	}
	public void Close()
	{
		if(Application.loadedLevel==1)
		{
			
			SecondUIController._instance.mask.SetActive(false);

		}
		Unlock_tween=GetComponent<TweenPosition>();
		// Destroy waits 0.3 s so the reverse tween can play first.
		Destroy(gameObject,0.3f);
		Unlock_tween.PlayReverse();
	
	}
}
