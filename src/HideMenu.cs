/*
 * Shows itself and hides the Menu-tagged object only when PlayerPrefs "IsLimit" is "Yes";
 * otherwise it deactivates itself. The return button resets the time scale to 1 before loading
 * scene 0.
 */
using UnityEngine;

public class HideMenu : MonoBehaviour {
    void Start()
    {
        if (PlayerPrefs.GetString("IsLimit") == "Yes")
        {
            GameObject.FindGameObjectWithTag("Menu").SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);

        }
    }

    public void OnReturnHomeClick(){
        Time.timeScale = 1;
        Application.LoadLevel(0);
        
    }
}
