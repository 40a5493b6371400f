/// <summary>
/// The game's shared objects, each set by the object itself when it wakes.
/// </summary>
public static class CRegister
{
	public static GameManager _GameManager;
	public static EventManager _EventManager;
	public static MissionManager _MissionManger;
	public static MissionHandler _MissionHandler;
	public static ThiefManager _ThiefManager;
	public static ZoomHandler _ZoomHandler;
	public static UnityEngine.GameObject _CurrentScreen;

	/// <summary>
	/// While true, the back key on MainMenu and LevelSelection offers the quit dialogue; screens
	/// opened over them clear it and set it again when they close.
	/// </summary>
	public static bool _isApplicationQuit = true;
}
