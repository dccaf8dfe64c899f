/*
 * Camera follow that copies the player's x and y each frame, clamped to the bounds, while keeping
 * its own z. changeCameraSize toggles the orthographic size between 3.5 and 4.3.
 */
using UnityEngine;

public class FllowPlayer : MonoBehaviour
{
    public Transform player;
    private Vector3 pos;
    private Camera mainCamera;
    public float minX = -15f;
    public float maxX = 17f;
    public float minY = -8f;
    public float maxY = 7.8f;
    private bool isChangeCameraSize;
    void Awake()
    {
        mainCamera = GetComponent<Camera>();
    }
    void Update()
    {
        pos = transform.position;
        pos.x = player.position.x;
        pos.y = player.position.y;
        // For example, a player at y = 10 puts the camera at 7.8, the top bound.
        pos.y = Mathf.Clamp(pos.y, minY, maxY);
        pos.x = Mathf.Clamp(pos.x, minX, maxX);
        transform.position = pos;
    }

    public void changeCameraSize() {
        if (!isChangeCameraSize)
        {
            mainCamera.orthographicSize = 3.5f;
        }
        else {
            mainCamera.orthographicSize = 4.3f;
        }
        isChangeCameraSize = !isChangeCameraSize;
    }
}
