// NGUI replacement (stands for the NGUI interface plug-in), written from the game's calls: widgets,
// atlases, buttons, scroll views, click listeners, AddChild and tweens that run in unscaled time.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int depth;
    public float alpha { get { return color.a; } set { color.a = value; } }
    public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public UIAtlas atlas;
    public float fillAmount = 1;
}

public class UI2DSprite : UIWidget { }

public class UIAtlas : MonoBehaviour { }

public class UI2DSpriteAnimation : MonoBehaviour
{
    public static bool isPlay;
}

public class UIButton : MonoBehaviour { }

public class UIInput : MonoBehaviour
{
    public string value = "";
}

public class UIScrollBar : MonoBehaviour
{
    public float value;
}

public class UIScrollView : MonoBehaviour
{
    public Vector2 dragAmount;

    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        dragAmount = new Vector2(x, y);
    }
}

public class EventDelegate
{
    public delegate void Callback();
}

/// <summary>Gets the OnClick message of its object and hands it to onClick.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}

public static class NGUITools
{
    /// <summary>A copy of the prefab under parent, at local zero.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }
}

/// <summary>
/// Runs from its start value to its end value over duration seconds of unscaled time while enabled;
/// a tween enabled in its prefab plays by itself. At either end every callback added with
/// AddOnFinished runs, each time.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1;
    public float factor;
    private int sign = 1;
    public AnimationOrTween.Direction direction { get { return (AnimationOrTween.Direction)sign; } }
    private readonly List<EventDelegate.Callback> onFinished = new List<EventDelegate.Callback>();

    public void PlayForward() { Play(1); }
    public void PlayReverse() { Play(-1); }

    private void Play(int dir)
    {
        sign = dir;
        enabled = true;
    }

    public void AddOnFinished(EventDelegate.Callback callback) { onFinished.Add(callback); }

    void Update()
    {
        factor = Mathf.Clamp01(factor + sign * Time.unscaledDeltaTime / duration);
        Sample(factor);
        if (factor == (sign > 0 ? 1 : 0))
        {
            enabled = false;
            foreach (EventDelegate.Callback callback in onFinished.ToArray()) callback();
        }
    }

    protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float f) { transform.localPosition = from + (to - from) * f; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Sample(float f) { transform.localScale = from + (to - from) * f; }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float f) { transform.localRotation = Quaternion.Euler(from + (to - from) * f); }
}

public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;
    public float value;

    protected override void Sample(float f)
    {
        value = from + (to - from) * f;
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.alpha = value;
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white, to = Color.white;
    public Color value = Color.white;

    protected override void Sample(float f)
    {
        value = Color.Lerp(from, to, f);
        UIWidget widget = GetComponentInChildren<UIWidget>();
        if (widget != null) widget.color = value;
    }
}
