/*
 * Finds which thief part a shot hits. Each bullet-fired event plays vibration, camera shake and
 * sound, then enables this object's box collider for about 0.02 s. Any live thief collider
 * entering during that window is killed, blood and a "<tag> Shot" label are spawned, the hit type
 * is reported to the mission handler and a scream is played. The subscription made in Start is
 * removed in OnDestroy.
 */
using UnityEngine;

public class ShootHandler : MonoBehaviour
{
	public GameObject _BodyPartName;
	public GameObject _Blood;
	public int _HeadShots=0;
	public int _NormalShots=0;
	public  CameraShaker mCameraShaker ;
	public bool _isBulletProof; 
	private GameObject _GoBlood;

	private Vector3 mvScopeIniatialSize;
	

	// Use this for initialization
	void Start () 
	{
		CRegister._EventManager.BulletFiredEvent += OnShoot;
		// The collider stays off between shots, so aiming through a thief registers nothing.
		GetComponent<BoxCollider>().enabled=false;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.root.tag == "Thief")
		{
			// From level 2 on, hits on the object named "Running Thief" (a name set in
			// Thief.Start) are ignored.
			if(other.transform.root.name == "Running Thief" && CRegister._GameManager.LevelNumber>=2)
				return;
			// The _isDead check stops a second collider of the same thief, such as both head and
			// leg entering, from killing it twice.
			if(!other.GetComponentInParent<Thief>()._isDead)
			{
				other.GetComponentInParent<Thief>().OnDead();
				
				_GoBlood = Instantiate(_Blood,transform.position,Quaternion.identity);

                //play blood sound;
                CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Blood , 2f );
				
				GameObject mGo = Instantiate(_BodyPartName,transform.position,Quaternion.identity);
				// The label is built from the hit collider's tag, for example "Head Shot".
				mGo.GetComponent<TextMesh>().text = other.gameObject.tag+" Shot";



				// Head and Leg hits are counted separately, and any other tag counts as a plain
				// kill.
				if(other.gameObject.tag == "Head")
					CRegister._MissionHandler.OnHeadShot();
				else if(other.gameObject.tag == "Leg")
					CRegister._MissionHandler.OnLegShot();
				else
					CRegister._MissionHandler.OnKilled();

                PlayRandomScreamSound();
			}
		}
	}


	private void OnShoot()
	{
		// Vibrates only when the stored "Vibrator" value is 0, which is also PlayerPrefs.GetInt's
		// default when the key is absent.
		if(PlayerPrefs.GetInt("Vibrator") == 0)
			Handheld.Vibrate();
		mCameraShaker.Shake(0.05f,0.05f);
        CSoundManager.Instance.SFXPlayer.Play( Common.SFX_Shoot , UnityEngine.Random.Range(0.5f, 0.75f ) );
		GetComponent<BoxCollider>().enabled=true;
		// Closes the hit window after 0.02 s.
		Invoke("CallOnNextFrame",0.02f);
	}


	private void CallOnNextFrame()
	{
		GetComponent<BoxCollider>().enabled=false;
	}

    void PlayRandomScreamSound()
    {
        // The int overload excludes the max, so the range is 0 to 3, matching the four cases.
        int mnRand = Random.Range(0, 4);
        float mfRand = Random.Range(0.3f, 0.5f);

        switch (mnRand)
        {
            case 0:
                CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Scream, mfRand);
                break;
            case 1:
                CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Scream2, mfRand);
                break;
            case 2:
                CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Scream3, mfRand);
                break;
            case 3:
                CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Scream4, mfRand);
                break;
        }
    }
    void OnDestroy()
	{
		CRegister._EventManager.BulletFiredEvent -= OnShoot;
	}
}
