using UnityEngine;

/// <summary>
/// Removes the shot label 2 seconds after it spawns.
/// </summary>
public class ShotInfoHandler : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		Invoke("SelfDestroyed", 2f);
	}
	
	private void SelfDestroyed()
	{
		Destroy(this.gameObject);
	}
}
