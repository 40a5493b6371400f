using System;
using UnityEngine;

public class TitlePage : GUIItemsManager
{
	private void Start()
	{
		// Invoke looks the method up by name, so renaming CloseTitlePage breaks the call without a
		// compile error.
		base.Invoke("CloseTitlePage", 2f);
	}

	private void CloseTitlePage()
	{
		UICanvasHandler.Instance.CloseScreen(base.name, new System.Action(this.OnCloseScreen), true);
	}

	private void OnCloseScreen()
	{
		UICanvasHandler.Instance.DestroyScreen(base.gameObject);
		UICanvasHandler.Instance.LoadScreen("MainMenu", null, true);
	}
}
