using System;

/// <summary>
/// What an AndroidNativeDialogue shows and what its two buttons do.
/// </summary>
public class AndroidNativeDialogueData
{
	public string _Title;
	public string _Message;
	public string _ButtonPositive;
	public string _ButtonNegative;
	public Action _PositiveResponse;
	public Action _NegativeResponse;
}
