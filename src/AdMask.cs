/*
 * Add_mask puts the mask_ad prefab under the UI_root object, and each such mask destroys itself on
 * the first frame the shared ad_count is zero.
 */
using UnityEngine;

public class AdMask : MonoBehaviour {
	public static int ad_count=0;
	
	void OnEnable()
	{
	}
	
	void Update()
	{
		if (ad_count == 0) {
			DestroyImmediate (this.gameObject);	
		}
	}
	
	/// <summary>
	/// Add the UIPrefab
	/// </summary>
	public static void Add_mask()
	{
		GameObject res = Resources.Load<GameObject>("mask_ad");
		GameObject temp = GameObject.FindGameObjectWithTag("UI_root");
		NGUITools.AddChild(temp,res);
	}
}
