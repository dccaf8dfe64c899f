using UnityEngine;

/// <summary>
/// The loading scene goes on to the scene chosen before it was loaded.
/// </summary>
public class LoadingScene : MonoBehaviour
{
    void Start()
    {
        Application.LoadLevel(PlayerDate.targetScene);
    }
}
