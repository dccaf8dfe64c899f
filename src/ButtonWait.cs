/*
 * ButtonWaitTime disables the BoxCollider, and Update re-enables it after one second of unscaled
 * time, so the wait still ends while timeScale is zero.
 */
using UnityEngine;

public class ButtonWait : MonoBehaviour {
	private bool isClick;
	private float waitTime = 1f;
	
	void Update()
	{
		if (isClick) {
			waitTime-=Time.unscaledDeltaTime;
			if (waitTime<0) {
				transform.GetComponent<BoxCollider>().enabled=true;
				isClick=false;
				waitTime=1f;
			}
		}
	}
	public void ButtonWaitTime()
	{
		transform.GetComponent<BoxCollider>().enabled=false;
		isClick=true;
	}
}
