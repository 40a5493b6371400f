using System;
using System.Collections.Generic;
using UnityEngine;
using CAnimationFramework.CAction;

/// <summary>
/// The canvas that opens, closes and destroys the screens, kept across scene loads; the back key
/// goes to the newest open screen.
/// </summary>
public class UICanvasHandler : MonoBehaviour
{
	#region Variables
	public static UICanvasHandler Instance;

	/// <summary>
	/// Screen prefabs, found by their names.
	/// </summary>
	public GameObject[] _ScreenPrefabs;
	public float _CloseDuration = 0.25f;
	#endregion

	#region Private Variables
	// Oldest first.
	private List<GameObject> mOpenScreens = new List<GameObject>();
	private List<GameObject> mClosingScreens = new List<GameObject>();
	#endregion

	#region Core calls
	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		if (!Input.GetKeyDown(KeyCode.Escape))
			return;
		mOpenScreens.RemoveAll(cScreen => cScreen == null);
		if (mOpenScreens.Count == 0)
			return;
		GUIItemsManager cManager = mOpenScreens[mOpenScreens.Count - 1].GetComponent<GUIItemsManager>();
		if (cManager != null && !cManager.mbIsAnimating)
			cManager.OnKeyPressed();
	}
	#endregion

	#region Screens
	/// <summary>
	/// Puts a copy of the named prefab on the canvas, named exactly pScreenName, as the newest
	/// screen; pOnLoaded is called with it. The flag mirrors CloseScreen's: entry animations
	/// (MenuItemEntryAnim) always run on unscaled time.
	/// </summary>
	public GameObject LoadScreen(string pScreenName, Action<GameObject> pOnLoaded = null, bool pbIsFPSIndependant = true)
	{
		GameObject cPrefab = null;
		foreach (GameObject cCandidate in _ScreenPrefabs)
		{
			if (cCandidate != null && cCandidate.name == pScreenName)
			{
				cPrefab = cCandidate;
				break;
			}
		}
		if (cPrefab == null)
		{
			Debug.LogError("UICanvasHandler: no screen prefab named " + pScreenName);
			return null;
		}
		GameObject cScreen = Instantiate(cPrefab, transform);
		cScreen.name = pScreenName;
		mOpenScreens.Add(cScreen);
		if (pOnLoaded != null)
			pOnLoaded(cScreen);
		return cScreen;
	}

	/// <summary>
	/// Marks the named open screen as animating, shrinks it to nothing and then calls pCallBack.
	/// By default on unscaled time, so it also plays while the game is paused (timeScale 0).
	/// </summary>
	public void CloseScreen(string pScreenName, Action pCallBack, bool pbIsFPSIndependant = true)
	{
		GameObject cScreen = FindScreen(pScreenName);
		if (cScreen == null)
		{
			if (pCallBack != null)
				pCallBack();
			return;
		}
		// A second close while the first plays would call back twice.
		if (mClosingScreens.Contains(cScreen))
			return;
		mClosingScreens.Add(cScreen);

		GUIItemsManager cManager = cScreen.GetComponent<GUIItemsManager>();
		if (cManager != null)
			cManager.mbIsAnimating = true;
		// An entry still playing would clear mbIsAnimating when it ends.
		foreach (MenuItemEntryAnim cEntry in cScreen.GetComponentsInChildren<MenuItemEntryAnim>())
			cEntry.StopAllActions();

		CScaleTo cShrink = CScaleTo.Scale(cScreen.transform, Vector3.zero, _CloseDuration);
		CActionSet cSet = CActionSet.CreateWithMainAction(cShrink, () =>
		{
			mClosingScreens.Remove(cScreen);
			if (pCallBack != null)
				pCallBack();
		}, eActionUpdateMode.Update, pbIsFPSIndependant ? eActionTimeMode.FPSIndependant : eActionTimeMode.FPSDependant);
		CSharedActionsHandler.Instance.RunActionSet(cSet);
	}

	public void DestroyScreen(GameObject pScreen)
	{
		mOpenScreens.Remove(pScreen);
		mClosingScreens.Remove(pScreen);
		if (pScreen != null)
			Destroy(pScreen);
	}
	#endregion

	#region Private
	/// <summary>
	/// The newest open screen of that name, else a child of the canvas of that name.
	/// </summary>
	GameObject FindScreen(string pScreenName)
	{
		for (int i = mOpenScreens.Count - 1; i >= 0; i--)
		{
			if (mOpenScreens[i] != null && mOpenScreens[i].name == pScreenName)
				return mOpenScreens[i];
		}
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform cChild = transform.GetChild(i);
			if (cChild.name == pScreenName)
				return cChild.gameObject;
		}
		return null;
	}
	#endregion
}
