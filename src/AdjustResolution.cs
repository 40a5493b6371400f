/*
 * Keeps the y scale and sets x to y times width/height. For example, y 10 on a 1920x1080 screen
 * gives x of about 17.8.
 */
using UnityEngine;

public class AdjustResolution : MonoBehaviour
{
	private Vector3 mScale;
	// Use this for initialization
	void Awake ()
	{
		mScale.y = transform.localScale.y;
		mScale.x = transform.localScale.x;

		mScale.x = mScale.y * ( (float) Screen.width / Screen.height );

		transform.localScale = mScale;
	}
}
