/*
 * Runs the shop and skin screen as a paged, horizontally scrolled panel. Awake seeds skin
 * ownership in PlayerPrefs, spawns the equipped skin and shows the unlock-all state. Each frame,
 * Update refreshes the currency labels and eases the scroll toward the page picked by the arrow
 * buttons or by the end of a drag. Those pages are indexed through pageArray, which holds three
 * stops in the full shop and two in the skin tab or a reduced shop. Each purchase method builds a
 * callback and passes it with an items entry to PlayerDate.PayJudgement; on a positive result the
 * callback grants the goods, reports the payment and saves flags that InitStore later reads to
 * rebuild the layout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Store : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the last Store that woke.
    /// </summary>
    public static Store instance;

    public GameObject[] storeButton;

    public GameObject mask;

    public float movingSpeed = 10f;

    private bool isDrag = false;

    public UIScrollView shopScroll;

    public UIScrollBar scrollBar;

    /// <summary>
    /// Index into pageArray. The arrow handlers do not clamp it, so they depend on the arrows being
    /// hidden at the first and last pages.
    /// </summary>
    private int shopIndex;

    /// <summary>
    /// Scrollbar value captured when a drag starts; OnDragEnd compares against it to get the drag
    /// direction.
    /// </summary>
    private float tempPosition;

    /// <summary>
    /// Scroll amount currently applied, eased toward shopTargetPosition each frame.
    /// </summary>
    private float nowPosition;

    private float shopTargetPosition;

    /// <summary>
    /// Scroll stops per page: with three pages, indices 0, 1 and 2 map to 0, 0.5 and 1. OnSkinClick
    /// and InitStore swap in two-stop arrays.
    /// </summary>
    private float[] pageArray = new float[] { 0f, 0.5f, 1f };

    public GameObject rightSlider;

    public GameObject leftSlider;

    public GameObject[] skins;

    public GameObject[] buys;

    public AudioSource slider_music;

    public UILabel flower_label;

    public UILabel energy_label;

    public GameObject btns;

    public GameObject[] seeVideo;

    /// <summary>
    /// Ordered like skinButton. The value saved under skinIndex selects an entry here, and each
    /// name is also the PlayerPrefs key holding that skin's ownership flag.
    /// </summary>
    private List<string> skinNames = new List<string>
    {
        "laowan",
        "xiangpu",
        "niaoshu",
        "nangua",
        "jiangshi"
    };

    /// <summary>
    /// Prefab names for the skin-change animation, in the same order as skinNames.
    /// </summary>
    private List<string> singleRole = new List<string>
    {
        "laowan_1",
        "xiangpu_1",
        "niaoshu_1",
        "nangua_1",
        "jiangshi_1"
    };

    public GameObject[] skinButton;

    public GameObject Spree;

    public GameObject curtain;

    public GameObject skin_mask;

    public GameObject[] EnergyOrganization;

    public GameObject LimitnessEnergy;

    public GameObject[] UnLockAlLGos;

    private bool isShop = true;

    /// <summary>
    /// True when InitStore has dropped a page, so the shop tab has only two scroll stops.
    /// </summary>
    private bool isShopPageTwo = false;

    /// <summary>
    /// Static, so it is shared by every Store and outlives scene reloads. InitStore replaces it and
    /// OnStoreClick points pageArray at it.
    /// </summary>
    private static float[] pageArray_Buy = new float[] { 0f, 0.5f, 1f };

    /// <summary>
    /// The purchase methods pick entries by array position, so reordering breaks them. The third
    /// argument matches the amount each callback reports, for example 1800 for entry 6.
    /// </summary>
    public static ProductItem[] items = new ProductItem[]
    {
        new ProductItem(0, "玫瑰花20", 100, 0),
        new ProductItem(1, "补满体力", 100, 0),
        new ProductItem(2, "玫瑰花200", 400, 0),
        new ProductItem(3, "解锁关卡", 600, 1),
        new ProductItem(4, "皮肤（相扑手）", 1000, 1),
        new ProductItem(5, "皮肤（鸟叔）", 1000, 1),
        new ProductItem(6, "无限体力", 1800, 1),
        new ProductItem(7, "老王有礼", 3000, 1),
        new ProductItem(8, "去广告", 600, 1)
    };

    /// <summary>
    /// StartSkinValue runs first so the ownership keys and skinIndex exist before StartSkin reads
    /// them.
    /// </summary>
    void Awake()
    {
        instance = this;
        StartSkinValue();
        StartSkin();
        IsUnLockAll();
    }

    void Start()
    {
        AndroidSDK._instance.InitGameConfig();
        // This key is set to 1 by RemoveAds, so a past purchase turns isShowAD off on every
        // launch.
        if (PlayerPrefs.GetInt("canShowAD") == 1)  {
            PlayerDate._instance.isShowAD = false;
        }
    }

    void Update()
    {
        UpdateShow();
        // While a drag is active the user controls the scroll. Otherwise each frame closes
        // deltaTime*movingSpeed of the gap; at 60 fps with speed 10 that is about a sixth per
        // frame.
        if (!isDrag)
        {
            nowPosition = Mathf.Lerp(nowPosition, shopTargetPosition, Time.deltaTime * movingSpeed);
            shopScroll.SetDragAmount(nowPosition, 1f, false);
        }
    }

    /// <summary>
    /// In the three-page shop, going from 2 to 1 restores the right arrow and reaching 0 hides the
    /// left one. In two-page layouts any left step lands on 0, so the arrows are set for the first
    /// page.
    /// </summary>
    public void OnShopLeftClick() {

        MusicEffectManagement.EffectMusic_play(slider_music);
        shopIndex--;

        if (isShop && !isShopPageTwo) {
            if (shopIndex == 1)  {
                rightSlider.SetActive(true);
            }
            if (shopIndex == 0) {
                leftSlider.SetActive(false);
            }
        }
        else {
            rightSlider.SetActive(true);
            leftSlider.SetActive(false);
        }

        // Also stores the target on the scrollbar, which OnDragStart reads as the starting value
        // of the next drag.
        shopTargetPosition = pageArray[shopIndex];
        scrollBar.value = pageArray[shopIndex];
    }

    /// <summary>
    /// Mirror of OnShopLeftClick. In two-page layouts any right step lands on index 1, the last
    /// page.
    /// </summary>
    public void OnShopRightClick()  {

        MusicEffectManagement.EffectMusic_play(slider_music);
        shopIndex++;
 
        if (isShop && !isShopPageTwo) {
            if (shopIndex == 2) {
                rightSlider.SetActive(false);
            }
            if (shopIndex == 1)   {
                leftSlider.SetActive(true);
            }
        }
        else {
            rightSlider.SetActive(false);
            leftSlider.SetActive(true);
        }
       
        shopTargetPosition = pageArray[shopIndex];
        scrollBar.value = pageArray[shopIndex];
    }

    /// <summary>
    /// Switches to the skin tab and snaps to page 0 with two scroll stops. buys[2] is set on its
    /// own because the loop only reaches the first skins.Length entries.
    /// </summary>
    public void OnSkinClick() {
        for (int i = 0; i < skins.Length; i++)
        {
            skins[i].SetActive(true);
            buys[i].SetActive(false);
        }

        buys[2].SetActive(false);
        storeButton[0].SetActive(false);
        storeButton[1].SetActive(false);
        storeButton[2].SetActive(true);
        storeButton[3].SetActive(true);
        ResetValue();

        // InitStore disables scrolling in the limitless-energy, no-ads layout, so the skin tab
        // turns it back on.
        if (PlayerDate._instance.isLimitless) {
            shopScroll.enabled = true;
        }

        isShop = false;
        pageArray = new float[] { 0f, 0.5f };
    }

    /// <summary>
    /// Switches back to the shop tab. InitStore re-derives the layout from the saved flags and may
    /// replace pageArray_Buy before pageArray is pointed at it.
    /// </summary>
    public void OnStoreClick() {
        for (int i = 0; i < skins.Length; i++)
        {
            skins[i].SetActive(false);
            buys[i].SetActive(true);
        }

        buys[2].SetActive(true);
        storeButton[0].SetActive(true);
        storeButton[1].SetActive(true);
        storeButton[2].SetActive(false);
        storeButton[3].SetActive(false);
        ResetValue();
        InitStore();
        isShop = true;
        pageArray = pageArray_Buy; 
    }

    public void UpdateShow()
    {
        SecondUIController.UpdateEnergy(energy_label);
        SecondUIController.UpdateTotalFlower(flower_label);
    }

    void OnDragStart()
    {
        tempPosition = scrollBar.value;
        isDrag = true;
    }

    void OnDragEnd()
    {
        // A higher value than at drag start means a move to the next page. Example: three pages,
        // index 0, released at 0.3 gives index 1, and |0.3-0.5| = 0.2 sets the target to 0.5.
        if (scrollBar.value > tempPosition)
        {
            shopIndex++;

            if (isShop && !isShopPageTwo) {
                shopIndex = Mathf.Clamp(shopIndex, 0, 2);
            }
            else {
                shopIndex = Mathf.Clamp(shopIndex, 0, 1);
            }

            // The threshold is larger than the whole 0..1 range, so for any scrollbar value inside
            // that range the nearer page is accepted.
            if (Mathf.Abs(scrollBar.value - pageArray[shopIndex]) < 1.05f)
            {
                shopTargetPosition = pageArray[shopIndex];
            }
            else
            {
                shopIndex--;
                shopTargetPosition = pageArray[shopIndex];
            }
        }
        else
        {
            // An unchanged value is a tap, not a drag; the page and arrows are left as they were.
            if (scrollBar.value == tempPosition)
            {
                isDrag = false;
                return;
            }
            shopIndex--;

            if (isShop && !isShopPageTwo) {
                shopIndex = Mathf.Clamp(shopIndex, 0, 2);
            }
            else {
                shopIndex = Mathf.Clamp(shopIndex, 0, 1);
            }

            if (Mathf.Abs(scrollBar.value - pageArray[shopIndex]) < 1.05f)
            {
                shopTargetPosition = pageArray[shopIndex];
            }
            else
            {
                shopIndex++;
                shopTargetPosition = pageArray[shopIndex];
            }
        }

        // Arrows are updated only at the ends: index 0 hides left, and the last index for the
        // current layout hides right.
        if (shopIndex == 0) {
            leftSlider.SetActive(false);
            rightSlider.SetActive(true);
        }

        if (isShop && !isShopPageTwo) {
            if (shopIndex == 2)  {
                leftSlider.SetActive(true);
                rightSlider.SetActive(false);
            }
        }
        else {
            if (shopIndex == 1)  {
                leftSlider.SetActive(true);
                rightSlider.SetActive(false);
            }
        }
        isDrag = false;
    }

    /// <summary>
    /// laowan is always owned. For xiangpu, niaoshu and nangua, a missing key is created as 0. A 0
    /// hides button child 1 and any other value hides child 0, so each button shows the child
    /// matching its ownership. jiangshi differs: when it is not owned its UIButton is disabled, and
    /// when owned Spree is hidden.
    /// </summary>
    private void StartSkinValue()  {

        PlayerPrefs.SetInt("laowan", 1);
        if (!PlayerPrefs.HasKey("xiangpu"))  {
            PlayerPrefs.SetInt("xiangpu", 0);
            skinButton[1].transform.GetChild(1).gameObject.SetActive(false);
        }
        else   {
            int count = PlayerPrefs.GetInt("xiangpu");
            if (count == 0)  {
                skinButton[1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else {
                skinButton[1].transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        if (!PlayerPrefs.HasKey("niaoshu")) {
            PlayerPrefs.SetInt("niaoshu", 0);
            skinButton[2].transform.GetChild(1).gameObject.SetActive(false);
        }
        else {
            int count = PlayerPrefs.GetInt("niaoshu");
            if (count == 0)  {
                skinButton[2].transform.GetChild(1).gameObject.SetActive(false);
            }
            else  {
                skinButton[2].transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        if (!PlayerPrefs.HasKey("nangua")) {
            PlayerPrefs.SetInt("nangua", 0);
            skinButton[3].transform.GetChild(1).gameObject.SetActive(false);
        }
        else {
            int count = PlayerPrefs.GetInt("nangua");
            if (count == 0)   {
                skinButton[3].transform.GetChild(1).gameObject.SetActive(false);
            }
            else{
                skinButton[3].transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        if (!PlayerPrefs.HasKey("jiangshi"))  {
            PlayerPrefs.SetInt("jiangshi", 0);
            skinButton[4].GetComponent<UIButton>().enabled = false;
        }
        else {
            int count = PlayerPrefs.GetInt("jiangshi");
            if (count == 1) {
                Spree.SetActive(false);
            }
            else {
                skinButton[4].GetComponent<UIButton>().enabled = false;
            }
        }

        if (!PlayerPrefs.HasKey("skinIndex"))  {
            PlayerPrefs.SetInt("skinIndex", 0);
        }
    }

    /// <summary>
    /// All skin buttons are shown except the equipped one. skinIndex must be 0..4 to index both
    /// skinNames and skinButton.
    /// </summary>
    public void StartSkin() {
        int index = PlayerPrefs.GetInt("skinIndex");
        for (int i = 0; i < skinButton.Length; i++)
        {
            skinButton[i].SetActive(true);
        }

        skinButton[index].SetActive(false);

        string skinName = skinNames[index];

        // Loads the prefab from Resources/skinFile and places it at a fixed world position.
        GameObject skin = Resources.Load("skinFile/" + skinName) as GameObject;
        Instantiate(skin, new Vector3(-0.11f, 3.25f, 0f), Quaternion.identity);
    }

    public void PlusEnergy_1()  {
        // Needs strictly more than 5 flowers, so exactly 5 is refused. Example: 6 flowers and 3
        // energy become 1 flower and 4 energy.
        if (PlayerDate._instance.GetTotalFlower > 5 && PlayerDate._instance.GetEnergyCount < PlayerDate.MAX_ENERGY_COUNT)  {
            PlayerDate._instance.ReduceFlowerCount(5);
            PlayerDate._instance.PlusEnergy(1);
            PlayerDate._instance.PaySuccess();
        }
        else {
            PlayerDate._instance.PayFail();
        }
    }

    public void PlusEnergy_All() {
        if (PlayerDate._instance.GetEnergyCount < PlayerDate.MAX_ENERGY_COUNT) {
            ProductItem item = items[1];
            // The result string is parsed with Convert.ToInt32: a null string gives 0 and takes
            // the fail branch, while non-numeric text throws.
            System.Action<string> payCallback = delegate (string result) {
                if (System.Convert.ToInt32(result) > 0) {
                    PlayerDate._instance.PlusEnergy(20);
                    PlayerDate._instance.PaySuccess();
                    DCVirtualCurrency.paymentSuccess(PlayerDate.CurrentTimeMillis(), "002",
                        100d, "CNY", PlayerDate.PayMean.ToString());
                }
                else {
                    PlayerDate._instance.PayFail();
                }

                // With Payments.BOTH, the spawned object named payment(Clone) is removed once the
                // result arrives, whatever the outcome.
                if (PlayerDate.pay == Payments.BOTH)   {
                    DestroyImmediate(GameObject.Find("payment(Clone)"));
                }
            };
            PlayerDate._instance.PayJudgement(payCallback, item);
        }
        else {
            PlayerDate._instance.PayFail();
        }
    }

    /// <summary>
    /// On success, limitless energy is saved and OnStoreClick rebuilds the shop, so InitStore hides
    /// the energy offers.
    /// </summary>
    public void PlusEnergy_Limit() {  //pay

        ProductItem item = items[6];
        System.Action<string> payCallback = delegate (string result) {
            if (System.Convert.ToInt32(result) > 0)   {
                PlayerDate._instance.isLimitless = true;
                PlayerPrefs.SetInt("limitlessEnergy", 1);
                PlayerDate._instance.PaySuccess();
                DCVirtualCurrency.paymentSuccess(PlayerDate.CurrentTimeMillis(), "007",
                    1800d, "CNY", PlayerDate.PayMean.ToString());
                OnStoreClick();
            }
            else {
                PlayerDate._instance.PayFail();
            }

            if (PlayerDate.pay == Payments.BOTH)  {
                DestroyImmediate(GameObject.Find("payment(Clone)"));
            }
        };
        PlayerDate._instance.PayJudgement(payCallback, item);
    }

    public void _20Flower()   { //pay
        ProductItem item = items[0];
        System.Action<string> payCallback = delegate (string result) {
            if (System.Convert.ToInt32(result) > 0) {
                PlayerDate._instance.PaySuccess();
                PlayerDate._instance.PlusFlowerCount(20);
                DCVirtualCurrency.paymentSuccess(PlayerDate.CurrentTimeMillis(), "001",
                    100d, "CNY", PlayerDate.PayMean.ToString());
            } else {
                PlayerDate._instance.PayFail();
            }

            if (PlayerDate.pay == Payments.BOTH)   {
                DestroyImmediate(GameObject.Find("payment(Clone)"));
            }
        };

        PlayerDate._instance.PayJudgement(payCallback, item);
    }

    public void _200Flower() {  //pay
        ProductItem item = items[2];
            System.Action<string> payCallback = delegate (string result) {
                if (System.Convert.ToInt32(result) > 0)
                {
                    PlayerDate._instance.PaySuccess();
                    PlayerDate._instance.PlusFlowerCount(200);
                    DCVirtualCurrency.paymentSuccess(PlayerDate.CurrentTimeMillis(), "003",
                    400d, "CNY", PlayerDate.PayMean.ToString());
                }
                else {
                    PlayerDate._instance.PayFail();
                }

                if (PlayerDate.pay == Payments.BOTH)  {
                    DestroyImmediate(GameObject.Find("payment(Clone)"));
                }
            };
            PlayerDate._instance.PayJudgement(payCallback, item);
        }

    /// <summary>
    /// On success the flag is saved and the unlock-all buttons are swapped at once. UnLockCount is
    /// raised to 50.
    /// </summary>
    public void UnLockAll()   {   //pay
        ProductItem item = items[3];
        System.Action<string> payCallback = delegate (string result) {
            if (System.Convert.ToInt32(result) > 0)
            {
                PlayerDate._instance.PaySuccess();
                DCVirtualCurrency.paymentSuccess(PlayerDate.CurrentTimeMillis(), "004",
                    600d, "CNY", PlayerDate.PayMean.ToString());
                PlayerPrefs.SetInt("IsUnlockAll", 1);
                IsUnLockAll();
                PlayerPrefs.SetInt("UnLockCount", 50);
            }
            else {
                PlayerDate._instance.PayFail();
            }

            if (PlayerDate.pay == Payments.BOTH) {
                DestroyImmediate(GameObject.Find("payment(Clone)"));
            }
        };
        PlayerDate._instance.PayJudgement(payCallback, item);
    }

    /// <summary>
    /// Saves the same canShowAD key that Start reads, then rebuilds the shop so InitStore removes
    /// the ad-dependent page.
    /// </summary>
    public void RemoveAds() {
        ProductItem item = items[8];
        System.Action<string> payCallback = delegate (string result) {
            if (System.Convert.ToInt32(result) > 0) {
                PlayerDate._instance.PaySuccess();
                DCVirtualCurrency.paymentSuccess(PlayerDate.CurrentTimeMillis(), "009",
                    600d, "CNY", PlayerDate.PayMean.ToString());
                PlayerPrefs.SetInt("canShowAD", 1);
                PlayerDate._instance.isShowAD = false;
                OnStoreClick();
            }
            else {
                PlayerDate._instance.PayFail();
            }

            if (PlayerDate.pay == Payments.BOTH) {
                DestroyImmediate(GameObject.Find("payment(Clone)"));
            }

        };

        PlayerDate._instance.PayJudgement(payCallback, item);
    }

    public void SeeVideo() 
    {
        AndroidSDK._instance.showAds(2, 3);
    }

    /// <summary>
    /// Must be run with StartCoroutine. It spawns the old and new single-role prefabs under
    /// UI_root, with the new one starting black and hidden. Over about 3.8 seconds of scaled time
    /// it drops the curtain, swaps the figures and fades in the new one, adds the flower animation,
    /// plays the cheer clip and slides the new figure out, then destroys all three objects. Both
    /// indices must be valid for singleRole, and skin_mask stays active for the whole sequence.
    /// </summary>
    public IEnumerator Curtain_tween(int LastIndex,int currentIndex) {
        skin_mask.SetActive(true);
        GameObject UI_root = GameObject.FindGameObjectWithTag("UI_root");
        GameObject skin_1prefab = Resources.Load<GameObject>("skinFile/" + singleRole[LastIndex]);
        GameObject skin_2prefab = Resources.Load<GameObject>("skinFile/" + singleRole[currentIndex]);
        GameObject skin_1 = NGUITools.AddChild(UI_root, skin_1prefab);
        GameObject skin_2 = NGUITools.AddChild(UI_root, skin_2prefab);
        skin_1.transform.localPosition = new Vector3(0f, 100f, 0f);
        skin_2.transform.localPosition = new Vector3(0f, 100f, 0f);
        skin_2.transform.GetChild(0).GetComponent<UI2DSprite>().color = new Color(0f, 0f, 0f, 255f);
        skin_2.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        curtain.SetActive(true);
        UI2DSpriteAnimation.isPlay = true;
        yield return new WaitForSeconds(0.3f);
        skin_1.SetActive(false);
        skin_2.SetActive(true);
        skin_2.GetComponent<TweenColor>().PlayForward();
        GameObject flower_anim = NGUITools.AddChild(UI_root, Resources.Load<GameObject>("flower_anim"));
        flower_anim.transform.localPosition = new Vector3(0f, 0f, 0f);
        yield return new WaitForSeconds(0.72f);
        // The cheer clip plays on this object's own AudioSource, replacing whatever clip it held.
        AudioSource cheerMusic = GetComponent<AudioSource>();
        AudioClip cheer = Resources.Load<AudioClip>("cheer");
        cheerMusic.clip = cheer;
        cheerMusic.Play();
        curtain.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        skin_2.GetComponent<TweenPosition>().PlayForward();
        yield return new WaitForSeconds(0.9f);
        DestroyImmediate(skin_1);
        DestroyImmediate(skin_2);
        DestroyImmediate(flower_anim);
        skin_mask.SetActive(false);
    }

    /// <summary>
    /// Swaps the locked and unlocked objects once the unlock-all flag has been saved as 1.
    /// </summary>
    public void IsUnLockAll() {
        if (PlayerPrefs.HasKey("IsUnlockAll") && PlayerPrefs.GetInt("IsUnlockAll") == 1)  {
            UnLockAlLGos[0].SetActive(false);
            UnLockAlLGos[1].SetActive(true);
        }
    }

    /// <summary>
    /// The branches are checked in order. Limitless energy with ads off leaves a single page, so
    /// scrolling and both arrows are turned off. Limitless energy with ads on hides the energy
    /// offers and buys[1], moves buys[2] and uses two stops. Ads off alone hides buys[2] and uses
    /// two stops. Otherwise the full three-stop shop is used.
    /// </summary>
    public void InitStore() {

        if (PlayerPrefs.GetInt("limitlessEnergy") == 1 && !PlayerDate._instance.isShowAD) {
            foreach (GameObject item in EnergyOrganization)  {
                item.SetActive(false);
            }
            LimitnessEnergy.SetActive(true);
            shopScroll.enabled = false;
            leftSlider.SetActive(false);
            rightSlider.SetActive(false);
        }

        else if (PlayerPrefs.GetInt("limitlessEnergy") == 1) {
            foreach (GameObject item in EnergyOrganization) {
                item.SetActive(false);
            }
            LimitnessEnergy.SetActive(true);
            buys[2].transform.localPosition = new Vector2(5f, 8f);
            pageArray_Buy = new float[] { 0f, 0.5f };
            buys[1].SetActive(false);
            pageArray = pageArray_Buy;
            isShopPageTwo = true;
        }
        else if (!PlayerDate._instance.isShowAD) {
            pageArray_Buy = new float[] { 0f, 0.5f };
            pageArray = pageArray_Buy;
            isShopPageTwo = true;
            buys[2].SetActive(false);
        }
        else {
            pageArray_Buy = new float[] { 0f, 0.5f, 1f };
            pageArray = pageArray_Buy;
            isShopPageTwo = false;
        }

        // When video ads are unavailable, the first video object is replaced by the second.
        if (!PlayerDate._instance.isShowVideoAd) {
            seeVideo[0].SetActive(false);
            seeVideo[1].SetActive(true);
        }
    }

    /// <summary>
    /// Setting nowPosition as well as the target makes the scroll jump to page 0 instead of easing
    /// there.
    /// </summary>
    private void ResetValue() {
        shopIndex = 0;
        nowPosition = 0f;
        shopTargetPosition = 0f;
        rightSlider.SetActive(true);
        leftSlider.SetActive(false);
    }
}
