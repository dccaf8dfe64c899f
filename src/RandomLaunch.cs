/*
 * A spinning launcher built on RotationObject. When a "Role" collider enters, it picks a random
 * delay of 0 to 3.5 seconds. If the delay runs out while the role is still inside, the player is
 * pushed along playerTransform.up, parented to the "BG" object and flagged as jumping. Leaving the
 * trigger cancels any pending launch.
 */
using UnityEngine;

public class RandomLaunch :RotationObject{
    float time=0;
    float timer = 0;
	Transform bg;
    bool isRandom = false;
	bool isSelfJump=true;
	
    void Awake() {
        base.Awake();
        bg = GameObject.FindGameObjectWithTag("BG").GetComponent<Transform>();
    }

    void OnTriggerEnter2D(Collider2D _object) {

        base.OnTriggerEnter2D(_object);
        if (_object.tag == "Role")
        {
            isSelfJump=false;

            isRandom=true;
            if (isRandom)
            {
                timer = Random.Range(0, 3.5f);
            }
        }

       
    }

    // Update is called once per frame

    void Update() {
        transform.Rotate(transform.forward, -rotationSpeed * Time.deltaTime);
        if (timer != 0 && isRandom)
        {
            timer -= Time.deltaTime;
            // time stays 0, so the launch fires once the countdown drops below zero, and setting
            // timer to 0 stops it from repeating.
            if(timer<time && !isSelfJump)
            {
                Rigidbody2D rigidbodyReference = PlayerController._instance.GetComponent<Rigidbody2D>();
                rigidbodyReference.isKinematic = false;
                rigidbodyReference.AddForce(playerTransform.up * 200);
				PlayerController._instance.transform.parent=bg;
                PlayerController._instance.isJump = true;
                timer = 0;
            }
        }
    }

    /// <summary>
    /// Resets both flags, so a later entry starts a fresh random delay.
    /// </summary>
    void OnTriggerExit2D(Collider2D _object) {
        base.OnTriggerExit2D(_object);
        if (_object.tag == "Role")
        {
            isRandom=false;
            isSelfJump=true;
        }
    }

}
