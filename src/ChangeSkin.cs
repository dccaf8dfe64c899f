/*
 * Skin shop button logic: each button GameObject is named after a skin, and a click either buys
 * that skin or equips it. A skin counts as owned when the PlayerPrefs value under its name is
 * nonzero; owned skins play the curtain transition and swap the skin prefab in the scene. Paid
 * purchases pass a callback and a ProductItem to PlayerDate._instance.PayJudgement. On success the
 * callback sets the ownership flag, reports the payment, and calls ChangeSkins again after 0.8 s,
 * which equips the skin through the owned branch. PlayerPrefs "skinIndex" holds the index of the
 * worn skin in skinNames and links the purchase, equip and gift flows.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections.Generic;

public class ChangeSkin : MonoBehaviour {
    /// <summary>
    /// Catalogue used by the shop, looked up by array position. The third argument matches the
    /// amount later passed to paymentSuccess: items[4] and items[5] use 1000, and items[7] uses
    /// 3000.
    /// </summary>
    public static ProductItem[] items = new ProductItem[] {
                new ProductItem(0, "玫瑰花20", 100, 0),
                new ProductItem(1, "补满体力", 100, 0),
                new ProductItem(2, "玫瑰花200", 400, 0),
                new ProductItem(3, "解锁关卡", 600, 1),
                new ProductItem(4, "皮肤（相扑手）", 1000, 1),
                new ProductItem(5, "皮肤（鸟叔）", 1000, 1),
                new ProductItem(6, "无限体力", 1800, 1),
                new ProductItem(7, "老王有礼", 3000, 1),
                new ProductItem(8, "去广告", 600, 1),
    };
    /// <summary>
    /// Buttons indexed like skinNames. Their BoxColliders are toggled together during a transition,
    /// and skinButton[i] is hidden while skin i is worn.
    /// </summary>
    public GameObject[] skinButton;
    /// <summary>
    /// Skin keys in index order. Each key is also a PlayerPrefs ownership key, a Resources path
    /// under skinFile/, and a button name, so this order must match skinButton and the stored
    /// skinIndex.
    /// </summary>
    private List<string> skinNames;
    public GameObject Spree;

    
    /// <summary>
    /// Filled in the constructor, so every instance has the list before any Unity callback runs.
    /// Index 0 is laowan and index 4 is jiangshi.
    /// </summary>
    public ChangeSkin() {
        List<string> skins = new List<string>();
        skins.Add("laowan");
        skins.Add("xiangpu");
        skins.Add("niaoshu");
        skins.Add("nangua");
        skins.Add("jiangshi");

        this.skinNames = skins;
    }

    public  void ChangeSkins() {
        // The clicked button's own name selects the skin. A name not in skinNames gives nameIndex
        // -1, which matches no purchase case.
        string skin_name = gameObject.name;
        int nameIndex = skinNames.IndexOf(skin_name);
        //判断皮肤是否拥有
        if (PlayerPrefs.GetInt(skin_name) == 0) {
            //不拥有则该跳转项目购买电话
            switch (nameIndex) {
                // Index 1 (xiangpu) is bought with items[4]. On success the button switches from
                // its first child to its second before ChangeSkins runs again.
                case 1:

                    ProductItem item = items[4];
                    // Runs when the payment layer reports back. The result must be an integer
                    // string, because Convert.ToInt32 is applied to it, and any value above 0
                    // counts as success.
                    Action<string> action = result => {
                        if (Convert.ToInt32(result) > 0) {

                            PlayerPrefs.SetInt("xiangpu", 1);
                            PlayerDate._instance.PaySuccess();
                            DCVirtualCurrency.paymentSuccess(PlayerDate.CurrentTimeMillis(),"005", 1000, "CNY",PlayerDate.PayMean.ToString());
                            this.transform.GetChild(0).gameObject.SetActive(false);
                            this.transform.GetChild(1).gameObject.SetActive(true);

                            // By the time this runs after 0.8 s the flag is set, so the repeated
                            // call takes the owned branch and equips the skin.
                            StartCoroutine(DelaySeconds.DelayToInvokeDo(() => {
                                ChangeSkins();
                            }, 0.8f));
                        }
                        else
                        {
                            PlayerDate._instance.PayFail();
                            
                        }
                        
                        // When PlayerDate.pay is Payments.BOTH, the payment(Clone) object is
                        // removed after the result, whether the payment succeeded or failed.
                        if (PlayerDate.pay == Payments.BOTH)
                        {
                            GameObject.DestroyImmediate(GameObject.Find("payment(Clone)"));
                        }

                    };
                    PlayerDate._instance.PayJudgement(action, item);
                    break;
                // Index 2 (niaoshu) mirrors case 1, using items[5] and report id 006.
                case 2:
                    item=items[5];
                    action = result =>
                    {
                        if (Convert.ToInt32(result) > 0)
                        {

                            PlayerPrefs.SetInt("niaoshu", 1);
                            PlayerDate._instance.PaySuccess();
                            DCVirtualCurrency.paymentSuccess(PlayerDate.CurrentTimeMillis(),"006", 1000, "CNY",PlayerDate.PayMean.ToString());
                            this.transform.GetChild(0).gameObject.SetActive(false);
                            this.transform.GetChild(1).gameObject.SetActive(true);

                            StartCoroutine(DelaySeconds.DelayToInvokeDo(() => {
                                ChangeSkins();
                            }, 0.8f));
                        }
                        else
                        {
                            PlayerDate._instance.PayFail();
                        }
                        if (PlayerDate.pay == Payments.BOTH)
                        {
                            GameObject.DestroyImmediate(GameObject.Find("payment(Clone)"));
                        }


                    };
                    PlayerDate._instance.PayJudgement(action, item);
                    break;

                // Index 3 (nangua) is paid with 1500 flowers instead of money. With 1600 flowers
                // the skin unlocks and 100 remain; with 1499, PayFail is shown and nothing is
                // deducted.
                case 3:
                    if (PlayerDate._instance.GetTotalFlower >= 1500) {
                        PlayerPrefs.SetInt("nangua", 1);
                        PlayerDate._instance.PaySuccess();
                        this.transform.GetChild(0).gameObject.SetActive(false);
                        this.transform.GetChild(1).gameObject.SetActive(true);
                        PlayerDate._instance.ReduceFlowerCount(1500);

                        StartCoroutine(DelaySeconds.DelayToInvokeDo(() => {
                            ChangeSkins();
                        }, 0.8f));
                    }
                    else {
                        PlayerDate._instance.PayFail();
                    }
                    break;
                // Index 4 (jiangshi) is bought with the items[7] bundle. Success also adds 800
                // flowers, sets achievement 1 and enables skinButton[4]'s UIButton.
                case 4:

                     item = items[7];
                     action = result => {
                        if (Convert.ToInt32(result) > 0)
                        {
                            // Turning off this button's collider stops further clicks on it while
                            // the bundle is applied.
                            GetComponent<BoxCollider>().enabled = false;
                            PlayerPrefs.SetInt("jiangshi", 1);
                            PlayerDate._instance.PaySuccess();
                            DCVirtualCurrency.paymentSuccess(PlayerDate.CurrentTimeMillis(),"008", 3000, "CNY", PlayerDate.PayMean.ToString());
                            PlayerDate._instance.PlusFlowerCount(800);
                            AndroidSDK._instance.SetAchievement(1);
                            skinButton[4].GetComponent<UIButton>().enabled = true;
                            StartCoroutine(DelaySeconds.DelayToInvokeDo(() => {
                                ChangeSkins();
                            }, 0.8f));

                            // Spree is hidden at 4.9 s. By then both the 0.8 s re-entry and the
                            // equip branch's 3.95 s swap have finished (0.8 + 3.95 = 4.75).
                            StartCoroutine(DelaySeconds.DelayToInvokeDo(() =>
                            {
                                Spree.SetActive(false);
                            }, 4.9f));
                        }
                        else
                        {
                            PlayerDate._instance.PayFail();
                        }
                        if (PlayerDate.pay == Payments.BOTH)
                        {
                            GameObject.DestroyImmediate(GameObject.Find("payment(Clone)"));
                        }


                    };
                     PlayerDate._instance.PayJudgement(action, item);   
                    break;
            }
            
        }
        else {
            //拥有则开始换肤的过程
            foreach (GameObject go in skinButton)
            {
                // Every skin button is made unclickable until the delayed swap below re-enables
                // them, so a second click cannot start an overlapping transition.
                go.GetComponent<BoxCollider>().enabled = false;
            }
            // The previous index must be read before it is overwritten, because it names the clone
            // to destroy and the button to show again.
            int lastIndex=PlayerPrefs.GetInt("skinIndex");
            PlayerPrefs.SetInt("skinIndex",nameIndex);
            // The curtain tween starts now, and the prefab swap is delayed 3.95 s after it.
            StartCoroutine(Store.instance.Curtain_tween(lastIndex,nameIndex));
            StartCoroutine(DelaySeconds.DelayToInvokeDo(() => {

                foreach (GameObject go in skinButton) {
                    go.GetComponent<BoxCollider>().enabled = true;
                }
                // The new skin prefab is loaded from Resources/skinFile/<name> and spawned at a
                // fixed stage position. The old skin is then destroyed, found by its "(Clone)"
                // name.
                GameObject target_skin = Resources.Load("skinFile/"+skin_name) as GameObject;
                GameObject.Instantiate(target_skin, new Vector3(-0.11f, 3.25f, 0), Quaternion.identity);
                GameObject.DestroyImmediate(GameObject.Find(skinNames[lastIndex] + "(Clone)"));
                // The old skin's button comes back and the worn skin's button is hidden.
                skinButton[lastIndex].SetActive(true);
                skinButton[nameIndex].SetActive(false);
            }, 3.95f));
           
          }
    }
    
    /// <summary>
    /// Gift bundle purchase. It buys items[7], grants jiangshi plus 800 flowers, and then equips
    /// jiangshi (index 4) directly instead of going through ChangeSkins.
    /// </summary>
    public void Gift_click()
    {
        
        ProductItem item = items[7];
        
        Action<string> action = result => {
            if (System.Convert.ToInt32(result) > 0)
            {
                PlayerPrefs.SetInt("jiangshi", 1);
                PlayerDate._instance.PaySuccess();
                DCVirtualCurrency.paymentSuccess(PlayerDate.CurrentTimeMillis(),"008", 3000, "CNY", PlayerDate.PayMean.ToString());
                PlayerDate._instance.PlusFlowerCount(800);
                Spree.SetActive(false);
                skinButton[4].GetComponent<UIButton>().enabled = true;
                // After 0.8 s the store buttons return, the parent's position tween plays in
                // reverse, and the curtain starts. The prefab swap follows another 0.8 s later.
                StartCoroutine(DelaySeconds.DelayToInvokeDo(() =>
                {
                    Store.instance.btns.SetActive(true);

                    transform.parent.GetComponent<TweenPosition>().PlayReverse();

                    int lastIndex = PlayerPrefs.GetInt("skinIndex");
                    PlayerPrefs.SetInt("skinIndex", 4);
                    StartCoroutine(Store.instance.Curtain_tween(lastIndex, 4));
                    StartCoroutine(DelaySeconds.DelayToInvokeDo(() =>
                    {


                        GameObject target_skin = Resources.Load("skinFile/jiangshi") as GameObject;
                        GameObject.Instantiate(target_skin, new Vector3(-0.11f, 3.25f, 0), Quaternion.identity);
                        GameObject.DestroyImmediate(GameObject.Find(skinNames[lastIndex] + "(Clone)"));

                    }, 0.8f));

                    // Unlike ChangeSkins, the buttons are swapped at once, before the delayed
                    // prefab swap.
                    skinButton[lastIndex].SetActive(true);
                    skinButton[4].SetActive(false);

                }, 0.8f));

                // mask and light are found by name, so they must be active when this runs, because
                // GameObject.Find does not return inactive objects.
                GameObject.Find("mask").SetActive(false);
                GameObject.Find("light").SetActive(false);
                PlayerDate._instance.isShowJiangshi_UI = false;

            }
            else
            {
                PlayerDate._instance.PayFail();
            }
            if (PlayerDate.pay == Payments.BOTH)
            {
                GameObject.DestroyImmediate(GameObject.Find("payment(Clone)"));
            }
        };
        PlayerDate._instance.PayJudgement(action, item);
    }
}
