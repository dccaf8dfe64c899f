/*
 * Blocks jumping while the player is inside this trigger, and enables a blocking box collider if
 * the player stays past a timer.
 */
using UnityEngine;

/// <summary>
/// 卡住时，让角色无法跳跃
/// </summary>
public class Stop_jump : MonoBehaviour {
    public BoxCollider2D box;
    private float timer = 1.3f;

    void OnTriggerEnter2D(Collider2D _object)
    {
        if (_object.tag=="Role")
        {
            //不允许跳跃
            PlayerController._instance.isClickSpace = false;
        }
    }
    void OnTriggerExit2D(Collider2D _object)
    {
        if (_object.tag == "Role")
        {
            //允许跳跃
            PlayerController._instance.isClickSpace = true;
            // Leaving restores jumping, turns the box off and resets the timer to 1.0 s, shorter
            // than the initial 1.3 s.
            timer = 1.0f;
            box.enabled = false;
        }
    }
    void OnTriggerStay2D(Collider2D _object)
    {
        if (_object.tag == "Role")
        {
            timer -= Time.deltaTime;
            if (timer<0)
            {
                //卡住的盒子开始生效
                box.enabled = true;

            }
        }
    }
}
