/*
 * Checks the level-select scene. It covers paging by the arrow buttons and by dragging, the lock
 * and star display built from saved prefs, and the energy charge on entering a level. It also
 * covers the unlock panels, the energy refill paths and the rose shop. Progress is seeded through
 * PlayerPrefs before the scene loads, because the entries read those keys when built. Paid items
 * are confirmed by sending OnPayCallBack "1" to the AndroidSDK object.
 */
using UnityEngine;
using Xunit;

/// <summary>Level select (scene 1).</summary>
public class LevelSelectTests : Play
{
    [Fact]
    public void Pages()
    {
        LevelSelect();
        Vector3 sky = Find("Sky1").transform.position;
        // One right click moves the scroll view to the second page, at a drag amount of about
        // 0.112. It also shows the left arrow and moves the sky layer.
        Send("Controller", "OnRightSliderClick");
        Assert.True(Active("Left"));
        Host.Wait(1);
        Assert.Equal(0.112f, Get<UIScrollView>("Levels").dragAmount.x, 2);
        Assert.True(Find("Sky1").transform.position.x > sky.x);
        Send("Levels/1", "OnDragStart");
        // A drag forward from 0.112 to 0.15 snaps on to the next page at 0.222, even though 0.112
        // is nearer. The direction of the drag picks the page.
        Get<UIScrollBar>("LevelBar").value = 0.15f;
        Send("Levels/1", "OnDragEnd");
        Host.Wait(1);
        Assert.Equal(0.222f, Get<UIScrollView>("Levels").dragAmount.x, 2);
        Send("Levels", "OnDragStart");
        // Dragging back to 0.1 from 0.222 snaps to the previous page, 0.112.
        Get<UIScrollBar>("LevelBar").value = 0.1f;
        Send("Levels", "OnDragEnd");
        Host.Wait(1);
        Assert.Equal(0.112f, Get<UIScrollView>("Levels").dragAmount.x, 2);
        Send("Controller", "OnLeftSliderClick");
        Assert.False(Active("Left"));
        Send("Controller", "OnMainMenuClick");
        Assert.Equal(0, Application.loadedLevel);
        NoErrors();
    }

    [Fact]
    public void EntriesShowLocksAndStars()
    {
        // Three levels are unlocked, with two and three stars on the first two levels.
        PlayerPrefs.SetInt("UnLockCount", 3);
        PlayerPrefs.SetInt("Level_1", 2);
        PlayerPrefs.SetInt("Level_2", 3);
        LevelSelect();
        Host.Frame();
        // Each entry shows the child named after its star count. Level 4 is past UnLockCount, so
        // it shows a lock whose collider is off.
        Assert.False(Active("Levels/1/Lock"));
        Assert.True(Active("Levels/1/2"));
        Assert.False(Active("Levels/1/3"));
        Assert.True(Active("Levels/2/3"));
        Assert.True(Active("Levels/4/Lock"));
        Assert.False(Get<BoxCollider>("Levels/4/Lock").enabled);
        // The star total is 2 + 3 = 5. It is shown and also saved under totalStartCount.
        Assert.Equal("5", Label("Stars"));
        Assert.Equal(5, Pref("totalStartCount"));
        NoErrors();
    }

    [Fact]
    public void PlayALevel()
    {
        LevelSelect();
        Send("Levels/1", "OnLoadGameClick");
        // Energy drops from 20 to 19 on the click itself. After the 0.8 s transition, scene 2
        // (level 1) is loaded without a second charge.
        Assert.Equal(19, Pref("EnergyCount"));
        Assert.True(Active("Levels/1/love(Clone)"));
        Assert.True(Active("mask_1"));
        Host.Wait(0.8f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(19, Pref("EnergyCount"));
        NoErrors();
    }

    [Fact]
    public void LockedLevel()
    {
        // With 34 levels unlocked, level 35 opens the star-gate panel. It reads 0/70 because no
        // stars are saved.
        PlayerPrefs.SetInt("UnLockCount", 34);
        LevelSelect();
        Send("Levels/35", "OnLoadGameClick");
        Assert.Equal("0/70", Label("70_unlock(Clone)/StarCount"));
        Send("70_unlock(Clone)", "Close");
        Host.Wait(0.4f);
        Assert.False(Active("70_unlock(Clone)"));
        Assert.False(Active("mask"));
        Send("Levels/35", "OnLoadGameClick");
        // Buying everything through the panel raises UnLockCount to 50 and removes the mask.
        Send("70_unlock(Clone)", "UnlcokAll");
        Click("payment(Clone)/SDK");
        Send("AndroidSDK", "OnPayCallBack", "1");
        Host.Wait(1);
        Assert.Equal(50, Pref("UnLockCount"));
        Assert.False(Active("mask"));
        NoErrors();
        Host.Reset(); // a new player, for the unlock panel of a single level
        PlayerPrefs.SetInt("EnergyCount", 20);
        PlayerPrefs.SetInt("FlowerCount", 10);
        LevelSelect();
        PlayerDate.pay = Payments.SDK;
        Send("Levels/2", "OnLoadGameClick");
        // Level 2 is next in line, so it offers a single unlock for 7 roses, and the other buttons
        // are hidden. Buying it takes 10 − 7 = 3 roses and sets UnLockCount to 2.
        Assert.Equal("7", Label("UnlockUI(Clone)/UnlockThis/Price"));
        Assert.True(Active("UnlockThis"));
        Assert.False(Active("Buttons"));
        Click("UnlockThis");
        Assert.Equal(2, Pref("UnLockCount"));
        Assert.Equal(3, Pref("FlowerCount"));
        Assert.False(Active("Levels/2/Lock"));
        Host.Wait(1);
        Assert.False(Active("mask"));
        // With payment fixed to SDK, UnlockAll pays directly without a chooser. The callback
        // unlocks up to level 50.
        Click("UnlockAll");
        Send("AndroidSDK", "OnPayCallBack", "1");
        Assert.Equal(50, Pref("UnLockCount"));
        Assert.False(Active("Levels/50/Lock"));
        NoErrors();
    }

    [Fact]
    public void Energy()
    {
        PlayerPrefs.SetInt("FlowerCount", 5);
        LevelSelect();
        Host.Frame();
        Assert.Equal("20", Label("Energy/Count"));
        // At full energy the click only shows a short notice, gone within 1.6 s.
        Send("Controller", "OnEnergyClick");
        Assert.True(Active("fullEnergy(Clone)"));
        Host.Wait(1.6f);
        Assert.False(Active("fullEnergy(Clone)"));
        PlayerDate._instance.ReduceEnergy(1);
        Host.Wait(1.1f);
        Assert.Equal("19", Label("Energy/Count"));
        // After one point is spent and about 1.1 s passes, the timer shows 2:58. A three-minute
        // refill minus 1.1 s is 2:58.9, so the seconds are floored.
        Assert.Equal("2:58", Label("Energy/Timer/Remain"));
        Assert.True(Active("Energy/Full"));
        Send("Controller", "OnEnergyClick");
        // Five roses buy a full refill: energy goes back to 20 and roses from 5 to 0.
        Click("energyUI(Clone)/FiveRoses");
        Assert.Equal(20, Pref("EnergyCount"));
        Assert.Equal(0, Pref("FlowerCount"));
        Click("energyUI(Clone)/Close");
        Host.Wait(0.4f);
        Assert.False(Active("energyUI(Clone)"));
        Assert.True(Active("Buttons"));
        PlayerDate.pay = Payments.SDK;
        PlayerDate._instance.ReduceEnergy(1);
        Send("Controller", "OnEnergyClick");
        // The limitless purchase swaps the count for the limitless marker.
        Click("energyUI(Clone)/Limitless");
        Send("AndroidSDK", "OnPayCallBack", "1");
        Assert.True(PlayerDate._instance.isLimitless);
        Assert.True(Active("Energy/Limitless"));
        Assert.False(Active("Energy/Count"));
        NoErrors();
    }

    [Fact]
    public void Roses()
    {
        LevelSelect();
        PlayerDate.pay = Payments.SDK;
        Send("Controller", "OnFlowerBarClick");
        Assert.Equal("0", Label("FlowerUI(Clone)/Roses"));
        Assert.True(Active("mask"));
        Send("FlowerUI(Clone)", "_200Flower");
        // The panel label updates as soon as the payment succeeds. The top bar follows a frame
        // later.
        Send("AndroidSDK", "OnPayCallBack", "1");
        Assert.Equal("200", Label("FlowerUI(Clone)/Roses"));
        Host.Frame();
        Assert.Equal("200", Label("Roses"));
        Send("FlowerUI(Clone)", "FlowerClose");
        Assert.False(Active("mask"));
        Assert.True(Get<TweenPosition>("FlowerUI(Clone)").enabled);
        NoErrors();
    }
}
