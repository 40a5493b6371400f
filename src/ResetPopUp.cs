/*
 * Pop-up that closes itself on any button press; only the Reset button also raises the reset event
 * before the screen is destroyed.
 */
using System;
using UnityEngine;

public class ResetPopUp : GUIItemsManager
{
	private void Start()
	{
		Init();
	}

	public override void OnButtonCallBack(GUIItem item)
	{
		if (item.name == "Reset")
		{
			UICanvasHandler.Instance.CloseScreen(name, OnReset, true);
		}
		else
		{
			UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed, true);
		}
	}

	private void OnScreenClosed()
	{
		UICanvasHandler.Instance.DestroyScreen(gameObject);
	}

	private void OnReset()
	{
		// Runs as the close callback, so listeners hear the reset before this screen is destroyed.
		CRegister._EventManager.OnResetEvent();
		UICanvasHandler.Instance.DestroyScreen(gameObject);
	}
}
