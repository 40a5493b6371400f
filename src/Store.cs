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

	/// <summary>
	/// The index of the gun shown, kept within 0..2 to match the three guns in GunInfo and _Weapon.
	/// </summary>
	private int miWeaponIndex;

	private void Start()
	{
		this.Init();
		this.miWeaponIndex = 0;
		this.GunInfo(this.miWeaponIndex);
	}

	public override void OnButtonCallBack(GUIItem item)
	{
		if (item.name == "Next")
		{
			// Stops at the last gun and does not wrap.
			if (this.miWeaponIndex < 2)
			{
				this.miWeaponIndex++;
				this.GunInfo(this.miWeaponIndex);
				this._CurWeapon.sprite = this._Weapon[this.miWeaponIndex];
			}
		}
		else if (item.name == "Previous")
		{
			if (this.miWeaponIndex > 0)
			{
				this.miWeaponIndex--;
				this.GunInfo(this.miWeaponIndex);
				this._CurWeapon.sprite = this._Weapon[this.miWeaponIndex];
			}
		}
		else if (item.name == "Back")
		{
			UICanvasHandler.Instance.CloseScreen(base.name, new System.Action(this.OnScreenDestroy), true);
		}
	}

	private void OnScreenDestroy()
	{
		UICanvasHandler.Instance.DestroyScreen(base.gameObject);
		// Closing the store returns to level selection.
		UICanvasHandler.Instance.LoadScreen("LevelSelection", null, true);
	}

	private void GunInfo(int i)
	{
		if (i == 0)
		{
			this._Accuracy.text = "ACCURACY : 50%";
			this._Power.text = "POWER : 50%";
			this._Cost.text = "COST : $XXX";
			return;
		}
		if (i == 1)
		{
			this._Accuracy.text = "ACCURACY : 80%";
			this._Power.text = "POWER : 70%";
			this._Cost.text = "COST : $XXX";
			return;
		}
		if (i == 2)
		{
			this._Accuracy.text = "ACCURACY : 100%";
			this._Power.text = "POWER : 100%";
			this._Cost.text = "COST : $XXX";
		}
	}
}
