using UnityEngine;

// This script will allow you to specify the local area of the screen that a camera will draw into.
// Keep in mind that this is achieved by changing the size of the orthographic projection.

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Falls back to Camera.main in Start, so LateUpdate needs a main camera when no source camera
	/// is assigned.
	/// </summary>
	public Camera   sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float    fullSize = 1f;
	
	private Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	// Update the dimensions every frame in order to be able to animate them
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Builds the camera rect in 0..1 viewport units; screen y grows upward, so br.y is the
			// bottom edge. Example: on a 1000x800 screen, tl (100,600) and br (500,200) give x
			// 0.1, y 0.25, w 0.4, h 0.5.
			Rect xy = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// Scaling the orthographic size by the rect height keeps world units per pixel the
			// same as a fullSize camera.
			float orthoSize = fullSize * xy.height;

			if (xy != mCam.rect)
			{
				mCam.rect = xy;
			}

			if (mCam.orthographicSize != orthoSize)
			{
				mCam.orthographicSize = orthoSize;
			}
		}
	}
}
