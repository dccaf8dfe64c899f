using UnityEngine;

/// <summary>
/// Sound effects obey the effects switch: PlayerPrefs EffectMusic 0 is on, 1 is off.
/// </summary>
public class MusicEffectManagement
{
    public static void EffectMusic_play(AudioSource effect_music)
    {
        if (PlayerPrefs.GetInt("EffectMusic") == 0)
        {
            effect_music.Play();
        }
    }
}
