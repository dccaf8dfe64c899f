/*
 * Spins a circular platform and carries the player on its rim. Each frame Update turns the object
 * about its forward axis. When a collider tagged Role enters the trigger, the player controller is
 * told it stands on the circle, the player is parented under this transform and snapped to the
 * rim, then rotated to point outward. On exit the player's x scale is made positive again and the
 * controller is told it left the circle.
 */
using UnityEngine;

public class RotationObject : MonoBehaviour
{
    /// <summary>
    /// A negative value reverses the spin, and SetPlayerRotation then mirrors the player along x to
    /// match.
    /// </summary>
    public float rotationSpeed = 90f;//以*/s的速度旋转

    /// <summary>
    /// Subtracted from the two radii so the player sits slightly inside the rim, e.g. radii 1 and
    /// 0.5 give a distance of 1.4.
    /// </summary>
    public float fix = 0.1F;

    private Vector3 selfPosition;   //自身坐标

    protected Transform playerTransform;    //角色坐标

    protected Vector3 playerPosition;   //角色坐标

    private CircleCollider2D selfCircle;  //自身碰撞半径

    private CircleCollider2D playerCircle;   //角色碰撞半径
    protected Vector3 nowPosition;


    public void Awake()
    {
        selfPosition = this.transform.position;
        selfCircle = this.GetComponent<CircleCollider2D>();
    }
    void Update()
    {
        transform.Rotate(transform.forward, -rotationSpeed * Time.deltaTime);
    }
    public void OnTriggerEnter2D(Collider2D _object)
    {
        if (_object.tag == "Role")
        {
            PlayerController._instance.StandOnCircle();
            SetPlayerPosition();
            SetPlayerRotation();
        }
    }
    public void OnTriggerExit2D(Collider2D _object)
    {
        if (_object.tag == "Role")
        {
            // Abs undoes the x mirroring applied for a negative rotationSpeed, so the player faces
            // normally after leaving.
            float x = Mathf.Abs(_object.transform.localScale.x);
            float y = _object.transform.localScale.y;
            float z = _object.transform.localScale.z;
            _object.transform.localScale = new Vector3(x, y, z);
            PlayerController._instance.ExitCircle();
            print("x" + x);
            print("y" + y);
            print("z" + z);
        }
    }
    /// <summary>
    /// 根据本脚本的坐标，设置角色坐标 
    /// </summary>
    void SetPlayerPosition()
    {
        playerCircle = PlayerController._instance.GetComponent<CircleCollider2D>();
        // Parenting first makes localPosition relative to the circle's centre, so the player then
        // turns with the circle.
        PlayerController._instance.transform.parent = this.transform;
        playerPosition = PlayerController._instance.transform.localPosition;
        // Normalizing gives the outward direction from the centre; a player exactly at the centre
        // gets a zero vector and stays there.
        Vector3 direction = playerPosition - new Vector3(0, 0, 0);
        PlayerController._instance.transform.localPosition = direction.normalized * (selfCircle.radius + playerCircle.radius - fix);

    }
    /// <summary>
    /// 根据本脚本的坐标，设置角色角度 
    /// </summary>
    void SetPlayerRotation()
    {
        playerTransform = PlayerController._instance.transform;
        Vector3 playerPosition = playerTransform.position;
        Vector3 arc = playerPosition - this.transform.position;
        // Points the player's up axis away from the centre, so its feet face the circle.
        playerTransform.rotation = Quaternion.FromToRotation(Vector2.up, arc);

        if (rotationSpeed < 0)
        {
            float x = -playerTransform.localScale.x;
            float y = playerTransform.localScale.y;
            float z = playerTransform.localScale.z;
            playerTransform.localScale = new Vector3(x, y, z);
        }

    }

}
