/*
 * Trap that hides the Role object on contact, sets the Animator bool IsEnterErrorWindow and plays
 * its sound. ShowLoseUI forwards to ButtomJudgement's lose screen.
 */
using UnityEngine;

public class ErrorWindow : MonoBehaviour {
    public Animator window;
    private AudioSource effect_music;
	// Use this for initialization
    void Awake()
    {
        effect_music = GetComponent<AudioSource>();
    }

	void OnTriggerEnter2D (Collider2D _other) {
        if (_other.tag == "Role")
        {
            _other.gameObject.SetActive(false);
            window.SetBool("IsEnterErrorWindow",true);
            MusicEffectManagement.EffectMusic_play(effect_music);
        }
	}

    void ShowLoseUI()
    {
        ButtomJudgement._instance.ShowLoseUI();
    }
}
