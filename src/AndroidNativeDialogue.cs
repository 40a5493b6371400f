using UnityEngine;

/// <summary>
/// Shows an Android alert dialog with a title, a message and a positive and a negative button.
/// </summary>
public class AndroidNativeDialogue
{
	public static void CreateNewDialogue(AndroidNativeDialogueData pData)
	{
		AndroidJavaObject tActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject tBuilder = new AndroidJavaObject("android.app.AlertDialog$Builder", tActivity);
		tBuilder.Call<AndroidJavaObject>("setTitle", pData._Title);
		tBuilder.Call<AndroidJavaObject>("setMessage", pData._Message);
		tBuilder.Call<AndroidJavaObject>("setPositiveButton", pData._ButtonPositive, new AndroidNativeDialogueListener(pData._PositiveResponse));
		tBuilder.Call<AndroidJavaObject>("setNegativeButton", pData._ButtonNegative, new AndroidNativeDialogueListener(pData._NegativeResponse));

		AndroidJavaObject tDialog = tBuilder.Call<AndroidJavaObject>("create");
		tDialog.Call("show");
	}
}
