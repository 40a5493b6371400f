/*
 * Settings screen that shows and toggles sound mute, vibration, input mode and handedness, and
 * sets SFX volume with a slider. Music and SFX mute live on the sound manager, and the other
 * settings are stored as 0/1 ints in PlayerPrefs. Drag and Gyro share one DragInput key, so
 * pressing either one flips both toggle visuals as well as the stored value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SettingScreen : GUIItemsManager
{
	public Slider _Slider;

	public GUIToggleButton _Drag;

	public GUIToggleButton _Gyro;

	public GUIToggleButton _Left;

	private void Start()
	{
		Init();
		// The slider starts at the current SFX volume, and OnSlider writes each change back to the
		// SFX player only, never to music.
		_Slider.value = CSoundManager.Instance.SFXPlayer.Volume;
		// Each toggle opens at state 0, the default look, and is moved on where its setting is not
		// the default, so the two start in step.
		foreach (GUIToggleButton tToggle in GetComponentsInChildren<GUIToggleButton>())
		{
			if (IsSet(tToggle.name))
			{
				tToggle.onNextButton(null);
			}
		}
	}

	private bool IsSet(string pToggle)
	{
		switch (pToggle)
		{
			case "SFXtoggle": return CSoundManager.Instance.SFXPlayer.Mute;
			case "MusicToggle": return CSoundManager.Instance.MusicPlayer.Mute;
			case "VibratorToggle": return PlayerPrefs.GetInt("Vibrator") == 1;
			// Drag and Gyro read the same key, so when DragInput is 1 both are moved on together
			// at start.
			case "Drag": case "Gyro": return PlayerPrefs.GetInt("DragInput") == 1;
			case "Left": return PlayerPrefs.GetInt("IsLeftHander") == 1;
		}
		// Toggles with any other name stay at state 0.
		return false;
	}

	public override void OnButtonCallBack(GUIItem item)
	{
		CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Click, 1f);
		if (item.name == "Cancel")
		{
			UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed, true);
		}
		else if (item.name == "SFXtoggle")
		{
			// Each toggle's visual state and its stored setting flip together; Start puts them in
			// step.
			item.gameObject.GetComponent<GUIToggleButton>().onNextButton(null);
			OnSFX();
		}
		else if (item.name == "MusicToggle")
		{
			item.gameObject.GetComponent<GUIToggleButton>().onNextButton(null);
			OnMusic();
		}
		else if (item.name == "VibratorToggle")
		{
			item.gameObject.GetComponent<GUIToggleButton>().onNextButton(null);
			OnVibrator();
		}
		else if (item.name == "Gyro")
		{
			// The pressed toggle is advanced here and OnGyro advances Drag, so one press moves
			// both visuals.
			_Gyro.onNextButton(null);
			OnGyro();
		}
		else if (item.name == "Drag")
		{
			_Drag.onNextButton(null);
			OnDrag();
		}
		else if (item.name == "Left")
		{
			_Left.onNextButton(null);
			OnLeftHand();
		}
	}

	public void OnSlider(Slider pslider)
	{
		CSoundManager.Instance.SFXPlayer.Volume = pslider.value;
	}

	private void OnScreenClosed()
	{
		UICanvasHandler.Instance.DestroyScreen(gameObject);
		// Closing by Cancel or by the key sets this shared flag after the screen is destroyed.
		CRegister._isApplicationQuit = true;
	}

	private void OnMusic()
	{
		if (CSoundManager.Instance.MusicPlayer.Mute)
		{
			CSoundManager.Instance.MusicPlayer.Mute = false;
		}
		else
		{
			CSoundManager.Instance.MusicPlayer.Mute = true;
		}
	}

	private void OnSFX()
	{
		if (CSoundManager.Instance.SFXPlayer.Mute)
		{
			CSoundManager.Instance.SFXPlayer.Mute = false;
		}
		else
		{
			CSoundManager.Instance.SFXPlayer.Mute = true;
		}
	}

	private void OnVibrator()
	{
		// An unset key reads as 0, so the first press stores 1.
		if (PlayerPrefs.GetInt("Vibrator") == 0)
		{
			PlayerPrefs.SetInt("Vibrator", 1);
		}
		else
		{
			PlayerPrefs.SetInt("Vibrator", 0);
		}
	}

	public override void OnKeyPressed()
	{
		// The key is ignored while mbIsAnimating is set.
		if (!mbIsAnimating)
		{
			UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed, true);
		}
	}

	private void OnDrag()
	{
		if (PlayerPrefs.GetInt("DragInput") == 0)
		{
			PlayerPrefs.SetInt("DragInput", 1);
		}
		else
		{
			PlayerPrefs.SetInt("DragInput", 0);
		}
		// DragInput is shared with Gyro, so the Gyro toggle is advanced to follow the stored
		// change.
		_Gyro.onNextButton(null);
	}

	private void OnGyro()
	{
		if (PlayerPrefs.GetInt("DragInput") == 0)
		{
			PlayerPrefs.SetInt("DragInput", 1);
		}
		else
		{
			PlayerPrefs.SetInt("DragInput", 0);
		}
		_Drag.onNextButton(null);
	}

	private void OnLeftHand()
	{
		if (PlayerPrefs.GetInt("IsLeftHander") == 0)
		{
			// The game manager's field and the stored key are set together, so both hold the same
			// handedness.
			CRegister._GameManager._isLeft = true;
			PlayerPrefs.SetInt("IsLeftHander", 1);
			return;
		}
		PlayerPrefs.SetInt("IsLeftHander", 0);
		CRegister._GameManager._isLeft = false;
	}
}
