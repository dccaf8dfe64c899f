/*
 * A collectible flower. Contact with "Role" or "convey_collider" sets the Animator's IsGetFlower
 * flag. HideFlower then adds one saved flower, counts it for SuccessEntrance, plays the sound and
 * fades the sprite to alpha 0.
 */
using UnityEngine;

public class Rose : MonoBehaviour {

    #region 通过接触获取经验
    private Animator flower_animator;
    private AudioSource flower_music;
    private SpriteRenderer flower;
    void Awake() {
        flower_animator = GetComponent<Animator>();
        flower_music = GetComponent<AudioSource>();
        flower = GetComponent<SpriteRenderer>();
    }

    void OnTriggerEnter2D(Collider2D _object) {

            if (_object.tag == "Role" || _object.tag == "convey_collider") {
                flower_animator.SetBool("IsGetFlower", true);
            }
    }

    /// <summary>
    /// Sets the flag again each physics step, so a body already overlapping still collects the
    /// flower.
    /// </summary>
    void OnTriggerStay2D(Collider2D _object) {
            if (_object.tag == "Role" || _object.tag == "convey_collider") {
                    flower_animator.SetBool("IsGetFlower", true);
            }
    }

    void HideFlower() {
        PlayerDate._instance.PlusFlowerCount(1);
        SuccessEntrance._instance.getFlower++;
        MusicEffectManagement.EffectMusic_play(flower_music);
        Color color1 = flower.color;
        // Only alpha changes; the object and its collider stay in the scene.
        flower.color = new Color(color1.r,color1.g,color1.b,0);
    }
    #endregion
}
