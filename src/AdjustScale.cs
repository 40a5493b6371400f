/*
 * Widens this object along x by the same factor that the referenced building's x scale changed by
 * in the 0.02 s after Awake, leaving y and z as they were.
 */
using UnityEngine;

public class AdjustScale : MonoBehaviour
{
	public Transform _Building;
	private Vector3  _BuildingInitialScale;
	// Use this for initialization
	void Awake ()
	{
		_BuildingInitialScale = _Building.localScale;
		Invoke("ResizeRope", 0.02f);
	}

	void ResizeRope()
	{
		// For example, a building x scale going from 1 to 1.5 gives a ratio of 1.5.
		float ScaleRatio = _Building.localScale.x / _BuildingInitialScale.x;

		transform.localScale = new Vector3(transform.localScale.x * ScaleRatio , transform.localScale.y ,
		                                   transform.localScale.z);
	}
}
