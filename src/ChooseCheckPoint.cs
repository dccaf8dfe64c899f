/*
 * Level-select button handler. The button's name is parsed as a level number and compared with
 * PlayerPrefs "UnLockCount" to choose between an unlock prompt, starting the level, or an
 * out-of-energy prompt. Starting a level first records which page of five levels it sits on, then
 * spends one energy unless limitless energy is on. It then loads LoadingScene with
 * PlayerDate.targetScene set to the level number plus one.
 */
using UnityEngine;
using System.Collections;
using System;

public class ChooseCheckPoint : MonoBehaviour {
    /// <summary>
    /// Upper bound of each page of levels. The first bound at or above the level becomes PageIndex;
    /// for example, level 12 stops at 15 and stores page 2.
    /// </summary>
    private int[] compareArray = new int[] { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };
    void OnDragStart()
    {
        SecondUIController._instance._DragStart();
    }

    void OnDragEnd()
    {
        SecondUIController._instance._DragEnd();
    }

    //UI按键脚本，选择关卡
    public void OnLoadGameClick()
    {
        
        // Button names must be integer strings, because Convert.ToInt32 throws on anything else.
        int index = System.Convert.ToInt32(gameObject.name);
        // A level is locked when it is above UnLockCount. With UnLockCount 7, levels 8 and up are
        // locked.
        if ((PlayerPrefs.GetInt("UnLockCount") + 1 <= index))
        {
            // When the next level to unlock is 35, the star total must also reach 70. Otherwise a
            // prompt shows the progress, for example 52/70.
            if ((PlayerPrefs.GetInt("UnLockCount") + 1 == 35) && PlayerPrefs.GetInt("totalStartCount") < 70)
            {
                
                SecondUIController._instance.mask.SetActive(true);
                GameObject temp = Resources.Load<GameObject>("70_unlock");//加载提示框资源
                GameObject root = GameObject.FindGameObjectWithTag("UI_root");//获取UI的根目录
                GameObject tempGo = NGUITools.AddChild(root, temp);//给根目录添加子对象
                UILabel label = tempGo.transform.GetChild(2).GetComponent<UILabel>();//获取当前星星数的标签信息
                int totalStarCount = PlayerPrefs.GetInt("totalStartCount");//获取当前星星总数
                label.text = totalStarCount + "/70";//显示当前星星总数
            }
            else {
                
                PlayerDate._instance.UnLockUI();
                SecondUIController._instance.mask.SetActive(true);
                // The next level in line offers both unlock-this and unlock-all. A level further
                // ahead shows only the single button.
                if ((PlayerPrefs.GetInt("UnLockCount") + 1) == index)
                {
                    PlayerDate._instance.unlockThis.SetActive(true);
                    PlayerDate._instance.unlockAll.SetActive(true);
                    PlayerDate._instance.singleButton.SetActive(false);
                }
                else
                {
                    PlayerDate._instance.singleButton.SetActive(true);
                    PlayerDate._instance.unlockThis.SetActive(false);
                    PlayerDate._instance.unlockAll.SetActive(false);
                }
            }
        }
        else if (PlayerDate._instance.GetEnergyCount > 0 || PlayerDate._instance.isLimitless)
        {
            
            for (int i = 0; i < compareArray.Length; i++) {
                if (compareArray[i] >= index) {
                    PlayerPrefs.SetInt("PageIndex",i);
                    break;
                }
            }
            if (PlayerDate._instance.isLimitless)
            {
                Limitness_tween(index);
            }
            else {
                // Energy is deducted immediately, while the scene load waits 0.75 s in
                // ReduceEnergy_Tween so ShowLove can play on this button.
                PlayerDate._instance.ReduceEnergy(1);
                StartCoroutine(ReduceEnergy_Tween(index));
            }
        }
        else if (PlayerDate._instance.GetEnergyCount == 0 && !PlayerDate._instance.isLimitless)
        {
            // Only reached when energy is zero and limitless mode is off.
            SecondUIController._instance.mask.SetActive(true);
            PlayerDate._instance.EnergyUI();
        }
        
       
    }

    private IEnumerator ReduceEnergy_Tween(int _index)
    {
        SecondUIController._instance.Mask_1();
        PlayerDate._instance.ShowLove(gameObject);
        
        yield return new WaitForSeconds(0.75f);
        // The scene index is the level number plus one; for example, level 1 loads scene 2.
        PlayerDate.targetScene = _index + 1;
        Application.LoadLevel("LoadingScene");
    }
    private void Limitness_tween(int _index) {
        PlayerDate.targetScene = _index + 1;
        Application.LoadLevel("LoadingScene");
    }
}
