using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh through the example's scenes, as the host does.</summary>
public abstract class Play
{
    protected Play()
    {
        Host.Output = TextWriter.Null;
        Host.Reset();
        UIController.isPlayLoading = false;
        BG_music.index_clip = 0;
        AdMask.ad_count = 0;
        SetScroll.isSelfMove = false;
        PlayerDate.pay = Payments.SDK;
        LanguageChoice.observers.Clear();
        AndroidActivity.config = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "config.json"));
        PlayerPrefs.SetInt("EnergyCount", 20);
        PlayerPrefs.SetInt("FlowerCount", 0);
        Scenes.Register();
    }

    /// <summary>The menu after its loading screen, with the comic already seen once.</summary>
    protected void Menu()
    {
        PlayerPrefs.SetInt("comics", 1);
        Host.LoadScene("0");
        Host.Wait(3.2f);
    }

    /// <summary>A level from the menu, as the loading scene reaches it; the hero shown.</summary>
    protected void Level(int level, string mode = "No")
    {
        Menu();
        PlayerPrefs.SetString("IsLimit", mode);
        PlayerDate.targetScene = level + 1;
        Host.LoadScene("LoadingScene");
        Host.Frame();
        Host.Send("Window", "showPlayer");
    }

    /// <summary>Level select, reached from the menu in story mode.</summary>
    protected void LevelSelect()
    {
        Menu();
        Send("Background", "OnStartGameClick");
        Host.Frame();
    }

    protected static void Send(string path, string method, object arg = null) { Host.Send(path, method, arg); }
    protected static void Click(string path) { Host.Click(path); }
    protected static bool Active(string path)
    {
        try { return Host.Find(path).activeInHierarchy; }
        catch (System.ArgumentException) { return false; }
    }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    protected static GameObject Find(string path) { return Host.Find(path); }
    protected static T Get<T>(string path) { return Host.Find(path).GetComponent<T>(); }
    protected static string Label(string path) { return Get<UILabel>(path).text; }
    protected static bool Printed(string text) { return Host.Lines.Any(l => l.Contains(text)); }
    protected static void NoErrors() { Assert.DoesNotContain(Host.Lines, l => l.StartsWith("[error]")); }
}
