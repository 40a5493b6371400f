/*
 * Resizes and shifts this object to follow how far a referenced building was rescaled just after
 * startup. Awake records the building's scale, and a delayed call compares it with the building's
 * later scale.
 */
using UnityEngine;

public class AdjustAccordingBuilding : MonoBehaviour
{
	public Transform _BuildingTransform;

	private Vector3 mvInitialScale;
	private float xRatio;
	private float yRatio;
	private float xShift;

	public int _Sign =1;
	// Use this for initialization
	void Awake ()
	{
		mvInitialScale = _BuildingTransform.localScale;
		// The 0.02 s delay lets other startup code rescale the building first, and the ratio is
		// then measured against the scale captured just above.
		Invoke("CallNexTFrame",0.02f);
	}

	void CallNexTFrame()
	{
		xRatio = _BuildingTransform.localScale.x / mvInitialScale.x;
		yRatio = _BuildingTransform.localScale.y / mvInitialScale.y;

		transform.localScale = new Vector3(transform.localScale.x*xRatio , transform.localScale.y*yRatio , transform.localScale.z);

		// The shift is a quarter of the width growth. For example, a building x scale going from 2
		// to 3 gives 0.25, which is applied left or right according to _Sign.
		xShift = (_BuildingTransform.localScale.x - mvInitialScale.x ) / 4.0f;
		transform.localPosition= new Vector3(transform.localPosition.x + _Sign * xShift , transform.localPosition.y , transform.localPosition.z); 
	}
	
}
