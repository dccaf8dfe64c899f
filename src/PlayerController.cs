using UnityEngine;

/// <summary>
/// The hero: a tap launches it from whatever it stands on; circles, conveyors, traps and holes
/// tell it when it lands, leaves or is stopped.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static PlayerController _instance;

    public float froce = 120;        //跳跃的力
    public bool isStand;
    public bool isJump;
    public bool isRight = true;
    public bool isClickSpace = true; //是否允许跳跃
    public bool isBlood;             //碰到陷阱后不再响应点击

    private Rigidbody2D rigid;
    private SpriteRenderer sprite;
    private Transform bg;
    private Transform blackHolePoint;
    private float blackHoleTimer;

    void Awake()
    {
        _instance = this;
        rigid = GetComponent<Rigidbody2D>();
        sprite = GetComponent<SpriteRenderer>();
        bg = GameObject.FindGameObjectWithTag("BG").transform;
    }

    void Update()
    {
        if (blackHolePoint != null)
        {
            // One second of pull, then the hole lets the hero out at its point.
            blackHoleTimer -= Time.deltaTime;
            if (blackHoleTimer < 0)
            {
                transform.position = blackHolePoint.position;
                blackHolePoint = null;
                Fall();
            }
            return;
        }
        if (Input.GetMouseButtonDown(0) && isStand && isClickSpace && !isBlood)
        {
            Fall();
            rigid.AddForce(transform.up * froce);
            isJump = true;
        }
    }

    /// <summary>
    /// Back under the background, falling freely.
    /// </summary>
    void Fall()
    {
        transform.parent = bg;
        rigid.isKinematic = false;
        isStand = false;
    }

    void Land()
    {
        GravityDisable();
        isStand = true;
        isJump = false;
    }

    public void StandOnCircle()
    {
        Land();
    }

    public void StandOnElevator()
    {
        Land();
    }

    public void ExitCircle()
    {
        isStand = false;
    }

    public void ExitElevator()
    {
        Fall();
    }

    public void MoveOnConvey(float speed)
    {
        transform.position += transform.right * speed * Time.deltaTime;
    }

    public void StandOnStealth()
    {
        Color color = sprite.color;
        sprite.color = new Color(color.r, color.g, color.b, 0.3f);
    }

    public void ExitStealth()
    {
        Color color = sprite.color;
        sprite.color = new Color(color.r, color.g, color.b, 1);
    }

    public void EnterBlackHole(Transform point)
    {
        GravityDisable();
        isStand = false;
        blackHolePoint = point;
        blackHoleTimer = 1;
    }

    public void GravityDisable()
    {
        rigid.isKinematic = true;
        rigid.velocity = Vector2.zero;
    }
}
