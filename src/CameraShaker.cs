using UnityEngine;

/// <summary>
/// Shakes the camera it sits on, then puts it back exactly where it was.
/// </summary>
public class CameraShaker : MonoBehaviour
{
	#region PRIVATE VAR

	private Vector3 mvRestPosition;
	private float mfAmount;
	private float mfTimeLeft;
	private bool mbIsShaking;

	#endregion // PRIVATE VAR

	#region MONOBEHAVIOUR FUNCTION

	void Update()
	{
		if (!mbIsShaking)
			return;

		mfTimeLeft -= Time.deltaTime;
		if (mfTimeLeft <= 0f)
			StopShake();
		else
			MoveToRandomOffset();
	}

	void OnDisable()
	{
		if (mbIsShaking)
			StopShake();
	}

	#endregion // MONOBEHAVIOUR FUNCTION

	#region CUSTOM FUNCTION

	/// <summary>
	/// Moves the local position randomly by up to pAmount on x and y for pDuration seconds of game
	/// time. A shake during a shake starts over from the same rest position.
	/// </summary>
	public void Shake(float pAmount, float pDuration)
	{
		if (!mbIsShaking)
		{
			mvRestPosition = transform.localPosition;
			mbIsShaking = true;
		}
		mfAmount = pAmount;
		mfTimeLeft = pDuration;
		MoveToRandomOffset();
	}

	private void MoveToRandomOffset()
	{
		transform.localPosition = mvRestPosition + new Vector3(Random.Range(-mfAmount, mfAmount), Random.Range(-mfAmount, mfAmount), 0f);
	}

	private void StopShake()
	{
		mbIsShaking = false;
		transform.localPosition = mvRestPosition;
	}

	#endregion // CUSTOM FUNCTION
}
