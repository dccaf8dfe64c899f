/*
 * While a Role collider stays inside, the inherited rotationSpeed rises by 5 per second of frame
 * time and is clamped to 0–220.
 */
using UnityEngine;

public class AccelerateSpeed : RotationObject {	
	void OnTriggerEnter2D (Collider2D _object) 
	{ 
		base.OnTriggerEnter2D (_object);
	}

	void OnTriggerStay2D (Collider2D _object) 
	{ 
		if (_object.tag == "Role" ) {		
			rotationSpeed += Time.deltaTime *5f;
			rotationSpeed = Mathf.Clamp (rotationSpeed, 0, 220);
		}
	}
}
