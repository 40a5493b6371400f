/*
 * Spawns thieves for the current mission. Start registers this manager in CRegister, reads the
 * mission's generation rate and starts a coroutine that, after 1 s, spawns one thief per cycle
 * while the state is Play, shortening the wait each time down to 1 s. Each spawn picks running or
 * sliding at random and falls back to the other type when that quota is met. The coroutine stops
 * once the mission's thief count is exceeded, and kills reported by Thief.OnDead raise DeadThief
 * and the score.
 */
using UnityEngine;
using System.Collections;

public class ThiefManager : MonoBehaviour
{
	public GameObject[] _Thief;
	public Transform _SlideStart;
	public Transform _SlideEnd;
	public Transform _RunStart;
	
	public Vector3 _Slidingdir;
	private	 int MissionNumber;
	private float mDecreasingRate;
	private float mWaitTime = 3;
	public int DeadThief;
	public int EscapedThief;
	private int EscapedandDead;
	private int miSlidingThief;
	private int miRunningThief;
	private int miThiefGenerated;
	
	private GameManager _RefGameManager;
	// Use this for initialization
	void Start ()
	{
		// Thief.Start reads _SlideStart and _SlideEnd through this registration.
		CRegister._ThiefManager = this;
		_RefGameManager = CRegister._GameManager;
		
		MissionNumber = CRegister._MissionManger._MissionNumber;
		OnNewMission();
		StartCoroutine("ThiefGeneration");
	}
	
	void ThiefRunGen()
	{
		// Index 0 is the running prefab and index 1 the sliding prefab, and each spawn keeps its
		// prefab's own rotation.
		GameObject mGo = Instantiate(_Thief[0], _RunStart.position , Quaternion.Euler(_Thief[0].transform.eulerAngles) );
		mGo.GetComponent<Thief>().eThiefType = _ThiefType.running;
	}
	
	void ThiefSlide()
	{
		GameObject mGo = Instantiate(_Thief[1],_SlideStart.position , Quaternion.Euler(_Thief[1].transform.eulerAngles));
		mGo.GetComponent<Thief>().eThiefType = _ThiefType.sliding;
	}
	
	private IEnumerator ThiefGeneration()
	{
		yield return new WaitForSeconds(1f);
		
		while(true)
		{
			if(CRegister._GameManager._GameState == eGameState.Play)
			{
				GenerateThief();
				// For example, a rate of 0.5 gives waits of 3, 2.5, 2, 1.5, 1, 1 and so on.
				mWaitTime -= mDecreasingRate;
				if(mWaitTime <= 1)
					mWaitTime = 1;
			}
			// While paused, the loop keeps waiting and retrying without spawning or shortening the
			// wait.
			yield return new WaitForSeconds(mWaitTime);
		}
	}
	
	public void OnThiefDead()
	{
		DeadThief++;
		_RefGameManager._TempScore ++;
	}
	
	public void OnNewMission()
	{
		mWaitTime = 3;
		
		mDecreasingRate = CRegister._MissionManger.GenerationRate[MissionNumber];
	}
	
	private void GenerateThief()
	{
		miThiefGenerated++;
		if(CallThiefType() == "Running")
		{
			if(!AllThiefRan())
			{
				ThiefRunGen();
				miRunningThief++;
			}
			else if(!AllTHiefSlide())
			{
				ThiefSlide();
				miSlidingThief++;
			}
		}
		else
		{
			if(!AllTHiefSlide())
			{
				ThiefSlide();
				miSlidingThief++;
			}
			else if(!AllThiefRan())
			{
				ThiefRunGen();
				miRunningThief++;
			}
		}
		// The test is strictly greater, so with a ThiefCount of 5 the stop happens on the sixth
		// call. Stopping by name matches how Start began the coroutine.
		if(miThiefGenerated > CRegister._MissionManger.ThiefCount[MissionNumber])
			StopCoroutine("ThiefGeneration");
	}
	
	private string CallThiefType()
	{
		// The int Range excludes the max, so this returns 0 or 1 with even odds.
		int mnRandom = UnityEngine.Random.Range(0,2);
		if(mnRandom == 0)
			return "Running";
		
		return "Sliding";
	}
	
	private bool AllThiefRan()
	{
		// An exact equality test against the mission's running quota.
		if(miRunningThief == CRegister._MissionManger.RunningCount[MissionNumber])
		{
			return true;
		}
		return false;
	}
	
	private bool AllTHiefSlide()
	{
		if(miSlidingThief == CRegister._MissionManger.SlidingCount[MissionNumber])
		{
			return true;
		}
		return false;
	}
}
