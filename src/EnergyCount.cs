/*
 * Energy widget that refreshes the energy and refill-timer labels through SecondUIController every
 * frame. It shows or hides the timer parts depending on whether energy is full. When limitless
 * energy is saved, Awake disables the click collider, hides the first four children and shows the
 * fifth instead.
 */
using UnityEngine;

public class EnergyCount : MonoBehaviour {
    public static EnergyCount _instance;
    private UILabel energy_label;
    private UILabel remain_label;
    void Awake()
    {
        // _instance is set in Awake, but the labels are only looked up in Start.
        _instance = this;
        UpdateLimitness();
    }
    void Start() 
    {
        remain_label = transform.GetChild(1).GetChild(0).GetComponent<UILabel>();
        energy_label = transform.GetChild(0).GetComponent<UILabel>();
    }

    // Update is called once per frame
    void Update () 
    {
        SecondUIController.UpdateTimer(remain_label);
        SecondUIController.UpdateEnergy(energy_label);
        // At full energy the timer child is hidden and the sprite made transparent. They reappear
        // only at exactly 19, so the switch happens on those two counts alone.
        if (PlayerDate._instance.GetEnergyCount == PlayerDate.MAX_ENERGY_COUNT && !PlayerDate._instance.isLimitless)
        {
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(1).GetComponent<UISprite>().color = new Color(255, 255, 255, 0);
        } 
        else if (PlayerDate._instance.GetEnergyCount == 19 && !PlayerDate._instance.isLimitless)
        {
            // The timer child returns only in scene 1.
            if (Application.loadedLevel == 1)
            {
                transform.GetChild(2).gameObject.SetActive(true);
            }
            transform.GetChild(1).GetComponent<UISprite>().color = new Color(255, 255, 255, 255);
        }

  	}

    public void UpdateLimitness() {
        if (PlayerPrefs.GetInt("limitlessEnergy") == 1)
        {
            GetComponent<BoxCollider>().enabled = false;
            for (int i = 0; i < 4; i++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
            transform.GetChild(4).gameObject.SetActive(true);
        }
    }
}
