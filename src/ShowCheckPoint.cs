/*
 * Shows the loaded scene index minus one in this label when enabled.
 */
using UnityEngine;

public class ShowCheckPoint : MonoBehaviour {


    void OnEnable()
    {
        GetComponent<UILabel>().text=(Application.loadedLevel - 1).ToString();
    }
	
}
