using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button with states that cycle on each onNextButton, shown as its Image's sprite.
/// </summary>
public class GUIToggleButton : MonoBehaviour
{
	#region Variables
	/// <summary>
	/// One sprite a state (e.g. on, off). With none set, the button still cycles two states.
	/// </summary>
	public Sprite[] _StateSprites;
	public int _CurrentState;
	#endregion

	#region Core calls
	void Start()
	{
		ShowState();
	}
	#endregion

	#region Toggle
	public void onNextButton(object pSender)
	{
		int iCount = (_StateSprites != null && _StateSprites.Length > 0) ? _StateSprites.Length : 2;
		_CurrentState = (_CurrentState + 1) % iCount;
		ShowState();
	}

	void ShowState()
	{
		if (_StateSprites == null || _StateSprites.Length == 0)
			return;
		Image cImage = GetComponent<Image>();
		if (cImage != null)
			cImage.sprite = _StateSprites[_CurrentState % _StateSprites.Length];
	}
	#endregion
}
