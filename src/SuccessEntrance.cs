/*
 * Handles the end-of-level and pause UI for a gameplay scene. An object tagged Role entering the
 * trigger starts the success animation. ShowSuccessUI raises the saved unlock progress, grades
 * stars and spawns the result UI. Update turns collected flowers into the bar fill and uncovers
 * stars. Pause and continue toggle Time.timeScale, the mask and the four button tweens, and add up
 * unpaused play time. Scene changes store the target in PlayerDate.targetScene and load
 * LoadingScene.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SuccessEntrance : MonoBehaviour
{
    public static SuccessEntrance _instance;

    public TweenRotation paibang;
    public GameObject paibang_gameObject;
    private Animator success_anim; // 触发成功动画
    public Animator window_moving;// 触发按钮组的移动
    public TweenPosition buttonOrganization_tween;
    public TweenAlpha mask_tween;
    public UISprite energy_bar;
    /// <summary>
    /// Flowers available in the level. AssessStar grades 3 directly and treats any other value as a
    /// six-flower scale.
    /// </summary>
    public int flower_count = 3;      //根据关卡调整
    public int getFlower = 0;
    public float fillAmount;


    public GameObject music_button;
    public GameObject music_effect_button;
    public GameObject mask;
    public UIButton pause_button;
    public GameObject black_start1;
    public GameObject black_start2;
    public GameObject black_start3;
    /// <summary>
    /// Start of the current unpaused span; timer holds the seconds summed over earlier spans.
    /// </summary>
    private DateTime timeNow;
    private double timer = 0;
    private AudioSource success_music;
    public int assess;
    /// <summary>
    /// Build index of this scene. Per-level star keys use this index minus one.
    /// </summary>
    private int currentSceneIndex;

    /// <summary>
    /// Scene indices at which a share prompt appears when the level loads.
    /// </summary>
    private List<int> shareIndex = new List<int>() {7,12,17,22,27,32,37,42,47};


    void Awake()
    {
        _instance = this;
        currentSceneIndex = Application.loadedLevel;
        if (shareIndex.Contains(currentSceneIndex) && PlayerDate._instance.isShowShare) {
            // Freezes the game under the mask while the share prompt is shown.
            Time.timeScale = 0;
            PlayerDate._instance.ShareUI();
            mask.SetActive(true);
            mask_tween.PlayForward();
        }
    }

    void Start()  {
        success_anim = GetComponent<Animator>();
        success_music = GetComponent<AudioSource>();
        Initial_sound();
        timeNow = System.DateTime.Now;
    }

    void Update()
    {
        // The cast avoids integer division: 2 of 3 flowers gives 0.667, not 0.
        fillAmount = (float)getFlower / flower_count;
        ChangeStar();
    }

    public void OnPauseClick()  {
        mask.SetActive(true);
        mask_tween.PlayForward();
        Time.timeScale = 0;
        buttonOrganization_tween.PlayForward();
        ChangeBtns();
        // Adds the span up to the moment of pausing. OnContinuteClick resets timeNow so paused
        // time is not counted.
        ConsumeTime();
    }

    public void OnContinuteClick()  {
        mask.SetActive(false);
        Time.timeScale = 1;
        buttonOrganization_tween.PlayReverse();
        ChangeBtns();
        timeNow = System.DateTime.Now;
    }

    public void OnReturnGameClick()  {
        // In the "No" mode a replay costs one energy unless energy is limitless, and with no
        // energy the energy UI opens instead. Any other mode returns to scene 2.
        if (PlayerPrefs.GetString("IsLimit") == "No") {
            if (PlayerDate._instance.GetEnergyCount > 0 || PlayerDate._instance.isLimitless ) {
                if (!PlayerDate._instance.isLimitless) {
                    PlayerDate._instance.ReduceEnergy(1);
                }
                Time.timeScale = 1;
                ShowLoading(currentSceneIndex);
            }
            else {
                PlayerDate._instance.EnergyUI();
            }
        }
        else {
            OnReturnLevel_1Click();
        }
    }

    public void OnReturnLevel_1Click() {
        ShowLoading(2);
        Time.timeScale = 1;
    }

    public void OnMenuClick() {
        if (PlayerPrefs.GetString("IsLimit") == "No")
        {
            // timeScale is global and survives scene loads, so it is restored before leaving.
            Time.timeScale = 1;
            Application.LoadLevel(1);
        }
        else {
            Time.timeScale = 1;
            Application.LoadLevel(0);
        }
    }

    public void OnForWardClick() {
        // Scene 35 acts as a gate: with fewer than 70 total stars it shows a prompt reading, for
        // example, 42/70 instead of loading the next scene.
        if (Application.loadedLevel == 35 && PlayerPrefs.GetInt("totalStartCount") < 70)
        {
            GameObject pre = Resources.Load<GameObject>("70_unlock");
            GameObject UI_root = GameObject.FindGameObjectWithTag("UI_root");
            GameObject star_count = NGUITools.AddChild(UI_root, pre);
            UILabel star_count_label = star_count.transform.GetChild(2).GetComponent<UILabel>();
            int currentStar = PlayerPrefs.GetInt("totalStartCount");
            star_count_label.text = currentStar + "/70";
        }
        else {
            ShowLoading(this.currentSceneIndex + 1);
        }
    }

    public void OnMusicClick() {
        // A saved value of 1 means muted; button child 0 is the muted marker.
        if (PlayerPrefs.GetInt("Music") == 0) {

            AudioListener.volume = 0;
            music_button.transform.GetChild(0).gameObject.SetActive(true);
            PlayerPrefs.SetInt("Music", 1);
        }
        else {
            
            AudioListener.volume = 1;
            music_button.transform.GetChild(0).gameObject.SetActive(false);
            PlayerPrefs.SetInt("Music", 0);
        }
    }

    /// <summary>
    /// Only flips the saved flag and its marker; playback of effects reads the flag elsewhere.
    /// </summary>
    public void OnMusicEffictClick()  {

        if (PlayerPrefs.GetInt("EffectMusic") == 0) {
            PlayerPrefs.SetInt("EffectMusic" , 1);
            music_effect_button.transform.GetChild(0).gameObject.SetActive(true);
        }
        else {
            PlayerPrefs.SetInt("EffectMusic", 0);
            music_effect_button.transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    public void OnTriggerEnter2D(Collider2D _object) {

        if (_object.tag == "Role") {
            success_anim.SetBool("IsSuccess", true);
            _object.gameObject.SetActive(false);
            MusicEffectManagement.EffectMusic_play(success_music);
        }
    }

    private void ShowSuccessUI() {
        int totalCount = PlayerPrefs.GetInt("UnLockCount");
        // Raises unlock progress to this scene only if the player has not got past it. Example:
        // scene 10 with UnLockCount 9 saves 10.
        if (totalCount <= currentSceneIndex - 1 && currentSceneIndex < 51) {
            PlayerPrefs.SetInt("UnLockCount", currentSceneIndex);
        }

        if (PlayerPrefs.GetString("IsLimit") == "Yes") {
            ShowLoading(currentSceneIndex + 1);
        }
        else {
            if (PlayerPrefs.GetInt("UnLockCount") == currentSceneIndex-1 && currentSceneIndex < 51){
                PlayerPrefs.SetInt("UnLockCount", currentSceneIndex);
            }

            // Scene 51 is the final level: it opens the ending UI instead of the normal result.
            if (currentSceneIndex == 51) {              //get my last scene number
                PlayerDate._instance.FinallyUI();
                AndroidSDK._instance.SetAchievement(3);
            }
            else {
                ChangeBtns();
                AssessStar();
                LoadSuccessTween();
            }
            mask.SetActive(true);
            mask_tween.PlayForward();
        }
    }

    public void StartTween() {
    }

    /// <summary>
    /// Swings the sign, and after 0.6 s slides it back. After another 0.4 s it starts the window
    /// move and re-enables pause.
    /// </summary>
    public void PaiBang_start()  {
        paibang.PlayForward();
        StartCoroutine(PaiBang_finished());
    }

    IEnumerator PaiBang_finished() {
        yield return new WaitForSeconds(0.6f);
        paibang_gameObject.GetComponent<TweenPosition>().PlayReverse();
        yield return new WaitForSeconds(0.4f);
        window_moving.SetBool("IsMovingWindow", true);
        pause_button.enabled = true;
    }

    private void ChangeStar() {
        energy_bar.fillAmount = fillAmount;
        // The thresholds sit just below 1/3 and 2/3, so with 3 flowers each flower uncovers one
        // star, and with 6 flowers every two do.
        if (fillAmount > 0.32) {
            black_start1.SetActive(false);
        }
        if (fillAmount > 0.65)
        {
            black_start2.SetActive(false);
        }
        if (fillAmount == 1)
        {
            black_start3.SetActive(false);
        }
    }

    /// <summary>
    /// Adds the seconds since timeNow without resetting it, so calling it twice in one span counts
    /// that span twice.
    /// </summary>
    public int ConsumeTime() {
        timer = timer + (DateTime.Now - timeNow).TotalSeconds;
        return (int)timer;
    }

    bool isPause;

    public TweenScale [] btns ;

    /// <summary>
    /// Applies the saved mute and effect settings to the buttons and volume when the scene starts.
    /// </summary>
    private void Initial_sound()  {
        if (PlayerPrefs.GetInt("Music") == 1) {
            music_button.transform.GetChild(0).gameObject.SetActive(true);
            AudioListener.volume = 0;
        }
        if (PlayerPrefs.GetInt("EffectMusic") == 1)  {
           music_effect_button.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Example for a six-flower level: 0-1 flowers give 0 stars, 2-3 give 1, 4-5 give 2 and 6 give
    /// 3.
    /// </summary>
    private void AssessStar() {  //根据设置的flowercount 设置关卡分级
        if (flower_count == 3) {
            assess = getFlower;
        }
        else {
            if (getFlower < 2) {
                assess = 0;
            }
            if (getFlower >= 2 && getFlower < 4){
                assess = 1;
            }
            if (getFlower >= 4 && getFlower < 6)  {
                assess = 2;
            }
            if (getFlower == 6)  {
                assess = 3;
            }
        }
        AdjustmentStar();
    }

    /// <summary>
    /// Keeps the best grade per level. Only the first clear of scene 35 adds its stars to
    /// totalStartCount, which OnForWardClick checks.
    /// </summary>
    private void AdjustmentStar()    //当分级提高后，使用分级逻辑
    {
        int sceneNumber = currentSceneIndex;

        if (!PlayerPrefs.HasKey("Level_" + (sceneNumber - 1))) {
            PlayerPrefs.SetInt("Level_" + (sceneNumber - 1), assess);

            if (Application.loadedLevel == 35) {
                int count = PlayerPrefs.GetInt("totalStartCount") + assess;
                PlayerPrefs.SetInt("totalStartCount", count);
            }
        }
        else {
            int level_assess = PlayerPrefs.GetInt("Level_" + (sceneNumber - 1));
            if (level_assess < assess) {
                PlayerPrefs.SetInt("Level_" + (sceneNumber - 1), assess);
            }
        }
    }

    /// <summary>
    /// isPause tracks which direction the four button tweens last played, so each call toggles
    /// them; btns needs at least four entries.
    /// </summary>
    public void ChangeBtns() {
        if (!isPause) {
            btns[0].PlayForward();
            btns[1].PlayForward();
            btns[2].PlayForward();
            btns[3].PlayForward();
            isPause = true;
        }
        else {
            btns[0].PlayReverse();
            btns[1].PlayReverse();
            btns[2].PlayReverse();
            btns[3].PlayReverse();
            isPause = false;
        }
    }

    private void ShowLoading(int index)
    {
        PlayerDate.targetScene = index;
        Application.LoadLevel("LoadingScene");
    }

    private void LoadSuccessTween() {
        GameObject pre = Resources.Load<GameObject>("successUI");
        GameObject UI_root = GameObject.FindGameObjectWithTag("UI_root");
        GameObject go_success = NGUITools.AddChild(UI_root, pre);
    }
}
