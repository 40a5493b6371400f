using UnityEngine;

/// <summary>
/// One channel of CSoundManager: plays clips from its list by name on its own AudioSource.
/// A looping player keeps one clip running (music); the other plays each clip once (effects).
/// </summary>
public class CSoundPlayer
{
	#region PRIVATE VAR

	private AudioSource mSource;
	private AudioClip[] mClips;
	private bool mbLoop;

	#endregion // PRIVATE VAR

	public CSoundPlayer(AudioSource pSource, AudioClip[] pClips, bool pLoop)
	{
		mSource = pSource;
		mClips = pClips ?? new AudioClip[0];
		mbLoop = pLoop;
		mSource.loop = pLoop;
	}

	#region PROPERTIES

	/// <summary>The AudioSource's volume, 0 to 1.</summary>
	public float Volume
	{
		get { return mSource.volume; }
		set { mSource.volume = Mathf.Clamp01(value); }
	}

	/// <summary>Muted, the source still plays but nothing is heard.</summary>
	public bool Mute
	{
		get { return mSource.mute; }
		set { mSource.mute = value; }
	}

	#endregion // PROPERTIES

	#region CUSTOM FUNCTION

	/// <summary>
	/// Plays the clip named pClipName; an unknown name plays nothing. For effects pVolume scales
	/// this one shot; a looping player ignores it and asking for the clip it already plays
	/// does not restart it.
	/// </summary>
	public void Play(string pClipName, float pVolume = 1f)
	{
		AudioClip tClip = FindClip(pClipName);
		if (tClip == null)
			return;

		if (mbLoop)
		{
			if (mSource.clip == tClip && mSource.isPlaying)
				return;
			mSource.Stop();
			mSource.clip = tClip;
			mSource.Play();
		}
		else
		{
			mSource.PlayOneShot(tClip, pVolume);
		}
	}

	private AudioClip FindClip(string pClipName)
	{
		for (int i = 0; i < mClips.Length; i++)
		{
			if (mClips[i] != null && mClips[i].name == pClipName)
				return mClips[i];
		}
		return null;
	}

	#endregion // CUSTOM FUNCTION
}
