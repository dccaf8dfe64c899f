/*
 * Reward popup animation. When its first position tween finishes, OnFinish_position plays five
 * paired position and alpha tweens plus tweens on its children. close destroys the popup.
 */
using UnityEngine;

public class ExchangeTween : MonoBehaviour {

    public TweenPosition[] start_position;
    public TweenAlpha[] start_alpha;
    private TweenAlpha showItem;

    public void OnFinish_position()
    {
        // Exactly five entries are played, so start_position and start_alpha each need at least
        // five elements.
        for (int i = 0; i < 5; i++)
        {
            start_position[i].PlayForward();
            start_alpha[i].PlayForward();
        }
        showItem = transform.GetChild(0).GetChild(0).GetComponent<TweenAlpha>();
        showItem.PlayForward();
        transform.GetChild(1).GetComponent<TweenPosition>().PlayForward();
        transform.GetChild(2).GetComponent<TweenPosition>().PlayForward();

        transform.GetChild(2).GetChild(0).GetComponent<TweenAlpha>().PlayForward();
    }


    public void close()
    {
        DestroyImmediate(this.gameObject);
    }
}
