/*
 * Turns on the assigned air_conditioning object when the player or a conveyor collider enters or
 * stays in this trigger. Nothing here turns it off again.
 */
using UnityEngine;

public class Drop_out : MonoBehaviour {

    public GameObject air_conditioning;
    void OnTriggerEnter2D(Collider2D _object)
    {
        if (_object.tag == "Role"|| _object.tag=="convey_collider")
        {
            
            air_conditioning.SetActive(true);
        }
    }

    void OnTriggerStay2D(Collider2D _object) {
        if (_object.tag == "Role"|| _object.tag=="convey_collider")
        {

            air_conditioning.SetActive(true);
        }
    }

}
