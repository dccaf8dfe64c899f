/*
 * On entry, a Role is handed to PlayerController.EnterBlackHole with blackHolePoint. While it
 * stays inside, it is pulled 40% of the remaining distance toward this object on each physics
 * step.
 */
using UnityEngine;

public class BlackHole : MonoBehaviour {
	public Transform blackHolePoint;
	
	void OnTriggerEnter2D (Collider2D _other) 
	{ 
		if (_other.tag == "Role") {
			PlayerController._instance.EnterBlackHole (blackHolePoint);
		}
	}
	
	void OnTriggerStay2D(Collider2D _other)
	{
		if (_other.tag == "Role") {
			_other.transform.position = Vector3.Lerp (_other.transform.position, transform.position,0.4f);
		}
	}
	void OnTriggerExit2D(Collider2D _other)
	{
		if (_other.tag == "Role") {
			
		}
	}
}
