/*
 * Once a Role or convey_collider enters or stays in this trigger, the bat object moves left at
 * bat_speed units per second from then on. isMove is never cleared.
 */
using UnityEngine;

public class Bat_Trigger : MonoBehaviour {
	public GameObject bat;
	private bool isMove;
	
	public float bat_speed = 7f;
	
	void OnTriggerEnter2D(Collider2D _other)
	{
		if (_other.tag == "Role" || _other.tag=="convey_collider")
		{
			isMove = true;
		}
	}
	
	void OnTriggerStay2D(Collider2D _other)
	{
		if (_other.tag == "Role" || _other.tag=="convey_collider") {
			isMove = true;
		}
	}
	
	void Update()
	{
		if (isMove) {
			bat.transform.position+=new Vector3(-Time.deltaTime*bat_speed, 0, 0);
		}
	}
	
}
