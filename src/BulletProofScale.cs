/*
 * Widens this object once at startup by multiplying its own local x scale by the local x scale of
 * _ScreenSize.
 */
using UnityEngine;

public class BulletProofScale : MonoBehaviour {

    public Transform _ScreenSize;
    Vector3 mScale;
	// Use this for initialization
	void Start () {
        mScale = transform.localScale;
        mScale.x *= _ScreenSize.localScale.x;
        transform.localScale = mScale;
	}

}
