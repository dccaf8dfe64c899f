/*
 * Rotating hazard that spins clockwise about its forward axis at rotationSpeed degrees per second.
 * The first contact by the player or a conveyor collider kills the player, freezes time and shows
 * the lose UI.
 */
using UnityEngine;

public class Gear : MonoBehaviour
{

    public float rotationSpeed = 90f;
    private bool isTouch;
    void Update()
    {
        // Time.deltaTime is zero when timeScale is 0, so the gear stops turning once it has killed
        // the player.
        transform.Rotate(transform.forward, -rotationSpeed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D _other)
    {
        if ((_other.tag == "Role" || _other.tag == "convey_collider") && !isTouch)
        {
            PlayerController._instance.GravityDisable();
            PlayerController._instance.isBlood = true;
            Time.timeScale = 0;
            ButtomJudgement._instance.ShowLoseUI();
            ButtomJudgement._instance.diePlay();
            isTouch = true;

        }
    }

    /// <summary>
    /// The stay check repeats the enter logic. isTouch limits the kill sequence to one run per
    /// gear, whether enter or stay triggers it.
    /// </summary>
    void OnTriggerStay2D(Collider2D _other)
    {
        if (_other.tag == "Role" || _other.tag == "convey_collider")
        {
            if (!isTouch)
            {
                PlayerController._instance.GravityDisable();
                PlayerController._instance.isBlood = true;
                Time.timeScale = 0;
                ButtomJudgement._instance.ShowLoseUI();
                ButtomJudgement._instance.diePlay();
                isTouch = true;

            }
        }
    }
}
