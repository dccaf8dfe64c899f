/*
 * Swaps an NGUI sprite to the atlas for the chosen language, using the GameObject's name as the
 * sprite name in the translated atlas. In scene 0 it registers in LanguageChoice.observers while
 * enabled. It also remembers the scene's original atlas and sprite, so languages with no
 * translated atlas restore them. Every enable applies the saved PlayerPrefs "languageIndex".
 */
using UnityEngine;

public class DirectChange : MonoBehaviour, IObserver {
    public bool isSnap = false;
    public IObserver _directChange;
    private UIAtlas simpleAtlas;
    private string simpleSpriteName;
    public bool isSameChinese;
    
    private void OnEnable()
    {
        if (Application.loadedLevel == 0)
        {
            UISprite sprite = GetComponent<UISprite>();
            // Only the first enable sees the scene's own sprite; later ones may show a translation.
            if (simpleSpriteName == null)
            {
                simpleSpriteName = sprite.spriteName;
                simpleAtlas = sprite.atlas;
            }
            _directChange = this;
            LanguageChoice.observers.Add(_directChange);
        }
        this.SelectLanguage(PlayerPrefs.GetInt("languageIndex"));
    }
    public void SelectLanguage(int  languageIndex) { 
        string spriteName=gameObject.name;
        UISprite sprite = GetComponent<UISprite>();
        UIAtlas atlas=null;
        // isSameChinese sends language 1 to the restore branch, so index 1 with the flag set keeps
        // the original sprite.
        if (languageIndex == 1 && !isSameChinese)
        {
            atlas = Resources.Load<UIAtlas>("language_Trad/Trad");
        }
        else if(languageIndex==2)
        {
            
            atlas = Resources.Load<UIAtlas>("language_Eng/Eng");
        }
        else {
            // The original sprite is only stored in scene 0. Outside that scene, this branch
            // leaves the sprite as it is apart from the pixel-perfect resize.
            if (Application.loadedLevel == 0) {
                sprite.atlas = simpleAtlas;
                sprite.spriteName = simpleSpriteName;
            }
            if (isSnap) {
                sprite.MakePixelPerfect();
            }

            return;
        }
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        if (isSnap) {
            sprite.MakePixelPerfect();
        }
        
     
    }
    /// <summary>
    /// Removal matches the scene-0-only registration in OnEnable.
    /// </summary>
    private void OnDisable() {
        if (Application.loadedLevel == 0)
        {
            LanguageChoice.observers.Remove(this);
        }
    }

}
