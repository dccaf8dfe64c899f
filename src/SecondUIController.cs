/*
 * Drives the level-select screen: looping background scenery, ten-page level paging, star and lock
 * display per level, and the flower, energy and timer labels. Awake publishes the instance in a
 * static field, creates a background-music object if none exists, loads the skin's head and
 * requests the corner ad. Start then reads unlock and star counts and the saved page from
 * PlayerPrefs and jumps the scroll view to that page. Each frame the scenery moves, the flower
 * label refreshes and, outside a drag, the view eases toward the target page, which arrow clicks
 * and the drag callbacks forwarded from ScrollCheckPoint step.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 选择关卡页面控制器
/// </summary>
public class SecondUIController : MonoBehaviour {
    public Transform[] sky_tramsform;      //天空获得坐标
    public Transform[] build_tramsform;    //建筑物获得坐标
    public Transform sky_point1;        //天空初始位置 
    public Transform sky_point2;        //天空的下一个位置
    public Transform build_point1;       //建筑物初始位置
    public Transform build_point2;       //建筑物下个位置
    public float build_moveSpeed = 0.4f;     //建筑物移动速度
    public float sky_moveSpeed = 0.25f;      //天空移动速度

    /// <summary>
    /// 两个滑动滑块
    /// </summary>
    public GameObject leftSlider;
    public GameObject rightSlider;
    
    /// <summary>
    /// 点击关卡界面音效
    /// </summary>
    public AudioSource button_effect_music;

    /// <summary>
    /// 遮罩，用于挡住游戏开始界面的点击事件
    /// </summary>
    public GameObject mask;                
    /// <summary>
    /// 所有的关卡数组
    /// </summary>
    public GameObject[] checkPoints;         

    /// <summary>
    /// 所有星星游戏对象
    /// </summary>
    public GameObject[] TotalStart;

    /// <summary>
    /// 背景音乐
    /// </summary>
    public GameObject bg_music_prefab;

    /// <summary>
    /// 所有显示的总星星文字(看第二个界面)
    /// </summary>
    public UILabel start_label;               

    /// <summary>
    /// 所有显示的总花朵文字(看第二个界面)
    /// </summary>
    public UILabel flower_label;

    /// <summary>
    /// scorll View的参数(滑动关卡的装置)
    /// </summary>
    public UIScrollView checkPointScroll;         
   /// <summary>
   /// scrollBar的参数
   /// </summary>
    public UIScrollBar scrollBar;

    /// <summary>
    /// Set in Awake, so callers reach the most recently awoken instance.
    /// </summary>
    public static SecondUIController _instance;
    private float targetPosition = 0;              //滑动scollBar的目标值
    /// <summary>
    /// Index into pageArray, 0..9; Start replaces it with the saved PageIndex, which reads 0 when
    /// never saved.
    /// </summary>
    private int index = 1;                        //当前状态   
    public bool isDrag = false;                   //是否在滑动
    /// <summary>
    /// 页面的滑动数组
    /// </summary>
    private float[] pageArray = { 0f, 0.112f, 0.222f, 0.336f, 0.443f, 0.553f, 0.666f, 0.775f, 0.883f ,1f};


    /// <summary>
    /// 头部图片的名称
    /// </summary>
    private List<string> laowan_heads = new List<string>(new string[]{ "laowan_head","xiangpu_head","niaoshu_head","nangua_head","jiangshi_head"});

    
    private float nowPosition;
    private float tempPosition;
    public float MovingSpeed = 8f;

    /// <summary>
    /// 显示限时体力的遮罩
    /// </summary>
    public GameObject mask_1;

    /// <summary>
    /// LimitnessEnergy游戏对象
    /// </summary>
    public GameObject LimitnessEnergy;

    /// <summary>
    /// 按钮组织
    /// </summary>
    public GameObject[] buttonOrganization;
	// Use this for initialization
	void Awake () {
        _instance = this;
        //1、检测是否创建，如果没有，创建一个
        GameObject bg_music = null;
        // The music object is only created when none tagged bg_music exists, so revisiting the
        // scene doesn't add another.
        if (GameObject.FindGameObjectWithTag("bg_music")==null)
        {
           bg_music = Instantiate(bg_music_prefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        }
        //2、如果已经创建，在添加添加在哪个跳转页面
        DontDestroyOnLoad(bg_music);

        ChangeSkinHead();                      //换皮肤
        BG_music._instance.ChangeMusic(0);     //播放背景音乐

        PlayerDate._instance.SecondAds_1();   //请求角落广告
        
	}
	void Start () {
        UpdateCheckPointShow();                //更新关卡界面显示
        UpdateTotalStar();                    //更新总星星显示

		index=PlayerPrefs.GetInt("PageIndex");//控制是否显示两个滑动的图标
        print("pageindex" + index);
        targetPosition = pageArray[index];    //控制滑动到当前界面的值
        print("targetPosition" + targetPosition);
        // Current and target start equal, so the view opens on the saved page with no easing.
        nowPosition=pageArray[index];
        print (" nowPositionn" + nowPosition);
        checkPointScroll.SetDragAmount(targetPosition,1,false);
        // Only showing the left arrow and hiding the right one happen here; the other arrow states
        // keep their scene setting.
        if (index>0)
        {
            leftSlider.SetActive(true);
        }
        if (index == 9)
        {
            rightSlider.SetActive(false);
        }
        
	}
	void Update () {
        LoopMove();                          //循环移动场景
        UpdateTotalFlower(flower_label);     //更新总花朵显示
        if (!isDrag)
        {
            // Moves a fixed fraction of the remaining gap per frame, 16% at speed 8 and 0.02 s, so
            // paging slows into place.
            nowPosition = Mathf.Lerp(nowPosition, targetPosition, Time.deltaTime * MovingSpeed);
            checkPointScroll.SetDragAmount(nowPosition, 1, false);
        }
        
	}
    /// <summary>
    ///背景图片循环移动
    /// </summary>
    void LoopMove()
    {
        // Exactly three pieces of each layer move, so both arrays need at least three entries. A
        // piece passing point1 on x jumps back to point2, giving an endless loop, with the sky
        // slower than the buildings.
        for (int i = 0; i <3; i++)
        {
            //建筑物移动
            build_tramsform[i].position += new Vector3(build_moveSpeed * Time.deltaTime, 0, 0);
            if (build_tramsform[i].position.x > build_point1.position.x)
                build_tramsform[i].position = build_point2.position;
            //天空移动
            sky_tramsform[i].position += new Vector3(sky_moveSpeed * Time.deltaTime, 0, 0);
            if (sky_tramsform[i].position.x > sky_point1.position.x)
                sky_tramsform[i].position = sky_point2.position;
        }
    }

    /// <summary>
    /// 点击左按钮滑动
    /// </summary>
    public  void OnLeftSliderClick()
    {
        // Clicks are ignored until the last snap is within 0.008 of its target, so quick repeated
        // clicks can't stack steps mid-animation.
        if (Mathf.Abs(nowPosition-targetPosition)<0.008)
        {
            index = Mathf.Clamp(index, 0, 9);
            MusicEffectManagement.EffectMusic_play(button_effect_music);   //播放点击左按钮音乐
            --index;
            if (index == 8)
            {
                rightSlider.SetActive(true);
            }
            if (index == 0)
            {
                leftSlider.SetActive(false);
            }
            targetPosition = pageArray[index];
            // The bar moves too, so the next drag compares against the new page.
            scrollBar.value = pageArray[index];
        }
       
    }
    /// <summary>
    /// 点击右按钮滑动
    /// </summary>
    public void OnRightSliderClick()
    {
        if (Mathf.Abs(nowPosition - targetPosition) < 0.008)
        {
            index = Mathf.Clamp(index, 0, 9);
            MusicEffectManagement.EffectMusic_play(button_effect_music);     //播放点击按钮音乐
            ++index;
            if (index == 1)
            {
                leftSlider.SetActive(true);
            }
            if (index == 9)
            {
                rightSlider.SetActive(false);
            }
            targetPosition = pageArray[index];
            scrollBar.value = pageArray[index];
        }
      
    }
    /// <summary>
    /// 点击返回主菜单
    /// </summary>
    public void OnMainMenuClick()
    {
        Application.LoadLevel(0);
    }

    /// <summary>
    /// 点击花朵条
    /// </summary>
    public void OnFlowerBarClick()
    {
        //花朵兑换体力
        PlayerDate._instance.FlowerUI();

    }

    /// <summary>
    /// 更新关卡显示
    /// 1、显示完成的关卡上的星星
    /// 2、删除未解锁关卡的碰撞盒
    /// </summary>
    public void UpdateCheckPointShow()
    {
        // For each unlocked level child 0 is hidden and the children named 1 up to its saved
        // Level_n star count are shown, e.g. Level_3 = 2 shows children "1" and "2" of the third
        // point.
        int totalUnLockCount = PlayerPrefs.GetInt("UnLockCount");
        for (int i = 0; i < totalUnLockCount; i++)
        {
            checkPoints[i].transform.GetChild(0).gameObject.SetActive(false);
            int levelCount = PlayerPrefs.GetInt("Level_" + (i + 1));    
            for (int j = 1; j <= levelCount; j++)
            {
                checkPoints[i].transform.FindChild(j.ToString()).gameObject.SetActive(true);
            }

        }
        //设置没解锁关卡的开始处没有碰撞盒
        for (int i = totalUnLockCount; i < 50; i++)
        {
            checkPoints[i].transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
        }
    }
    void UpdateTotalStar()
    {
        int star_number = 0;
        // Stars are counted as active objects, so this must run after UpdateCheckPointShow has set
        // them; the total is also saved as totalStartCount.
        for (int i = 0; i < TotalStart.Length; i++)
        {
            if (TotalStart[i].activeInHierarchy)
            {
                star_number++;
            }
        }
        start_label.text = star_number + "";
        PlayerPrefs.SetInt("totalStartCount", star_number);
    }

    /// <summary>
    /// 更新总花朵的显示
    /// </summary>
    /// <param name="label_flower">Label_flower.</param>
    public static  void UpdateTotalFlower(UILabel label_flower)
    {
        int totalFlower = PlayerDate._instance.GetTotalFlower;
        label_flower.text = totalFlower + "";

    }
    /// <summary>
    /// 更新体力的显示
    /// </summary>
    /// <param name="label_energy">Label_energy.</param>
    public static void UpdateEnergy(UILabel label_energy)
    {
        // While energy is limitless the label keeps its last text.
        if (!PlayerDate._instance.isLimitless)
        {
            int energy = PlayerDate._instance.GetEnergyCount;
            label_energy.text =energy + "";
        }

    }
    /// <summary>
    /// 更新剩余时间的显示
    /// </summary>
    /// <param name="label_remainTimer">Label_remain timer.</param>
    public static void UpdateTimer(UILabel label_remainTimer)
    {
        if (!PlayerDate._instance.isLimitless)
        {
            int surplusSecond = PlayerDate._instance.GetRemainTime;
            // Formats seconds as m:ss, e.g. 125 gives min 2 and second 5, shown as 2:05.
            int second = surplusSecond % 60;
            int min = surplusSecond / 60;
            if (second < 10)
            {
                label_remainTimer.text = min + ":0" + second;
            }
            else
            {
                label_remainTimer.text = min + ":" + second;
            }
        }

    
    }

    /// <summary>
    /// 点击体力时触发
    /// 1、已满，出现提示(fullEnergy.prefab)
    /// 2、未满，出现兑换按钮
    /// </summary>
    public void OnEnergyClick()
    {
        // Below the cap the mask blocks the screen behind while the exchange UI opens; at the cap
        // a fullEnergy message is added under UI_root and destroyed after 1.5 s.
        if (PlayerDate._instance.GetEnergyCount < PlayerDate.MAX_ENERGY_COUNT)
        {
            mask.SetActive(true);
            PlayerDate._instance.EnergyUI();
        }
        else
        {
            GameObject goMask = Resources.Load("fullEnergy") as GameObject;
            GameObject parent = GameObject.FindGameObjectWithTag("UI_root");
            // This local mask is the short-lived message, not the mask field.
            GameObject mask = NGUITools.AddChild(parent, goMask);
            //动态加载出消息
            Destroy(mask, 1.5f);
        }
    }
    public void _DragStart()
    {
        // Bar value at press time; _DragEnd compares against it to choose the direction.
        tempPosition = scrollBar.value;
        print("tempPosition" + tempPosition);
        isDrag = true;
    }
    public  void _DragEnd()
    {
        print("index_1" + index);
        print("endScrollBar" + scrollBar.value);

        // One drag moves one page in its direction whatever its length, e.g. any rightward drag
        // from page 3 targets pageArray[4].
        if (scrollBar.value > tempPosition)
        {
            index++;
            index = Mathf.Clamp(index, 0, 9);
            
            print("abs" + Mathf.Abs(scrollBar.value - pageArray[index]));
            if (Mathf.Abs(scrollBar.value - pageArray[index]) < 1.05f)
            {
                targetPosition = pageArray[index];
                print("targetPosition_1  " + targetPosition);
            }
            else
            {
                print("End_1" + tempPosition);
                --index;
                targetPosition = pageArray[index];
                print("targetPosition_2  " + targetPosition);
            }

        }
        else if (scrollBar.value == tempPosition)
        {
            isDrag = false;
            return;
        }


        else
        {
            index--;
            index = Mathf.Clamp(index, 0, 9);
            if (Mathf.Abs(scrollBar.value - pageArray[index]) < 1.05f)
            {
                targetPosition = pageArray[index];
            }
            else
            {
                index++;
            
                targetPosition = pageArray[index];
            }
        }

        // Arrows only change at the ends and their neighbours, because one step can reach page 8
        // or 1 only from 9 or 0.
        if (index == 9)
        {
            rightSlider.SetActive(false);
        }
        if (index == 0)
        {
            leftSlider.SetActive(false);
        }
        if (index == 8)
        {
            rightSlider.SetActive(true);
        }
        if (index == 1)
        {
            leftSlider.SetActive(true);
        }
        isDrag = false;
    }

    /// <summary>
    /// 点击限时体力按钮
    /// </summary>
    public void Mask_1()
    {
        mask_1.SetActive(true);
    }

    /// <summary>
    /// 隐藏按钮组
    /// </summary>
    public void HideButton()
    {
        foreach (GameObject go in buttonOrganization)
        {
            go.SetActive(false);
        }
      
    }

    /// <summary>
    /// 显示按钮
    /// </summary>
    public void ShowButton()
    {
        foreach (GameObject go in buttonOrganization)
        {
            go.SetActive(true);
        }
        // While energy is limitless the second button stays hidden.
        if (PlayerDate._instance.isLimitless)
        {
            buttonOrganization[1].SetActive(false);
        }

    }

    /// <summary>
    /// 换皮肤头部
    /// </summary>
    public void ChangeSkinHead()
    {
        // skinIndex reads 0 when unset, picking the first head; the head for index 1 is placed
        // slightly lower.
        int index = PlayerPrefs.GetInt("skinIndex");
        GameObject _prefab = Resources.Load<GameObject>("skinFile/" + laowan_heads[index]);
        GameObject head_go=Instantiate(_prefab, new Vector3(0, -2.45f, 0), Quaternion.identity) as GameObject;
        if (index==1)
        {
            head_go.transform.position = new Vector3(0, -2.55f, 0);
        }
    }
}
