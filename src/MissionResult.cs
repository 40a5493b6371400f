/*
 * Shows "Mission Accomplished" or "Mission Failed" from the mission handler's flag, then after one
 * second closes with its animation and destroys itself, loading no other screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionResult : GUIItemsManager 
{
	
	public Text _Text;
	void Start () 
	{
		Init ();
		if (CRegister._MissionHandler._IsMissionAccomplished) 
		{
			_Text.text = "Mission Accomplished";
		} 
		else 
		{
			_Text.text = "Mission Failed";
		}
		Invoke ("CloseScreen", 1f);
	}

	void CloseScreen()
	{
		UICanvasHandler.Instance.CloseScreen(name,OnScreenClose);
	}

	void OnScreenClose()
	{
		UICanvasHandler.Instance.DestroyScreen (gameObject);
	}

}
