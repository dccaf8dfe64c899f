/*
 * Pages a scroll view through nine fixed stops with an eased snap. While no drag is active, Update
 * eases nowPosition toward targetPosition and applies it to the view. A drag records the scroll
 * bar value when it starts. On release the page index moves one step in the drag direction,
 * clamped to 0..8, and that stop becomes the target, while the page label and the arrow objects
 * are updated. The arrow handlers step the index directly and set the scroll bar to match.
 */
using UnityEngine;

public class ScrollHint : MonoBehaviour {


    private bool isDrag=false;
    /// <summary>
    /// Normalized scroll positions of the nine pages, addressed by index; the label shows index + 1
    /// out of 9.
    /// </summary>
    private float[] pageArray = { 0f, 0.124f, 0.249f, 0.375f, 0.5f,0.624f,0.749f,0.871f,0.995f};
    public  UIScrollBar scrollBar;
    public UIScrollView scrollView;
    private int index = 0;
    public float MovingSpeed = 5f;
    private float nowPosition;
    private float targetPosition;
    private float tempPosition;
    
    public UILabel number_label ;
    public GameObject leftSlider;
    public GameObject rightSlider;


    void Update()
    {
        if (!isDrag)
        {
            // Each frame covers a fixed fraction of the remaining gap, e.g. a tenth at speed 5 and
            // 0.02 s, so the motion slows as it nears the page.
            nowPosition = Mathf.Lerp(nowPosition, targetPosition, Time.deltaTime * MovingSpeed);
            scrollView.SetDragAmount(nowPosition, 1, false);
        }
    }
    void OnDragStart()
    {
        tempPosition = scrollBar.value;
        print("tempPosition"+tempPosition);
        isDrag = true;
    }
    void OnDragEnd()
    {
        print("index_1" + index);
        // Easing restarts from where the drag left the bar, so the view doesn't jump back to the
        // old position.
        nowPosition = scrollBar.value;
        print("nowPosition" + nowPosition);
        // One drag moves one page in its direction whatever its length, e.g. any rightward drag
        // from page 2 targets pageArray[3].
        if (scrollBar.value>tempPosition)
        {
            index++;
            index = Mathf.Clamp(index, 0, 8);
            if (Mathf.Abs(scrollBar.value - pageArray[index])<1.05f)
            {
                print("abs" + Mathf.Abs(scrollBar.value - pageArray[index]));
                targetPosition = pageArray[index];
                print("targetPosition_1  " + targetPosition);
                number_label.text = (index + 1) + "/9";
            }
            else
            {
                --index;
                targetPosition = pageArray[index];
                print("targetPosition_2  " + targetPosition);
            }

        }
        else if(scrollBar.value==tempPosition)
        {
            isDrag = false;
            return;
        }
           
        
        else
        {
            index--;
            index = Mathf.Clamp(index, 0, 8);
            if (Mathf.Abs(scrollBar.value - pageArray[index]) < 1.05f)
            {
                targetPosition = pageArray[index];
                print("targetPosition_3  " + targetPosition);
                number_label.text = (index + 1) + "/9";
            }
            else
            {
                if (tempPosition>0.01)
                {
                    index++;
                }
                
                targetPosition = pageArray[index];
                print("targetPosition_4  " + targetPosition);
            }
        }

        isDrag = false;
        // Arrows only change at the ends and the pages next to them, because a single step can
        // reach page 7 or 1 only from 8 or 0.
        if (index==8)
        {
            rightSlider.SetActive(false);
        }
        if (index==0)
        {
            leftSlider.SetActive(false);
        }
        if (index==7)
        {
            rightSlider.SetActive(true);
        }
        if (index==1)
        {
            leftSlider.SetActive(true);
        }
        
    }
    public void OnLeftSlider()
    {
        print("leftSlider_1" + index);
        --index;
        print("leftSlider_2" + index);
        if (index==0)
        {
            leftSlider.SetActive(false);
        }
        if (index==7)
        {
            rightSlider.SetActive(true);
        }
        targetPosition = pageArray[index];
        // The bar is moved as well as the target, so the next drag's start value matches the new
        // page.
        scrollBar.value = pageArray[index];
        number_label.text = (index + 1) + "/9";
    }
    public void OnRightSlider()
    {
        print("rightSlider_1" + index);
        ++index;
        print("rightSlider_2" + index);
        if (index==8)
        {
            rightSlider.SetActive(false);
        }
        if (index==1)
        {
            leftSlider.SetActive(true);
        }
        targetPosition = pageArray[index];
        scrollBar.value = pageArray[index];
        number_label.text = (index + 1) + "/9";
    }
  
    
}
