/*
 * Scrolls this object upward in a loop while the static isSelfMove flag is on, and parks it at a
 * fixed local position otherwise. Holding a press on it runs the scroll at 3.5 times the normal
 * speed until release. Past local y 726 it wraps back to y -700.
 */
using UnityEngine;

public class SetScroll : MonoBehaviour {
    private bool isQuickMove;          //是否快速移动
    /// <summary>
    /// Static, so any script can start or stop the scroll without a reference to this object.
    /// </summary>
    public static  bool isSelfMove = false;//外面变量控制是否自身移动
    private float moveSpeed = 25f;   //自身移动速度
    public TweenAlpha[] alphaTweens;     //需要设置的透明组建
    void OnPress(bool isPress)
    {
        if (isPress)
        {
            isQuickMove = true;
            print("MoveQuick");
        }
        else
        {
            isQuickMove = false;
            print("Move");
        }
    }
	void Update () {
        if (isSelfMove )
        {
            if (isQuickMove)
            {
                QuickMove();
            }
            else
            {
                SelfMove();
            }
        }
        else
        {
            transform.localPosition = new Vector3(1, -380f,0);
        }
	}
    /// <summary>
    /// 普通移动
    /// </summary>
    void SelfMove()
    {
        transform.localPosition += new Vector3(0, Time.deltaTime * moveSpeed, 0);
        if (transform.localPosition.y > 726)
        {
            transform.localPosition = new Vector3(0, -700, 0);
        }
    }
    /// <summary>
    /// 快速移动
    /// </summary>
    void QuickMove()
    {
        transform.localPosition += new Vector3(0, Time.deltaTime * moveSpeed*3.5f, 0);
        if (transform.localPosition.y > 726)
        {
            transform.localPosition = new Vector3(0, -700, 0);
        }
    }
}
