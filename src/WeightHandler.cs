/*
 * Starting 1 s after Start, raises PWeightNumber every 3 s, printing the wire's scale on each
 * tick. When the count equals _MaxWeight-1, it stops repeating and resets the count to 0.
 */
using UnityEngine;

/// <summary>
/// Serializable so arrays of counts can be edited in the Inspector.
/// </summary>
[System.Serializable]
public class WeightCount
{
	public int _Count=1;
}
public class WeightHandler : MonoBehaviour
{
	public WeightCount[] _WeightObjectCount;
	
	public GameObject HangingWeight;
	public Transform _HangingWeightPosition;
	
	public Transform _Wire;
	
	public int _MaxWeight=0;
	
	public int PWeightNumber=0;
	// Use this for initialization
	void Start ()
	{
		InvokeRepeating("GenerateHangObject", 1, 3);
	}
	
	public void GenerateHangObject()
	{
		print(_Wire.localScale);
		// For example, with _MaxWeight 4 the count goes 1, 2, 3, then the next tick stops and
		// resets it.
		if(PWeightNumber == _MaxWeight-1)
		{
			CancelInvoke("GenerateHangObject");
			PWeightNumber = 0;
			return;
		}
		PWeightNumber++;
	}
	
}
