/*
 * A weight that kills thieves it lands on. Start stores its local pose and scale. Hitting a live
 * thief, or the collider named "PrisonBuildingPathColl", spawns a blast, hides the weight and, 1 s
 * later, puts it back at its start pose as kinematic and grows it from zero scale. Staying in a
 * trigger named "SniperPoint" drops it by turning kinematic off.
 */
using UnityEngine;

public class Weight : MonoBehaviour
{
	private Vector3 mvInitialPosition;
	private Vector3 mvInitialEulerAngle;
	public GameObject _BombBlast;
	private GameObject _refBomb;
	private Vector3 mvScale = Vector3.zero;
	// Use this for initialization
	void Start ()
	{
		mvInitialPosition = transform.localPosition;
		mvInitialEulerAngle = transform.localEulerAngles;
		mvScale = transform.localScale;
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.transform.root.tag == "Thief")
		{
			// Dead thieves are skipped so one thief is never counted twice.
			if(!other.transform.GetComponentInParent<Thief>()._isDead)
			{
				other.transform.GetComponentInParent<Thief>().OnDead();
				
				//play blood sound;
				CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Blood, 2f);
				PlayRandomScreamSound();
				// Weight kills are reported as plain kills, not head or leg shots.
				CRegister._MissionHandler.OnKilled();
				BombBlast();
				
				gameObject.SetActive(false);
				Invoke("ResetPosition",1f);
			}
		}
		else if(other.transform.name == "PrisonBuildingPathColl")
		{
			BombBlast();
			gameObject.SetActive(false);
			Invoke("ResetPosition", 1f);
		}
	}
	
	private void BombBlast()
	{
		_refBomb = Instantiate(_BombBlast,transform.position,Quaternion.identity);
	}

    private void PlayRandomScreamSound()
    {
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

    void OnTriggerStay(Collider other)
	{
		if(other.transform.name == "SniperPoint")
		{
			GetComponent<Rigidbody>().isKinematic = false;
		}
	}
	
	private void ResetPosition()
	{
		transform.localScale = Vector3.zero;
		// The previous blast object is removed as the weight reappears.
		Destroy(_refBomb);
		// MoveTowards never overshoots, so the scale reaches mvScale exactly and Scaleup cancels
		// itself. For example, a full scale of 1 grows at 3 units per second in about 0.33 s.
		InvokeRepeating("Scaleup", 0.02f, 0.02f);
		// Made kinematic again so the weight hangs until the next "SniperPoint" trigger releases
		// it.
		GetComponent<Rigidbody>().isKinematic = true;
		gameObject.SetActive(true);
		transform.localPosition = mvInitialPosition;
		transform.localEulerAngles = mvInitialEulerAngle;
	}
	
	void Scaleup()
	{

		transform.localScale =Vector3.MoveTowards(transform.localScale,mvScale , Time.deltaTime*3);
		if(transform.localScale == mvScale)
		{
			CancelInvoke("Scaleup");
			print("Calling.....");
		}
	} 
	
}
