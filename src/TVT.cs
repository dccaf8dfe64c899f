/*
 * A rotating object that starts its burst animation when the Role touches it. Brust then plays a
 * sound and disables the collider. If the Role is still inside, it launches the player upward and
 * reparents the player under the BG object.
 */
using UnityEngine;
public class TVT : RotationObject {

	public Animator tnt;
	private Transform bg;
	     
	private CircleCollider2D circle;
	private AudioSource brustMusic;
	/// <summary>
	/// True while no Role is inside the trigger; Brust launches the player only when this is false.
	/// </summary>
	private bool isSelfJump=true;
	
	private void Awake()
	{
		base.Awake();
		brustMusic=GetComponent<AudioSource>();
		bg=GameObject.FindGameObjectWithTag("BG").GetComponent<Transform>();
		circle=GetComponent<CircleCollider2D>();
	}
	
	void Update()
	{
		transform.Rotate(transform.forward,-rotationSpeed*Time.deltaTime);
	
	}
	
	private void OnTriggerEnter2D(Collider2D _other)
	{
		base.OnTriggerEnter2D(_other);
		if(_other.tag=="Role")
		{
			isSelfJump=false;

			tnt.SetBool("IsBrust",true);	
		}
	}
	
	private void OnTriggerExit2D(Collider2D _other)
	{
		base.OnTriggerExit2D(_other);
		//确定所飞的方向（是旋转物体飞还是老王自己飞）
		if(_other.tag=="Role")
		{
			
			isSelfJump=true;
			
		}
	}

	private void HideTNT()
	{
		gameObject.SetActive(false);
	}

	void Brust()
	{
		brustMusic.Play();
		// Disabling the collider stops any further trigger events after the burst.
		circle.enabled=false;
		if(isSelfJump==false)
		{
			print(isSelfJump);
			Rigidbody2D _playerRig=PlayerController._instance.GetComponent<Rigidbody2D>();
			_playerRig.isKinematic=false;
			_playerRig.AddForce(PlayerController._instance.transform.up*140);
			PlayerController._instance.isJump=true;
			PlayerController._instance.transform.parent=bg;
			PlayerController._instance.isStand=false;
		}
	}

}
