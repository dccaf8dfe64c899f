/*
 * Checks the menu scene and the panels it opens: story and time-limit modes, the first-visit
 * loading and comic, and the hint pages. It also covers settings, the language switch, sharing,
 * the shop, skins, exchange codes, the diary and leaving the game. State is seeded through
 * PlayerPrefs or static fields before the scene loads. Purchases are confirmed by sending
 * OnPayCallBack "1". Host.Reset starts a fresh player partway through a test when a later step
 * needs clean state.
 */
using UnityEngine;
using Xunit;

/// <summary>The menu (scene 0).</summary>
public class MenuTests : Play
{
    [Fact]
    public void StoryMode()
    {
        LevelSelect();
        Assert.Equal(1, Application.loadedLevel);
        // Story mode records IsLimit as "No". Time-limit mode records "Yes" and goes straight to
        // scene 2 without the pause menu.
        Assert.Equal("No", PlayerPrefs.GetString("IsLimit"));
        NoErrors();
    }

    [Fact]
    public void TimeLimitMode()
    {
        Menu();
        Send("Background", "OnLimitGameClick");
        Host.Wait(0.04f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Yes", PlayerPrefs.GetString("IsLimit"));
        Assert.False(Active("PauseMenu"));
        Send("Window", "showPlayer");
        Host.Trigger("Enter", "Floor", "Player");
        Send("Floor", "ShowLoseUI");
        // The first revive costs 1 rose. With none, it opens the rose shop.
        Assert.Equal("1", Label("reviveUI(Clone)/Revive/Price"));
        Click("reviveUI(Clone)/Revive");
        Assert.True(Active("FlowerUI(Clone)"));
        // With 3 roses the revive goes through, leaving 2, and the level restarts after 1.1 s. The
        // next revive costs 2.
        PlayerDate._instance.PlusFlowerCount(3);
        Click("reviveUI(Clone)/Revive");
        Assert.Equal(2, Pref("FlowerCount"));
        Host.Wait(1.1f);
        Assert.Equal(2, Application.loadedLevel);
        Send("Floor", "ShowLoseUI");
        Assert.Equal("2", Label("reviveUI(Clone)/Revive/Price"));
        Click("reviveUI(Clone)/Close");
        // Declining the revive slides in the limit panel, and Home goes back to scene 0.
        Assert.True(Get<TweenPosition>("LimitPanel").enabled);
        Send("Home", "OnReturnHomeClick");
        Assert.Equal(0, Application.loadedLevel);
        NoErrors();
    }

    [Fact]
    public void FirstVisit()
    {
        Host.LoadScene("0");
        // The loading screen stays for more than 2.9 s and is gone by 3.2 s. On a first visit the
        // comic follows.
        Host.Wait(2.9f);
        Assert.True(Active("Loading"));
        Host.Wait(0.3f);
        Assert.False(Active("Loading"));
        Assert.True(Active("Comic"));
        Send("Background", "OnFinishComics");
        // After the comic the theme starts, under a mask with a light effect until Jiangshi_close.
        // No ad is shown on this visit.
        Send("Background", "OnContinuteClick");
        Assert.False(Active("Comic"));
        Assert.True(Printed("[audio] theme"));
        Assert.True(Active("mask"));
        Send("Background", "LightTween");
        Send("Background", "Jiangshi_close");
        Assert.False(Active("mask"));
        Assert.False(Active("light"));
        Assert.False(Printed("showAds"));
        // Going back to the menu in the same session still shows no menu ad.
        Host.LoadScene("1");
        Host.LoadScene("0");
        Host.Wait(3.2f);
        Assert.False(Printed("showAds(0, 0)"));
        Host.Reset();
        // The static flag is set false and the comic marked as seen. The next menu load then runs
        // the loading screen again and shows the menu ad, showAds(0, 0).
        UIController.isPlayLoading = false;
        PlayerPrefs.SetInt("comics", 1);
        Host.LoadScene("0");
        Host.Wait(3.2f);
        Assert.True(Printed("[android] showAds(0, 0)"));
        Assert.True(Printed("[audio] theme"));
        NoErrors();
    }

    [Fact]
    public void HintPages()
    {
        Menu();
        Send("Background", "OnHintClick");
        Assert.False(Active("Btns"));
        // Two right slides reach page 3 of 9. The drag amount is 2/8 ≈ 0.25.
        Send("HintScroll", "OnRightSlider");
        Send("HintScroll", "OnRightSlider");
        Assert.Equal("3/9", Label("HintNumber"));
        Assert.True(Active("HintLeft"));
        Host.Wait(1);
        Assert.Equal(0.249f, Get<UIScrollView>("HintScroll").dragAmount.x, 2);
        Send("HintScroll", "OnDragStart");
        // A forward drag to 0.3 snaps on to page 4.
        Host.Find("HintBar").GetComponent<UIScrollBar>().value = 0.3f;
        Send("HintScroll", "OnDragEnd");
        Assert.Equal("4/9", Label("HintNumber"));
        Send("Background", "OnReturnClcik");
        Assert.True(Active("Btns"));
        NoErrors();
    }

    [Fact]
    public void Settings()
    {
        Menu();
        Send("Background", "OnSetClick");
        // About 1.1 s after settings open, the credits start scrolling by themselves.
        Host.Wait(1.1f);
        Assert.True(SetScroll.isSelfMove);
        Host.Wait(1);
        Assert.True(Find("Credits").transform.localPosition.y > -360);
        // A pref value of 1 means the sound is off: music mutes the listener and effects stop
        // button sounds. Both settings still apply after the menu reloads.
        Send("Background", "OnMusicClick");
        Assert.Equal(1, Pref("Music"));
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Active("MusicButton/Off"));
        Send("Background", "OnMusicEffectClick");
        Assert.Equal(1, Pref("EffectMusic"));
        Host.Lines.Clear();
        Send("Background", "OnStartGameClick");
        Assert.False(Printed("[audio] Background"));
        Host.LoadScene("0");
        Host.Frame();
        Assert.True(Active("EffectButton/Off"));
        Send("Background", "PrivacyRegulations");
        Assert.True(Printed("[url] http"));
        Send("Background", "OnAchievementClick");
        Assert.True(Printed("[android] showAchievement()"));
        Send("Background", "OnSetReturnClick");
        Assert.False(SetScroll.isSelfMove);
        NoErrors();
    }

    [Fact]
    public void Language()
    {
        Menu();
        Click("English");
        // English is language index 2, with its own atlas and note. Simplified clears the title
        // atlas.
        Assert.Equal(2, Pref("languageIndex"));
        Assert.Same(Resources.Load<UIAtlas>("language_Eng/Eng"), Get<UISprite>("title").atlas);
        Assert.True(Active("NoteEng"));
        Click("Simplified");
        Assert.Null(Get<UISprite>("title").atlas);
        Assert.False(Active("NoteEng"));
        Click("Traditional");
        Assert.True(Active("NoteTrad"));
        Host.Key(KeyCode.Escape);
        // The exit toast is shown in the selected script, here Traditional.
        Assert.True(Printed("showToast(再次點擊退出遊戲)"));
        NoErrors();
    }

    [Fact]
    public void ShareFromSettings()
    {
        Menu();
        Send("Background", "OnSetClick");
        Send("Background", "OnShareClick");
        // Sharing from settings raises the mask from depth 3 to 7 over the hidden settings
        // background. Closing restores depth 3.
        Assert.Equal(7, Get<UISprite>("mask").depth);
        Assert.False(Active("SetBg"));
        Send("Background", "QQ");
        Assert.True(Printed("[android] shareTo(0,"));
        Send("Background", "Weichat");
        Assert.True(Printed("[android] shareTo(2,"));
        Send("Background", "OnCloseShareClick");
        Assert.Equal(3, Get<UISprite>("mask").depth);
        Assert.True(Active("SetBg"));
        NoErrors();
    }

    [Fact]
    public void Shop()
    {
        Menu();
        PlayerDate.pay = Payments.SDK;
        Send("Background", "OnShopClick");
        Assert.True(Active("mask"));
        Send("Shop", "OnShopRightClick");
        Assert.True(Active("ShopLeft"));
        Send("Shop", "_20Flower");
        // With no callback, the 20-rose item shows the fail popup a frame later.
        Assert.True(Printed("[android] pay(1, 0, 0)"));
        Host.Frame();
        Assert.True(Active("payFail_1(Clone)"));
        Send("Shop", "_200Flower");
        Send("AndroidSDK", "OnPayCallBack", "1");
        Assert.Equal(200, Pref("FlowerCount"));
        Assert.True(Active("paySuccess_1(Clone)"));
        Assert.True(Printed("[analytics] paymentSuccess"));
        Send("Shop", "PlusEnergy_All");
        // At full energy, the energy item does not print pay(1, 1, 0).
        Assert.False(Printed("pay(1, 1, 0)"));
        foreach (string item in new[] { "PlusEnergy_Limit", "UnLockAll", "RemoveAds" })
        {
            Send("Shop", item);
            Send("AndroidSDK", "OnPayCallBack", "1");
        }
        // The three loop purchases give limitless energy, unlock everything and remove ads. The
        // ads pref then turns isShowAD off after the reload.
        Assert.Equal(1, Pref("limitlessEnergy"));
        Assert.Equal(50, Pref("UnLockCount"));
        Assert.True(Active("AllUnlocked"));
        Assert.Equal(1, Pref("canShowAD"));
        Host.LoadScene("0");
        Host.Wait(0.1f);
        Assert.False(PlayerDate._instance.isShowAD);
        Send("Background", "OnShopClick");
        Send("Shop", "SeeVideo");
        Assert.True(Printed("[android] showAds(2, 3)"));
        Send("Background", "OnShopCloseClick");
        Assert.True(Active("Btns"));
        NoErrors();
    }

    [Fact]
    public void Skins()
    {
        // A 1500-rose skin costs all 1500 roses. The new skin index, 3, is set after a second.
        PlayerPrefs.SetInt("FlowerCount", 1500);
        Menu();
        PlayerDate.pay = Payments.SDK;
        Send("Background", "OnShopClick");
        Send("Shop", "OnSkinClick");
        Send("nangua", "ChangeSkins");
        Assert.Equal(1, Pref("nangua"));
        Assert.Equal(0, Pref("FlowerCount"));
        Host.Wait(1);
        Assert.Equal(3, Pref("skinIndex"));
        Assert.True(Active("SkinMask"));
        Host.Wait(1.5f);
        Assert.Equal(Color.white, Get<UI2DSprite>("nangua_1(Clone)/Sprite").color);
        // About 5 s after purchase the new skin replaces the old one, with a cheer.
        Host.Wait(2.5f);
        Assert.True(Active("nangua(Clone)"));
        Assert.False(Active("laowan(Clone)"));
        Assert.False(Active("SkinMask"));
        Assert.True(Printed("[audio] cheer"));
        Send("Background", "Jiangshi_UI");
        Send("GiftBuy", "Gift_click");
        // The gift bundle grants its skin and 800 roses and hides the Spree offer. Its skin index,
        // 4, follows after the wait.
        Send("AndroidSDK", "OnPayCallBack", "1");
        Assert.Equal(1, Pref("jiangshi"));
        Assert.Equal(800, Pref("FlowerCount"));
        Assert.False(Active("Spree"));
        Host.Wait(6);
        Assert.Equal(4, Pref("skinIndex"));
        Assert.True(Active("jiangshi(Clone)"));
        NoErrors();
    }

    [Fact]
    public void ExchangeCode()
    {
        Menu();
        Send("Background", "Jiangshi_close");
        Assert.True(Active("ExchangeButton"));
        Send("Background", "ExchangeClick");
        Find("CodeInput").GetComponent<UIInput>().value = "A1B2";
        // The code is sent to the host after a short delay. The reward animation waits for the
        // callback, which here grants limitless energy.
        Send("ExchangePanel", "OnExchangeClick");
        Host.Wait(0.1f);
        Assert.True(Printed("[android] exchange(A1B2)"));
        Assert.False(Active("exchangeTween(Clone)"));
        Send("AndroidSDK", "OnExchangeCallback", "007");
        Assert.Equal(1, Pref("limitlessEnergy"));
        Send("exchangeTween(Clone)", "OnFinish_position");
        Assert.True(Get<TweenPosition>("exchangeTween(Clone)/item5").enabled);
        Send("exchangeTween(Clone)", "close");
        Assert.False(Active("exchangeTween(Clone)"));
        Send("Background", "ExchangeClose");
        Assert.False(Active("mask"));
        NoErrors();
    }

    [Fact]
    public void Diary()
    {
        Menu();
        Send("Background", "DiaryClick");
        Assert.True(Active("comics(Clone)"));
        Click("comics(Clone)/Finish");
        Assert.False(Active("comics(Clone)"));
        NoErrors();
    }

    [Fact]
    public void Leave()
    {
        Menu();
        // The first Escape only shows a toast; a second one quits.
        Host.Key(KeyCode.Escape);
        Assert.True(Printed("[android] showToast(再次点击退出游戏)"));
        Assert.False(Host.Quit);
        Host.Key(KeyCode.Escape);
        Assert.True(Host.Quit);
    }
}
