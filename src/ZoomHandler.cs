/*
 * Registers itself in CRegister and toggles a zoom lens. Zooming in shows the lens and scales the
 * lens's root to 1.25 times its starting scale, and zooming out hides it and restores that scale.
 * ZoomValue starts as the zoom camera's local z, and nothing here moves the camera.
 */
using UnityEngine;

public class ZoomHandler : MonoBehaviour
{
	public GameObject _ZoomLens;
	public Transform _ZoomCamera;
	public float mfZoomValue;
	private Vector3 ZoomCamPos;

	private Vector3 mvInitialScale;

	void Start()
	{
		mfZoomValue = _ZoomCamera.localPosition.z;
		ZoomCamPos = _ZoomCamera.localPosition;
		ZoomCamPos.Set(ZoomCamPos.x, ZoomCamPos.y, mfZoomValue);
		CRegister._ZoomHandler = this;
		// The scale is captured once, so repeated OnZoomIn calls give 1.25 times the initial scale
		// rather than compounding.
		mvInitialScale = _ZoomLens.transform.root.localScale;
	}

	public void OnZoomIn()
	{
		_ZoomLens.SetActive(true);
		_ZoomLens.transform.root.localScale = 1.25f * mvInitialScale;

	}

	public void OnZoomOut()
	{
		_ZoomLens.SetActive(false);
		_ZoomLens.transform.root.localScale = mvInitialScale;
	}

	public float ZoomValue
	{
		set	{ mfZoomValue = value; }
		get { return mfZoomValue; }
	}

}
