/*
 * These tests play the game through the helpers in Play: scenes are loaded, messages sent,
 * collider contacts simulated and time advanced. Each test then checks saved prefs, label text,
 * which objects are active and the printed log lines. The base constructor rebuilds the static
 * host state for every test instance. The assembly attribute turns off parallel runs, so tests
 * never share that state at the same time. Most tests end with NoErrors, which fails if any logged
 * line starts with "[error]".
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The game's rules and branches.</summary>
public class RuleTests : Play
{
    [Fact]
    public void EnergyRefills()
    {
        PlayerPrefs.SetInt("EnergyCount", 10);
        // The clock was saved 595 seconds ago. That is three 180-second refills with 55 seconds
        // over. Menu's 3.2-second wait inside LevelSelect adds to that before the first check.
        PlayerPrefs.SetString("MemoryTime", DateTime.Now.AddSeconds(-(180 + 2 * 180 + 55)).ToString());
        LevelSelect();
        // 10 stored plus three refills gives 13.
        Assert.Equal(13, PlayerDate._instance.GetEnergyCount);
        // After 58.2 seconds into the cycle, 116.7 more reach 174.9 of 180. This leaves about five
        // seconds on the timer.
        Host.Wait(120 - 3.3f);
        Assert.Matches("^0:0[4-6]$", Label("Energy/Timer/Remain"));
        // Six more seconds pass the 180 mark. Energy rises to 14, is saved, and the timer restarts
        // near 3:00.
        Host.Wait(6);
        Assert.Equal(14, PlayerDate._instance.GetEnergyCount);
        Assert.Equal(14, Pref("EnergyCount"));
        Assert.Matches("^(2:5[5-9]|3:00)$", Label("Energy/Timer/Remain"));
        // 14 plus 30 still reads 20, so adding energy stops at 20.
        PlayerDate._instance.PlusEnergy(30);
        Assert.Equal(20, PlayerDate._instance.GetEnergyCount);
        // Full for an hour, then spent: the refill clock starts at the spending.
        PlayerPrefs.SetString("MemoryTime", DateTime.Now.AddHours(-1).ToString());
        PlayerDate._instance.ReduceEnergy(5);
        // A pause and resume makes the game work out refills again. With the clock restarted at
        // the spending, none are due yet.
        Host.Pause(true);
        Host.Pause(false);
        Assert.Equal(15, PlayerDate._instance.GetEnergyCount);
        Host.Pause(true);
        // A day-old clock is far more than the five refills needed. Energy refills to the cap of
        // 20 and is saved.
        PlayerPrefs.SetString("MemoryTime", DateTime.Now.AddDays(-1).ToString());
        Host.Pause(false);
        Assert.Equal(20, PlayerDate._instance.GetEnergyCount);
        Assert.Equal(20, Pref("EnergyCount"));
        NoErrors();
    }

    [Fact]
    public void LevelEnd()
    {
        // Level 1 already holds 3 stars and five levels are open. Finishing it again with one rose
        // hidden must lower neither value.
        PlayerPrefs.SetInt("UnLockCount", 5);
        PlayerPrefs.SetInt("Level_1", 3);
        Level(1);
        Send("Rose1", "HideFlower");
        Send("Goal", "ShowSuccessUI");
        Assert.Equal(3, Pref("Level_1"));
        Assert.Equal(5, Pref("UnLockCount"));
        // Scene numbers are the level plus one, as Level sets targetScene, so scene 3 is level 2.
        Host.LoadScene("3");
        // With flower_count raised to 6, hiding the three roses (Rose1 twice) is expected to give
        // 2 stars.
        Find("Goal").GetComponent<SuccessEntrance>().flower_count = 6;
        foreach (string rose in new[] { "Rose1", "Rose2", "Rose3", "Rose1" }) Send(rose, "HideFlower");
        Send("Goal", "ShowSuccessUI");
        Assert.Equal(2, Pref("Level_2"));
        PlayerPrefs.SetInt("totalStartCount", 60);
        // Finishing level 34 opens level 35. The star total of 60 stays unchanged.
        Host.LoadScene("35");
        Send("Goal", "ShowSuccessUI");
        Assert.Equal(35, Pref("UnLockCount"));
        Assert.Equal(60, Pref("totalStartCount"));
        // Moving forward from this level brings up the gate for the next set. It shows 60 stars
        // out of 70 needed.
        Send("Goal", "OnForWardClick");
        Assert.Equal("60/70", Label("70_unlock(Clone)/StarCount"));
        PlayerPrefs.SetInt("UnLockCount", 50);
        // Level 50, the last open one, shows the final screen instead of the success screen. The
        // unlock count stays at 50.
        Host.LoadScene("51");
        Send("Goal", "ShowSuccessUI");
        Assert.True(Active("FinallyUI(Clone)"));
        Assert.False(Active("successUI(Clone)"));
        Assert.Equal(50, Pref("UnLockCount"));
        // In limit mode, after one frame the game is in scene 5.
        PlayerPrefs.SetString("IsLimit", "Yes");
        Host.LoadScene("4");
        Send("Goal", "ShowSuccessUI");
        Host.Frame();
        Assert.Equal(5, Application.loadedLevel);
        NoErrors();
    }

    [Fact]
    public void LevelChoice()
    {
        PlayerPrefs.SetInt("UnLockCount", 20);
        LevelSelect();
        // With 20 levels open, choosing level 12 saves page 2.
        Send("Levels/12", "OnLoadGameClick");
        Assert.Equal(2, Pref("PageIndex"));
        Host.Wait(0.8f);
        Host.LoadScene("1");
        Host.Frame();
        Assert.True(Active("Left"));
        // Level 30 is past the 20 unlocked. Only the single-unlock option shows.
        Send("Levels/30", "OnLoadGameClick");
        Assert.True(Active("UnlockUI(Clone)/Single"));
        Assert.False(Active("UnlockUI(Clone)/UnlockThis"));
        Click("UnlockUI(Clone)/Close");
        Assert.False(Active("mask"));
        // Once energy is spent, choosing an open level shows the energy window without the
        // FiveRoses choice, and the scene stays 1.
        PlayerDate._instance.ReduceEnergy(PlayerDate._instance.GetEnergyCount);
        Send("Levels/3", "OnLoadGameClick");
        Assert.True(Active("energyUI(Clone)"));
        Assert.False(Active("energyUI(Clone)/FiveRoses"));
        Assert.Equal(1, Application.loadedLevel);
        NoErrors();
    }

    [Fact]
    public void LeaveNeedsTwoEscapesWithinTwoSeconds()
    {
        Menu();
        Host.Key(KeyCode.Escape);
        // A gap of 2.1 seconds is longer than the two-second window. The second press shows a
        // toast again instead of quitting.
        Host.Wait(2.1f);
        Host.Key(KeyCode.Escape);
        Assert.False(Host.Quit);
        Assert.Equal(2, Host.Lines.FindAll(l => l.Contains("showToast")).Count);
    }

    [Fact]
    public void Circles()
    {
        Level(1);
        PlayerController hero = PlayerController._instance;
        Host.Trigger("Enter", "Circle2", "Player");
        // Circle2 sets the force to 300 while the hero is inside and 120 once he leaves.
        Assert.Equal(300, hero.froce);
        Host.Trigger("Exit", "Circle2", "Player");
        Assert.Equal(120, hero.froce);
        Host.Trigger("Stay", "Circle3", "Player");
        Assert.Equal(90.1f, Get<AccelerateSpeed>("Circle3").rotationSpeed, 2);
        Host.Trigger("Enter", "Circle4", "Player");
        Assert.True(Get<SpriteRenderer>("Player").color.a < 1);
        Host.Trigger("Exit", "Circle4", "Player");
        Assert.Equal(1, Get<SpriteRenderer>("Player").color.a);
        Host.Trigger("Enter", "HideCircle", "Player");
        Assert.False(Get<CircleCollider2D>("Circle5").enabled);
        Host.Trigger("Exit", "HideCircle", "Player");
        Host.Trigger("Enter", "Circle5", "Player");
        Assert.True(Find("Player").transform.localScale.x < 0);
        Host.Trigger("Exit", "Circle5", "Player");
        Assert.True(Find("Player").transform.localScale.x > 0);
        Host.Trigger("Enter", "TNT", "Player");
        Send("TNT", "Brust");
        Assert.True(hero.isJump && !hero.isStand);
        Assert.False(Get<CircleCollider2D>("TNT").enabled);
        Host.Trigger("Enter", "Convey", "Player");
        float x = Find("Player").transform.position.x;
        Host.Trigger("Stay", "Convey", "Player");
        // One Stay call moves the hero by 0.8 × 0.02 on x.
        Assert.Equal(x + 0.8f * 0.02f, Find("Player").transform.position.x, 3);
        Host.Trigger("Exit", "Convey", "Player");
        Assert.False(Get<Rigidbody2D>("Player").isKinematic);
        Host.Trigger("Enter", "StopJump", "Player");
        Host.Trigger("Enter", "Circle1", "Player");
        Host.Tap();
        Assert.True(hero.isStand);
        // 66 Stay calls on StopJump turn StopBox on.
        for (int i = 0; i < 66; i++) Host.Trigger("Stay", "StopJump", "Player");
        Assert.True(Get<BoxCollider2D>("StopBox").enabled);
        Host.Trigger("Exit", "StopJump", "Player");
        Host.Trigger("Enter", "Hole", "Player");
        Host.Trigger("Stay", "Hole", "Player");
        Host.Tap();
        Assert.False(hero.isJump);
        Host.Wait(1);
        Assert.True((Find("HoleOut").transform.position - Find("Player").transform.position).magnitude < 0.1f);
        Assert.Same(Find("BG").transform, Find("Player").transform.parent);
        Host.Trigger("Enter", "Rebound", "Player");
        Assert.True(Get<Rigidbody2D>("Player").velocity.magnitude > 0.5f);
        // If only Feet touches the Launcher, no error must be logged.
        Host.Trigger("Enter", "Launcher", "Feet");
        Host.Wait(3.6f);
        NoErrors();
        Host.Trigger("Enter", "Launcher", "Player");
        Host.Wait(3.6f);
        Assert.True(hero.isJump);
        Vector2 launched = Get<Rigidbody2D>("Player").velocity;
        Host.Frame();
        // After the launch, one more frame must barely change the velocity.
        Assert.True((Get<Rigidbody2D>("Player").velocity - launched).magnitude < 1, "one push only");
        NoErrors();
    }

    [Fact]
    public void Traps()
    {
        foreach (string trap in new[] { "Trap", "Thrower/Stone", "Bat", "Drop", "ErrorWindow", "Floor" })
        {
            // The loop reuses one test instance. The static time scale is set back to 1 before
            // each trap.
            Time.timeScale = 1;
            Level(1);
            if (trap == "Thrower/Stone") Send("Thrower", "ThrowAndRest");
            // Bat and Drop are set off by the feet, the rest by the player.
            Host.Trigger("Enter", trap, trap == "Bat" || trap == "Drop" ? "Feet" : "Player");
            if (trap == "Bat")
            {
                Host.Wait(1);
                Assert.True(Find("BatBody").transform.localPosition.x < 0);
                Host.Trigger("Enter", "BatBody", "Player");
            }
            if (trap == "Drop") Host.Trigger("Enter", "AirCon", "Player");
            // These two traps hide the player. The lose screen then comes from sending ShowLoseUI
            // directly.
            if (trap == "ErrorWindow" || trap == "Floor")
            {
                Assert.False(Active("Player"));
                Send(trap, "ShowLoseUI");
            }
            Assert.True(Active("loseUI(Clone)"), trap);
            NoErrors();
        }
    }
}
