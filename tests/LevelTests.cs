/*
 * Checks play inside a level scene. It covers the skin applied at start, the camera, riding and
 * leaving a circle, traps and the lose screen, and roses and stars. It also covers reaching the
 * goal and the success screen, pausing, and the share prompt on level 6. Collisions are simulated
 * with Host.Trigger between named objects. Animation-event methods such as HideFlower and
 * ShowSuccessUI are sent by hand, because the tests do not wait for the clips that would call
 * them.
 */
using UnityEngine;
using Xunit;

/// <summary>A level (scenes 2..51).</summary>
public class LevelTests : Play
{
    [Fact]
    public void LevelStart()
    {
        PlayerPrefs.SetInt("skinIndex", 2);
        Level(1);
        // Skin index 2 selects the window animator from the skin resources.
        Assert.Same(Resources.Load("skinFile/niaoshu_window"), Get<Animator>("Window").runtimeAnimatorController);
        Assert.True(Printed("[audio] gameMusic"));
        Assert.Equal("1", Label("LevelNumber"));
        Host.Wait(0.2f);
        Vector3 hero = Find("Player").transform.position;
        // After 0.2 s the camera has caught up to the player's height.
        Assert.Equal(hero.y, Find("MainCamera").transform.position.y, 3);
        // Each call toggles the camera between 3.5 and 4.3.
        Send("MainCamera", "changeCameraSize");
        Assert.Equal(3.5f, Get<Camera>("MainCamera").orthographicSize);
        Send("MainCamera", "changeCameraSize");
        Assert.Equal(4.3f, Get<Camera>("MainCamera").orthographicSize);
        Camera viewport = Get<Camera>("ViewportCamera");
        Assert.NotEqual(new Rect(0, 0, 1, 1), viewport.rect);
        // The viewport camera's size scales with its rect height: a height of 0.4 gives a size of
        // 2.
        Assert.Equal(5 * viewport.rect.height, viewport.orthographicSize, 3);
        NoErrors();
    }

    [Fact]
    public void Jump()
    {
        Level(1);
        Host.Wait(0.2f);
        // Entering a circle parents the player to it. The circle then carries the player round at
        // radius 1.2, with up pointing away from the centre.
        Host.Trigger("Enter", "Circle1", "Player");
        Transform hero = Find("Player").transform;
        Assert.Same(Find("Circle1").transform, hero.parent);
        Vector3 before = hero.position;
        Host.Wait(1);
        Assert.Equal(1.2f, hero.position.magnitude, 2);
        Assert.True((hero.position - before).magnitude > 1, "carried round by the circle");
        Assert.Equal(1, Vector3.Dot(hero.up, hero.position.normalized), 3);
        Vector3 up = hero.up;
        // A tap detaches the player to BG and hands it to physics. The launch speed is 120 × 0.02
        // = 2.4 along the old up direction; for up.x = 0.5 the x velocity is 1.2.
        Host.Tap();
        Rigidbody2D body = hero.GetComponent<Rigidbody2D>();
        Assert.Same(Find("BG").transform, hero.parent);
        Assert.False(body.isKinematic);
        Assert.True(PlayerController._instance.isJump);
        Assert.Equal(120 * 0.02f * up.x, body.velocity.x, 2);
        NoErrors();
    }

    [Fact]
    public void Traps()
    {
        Level(1);
        // The death count is set in both the pref and the static field, so a death here is handled
        // as the third.
        PlayerPrefs.SetInt("dieCount", 2);
        PlayerDate.dieCount = 2;
        Host.Trigger("Enter", "Circle1", "Player");
        // Hitting a gear freezes time and opens the lose screen, printing showAds(1, 2). Taps no
        // longer move the player.
        Host.Trigger("Enter", "Gear", "Player");
        Assert.True(PlayerController._instance.isBlood);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("loseUI(Clone)"));
        Assert.True(Active("mask"));
        Assert.True(Printed("[android] showAds(1, 2)"));
        Transform hero = Find("Player").transform;
        Vector3 stuck = hero.position;
        Host.Tap();
        Assert.Equal(stuck, hero.position);
        Host.Wait(1);
        // Replay reloads scene 2 once the 1.1 s heart animation ends. It restores the time scale
        // and leaves energy at 19.
        Send("loseUI(Clone)/Replay", "CreateLove");
        Assert.True(Active("loseUI(Clone)/Replay/love_1(Clone)"));
        Host.Wait(1.1f);
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(19, Pref("EnergyCount"));
        Assert.Equal(1, Time.timeScale);
        NoErrors();
    }

    [Fact]
    public void Roses()
    {
        Level(1);
        Host.Trigger("Enter", "Rose1", "Player");
        Assert.True(Get<Animator>("Rose1").GetBool("IsGetFlower"));
        // Collecting the first of three roses adds one rose and hides its sprite. It fills a third
        // of the star bar and swaps Black1 for Black2.
        Send("Rose1", "HideFlower");
        Assert.Equal(1, Pref("FlowerCount"));
        Assert.Equal(0, Get<SpriteRenderer>("Rose1").color.a);
        Assert.Equal(1 / 3f, Get<UISprite>("StarBar").fillAmount, 3);
        Assert.False(Active("Black1"));
        Assert.True(Active("Black2"));
        NoErrors();
    }

    [Fact]
    public void Goal()
    {
        Level(1);
        // Both roses are collected before the goal, so the level saves two stars and unlocks level
        // 2.
        Send("Rose1", "HideFlower");
        Send("Rose2", "HideFlower");
        Host.Trigger("Enter", "Goal", "Player");
        Assert.False(Active("Player"));
        Assert.True(Get<Animator>("Goal").GetBool("IsSuccess"));
        Send("Goal", "ShowSuccessUI");
        Assert.Equal(2, Pref("UnLockCount"));
        Assert.Equal(2, Pref("Level_1"));
        // The clock reads minutes:seconds without padding, and no time has passed.
        Assert.Equal("0:0", Label("successUI(Clone)/Time"));
        Send("successUI(Clone)", "OnFinishTween");
        Host.Wait(2);
        // Two of three stars fill about 0.66 of the bar.
        Assert.Equal(0.66f, Get<UISprite>("successUI(Clone)/Star").fillAmount, 2);
        Send("successUI(Clone)", "OnForwardClick");
        Host.Frame();
        Assert.Equal(3, Application.loadedLevel);
        Host.Frame();
        Send("Goal", "ShowSuccessUI");
        // Return on the success screen replays the current scene and keeps energy at 19.
        Send("successUI(Clone)", "OnReturnClick");
        Host.Frame();
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(19, Pref("EnergyCount"));
        Send("Goal", "OnMenuClick");
        Assert.Equal(1, Application.loadedLevel);
        NoErrors();
    }

    [Fact]
    public void Pause()
    {
        Level(1);
        Send("Goal", "OnPauseClick");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("mask"));
        Assert.True(Get<TweenScale>("Btn1").enabled);
        // ButtonWaitTime blocks the pause button for about a second.
        Send("PauseButton", "ButtonWaitTime");
        Assert.False(Get<BoxCollider>("PauseButton").enabled);
        Host.Wait(1.1f);
        Assert.True(Get<BoxCollider>("PauseButton").enabled);
        Send("Goal", "OnContinuteClick");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("mask"));
        Send("Goal", "OnReturnGameClick");
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(19, Pref("EnergyCount"));
        // With energy at 0, restarting opens the energy panel instead of reloading.
        PlayerDate._instance.ReduceEnergy(19);
        Send("Goal", "OnReturnGameClick");
        Assert.True(Get<TweenPosition>("energyUI(Clone)").enabled);
        Click("energyUI(Clone)/Close");
        NoErrors();
    }

    [Fact]
    public void ShareLevels()
    {
        // Reaching level 6 pauses the game behind a share prompt. The prompt shows one of two
        // pictures.
        Level(6);
        Assert.True(Active("Share(Clone)"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("Share(Clone)/6(Clone)") || Active("Share(Clone)/1(Clone)"));
        // WeChat shares with target 2 and QQ with target 0. Closing resumes time and drops the
        // mask.
        Click("Share(Clone)/WeChat");
        Assert.True(Printed("[android] shareTo(2,"));
        Click("Share(Clone)/QQ");
        Assert.True(Printed("[android] shareTo(0,"));
        Click("Share(Clone)/Close");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("mask"));
        NoErrors();
    }
}
