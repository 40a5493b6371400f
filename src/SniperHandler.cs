/*
 * Moves a scope transform along with this object's x and y movement, scaled down by how far each
 * lies from a camera along z. The ratio is computed 0.02 s after Awake, and LateUpdate does
 * nothing until then.
 */
using UnityEngine;

public class SniperHandler : MonoBehaviour
{
	private Transform mTransform;
	public Transform _TScope;
	public Transform _TCamera;
	public float SniperToScopedisRatio;
	public Vector3 SniperShift;
	private Vector3 SniperInitialPos;
	private Vector3 mvScopePos;
	// Use this for initialization
	void Awake () 
	{
		mTransform = transform;
		SniperInitialPos = mTransform.position;
		SniperToScopedisRatio = 0;
		Invoke("CalculateZRatio", 0.02f);
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		// The ratio stays 0 until CalculateZRatio runs, and this early return also avoids dividing
		// by zero.
		if(SniperToScopedisRatio == 0)
			return;
		SniperShift = mTransform.position - SniperInitialPos;
		// For example, with the sniper 10 units and the scope 2 units from the camera, the ratio
		// is 5, so a 1-unit sniper move shifts the scope by 0.2.
		mvScopePos.Set(mvScopePos.x + SniperShift.x/SniperToScopedisRatio, mvScopePos.y + SniperShift.y/SniperToScopedisRatio, mvScopePos.z );
		_TScope.position = mvScopePos;
		// Resets the baseline so the next frame applies only new movement.
		SniperInitialPos = mTransform.position;
	}

	void CalculateZRatio()
	{
		SniperToScopedisRatio = (mTransform.position.z - _TCamera.position.z) / (_TScope.position.z - _TCamera.position.z);
		mvScopePos = _TScope.position;
	}
}
