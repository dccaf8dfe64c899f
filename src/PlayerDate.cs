/*
 * Keeps the player's flowers, energy and death count in PlayerPrefs and refills energy by one
 * point every 180 seconds. Refills are counted per frame through ReduceTime, and across time away
 * through RefreshCurrentTime, which works from the saved "MemoryTime" timestamp. The counters are
 * static and Awake publishes the instance as _instance, so other scripts reach them through that
 * one reference. The class also builds the NGUI popups under the "UI_root" object, wires their
 * buttons and sends purchases through PayJudgement. Its callbacks parse the result string as an
 * int, and a positive value counts as success.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerDate : MonoBehaviour {
    bool isRefreshTime;

    public static PlayerDate _instance;

    /// <summary>
    /// Purchase catalogue, each row giving id, name, price and type. Callers pick rows by index (1
    /// for energy, 3 for unlock-all, 6 for limitless energy), so the order must stay as it is.
    /// </summary>
    public static ProductItem[] items = new ProductItem[]{
        new ProductItem(0, "玫瑰花20", 100 , 0),
        new ProductItem(1, "补满体力", 100 , 0),
        new ProductItem(2, "玫瑰花200", 400, 0),
        new ProductItem(3, "解锁关卡",600,1),
        new ProductItem(4, "皮肤（相扑手）",1000,1),
        new ProductItem(5, "皮肤（鸟叔）",1000,1),
        new ProductItem(6, "无限体力",1800,1),
        new ProductItem(7, "老王有礼",3000,1),
        new ProductItem(8, "去广告",600,1)
    };

    /// <summary>
    /// Static, so these values survive scene loads; Awake overwrites them from PlayerPrefs when
    /// saved keys exist.
    /// </summary>
    private static int energyCount = 20;
    private static int remainTime = 180;
    private static int TotalFlowerCount = 0;
    public static int MAX_ENERGY_COUNT = 20;
    public static int dieCount = 0;

    /// <summary>
    /// Seconds until the next energy point; timerCount gathers unscaled time so the countdown only
    /// moves in steps of at least one second and keeps running while timeScale is 0.
    /// </summary>
    float timer = 180;
    float timerCount = 0;
    /// <summary>
    /// Paid revives so far in this run; a revive costs 2^limitDie flowers (0 gives 1, 1 gives 2, 2
    /// gives 4), and reviveRefuse resets it.
    /// </summary>
    public int limitDie = 0;
    private TweenPosition unlock_tween;
    private TweenPosition energy_tween;
    private TweenPosition revive_tween;
    private TweenPosition Flower_tween;
    private TweenPosition share_tween;

    public UILabel totalFlowerLabel;
    [HideInInspector]
    public UILabel consumeflowerLabel;

    public bool isShowJiangshi_UI = true;
    bool isUnlock = false;
    /// <summary>
    /// Chooses the purchase path in PayJudgement; PayMean holds the method last used and is sent
    /// with each paymentSuccess report.
    /// </summary>
    public static Payments pay = Payments.SDK;
    public static int PayMean = 1;
    private GameObject UIRoot;

    [HideInInspector]
    public GameObject unlockAll;
    [HideInInspector]
    public GameObject unlockThis;
    [HideInInspector]
    public GameObject singleButton;
    [HideInInspector]
    public GameObject payment;
    private GameObject reviveButton;

    public static int targetScene = 0;
    public bool isLimitless=false;
    private GameObject energy_bg;
    private GameObject successPay;


    /// <summary>
    /// FightAds_1 shows an ad on every death count that is a multiple of this value, and only when
    /// isShowAD is set.
    /// </summary>
    public int Max_dieCount = 3;
    public int secondUICount = 0;
    public int Max_secondCount = 3;
    public int giftCount = 0;

    public bool isShowAD = false;
    public bool isShowVideoAd = false;
    public bool isShowShare = true;

    public bool isExchange = false;

    /// <summary>
    /// Indexed by the saved "skinIndex" to load the skin prefab in reviveUI, so the entry order
    /// must match the skin indices.
    /// </summary>
    List<string> laowan_singles = new List<string>();
     public PlayerDate() {
        laowan_singles.Add("laowan_single");
        laowan_singles.Add("xiangpu_single");
        laowan_singles.Add("niaoshu_single");
        laowan_singles.Add("nangua_single");
        laowan_singles.Add("jiangshi_single");
    }


    /// <summary>
    /// The order matters: the saved values load first, then SaveTime stamps "MemoryTime" on a first
    /// run, so RefreshCurrentTime always has a timestamp to parse before it adds the refills earned
    /// while away.
    /// </summary>
    void Awake() {
        _instance = this;
        if (!PlayerPrefs.HasKey("limitlessEnergy")) {
            PlayerPrefs.SetInt("limitlessEnergy", 0);
        } else if (PlayerPrefs.GetInt("limitlessEnergy") == 1) {
            isLimitless = true;
        }
        if (PlayerPrefs.HasKey("EnergyCount")) {
            energyCount = PlayerPrefs.GetInt("EnergyCount");
        }
        if (PlayerPrefs.HasKey("FlowerCount")) {
            TotalFlowerCount = PlayerPrefs.GetInt("FlowerCount");
        }
        // On a first run SaveTime also writes the default energy of 20, which RefreshCurrentTime
        // then reads back.
        if (!PlayerPrefs.HasKey("MemoryTime")) {
            SaveTime();
        }
        if (!isRefreshTime) {
            RefreshCurrentTime();
            isRefreshTime = true;
        }
        energyCount = PlayerPrefs.GetInt("EnergyCount");
        if (PlayerPrefs.HasKey("jiangshi") && PlayerPrefs.GetInt("jiangshi") == 1) {
            isShowJiangshi_UI = false;
        }
        // Seeds the death counter so FightAds_1 keeps counting across sessions.
        if (!PlayerPrefs.HasKey("dieCount")) {
            PlayerPrefs.SetInt("dieCount",0);
        }
        dieCount = PlayerPrefs.GetInt("dieCount");
    }

    void Update() {
        ReduceTime();
    }

    /// <summary>
    /// Only resuming matters: the wall-clock gap since "MemoryTime" is turned into refills, so time
    /// spent in the background still counts.
    /// </summary>
    void OnApplicationPause(bool isPaused) {
        if (isPaused) {

        } else {
            RefreshCurrentTime();
        }
    }

    public int GetRemainTime {
        get { return remainTime; }
    }

    public int GetTotalFlower {
        get { return TotalFlowerCount; }
    }

    public int GetEnergyCount {
        get { return energyCount; }
    }

    /// <summary>
    /// The achievement fires only on the add that crosses 2000: at 1995, adding 10 gives 2005 with
    /// 1995 before, so it fires; later adds start at 2000 or more and do not fire.
    /// </summary>
    public void PlusFlowerCount(int count) {
        TotalFlowerCount += count;
        PlayerPrefs.SetInt("FlowerCount", TotalFlowerCount);
        if (TotalFlowerCount >= 2000 && TotalFlowerCount - count < 2000)
        {
            AndroidSDK._instance.SetAchievement(2);
        }
    }

    /// <summary>
    /// Has no lower bound; callers check the balance before they charge.
    /// </summary>
    public void ReduceFlowerCount(int count) {
        print("count"+count);
        TotalFlowerCount -= count;
        PlayerPrefs.SetInt("FlowerCount", TotalFlowerCount);
        print(count);
    }

    /// <summary>
    /// Does nothing at zero energy.
    /// </summary>
    public void ReduceEnergy(int count) {
        if (energyCount > 0) {
            // Spent from full: the refill clock starts now.
            if (energyCount >= MAX_ENERGY_COUNT) {
                timer = 180;
                PlayerPrefs.SetString("MemoryTime", DateTime.Now.ToString());
            }
            energyCount -= count;
            SaveTime();
        }
    }

    /// <summary>
    /// Clamps to 0..MAX_ENERGY_COUNT, so 15 plus 20 gives 20, then saves through SaveTime.
    /// </summary>
    public void PlusEnergy(int count) {
        energyCount += count;
        energyCount = Mathf.Clamp(energyCount, 0, MAX_ENERGY_COUNT);
        SaveTime();
    }

    /// <summary>
    /// Runs only below full energy. When the countdown reaches zero, PlusEnergy is called before
    /// timer is reset to 180, so SaveTime still sees timer &lt;= 0 and stamps "MemoryTime" as the
    /// start of the next refill while energy is still below the maximum.
    /// </summary>
    public void ReduceTime() {
        if (energyCount < MAX_ENERGY_COUNT) {
            timerCount += Time.unscaledDeltaTime;
            if (timerCount >= 1) {
                timer -= timerCount;
                remainTime = (int)timer;
                if (remainTime <= 0) {
                    PlusEnergy(1);
                    timer = 180;
                    remainTime = (int)timer;
                }
                timerCount = 0;
            }
        }
    }

    /// <summary>
    /// Stamps "MemoryTime" when it is empty, or when a refill has just finished and energy is still
    /// below full. It then saves the energy count.
    /// </summary>
    public void SaveTime() {
        string timeNow = DateTime.Now.ToString();
        string time = PlayerPrefs.GetString("MemoryTime");
        if (time == null || time.Equals(string.Empty)) {
            PlayerPrefs.SetString("MemoryTime", timeNow);
        }

        if (energyCount < MAX_ENERGY_COUNT && timer <= 0) {
            PlayerPrefs.SetString("MemoryTime", timeNow);
        }

        PlayerPrefs.SetInt("EnergyCount", energyCount);
        Debug.Log("saveTime : " + timeNow + " energyCount : " + energyCount);
    }

    /// <summary>
    /// Example: with "MemoryTime" 500 seconds ago there are 2 refills and 140 seconds into the
    /// third, so timer becomes 40 and "MemoryTime" moves to 140 seconds before now. A later call
    /// then counts from that point and the same time is never credited twice.
    /// </summary>
    public void RefreshCurrentTime() {
        print("RefreshCurrentTime1 " + timer);
        TimeSpan timeLeft = TimeSpan.FromSeconds(timer);
        string savedTime = PlayerPrefs.GetString("MemoryTime");
        // Parses the text written by DateTime.ToString, so both sides depend on the same culture
        // format.
        DateTime TimeBefore = Convert.ToDateTime(savedTime);
        DateTime TimeBefore180 = TimeBefore.AddSeconds(180);
        DateTime TimeNow = DateTime.Now;

        energyCount = PlayerPrefs.GetInt("EnergyCount");

        if (TimeNow > TimeBefore180) {
            TimeSpan elapsed = TimeNow - TimeBefore;
            double elapsedSeconds = elapsed.TotalSeconds;
            int refills = (int)(elapsedSeconds / 180);
            energyCount += refills;
            if (energyCount > MAX_ENERGY_COUNT) {
                energyCount = MAX_ENERGY_COUNT;
            }
            int secondsIntoRefill = (int)(elapsedSeconds % 180);
            timeLeft = TimeSpan.FromSeconds(180 - secondsIntoRefill);
            DateTime refillStart = TimeNow.AddSeconds(-secondsIntoRefill);

            PlayerPrefs.SetInt("EnergyCount", energyCount);
            PlayerPrefs.SetString("MemoryTime", refillStart.ToString());

        } else if (TimeNow < TimeBefore180) {
            timeLeft = TimeBefore180 - TimeNow;
        }
        // Caps the countdown at one full refill period.
        if (timeLeft.TotalSeconds > 180) {
            timer = 180;
        } else {
            timer = (float)timeLeft.TotalSeconds;
        }

    }

    /// <summary>
    /// Loads the prefab named tag, parents it under "UI_root", sets it at y 1000 and hands back its
    /// TweenPosition; every popup that callers play forward and reverse goes through here.
    /// </summary>
    public GameObject ParentUI(string tag, out TweenPosition UI_tween) {

        GameObject resObj = Resources.Load(tag) as GameObject;
        UIRoot = GameObject.FindGameObjectWithTag("UI_root");
        GameObject GO = NGUITools.AddChild(UIRoot, resObj);
        GO.transform.localPosition = new Vector3(0, 1000, 0);
        UI_tween = GO.GetComponent<TweenPosition>();
        return GO;
    }
    /// <summary>
    /// Builds the popup only when none with this tag exists; later calls reuse the stored
    /// references and only replay the tween. The child order of the prefab is fixed: revive, close,
    /// flower label, then player.
    /// </summary>
    public void reviveUI() {
        string tag = "reviveUI";
        if (GameObject.FindGameObjectWithTag(tag) == null) {
            GameObject GO = ParentUI(tag, out revive_tween);
            reviveButton = GO.transform.GetChild(0).gameObject;
            GameObject closeButton = GO.transform.GetChild(1).gameObject;
            totalFlowerLabel = GO.transform.GetChild(2).GetComponent<UILabel>();
            totalFlowerLabel.text = TotalFlowerCount + "";
            consumeflowerLabel = reviveButton.transform.GetChild(0).GetComponent<UILabel>();
            GameObject oldPlayer = GO.transform.GetChild(3).gameObject;
            {//玩家默认头像
                // A missing key reads as 0, which picks the first skin.
                int skinIndex = PlayerPrefs.GetInt("skinIndex");
                string pName = laowan_singles[skinIndex];
                GameObject res = Resources.Load<GameObject>("skinFile/" + pName);
                GameObject player = NGUITools.AddChild(GO, res);
                player.transform.localPosition = new Vector3(-183, -79, 0);
            }
            // This must match the cost charged in reviveFlower.
            int price = (int)(Mathf.Pow(2, limitDie));

            consumeflowerLabel.text = price + "";
            UIEventListener.Get(reviveButton).onClick = reviveFlower;
            UIEventListener.Get(closeButton).onClick = reviveRefuse;
        }
        revive_tween.PlayForward();
    }

    /// <summary>
    /// Charges 2^limitDie flowers and shows the success popup. When its fade ends, the current
    /// level reloads with timeScale back at 1. The collider is disabled so a second click cannot
    /// charge again during the fade.
    /// </summary>
    void reviveFlower(GameObject button) {
        int level = Application.loadedLevel;
        int count = (int)(Mathf.Pow(2, limitDie));
        if (TotalFlowerCount >= count) {
            ReduceFlowerCount(count);
            totalFlowerLabel.text = TotalFlowerCount + "";
            // PaySuccess sets successPay, which the next line reads, so it must run first.
            PaySuccess();
            successPay.GetComponent<TweenAlpha>().AddOnFinished(() => {
                Time.timeScale = 1;
                Application.LoadLevel(level);
            });
            reviveButton.GetComponent<BoxCollider>().enabled = false;
            limitDie++;
        } else {
            // Too few flowers opens the flower shop instead.
            FlowerUI();
        }
    }

    void reviveRefuse(GameObject button) {
        revive_tween.PlayReverse();
        limitDie = 0;
        ButtomJudgement._instance.limit_tween.PlayForward();
        revive_tween.PlayReverse();
    }


    /// <summary>
    /// Unlocking one level costs 5 + 2 × UnLockCount flowers (0 gives 5, 3 gives 11). The label is
    /// rewritten on every open because the count grows after each unlock.
    /// </summary>
    public void UnLockUI() {
        string tag = "UnlockUI";
        if (GameObject.FindGameObjectWithTag(tag) == null) {
            GameObject GO = ParentUI(tag, out unlock_tween);
            unlockAll = GO.transform.GetChild(0).gameObject;
            unlockThis = GO.transform.GetChild(1).gameObject;
            GameObject closeButton = GO.transform.GetChild(2).gameObject;
            singleButton = GO.transform.GetChild(3).gameObject;
            consumeflowerLabel = unlockThis.transform.GetChild(0).GetComponent<UILabel>();
            consumeflowerLabel.text = (5 + PlayerPrefs.GetInt("UnLockCount") * 2) + "";
            UIEventListener.Get(unlockThis).onClick = _This;
            UIEventListener.Get(unlockAll).onClick = _All;
            UIEventListener.Get(closeButton).onClick = _Close;
            // The single button also runs the paid unlock-all path.
            UIEventListener.Get(singleButton).onClick = _All;
        }
        if (Application.loadedLevel == 1) {
            SecondUIController._instance.HideButton();
        }

        consumeflowerLabel.text = (5 + PlayerPrefs.GetInt("UnLockCount") * 2) + "";

        unlock_tween.PlayForward();

    }

    /// <summary>
    /// isUnlock blocks repeat clicks for 1.3 seconds, while the popup closes after 0.7 seconds.
    /// UnLockCount is raised before UpdateCheckPointShow so the display sees the new count.
    /// </summary>
    private void _This(GameObject button) {
        if (TotalFlowerCount >= 5 + PlayerPrefs.GetInt("UnLockCount") * 2 && !isUnlock) {
            ReduceFlowerCount(5 + PlayerPrefs.GetInt("UnLockCount") * 2);
            int k = PlayerPrefs.GetInt("UnLockCount");

            PlayerPrefs.SetInt("UnLockCount", k + 1);
            SecondUIController._instance.UpdateCheckPointShow();
            PaySuccess();
            isUnlock = true;
            StartCoroutine(DelaySeconds.DelayToInvokeDo(() => {

                SecondUIController._instance.ShowButton();

                unlock_tween.PlayReverse();
                SecondUIController._instance.mask.SetActive(false);
            },0.7f));

            StartCoroutine(DelaySeconds.DelayToInvokeDo(() => {
                isUnlock = false;
            }, 1.3f));
        }
        else
        {
            PayFail();
        }
    }

    /// <summary>
    /// Charges for catalogue row 3. The HasKey guard lets only the first success set "IsUnlockAll"
    /// and raise UnLockCount to 50. Convert.ToInt32 throws on a result string that is not a number.
    /// </summary>
    public void _All(GameObject button) {
        ProductItem item = items[3];
        Action<string> action = (result) => {
            if (Convert.ToInt32(result) > 0) {
                if (!PlayerPrefs.HasKey("IsUnlockAll")) {
                    PlayerPrefs.SetInt("IsUnlockAll", 1);
                    PlayerPrefs.SetInt("UnLockCount", 50);
                    SecondUIController._instance.UpdateCheckPointShow();
                    PaySuccess();

                    DCVirtualCurrency.paymentSuccess(CurrentTimeMillis(), "004",600d, "CNY",PayMean.ToString());
                    StartCoroutine(DelaySeconds.DelayToInvokeDo(() => {
                        SecondUIController._instance.ShowButton();
                        if (unlock_tween != null) unlock_tween.PlayReverse();
                        SecondUIController._instance.mask.SetActive(false);
                    }, 0.7f));
                }
            }
            else
            {
                PayFail();
            }

            // In BOTH mode the chooser popup made by PaymentUI is removed by its instance name
            // once the result arrives.
            if (pay == Payments.BOTH) {
                DestroyImmediate(GameObject.Find("payment(Clone)"));
            }

        };
        PayJudgement(action, item);
    }


    private void _Close(GameObject button) {
        SecondUIController._instance.ShowButton();
        unlock_tween.PlayReverse();
        SecondUIController._instance.mask.SetActive(false);
    }

    /// <summary>
    /// Makes a new popup on every call, with no tag check, and keeps energy_bg so the close paths
    /// can destroy it. The five-flower option shows only in scene 1 with at least 5 flowers;
    /// otherwise it is hidden and the other two buttons move up.
    /// </summary>
    public void EnergyUI() {
        string tag = "energyUI";
        energy_bg = ParentUI(tag, out energy_tween);
        GameObject flower = energy_bg.transform.GetChild(0).gameObject;
        GameObject yuan = energy_bg.transform.GetChild(1).gameObject;
        GameObject limit = energy_bg.transform.GetChild(2).gameObject;
        GameObject close = energy_bg.transform.GetChild(3).gameObject;
        totalFlowerLabel = energy_bg.transform.GetChild(4).GetComponent<UILabel>();
        totalFlowerLabel.text = TotalFlowerCount + "";
        UIEventListener.Get(flower).onClick = FiveFlower;
        UIEventListener.Get(yuan).onClick = OneYuan;
        UIEventListener.Get(limit).onClick = LimitEnergy;
        UIEventListener.Get(close).onClick = Energy_close;
        if (Application.loadedLevel == 1 && TotalFlowerCount >= 5) {

        }
        else {
            flower.SetActive(false);
            yuan.transform.localPosition = new Vector3(58, -77, 0);
            limit.transform.localPosition = new Vector3(32, -197, 0);
        }
        // Outside scene 1 this popup replaces the lose panel, and Energy_close brings that panel
        // back.
        if (Application.loadedLevel == 1) {
            SecondUIController._instance.HideButton();
        } else if (ButtomJudgement._instance.lose_tween != null) ButtomJudgement._instance.lose_tween.PlayReverse();
        energy_tween.PlayForward();

    }

    /// <summary>
    /// Trades 5 flowers for 1 energy point, only while energy is below full.
    /// </summary>
    public void FiveFlower(GameObject button) {		
        if (TotalFlowerCount >= 5 && energyCount < MAX_ENERGY_COUNT) {
            ReduceFlowerCount(5);
            PlusEnergy(1);
            totalFlowerLabel.text = TotalFlowerCount + "";
            PaySuccess();
        } else {
            PayFail();
        }
    }

    /// <summary>
    /// Adds 20 points, which PlusEnergy clamps, so any paid top-up fills energy to the maximum.
    /// </summary>
    public void OneYuan(GameObject button) {
        if (energyCount < MAX_ENERGY_COUNT) {
            ProductItem item = items[1];
            Action<string> action = (result) => {
                if (Convert.ToInt32(result) > 0) { 
                    PlusEnergy(20);
                    PaySuccess();
                    DCVirtualCurrency.paymentSuccess(CurrentTimeMillis(), "002", 100d, "CNY", PayMean.ToString());
                } else {
                    PayFail();
                }
                if (pay == Payments.BOTH) {
                    DestroyImmediate(GameObject.Find("payment(Clone)"));
                }
            };
            PayJudgement(action, item);
        } else {
            PayFail();
        }
    }

    /// <summary>
    /// Saves "limitlessEnergy" as 1, so Awake sets isLimitless on later launches. In scene 1 the
    /// popup is destroyed 1.2 seconds later, after its reverse tween.
    /// </summary>
    public void LimitEnergy(GameObject button) {

        ProductItem item = items[6];
        Action<string> action = (result) => {
            if (Convert.ToInt32(result) > 0) {
                PaySuccess();
                DCVirtualCurrency.paymentSuccess(CurrentTimeMillis(), "007", 1800d, "CNY", PayMean.ToString());
                PlayerPrefs.SetInt("limitlessEnergy", 1);
                isLimitless = true;
                if (Application.loadedLevel == 1) {
                    EnergyCount._instance.UpdateLimitness();
                    energy_tween.PlayReverse();
                    SecondUIController._instance.mask.SetActive(false);
                    SecondUIController._instance.ShowButton();
                    StartCoroutine(DelaySeconds.DelayToInvokeDo(() => {
                        DestroyImmediate(energy_bg);
                    }, 1.2f));
                }
            } else {
                PayFail();
            }
            if (pay == Payments.BOTH) {
                DestroyImmediate(GameObject.Find("payment(Clone)"));
            }
        };
        PayJudgement(action, item);
    }

    /// <summary>
    /// The popup is destroyed 0.35 seconds later so the reverse tween can play first.
    /// </summary>
    private void Energy_close(GameObject button) {
        if (Application.loadedLevel == 1) {
            SecondUIController._instance.ShowButton();
            SecondUIController._instance.mask.SetActive(false);
            energy_tween.PlayReverse();
        } else {
            energy_tween.PlayReverse();
            if (ButtomJudgement._instance.lose_tween != null) ButtomJudgement._instance.lose_tween.PlayForward();
        }

        StartCoroutine(DelaySeconds.DelayToInvokeDo(() => {
            DestroyImmediate(energy_bg);
        }, 0.35f));
    }

    /// <summary>
    /// In scene 1 this reuses the shared mask; elsewhere each call adds a new mask prefab under
    /// UIRoot.
    /// </summary>
    public void FlowerUI() {
        string tag = "FlowerUI";
        if (GameObject.FindGameObjectWithTag(tag) == null) {
            GameObject GO = ParentUI(tag, out Flower_tween);
            totalFlowerLabel = GO.transform.GetChild(3).GetComponent<UILabel>();
            totalFlowerLabel.text = TotalFlowerCount + "";
        }

        if (Application.loadedLevel == 1) {
            SecondUIController._instance.HideButton();
            SecondUIController._instance.mask.SetActive(true);
        } else {
            GameObject res = Resources.Load<GameObject>("mask");
            GameObject Mask = NGUITools.AddChild(UIRoot, res);
        }
        Flower_tween.PlayForward();
    }

    public void ShowLove(GameObject parent) {
        GameObject res = Resources.Load("love") as GameObject;
        GameObject love = NGUITools.AddChild(parent, res);
        love.transform.localPosition = new Vector3(42, -29, 0);
    }

    /// <summary>
    /// Stores the popup in successPay for reviveFlower and destroys it after 1.5 seconds.
    /// </summary>
    public void PaySuccess() {
        GameObject res = Resources.Load("paySuccess_1") as GameObject;
        GameObject go = GameObject.FindGameObjectWithTag("UI_root");
        successPay = NGUITools.AddChild(go, res);
        Destroy(successPay, 1.5f);
    }

    public void PayFail() {
        GameObject res = Resources.Load("payFail_1") as GameObject;
        GameObject go = GameObject.FindGameObjectWithTag("UI_root");
        GameObject fail = NGUITools.AddChild(go, res);
        Destroy(fail, 1.5f);
    }

    public void FinallyUI() {
        GameObject res = Resources.Load("FinallyUI") as GameObject;
        GameObject go = GameObject.FindGameObjectWithTag("UI_root");
        GameObject final = NGUITools.AddChild(go, res);
        final.transform.localPosition = new Vector3(0, 0, 0);
    }

    public void ShareUI() {
        string tag = "Share";
        // Picks the comment frame prefab by level in blocks of five: level 7 loads "comment/1".
        int level = Application.loadedLevel / 5;
        if (GameObject.FindGameObjectWithTag(tag) == null) {
            GameObject GO = ParentUI(tag, out share_tween);
            GameObject comment = GO.transform.GetChild(0).gameObject;
            GameObject weichat = GO.transform.GetChild(1).gameObject;
            GameObject QQ = GO.transform.GetChild(2).gameObject;
            GameObject ffff = GO.transform.GetChild(3).gameObject;
            GameObject close = GO.transform.GetChild(4).gameObject;
            GameObject res = Resources.Load("comment/" + level) as GameObject;
            GameObject frame = NGUITools.AddChild(GO, res);
            frame.transform.localPosition = new Vector3(0, 176, 0);

            UIEventListener.Get(weichat).onClick = Share_weichat;
            UIEventListener.Get(QQ).onClick = Share_QQ;

            UIEventListener.Get(close).onClick = share_close;
        }
        share_tween.PlayForward();
    }

    public void Share_weichat(GameObject button) {
        AndroidSDK._instance.ShareTo(2, "老王日记", "你分分钟会爱上俺～  恩恩爱爱，老王荡悠悠～", "www.diary-studio.example");
    }

    /// <summary>
    /// Differs from Share_weichat only in the first ShareTo argument.
    /// </summary>
    public void Share_QQ(GameObject button) {
        AndroidSDK._instance.ShareTo(0, "老王日记", "你分分钟会爱上俺～  恩恩爱爱，老王荡悠悠～", "www.diary-studio.example");
    }

    public void share_close(GameObject button) {
        SuccessEntrance._instance.mask.SetActive(false);
        Time.timeScale = 1;
        share_tween.PlayReverse();
    }

    /// <summary>
    /// PayButton.Init receives the item and the callback, so the result reaches the caller's
    /// action. Closing destroys the popup without calling it.
    /// </summary>
    public void PaymentUI(ProductItem item, Action<string> action) {

        GameObject resObj = Resources.Load<GameObject>("payment");
        UIRoot = GameObject.FindGameObjectWithTag("UI_root");
        payment = NGUITools.AddChild(UIRoot, resObj);
        PayButton pb = payment.GetComponent<PayButton>();
        pb.Init(item, action);
        GameObject close = payment.transform.GetChild(2).gameObject;
        UIEventListener.Get(close).onClick = Pay_Close;
    }

    void Pay_Close(GameObject button) {
        print("EnterClose");
        DestroyImmediate(payment);
    }

    public void MainAds_1() {
        if (isShowAD) {
            AndroidSDK._instance.showAds(0, 0);
            print("---------------------kaiping_1-----------------------------");
        }
    }
    /// <summary>
    /// Shows an ad on every Max_secondCount-th call (the 3rd with the default), then starts
    /// counting again.
    /// </summary>
    public void SecondAds_1() {
        secondUICount++;
        if (secondUICount >= Max_secondCount && isShowAD) {
            AndroidSDK._instance.showAds(1, 1);
            secondUICount = 0;
            print("-----------------chaping_2--------------------------------");
        }
    }

    /// <summary>
    /// Saves each death. With Max_dieCount 3, an ad shows on deaths 3, 6, 9 and so on, and the
    /// achievement fires only on exactly the 300th death.
    /// </summary>
    public void FightAds_1() {
        dieCount++;
        PlayerPrefs.SetInt("dieCount", dieCount);
        if (dieCount % Max_dieCount == 0 && isShowAD) {
            AndroidSDK._instance.showAds(1, 2);
            print("--------------------------chaping_3----------------------------");
        }
        if (PlayerPrefs.GetInt("dieCount") == 300)
        {
            AndroidSDK._instance.SetAchievement(0);
        }
    }

    /// <summary>
    /// Cycles through 1, 2, 3, 4, 0: the fifth call wraps back to 0.
    /// </summary>
    public int ShowGift() {
        giftCount++;
        if (giftCount >= 5) {
            giftCount = 0;
        }
        return giftCount;
    }

    /// <summary>
    /// BOTH shows the in-game chooser, while SDK and SMS call AndroidSDK.Pay directly with quantity
    /// 1 and record the method in PayMean.
    /// </summary>
    public void PayJudgement(Action<string> payAction, ProductItem item) {
        switch (pay) {
            case Payments.BOTH:
                PaymentUI(item, payAction);
                break;
            case Payments.SDK:
                AndroidSDK._instance.Pay(PAY_METHOD.SDK, 1, item.productId, payAction, item.produceType);
                PayMean = PAY_METHOD.SDK;
                break;
            case Payments.SMS:
                AndroidSDK._instance.Pay(PAY_METHOD.SMS, 1, item.productId, payAction, item.produceType);
                PayMean = PAY_METHOD.SMS;
                break;
        }
    }

    /// <summary>
    /// Returns whole seconds since the Unix epoch, rounded by Convert.ToInt64, as a string.
    /// </summary>
    public static string CurrentTimeMillis() {
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        string timestamp = Convert.ToInt64(ts.TotalSeconds).ToString();
        return timestamp;
    }
}


/// <summary>
/// Plain catalogue record; productId and produceType are passed to AndroidSDK.Pay, and the
/// catalogue uses produceType values 0 and 1.
/// </summary>
public class ProductItem {
    public String productName;
    public int productId;
    public int productPrice;
    public int produceType;
    public ProductItem(int productId, String productName, int productPrice, int produceType) {
        this.productId = productId;
        this.productName = productName;
        this.productPrice = productPrice;
        this.produceType = produceType;
    }
}
