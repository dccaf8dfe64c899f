/*
 * Loops a throw. ThrowAndRest shows the trap and starts two countdowns: one raises IsTimeThrow
 * again after returnTime, and the other hides the trap and returns it to its start position after
 * returnTime_trap.
 */
using UnityEngine;

public class Throw_trap : MonoBehaviour {

	public float timer =2;//投掷时间
	public float returnTime =2;//下次投掷间隔
	public float returnTime_trap=1.5f;//陷阱重置间隔
	public float trap_timer=1.5f;//陷阱重置时间

	/// <summary>
	/// Never assigned here, so it stays 0 and each countdown fires once its timer drops below zero.
	/// </summary>
	private float time;
	private bool isRest;

	public Animator throw_trap;//投掷动画机

	public GameObject trap;//投掷的陷阱

	private bool IsReturn;

	private Vector3 startPosition;
	
	void Awake()
	{
		startPosition=trap.transform.localPosition;
	}
	

	void Update()
	{
		//通过计时器，来控制投掷时间的间隔
		if(isRest==true)
		{
			timer-=Time.deltaTime;
			if(timer<time)
			{
				isRest=false;
				timer=returnTime;
				throw_trap.SetBool("IsTimeThrow",true);

			}
		}
		//通过计时器来重置陷阱物体的位置
		if(IsReturn==true)
		{
			trap_timer-=Time.deltaTime;
			if(trap_timer<time)
			{
				IsReturn=false;
				trap_timer=returnTime_trap;
				trap.SetActive(false);
				trap.transform.localPosition=startPosition;
			}
		}
	}
	//动画事件函数（能外部调用）
	private void ThrowAndRest()
	{
		trap.SetActive(true);
		isRest=true;
		throw_trap.SetBool("IsTimeThrow",false);
		IsReturn=true;
	}
}
