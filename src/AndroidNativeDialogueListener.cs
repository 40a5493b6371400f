using System;
using UnityEngine;

/// <summary>
/// The Java click listener of one AndroidNativeDialogue button: runs that button's response.
/// </summary>
public class AndroidNativeDialogueListener : AndroidJavaProxy
{
	private Action mResponse;

	public AndroidNativeDialogueListener(Action pResponse)
		: base("android.content.DialogInterface$OnClickListener")
	{
		mResponse = pResponse;
	}

	/// <summary>Called by the device when the button is pressed (which: -1 positive, -2 negative).</summary>
	public void onClick(AndroidJavaObject pDialog, int pWhich)
	{
		if (mResponse != null)
			mResponse();
	}
}
