using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A language button: 0 simplified Chinese, 1 traditional Chinese, 2 English.
/// </summary>
public class LanguageChoice : MonoBehaviour
{
    public static List<IObserver> observers = new List<IObserver>();
    public int languageIndex;

    void OnClick()
    {
        PlayerPrefs.SetInt("languageIndex", languageIndex);
        // A copy, since an observer that gets disabled removes itself from the list.
        foreach (IObserver observer in observers.ToArray())
        {
            observer.SelectLanguage(languageIndex);
        }
    }
}
