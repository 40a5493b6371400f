/*
 * Title screen that closes itself two seconds after Start and then loads the main menu.
 */
using System;
using UnityEngine;

public class TitlePage : GUIItemsManager
{
	private void Start()
	{
		Invoke("CloseTitlePage", 2f);
	}

	private void CloseTitlePage()
	{
		UICanvasHandler.Instance.CloseScreen(name, OnCloseScreen, true);
	}

	private void OnCloseScreen()
	{
		UICanvasHandler.Instance.DestroyScreen(gameObject);
		// Loaded only after this screen is destroyed.
		UICanvasHandler.Instance.LoadScreen("MainMenu", null, true);
	}
}
