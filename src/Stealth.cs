/*
 * Circle platform that, after the base attach and detach handling, also tells the player
 * controller it entered or left a stealth surface.
 */
using UnityEngine;

public class Stealth : RotationObject {
    void OnTriggerEnter2D(Collider2D _object)
    {
        base.OnTriggerEnter2D(_object);
        if (_object.tag == "Role")
        {
            PlayerController._instance.StandOnStealth();
        }
    }
    void OnTriggerExit2D(Collider2D _object)
    {
        base.OnTriggerExit2D(_object);
        if (_object.tag == "Role")
        {
            PlayerController._instance.ExitStealth();
        }
    }
}
