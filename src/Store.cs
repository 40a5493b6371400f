/*
 * Store screen that pages through three weapons with Next and Previous, showing each one's sprite
 * and stat text. The buttons keep miWeaponIndex within 0 to 2, and Back closes the store and then
 * loads the level selection screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Store : GUIItemsManager
{
	public Sprite[] _Weapon;

	public Image _CurWeapon;

	public Text _Accuracy;

	public Text _Power;

	public Text _Cost;

	private int miWeaponIndex;

	private void Start()
	{
		Init();
		miWeaponIndex = 0;
		// Only the text is set here; the image keeps its own starting sprite alongside index 0's
		// stats.
		GunInfo(miWeaponIndex);
	}

	public override void OnButtonCallBack(GUIItem item)
	{
		if (item.name == "Next")
		{
			// Stops at index 2, so _Weapon needs at least three sprites; from 2, Next does
			// nothing.
			if (miWeaponIndex < 2)
			{
				miWeaponIndex++;
				GunInfo(miWeaponIndex);
				_CurWeapon.sprite = _Weapon[miWeaponIndex];
			}
		}
		else if (item.name == "Previous")
		{
			if (miWeaponIndex > 0)
			{
				miWeaponIndex--;
				GunInfo(miWeaponIndex);
				_CurWeapon.sprite = _Weapon[miWeaponIndex];
			}
		}
		else if (item.name == "Back")
		{
			UICanvasHandler.Instance.CloseScreen(name, OnScreenDestroy, true);
		}
	}

	private void OnScreenDestroy()
	{
		UICanvasHandler.Instance.DestroyScreen(gameObject);
		// Loaded only after this screen has been destroyed.
		UICanvasHandler.Instance.LoadScreen("LevelSelection", null, true);
	}

	private void GunInfo(int i)
	{
		if (i == 0)
		{
			_Accuracy.text = "ACCURACY : 50%";
			_Power.text = "POWER : 50%";
			_Cost.text = "COST : $XXX";
			return;
		}
		if (i == 1)
		{
			_Accuracy.text = "ACCURACY : 80%";
			_Power.text = "POWER : 70%";
			_Cost.text = "COST : $XXX";
			return;
		}
		// Any index other than 0, 1 or 2 leaves the text unchanged.
		if (i == 2)
		{
			_Accuracy.text = "ACCURACY : 100%";
			_Power.text = "POWER : 100%";
			_Cost.text = "COST : $XXX";
		}
	}
}
