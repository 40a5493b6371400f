using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button, text or image of a screen: a click on its Button goes to the screen's
/// OnButtonCallBack, unless the screen is animating.
/// </summary>
public class GUIItem : MonoBehaviour
{
	#region Core calls
	void Awake()
	{
		Button cButton = GetComponent<Button>();
		if (cButton != null)
		{
			cButton.onClick.AddListener(OnClick);
		}
	}
	#endregion

	#region Click
	void OnClick()
	{
		GUIItemsManager cScreen = GetComponentInParent<GUIItemsManager>();
		if (cScreen == null || cScreen.mbIsAnimating)
			return;
		cScreen.OnButtonCallBack(this);
	}
	#endregion

	#region Color
	public bool HasColorParameter()
	{
		return GetGraphic() != null;
	}

	public Color GetColor()
	{
		Graphic cGraphic = GetGraphic();
		return cGraphic != null ? cGraphic.color : Color.white;
	}

	public void SetColor(Color pColor)
	{
		Graphic cGraphic = GetGraphic();
		if (cGraphic != null)
			cGraphic.color = pColor;
	}

	Graphic GetGraphic()
	{
		Image cImage = GetComponent<Image>();
		if (cImage != null)
			return cImage;
		return GetComponent<Text>();
	}
	#endregion
}
