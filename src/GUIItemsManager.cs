using UnityEngine;

/// <summary>
/// Base of every screen: plays its items' entry animations and receives their taps and the back
/// key.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	#region Variables
	/// <summary>
	/// True while the entry or the close animation plays; taps and the back key are ignored then.
	/// </summary>
	public bool mbIsAnimating;
	#endregion

	#region Private Variables
	private int miPendingAnimations;
	#endregion

	#region Entry animation
	/// <summary>
	/// Plays every MenuItemEntryAnim under this screen, then calls OnEntryAnimationCompleted.
	/// </summary>
	public void Init()
	{
		mbIsAnimating = true;
		MenuItemEntryAnim[] cAnimations = GetComponentsInChildren<MenuItemEntryAnim>();
		// One extra count, released below, so items that finish at once cannot end it early.
		miPendingAnimations = cAnimations.Length + 1;
		foreach (MenuItemEntryAnim cAnimation in cAnimations)
		{
			cAnimation.AnimationWithCallBack(OnItemAnimationDone);
		}
		OnItemAnimationDone();
	}

	void OnItemAnimationDone()
	{
		miPendingAnimations--;
		if (miPendingAnimations > 0)
			return;
		mbIsAnimating = false;
		OnEntryAnimationCompleted();
	}
	#endregion

	#region Overridables
	public virtual void OnButtonCallBack(GUIItem item)
	{
	}

	public virtual void OnKeyPressed()
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}
	#endregion
}
