/*
 * Spring pad built on RotationObject. After the base trigger logic runs, the Role entering sets
 * PlayerController's froce to 300, and leaving sets it back to 120.
 */
using UnityEngine;

public class Jump : RotationObject {

	void OnTriggerEnter2D(Collider2D _other)
    {
        base.OnTriggerEnter2D(_other);
        if (_other.tag == "Role")
        {
            PlayerController._instance.froce = 300;
        }
    }

    void OnTriggerExit2D(Collider2D _other)
    {
        base.OnTriggerExit2D(_other);
        if (_other.tag == "Role")
        {
            PlayerController._instance.froce = 120;
        }
    }
}
