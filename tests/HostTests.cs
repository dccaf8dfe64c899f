/*
 * Drives the menu and levels through the platform-callback entry points and checks what the game
 * does in reply. These are the configuration defaults, the payment routes, the ad mask, music
 * across scene loads, and how the SDK answers are parsed. Each test loads a scene with a helper
 * from the base class. It then sends messages to named objects and checks the printed host lines,
 * the player prefs and the active objects. Lines printed by the host persist across steps, so some
 * steps clear them first. That way a later Printed check sees only what followed.
 */
using UnityEngine;
using Xunit;

/// <summary>What goes through the host and its services, and the answers it rests on.</summary>
public class HostTests : Play
{
    /// <summary>
    /// With no SDK answer, the configuration keeps these defaults. Ads, video ads, sharing and
    /// exchange are on, payment is BOTH, and both pop-up limits are 3.
    /// </summary>
    [Fact]
    public void GameConfig()
    {
        Menu();
        Assert.True(Printed("[android] initGameConfig()"));
        PlayerDate data = PlayerDate._instance;
        Assert.True(data.isShowAD);
        Assert.True(data.isShowVideoAd);
        Assert.Equal(Payments.BOTH, PlayerDate.pay);
        Assert.True(data.isShowShare);
        Assert.Equal(3, data.Max_dieCount);
        Assert.True(data.isExchange);
        Assert.Equal(3, data.Max_secondCount);
        NoErrors();
    }

    [Fact]
    public void Payment()
    {
        Menu();
        Send("Background", "OnShopClick");
        // With a single payment route, a shop item goes straight to pay without a chooser. SMS
        // records PayMean 1 and SDK records 2. No callback arrives, so the fail popup shows the
        // next frame.
        foreach (Payments method in new[] { Payments.SMS, Payments.SDK })
        {
            PlayerDate.pay = method;
            Send("Shop", "_20Flower");
            Assert.True(Printed("[android] pay(1, 0, 0)"));
            Assert.Equal(method == Payments.SMS ? 1 : 2, PlayerDate.PayMean);
            Host.Lines.Clear();
            Host.Frame();
            Assert.True(Active("payFail_1(Clone)"));
            // Waits out the fail popup before the next route is tried.
            Host.Wait(1.6f);
        }
        // With BOTH, the chooser panel opens. Picking a button sets PayMean and closes the panel.
        PlayerDate.pay = Payments.BOTH;
        Send("Shop", "_20Flower");
        Click("payment(Clone)/SMS");
        Assert.Equal(1, PlayerDate.PayMean);
        Host.Frame();
        Assert.True(Active("payFail_1(Clone)"));
        Assert.False(Active("payment(Clone)"));
        Send("Shop", "_200Flower");
        Click("payment(Clone)/SDK");
        // Callback "1" is a success. It credits 200 roses and logs the analytics line.
        Send("AndroidSDK", "OnPayCallBack", "1");
        Assert.Equal(2, PlayerDate.PayMean);
        Assert.Equal(200, Pref("FlowerCount"));
        Assert.True(Printed("[analytics] paymentSuccess") && Printed(" 003 400 CNY 2"));
        Assert.False(Active("payment(Clone)"));
        Send("Shop", "_20Flower");
        // Close dismisses the chooser without paying.
        Click("payment(Clone)/Close");
        Assert.False(Active("payment(Clone)"));
        NoErrors();
    }

    [Fact]
    public void Ads()
    {
        // Only the second return to the start screen in this sequence shows the interstitial,
        // printed as showAds(1, 1). Its mask appears a frame later and is gone within 0.04 s.
        LevelSelect();
        Send("Controller", "OnMainMenuClick");
        Send("Background", "OnStartGameClick");
        Send("Controller", "OnMainMenuClick");
        Send("Background", "OnStartGameClick");
        Assert.True(Printed("[android] showAds(1, 1)"));
        Host.Frame();
        Assert.True(Active("mask_ad(Clone)"));
        Host.Wait(0.04f);
        Assert.False(Active("mask_ad(Clone)"));
        NoErrors();
    }

    [Fact]
    public void BackgroundMusic()
    {
        Level(1);
        AudioSource music = BG_music._instance.GetComponent<AudioSource>();
        Assert.Equal("gameMusic", music.clip.name);
        // Level select switches the clip back to the theme.
        Host.LoadScene("1");
        Assert.Equal("theme", music.clip.name);
        Host.LoadScene("2");
        // Clears the lines so the next check covers only the move from level 2 to level 3. The
        // game music is not restarted there.
        Host.Lines.Clear();
        Host.LoadScene("3");
        Assert.False(Printed("[audio] gameMusic"));
        NoErrors();
    }

    [Fact]
    public void HostAnswers()
    {
        Menu();
        PlayerDate data = PlayerDate._instance;
        // A null init answer leaves every flag unchanged.
        Send("AndroidSDK", "OnInitCallback", null);
        Assert.True(data.isShowAD);
        // The parse checks each field on its own terms. "False" and "TRUE" are read regardless of
        // case. The unknown payMethod "card" keeps BOTH, and "no" keeps sharing on. The two counts
        // are taken as numbers, 5 and 7.
        Send("AndroidSDK", "OnInitCallback", "{\"canShowAd\":\"False\",\"canShowVideoAd\":\"TRUE\",\"payMethod\":\"card\",\"canShare\":\"no\",\"deadCountPopAd\":\"5\",\"showExchange\":\"x\",\"SecondCountPopAd\":\"7\"}");
        Assert.False(data.isShowAD);
        Assert.True(data.isShowVideoAd);
        Assert.Equal(Payments.BOTH, PlayerDate.pay);
        Assert.True(data.isShowShare);
        Assert.Equal(5, data.Max_dieCount);
        Assert.Equal(7, data.Max_secondCount);
        string result = null;
        // The pay callback passed in receives "1" on success. A later answer "2" reaches the same
        // callback as "-1".
        AndroidSDK._instance.Pay(1, 1, 0, r => result = r, 0);
        Host.Frame();
        Send("AndroidSDK", "OnPayCallBack", "1");
        Assert.Equal("1", result);
        Send("AndroidSDK", "OnPayCallBack", "2");
        Assert.Equal("-1", result);
        // Two code-1 ad answers are followed by code 0. After that the mask is active, and a
        // second code 0 removes it.
        Send("AndroidSDK", "OnAdCallBack", "{\"code\":\"1\"}");
        Send("AndroidSDK", "OnAdCallBack", "{\"code\":\"1\"}");
        Send("AndroidSDK", "OnAdCallBack", "{\"code\":\"0\"}");
        Assert.True(Active("mask_ad(Clone)"));
        Send("AndroidSDK", "OnAdCallBack", "{\"code\":\"0\"}");
        Assert.False(Active("mask_ad(Clone)"));
        NoErrors();
    }
}
