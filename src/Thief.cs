/*
 * Drives one spawned thief. Start takes its speed from mission data, names the object by type and
 * subscribes to pause, resume and game-over events. FixedUpdate moves the rigidbody forward when
 * running, or along the slide line when sliding, unless the game is paused. OnDead, called by
 * shots and weights, stops the thief, turns it into a physics body pushed along z and destroys it
 * after 4 s.
 */
using UnityEngine;

public class Thief : MonoBehaviour
{
	public GameObject _RootBody;
	public _ThiefType eThiefType;
	public float _Speed=0;
	public bool _isDead;
	public float _AnimationSpeed;
	
	private Vector3 _Slidingdirection;
	
	private Rigidbody mRigidBody;
	private Animator mAnimator;
	private Transform mTranform;
	private GameManager _GameManager;
	
	void Start ()
	{
		mAnimator = GetComponent<Animator>();
		mRigidBody = GetComponent<Rigidbody>();
		mTranform = transform;
		_GameManager = CRegister._GameManager;
		SetThiefSpeed();
		
		if(eThiefType == _ThiefType.running)
		{
			// ShootHandler checks this name to ignore running thieves from level 2 on.
			this.gameObject.name = "Running Thief";
		}
		else if(eThiefType == _ThiefType.sliding)
		{
			this.gameObject.name = "Sliding Thief";
			
			// The direction is fixed at spawn from ThiefManager's slide points and normalised, so
			// _Speed alone sets the pace.
			_Slidingdirection =  (CRegister._ThiefManager._SlideEnd.position - CRegister._ThiefManager._SlideStart.position ).normalized;
		}


		CRegister._EventManager.PauseEvent += OnPause;
		CRegister._EventManager.ResumeEvent += OnResume;
		
		CRegister._EventManager.GameOverEvent +=OnGameOver;
	}	
	
	
	void FixedUpdate()
	{
		if(_GameManager._GameState == eGameState.Pause)
			return;
		
		if(_Speed != 0)
		{
			if(eThiefType == _ThiefType.running)
			{
				// Multiplying by Time.deltaTime inside FixedUpdate gives a per-physics-step
				// distance.
				mRigidBody.MovePosition(mRigidBody.position +  mTranform.forward *  Time.deltaTime * _Speed);
			}
			else if(eThiefType == _ThiefType.sliding)
			{
				mRigidBody.MovePosition(mRigidBody.position +  _Slidingdirection *  Time.deltaTime * _Speed);
			}
		}
	}
	
	public void OnDead()
	{
		_Speed= 0;
		mAnimator.enabled = false;
		Destroy(gameObject , 4);
		// Set before other hits arrive, so ShootHandler and Weight skip this thief afterwards.
		_isDead= true;
		CRegister._ThiefManager.OnThiefDead();
		
		// Physics is re-enabled 0.04 s later, and then the root body gets an impulse of 20 along
		// world z.
		Invoke("DoKinamaticFalse", 0.04f);
	}
	
	private void DoKinamaticFalse()
	{
		_RootBody.GetComponent<Rigidbody>().isKinematic = false;
		mRigidBody.isKinematic = false;
		
		_RootBody.GetComponent<Rigidbody>().AddForce(new Vector3(0,0,20) , ForceMode.Impulse);
	}
	
	private void OnPause()
	{
		mAnimator.speed = 0;
	}
	
	private void OnResume()
	{
		mAnimator.speed = _AnimationSpeed;
	}
	
	private void OnGameOver()
	{
		if(mAnimator != null)
			mAnimator.speed = 0;
	}

	void OnDestroy()
	{
		CRegister._EventManager.PauseEvent -= OnPause;
		CRegister._EventManager.ResumeEvent -= OnResume;
		CRegister._EventManager.GameOverEvent -= OnGameOver;
	}
	
	void SetThiefSpeed()
	{
		// Indexed by mission number, so a number past the array's end throws.
		_Speed = CRegister._MissionManger.RunningSpeed[CRegister._MissionManger._MissionNumber];
		
		// For example, speed 4 gives 1.3, and any speed under 2 is clamped to 0.65. The result is
		// saved so OnResume can restore it.
		mAnimator.speed = 0.65f*(_Speed/2);
		if(mAnimator.speed < 0.65f)
			mAnimator.speed =0.65f;
		
		_AnimationSpeed = mAnimator.speed;
		
		// The random offset is added after the animation speed is set, so thieves differ in pace
		// by up to ±0.2 while animating alike.
		float mfRandomSpeedOffset = UnityEngine.Random.Range(-0.2f, 0.2f);
		_Speed += mfRandomSpeedOffset;
	}
}

public enum _ThiefType
{
	sliding,
		running,
}
