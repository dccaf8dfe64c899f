/*
 * On Awake, swaps the window Animator's controller for the saved skin and switches the background
 * music; showPlayer reveals the player object when called.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 游戏开始界面表现层
/// 1、角色出现慢动作
/// 2、窗户开关慢动作
/// </summary>
public class ShowPlayer : MonoBehaviour {
    public GameObject player;    //角色游戏对象
    /// <summary>
    /// 背景窗户物体
    /// </summary>
    private Animator anim_window;

    private List<string> windowMovingNames = new List<string>(new string[] { "laowan_window", "xiangpu_window", "niaoshu_window", "nangua_window", "jiangshi_window" });
    private void Awake()
    {
        anim_window = GetComponent<Animator>();
        ChangeWindowMoving();
        BG_music._instance.ChangeMusic(1);

    }
    /// <summary>
    /// 显示角色
    /// </summary>
	public void showPlayer()
    {
        player.SetActive(true);
    }

    /// <summary>
    /// 更换皮肤窗户
    /// </summary>
    public void ChangeWindowMoving()
    {
        int _index = PlayerPrefs.GetInt("skinIndex");
        // Skin 0 keeps the Animator's assigned controller; other indexes load the matching
        // controller from Resources/skinFile.
        if (_index != 0)
        {
            RuntimeAnimatorController anim_prefab = Resources.Load("skinFile/" + windowMovingNames[_index]) as RuntimeAnimatorController;
            anim_window.runtimeAnimatorController = anim_prefab;
        }
    }
}
