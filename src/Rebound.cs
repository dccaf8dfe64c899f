/*
 * A spinning bumper that throws "Role" or "convey_collider" bodies away from its centre. A body
 * left of the bumper gets a random x in -1..-0.2, otherwise 0.2..1; y is random in -0.7..0.7, and
 * the vector is scaled by 180.
 */
using UnityEngine;

public class Rebound : MonoBehaviour {
	Transform bg;
    public float rotationSpeed = 90;
    void Update() { 
        // Negative speed gives a clockwise turn of rotationSpeed degrees per second.
        transform.Rotate(transform.forward, -rotationSpeed * Time.deltaTime);
    }
    void OnTriggerEnter2D(Collider2D _other) {
        if (_other.tag == "Role" ||_other.tag=="convey_collider") {
            Rigidbody2D rigidbodyReference = _other.GetComponent<Rigidbody2D>();
            rigidbodyReference.isKinematic = true;
			if(_other.transform.position.x<transform.position.x){
            float x = Random.Range(-1f, -0.2f);
            float y = Random.Range(-0.7f, 0.7f);
            rigidbodyReference.isKinematic = false;
            rigidbodyReference.AddForce(new Vector2(x, y) * 180);
        }else{
        	float x = Random.Range(0.2f, 1.00001f);
            float y = Random.Range(-0.7f, 0.7f);
            rigidbodyReference.isKinematic = false;
            rigidbodyReference.AddForce(new Vector2(x,y) * 180);
        }
    }
    }
}
