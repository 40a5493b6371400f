/*
 * Hands the assigned weight to physics while any collider named "SniperPoint" stays inside this
 * trigger.
 */
using UnityEngine;

public class WeightHolder : MonoBehaviour
{
	public Rigidbody _Weight;
	void OnTriggerStay(Collider other)
	{
		if(other.transform.name == "SniperPoint")
		{
			_Weight.isKinematic = false;
		}
	}
}
