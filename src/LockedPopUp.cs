/*
 * Notice that a level or mission is locked; any button closes and destroys it, and with _isMission
 * set its text switches to the mission wording.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockedPopUp : GUIItemsManager
{
	public Text _LockedInfo;
	public bool _isMission;
	// Use this for initialization
	void Start ()
	{
		Init ();
		if (_isMission) {
			_LockedInfo.text = "Finish all the previous missions.";
		}
	}

	public override void OnButtonCallBack (GUIItem item)
	{
		UICanvasHandler.Instance.CloseScreen (name, OnScreenClosed);
	}

	void OnScreenClosed()
	{
		UICanvasHandler.Instance.DestroyScreen (gameObject);
	}
}
