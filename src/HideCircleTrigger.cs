/*
 * Turns the assigned circle collider off while the Role is inside this trigger, and back on when
 * it leaves.
 */
using UnityEngine;

public class HideCircleTrigger : MonoBehaviour {

    public CircleCollider2D circle;
    void OnTriggerEnter2D(Collider2D _object)
    {
        if (_object.tag == "Role")
        {
            circle.enabled = false;
        }
    }


    void OnTriggerExit2D(Collider2D _Object)
    {
        if (_Object.tag == "Role")
        {
            circle.enabled = true;
        }
    }
}
