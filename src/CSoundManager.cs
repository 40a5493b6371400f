using UnityEngine;

/// <summary>
/// Holds the game's music and sound effect players; lives in the first scene and is kept across
/// scene loads.
/// </summary>
public class CSoundManager : MonoBehaviour
{
	#region PUBLIC VAR

	/// <summary>Music clips, named after Common's Music_ strings.</summary>
	public AudioClip[] _MusicClips;

	/// <summary>Sound effect clips, named after Common's SFX_ strings.</summary>
	public AudioClip[] _SFXClips;

	public static CSoundManager Instance { get; private set; }

	public CSoundPlayer MusicPlayer { get; private set; }
	public CSoundPlayer SFXPlayer { get; private set; }

	#endregion // PUBLIC VAR

	#region MONOBEHAVIOUR FUNCTION

	void Awake()
	{
		// A second manager (the first scene loaded again) gives way to the one already kept.
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);

		MusicPlayer = new CSoundPlayer(gameObject.AddComponent<AudioSource>(), _MusicClips, true);
		SFXPlayer = new CSoundPlayer(gameObject.AddComponent<AudioSource>(), _SFXClips, false);
	}

	void OnDestroy()
	{
		if (Instance == this)
			Instance = null;
	}

	#endregion // MONOBEHAVIOUR FUNCTION
}
