/*
 * Language switcher that shows at most one child. It registers in LanguageChoice.observers while
 * enabled and applies the saved languageIndex on each enable.
 */
using UnityEngine;

public class InDirectChange : MonoBehaviour, IObserver
{
    public IObserver _inDirectChange;
    private void OnEnable()
    {
        _inDirectChange = this;
        LanguageChoice.observers.Add(_inDirectChange);
        this.SelectLanguage(PlayerPrefs.GetInt("languageIndex"));

    }
    public void SelectLanguage(int languageIndex)
    {
        for (int i = 0; i < transform.childCount; i++) 
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        // Index 0 hides every child, and index n shows child n-1; for example, 2 shows the second
        // child.
        if (languageIndex > 0)
        {
            transform.GetChild(languageIndex - 1).gameObject.SetActive(true);
        }
    }
    private void OnDisable()
    {
        LanguageChoice.observers.Remove(this);
    }

}
