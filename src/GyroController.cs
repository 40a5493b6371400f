using UnityEngine;

/// <summary>
/// Tilt aim: while DragInput is 0 (gyro chosen), moves the aim target by the device's tilt away
/// from the rest tilt taken at calibration, within JoyStickController's bounds.
/// </summary>
public class GyroController : MonoBehaviour
{
	#region PUBLIC VAR

	public Transform _TargetObject;

	/// <summary>Units the target moves per second for one g of tilt.</summary>
	public float _Sensitivity = 10f;

	#endregion // PUBLIC VAR

	#region PRIVATE VAR

	/// <summary>
	/// Static, since calibration is offered once a session and each mission loads its level
	/// scene again.
	/// </summary>
	private static Vector3 mvRestTilt;

	/// <summary>Off until the countdown resumes the game; off again while paused.</summary>
	private bool mbIsRunning;

	private Vector3 mvTargetPos;

	#endregion // PRIVATE VAR

	#region MONOBEHAVIOUR FUNCTION

	void Start()
	{
		CRegister._EventManager.CalibarateEvent += OnCalibarate;
		CRegister._EventManager.PauseEvent += OnPause;
		CRegister._EventManager.ResumeEvent += OnResume;
	}

	void OnDestroy()
	{
		if (CRegister._EventManager == null)
			return;
		CRegister._EventManager.CalibarateEvent -= OnCalibarate;
		CRegister._EventManager.PauseEvent -= OnPause;
		CRegister._EventManager.ResumeEvent -= OnResume;
	}

	void Update()
	{
		if (!mbIsRunning || _TargetObject == null || PlayerPrefs.GetInt("DragInput") != 0)
			return;

		Vector3 tTilt = Input.acceleration - mvRestTilt;
		float tStep = _Sensitivity * Time.deltaTime;
		mvTargetPos = _TargetObject.position;
		mvTargetPos.x = Mathf.Clamp(mvTargetPos.x + tTilt.x * tStep, -6f, 6f);
		mvTargetPos.y = Mathf.Clamp(mvTargetPos.y + tTilt.y * tStep, -2.5f, 2.5f);
		_TargetObject.position = mvTargetPos;
	}

	#endregion // MONOBEHAVIOUR FUNCTION

	#region EVENT FUNCTION

	void OnCalibarate()
	{
		mvRestTilt = Input.acceleration;
	}

	void OnPause()
	{
		mbIsRunning = false;
	}

	void OnResume()
	{
		mbIsRunning = true;
	}

	#endregion // EVENT FUNCTION
}
