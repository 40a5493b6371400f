/*
 * Builds each scene's contents in code when SceneManager reports it loaded. Boot makes the
 * managers, sound clips, screen prefabs and canvas, then shows the loading screen. MainMenu stages
 * prisoners running toward a dummy behind the menu. Every "Level N" scene gets the same yard,
 * scope, aim, joystick, prisoners and weights. Prefabs go under an inactive holder so nothing on
 * them runs until they are copied.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Builder;

/// <summary>
/// What the engine would load for each scene, built when SceneManager.sceneLoaded names it.
/// </summary>
static class Scenes
{
	public const string First = "Boot";

	/// <summary>
	/// A scene with any other name is left empty.
	/// </summary>
	public static void Build(Scene pScene, LoadSceneMode pMode)
	{
		if (pScene.name == First) Boot();
		else if (pScene.name == "MainMenu") MainMenu();
		else if (pScene.name.StartsWith("Level ")) Level();
	}

	static TextAsset Level(string pFile)
	{
		// Level files are read from a Levels folder beside the program, and a missing file throws
		// here.
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Levels", pFile)));
	}

	static GameObject Camera(params Type[] pComponents)
	{
		var tCamera = Make("Main Camera", null, Vector3.zero, typeof(Camera));
		// The MainCamera tag is what lets Camera.main, and with it the shake check, find this
		// camera.
		tCamera.tag = "MainCamera";
		foreach (var tType in pComponents) tCamera.AddComponent(tType);
		return tCamera;
	}

	static void Boot()
	{
		// ClearPlayerPrefs sits on this object for the clear command to find.
		var tManagers = Make("GameManager", null, Vector3.zero, typeof(GameManager), typeof(ClearPlayerPrefs));
		var tMissions = tManagers.AddComponent<MissionManager>();
		tMissions._LevelOne = Level("LevelOne.xml");
		tMissions._LevelTwo = Level("LevelTwo.xml");
		tMissions._LevelThree = Level("LevelThree.xml");
		Make("EventManager", null, Vector3.zero, typeof(EventManager));
		Make("MissionHandler", null, Vector3.zero, typeof(MissionHandler));

		var tSound = Make("SoundManager", null, Vector3.zero).AddComponent<CSoundManager>();
		tSound._MusicClips = Clips(Common.Music_MainMenu, Common.Music_BG);
		tSound._SFXClips = Clips(Common.SFX_ButtonClickOn, Common.SFX_Click, Common.SFX_LevelSuccess, Common.SFX_Loading, Common.SFX_PopUp,
			Common.SFX_LevelFailed, Common.SFX_PoliceSiren, Common.SFX_Shoot, Common.SFX_Scream, Common.SFX_Scream2, Common.SFX_Scream3,
			Common.SFX_Scream4, Common.SFX_HeadShot, Common.SFX_Blood, Common.SFX_Splash);

		// Prefabs lie under an inactive holder, kept with the canvas, so they never wake.
		var tHolder = Holder();
		UnityEngine.Object.DontDestroyOnLoad(tHolder);
		var tCanvas = Make("Canvas", null, Vector3.zero, typeof(RectTransform), typeof(Canvas)).AddComponent<UICanvasHandler>();
		tCanvas._ScreenPrefabs = Screens.Build(tHolder);
		Camera();

		// Instantiate names the copy with a "(Clone)" suffix. Renaming it back lets lookups by
		// name and the printed view use "LoadingScreen".
		var tLoading = UnityEngine.Object.Instantiate(Array.Find(tCanvas._ScreenPrefabs, s => s.name == "LoadingScreen"), tCanvas.transform);
		tLoading.name = "LoadingScreen";
	}

	static AudioClip[] Clips(params string[] pNames)
	{
		// Each clip is one second long (44100 samples, one channel, at 44100 Hz) and is named by
		// the constant passed in.
		return Array.ConvertAll(pNames, n => AudioClip.Create(n, 44100, 1, 44100, false));
	}

	/// <summary>The menu's background: prisoners running from the left, the first stopped by a dummy.</summary>
	static void MainMenu()
	{
		Camera();
		var tPrefabs = Holder();
		var tDead = Make("ThiefDead", tPrefabs, Vector3.zero, typeof(Animator));
		tDead.tag = "Thief";
		tDead.GetComponent<Animator>().stateBehaviours = new StateMachineBehaviour[] { ScriptableObject.CreateInstance<ThiefDead>() };
		var tRunner = Box("ThiefRun2", tPrefabs, Vector3.zero, new Vector3(0.5f, 2f, 0.5f), false, typeof(ThiefRunTwo));
		tRunner.tag = "Thief";
		tRunner.transform.localEulerAngles = new Vector3(0, 90, 0);
		tRunner.AddComponent<Rigidbody>().useGravity = false;
		tRunner.GetComponent<ThiefRunTwo>()._ThiefDead = tDead;

		var tManager = Make("ThiefManagerTwo", null, Vector3.zero, typeof(ThiefManagerTwo)).GetComponent<ThiefManagerTwo>();
		tManager._Thief = tRunner;
		// RunStart at (-8, -3, 10) and the dummy at (0, -3, 10) share y and z, so the dummy stands
		// 8 units along the runner's line. The runner is turned 90° on y and has no gravity.
		tManager._Start = Make("RunStart", null, new Vector3(-8f, -3f, 10f)).transform;
		Box("Dummy3D", null, new Vector3(0f, -3f, 10f), new Vector3(0.5f, 2f, 0.5f), false, typeof(CollisionBody));

		var tAds = Make("AdsManager", null, Vector3.zero, typeof(AdsManager)).GetComponent<AdsManager>();
		var tFullAds = UI("FullAds", null, typeof(Image), typeof(Button)).GetComponent<Button>();
		// Wires the button's click to AdsManager.OnButtonClick, with the button itself as the
		// argument.
		tFullAds.onClick.AddPersistentListener(tAds, "OnButtonClick", tFullAds);
	}

	static Transform Holder()
	{
		var tHolder = Make("Prefabs", null, Vector3.zero);
		tHolder.SetActive(false);
		return tHolder.transform;
	}

	/// <summary>
	/// The prison yard seen through the scope: prisoners leave the prison on the left at z 10 and
	/// cross the aim area to the exit on the right; weights hang above their way, their hooks within the
	/// aim's reach (2.5 up); a river lies below.
	/// </summary>
	static void Level()
	{
		// Each level builds its own holder, which is not kept across loads, so its prefabs go with
		// the scene.
		var tPrefabs = Holder();
		var tCamera = Camera(typeof(CameraShaker));

		var tLabel = Make("ShotLabel", tPrefabs, Vector3.zero, typeof(TextMesh), typeof(ShotInfoHandler));
		var tBlood = Make("Blood", tPrefabs, Vector3.zero, typeof(SelfDestroy));
		var tBlast = Make("BombBlast", tPrefabs, Vector3.zero, typeof(SelfDestroy));

		var tScope = Make("Scope", null, new Vector3(0f, 0f, 5f));
		var tLens = Make("ZoomLens", tScope.transform, Vector3.zero);
		tLens.SetActive(false);
		var tZoom = Make("ZoomHandler", null, Vector3.zero, typeof(ZoomHandler)).GetComponent<ZoomHandler>();
		tZoom._ZoomLens = tLens;
		tZoom._ZoomCamera = tCamera.transform;

		// The aim's trigger is 0.4 square and 2 deep, spanning z 9 to 11, so it overlaps prisoners
		// at z 10.
		var tAim = Box("SniperPoint", null, new Vector3(0f, 0f, 10f), new Vector3(0.4f, 0.4f, 2f), true, typeof(ShootHandler), typeof(SniperHandler));
		var tShoot = tAim.GetComponent<ShootHandler>();
		tShoot._BodyPartName = tLabel;
		tShoot._Blood = tBlood;
		tShoot.mCameraShaker = tCamera.GetComponent<CameraShaker>();
		tAim.GetComponent<SniperHandler>()._TScope = tScope.transform;
		tAim.GetComponent<SniperHandler>()._TCamera = tCamera.transform;

		var tStick = Make("JoyStick", null, Vector3.zero, typeof(JoyStickController), typeof(GyroController));
		var tJoy = tStick.GetComponent<JoyStickController>();
		// Both circles start at (5, -2.5, 5), the lower right of the view, with the inner one
		// centred on the outer.
		tJoy._OuterCircle = Make("OuterCircle", tStick.transform, new Vector3(5f, -2.5f, 5f)).transform;
		tJoy._InnerCircle = Make("InnerCircle", tStick.transform, new Vector3(5f, -2.5f, 5f)).transform;
		tJoy._TargetObject = tAim.transform;
		tJoy._Sensitivity = 0.05f;
		tStick.GetComponent<GyroController>()._TargetObject = tAim.transform;

		var tThieves = Make("ThiefManager", null, Vector3.zero, typeof(ThiefManager)).GetComponent<ThiefManager>();
		// Index 0 is turned 90° for running, and index 1 slides unturned.
		tThieves._Thief = new[] { Prisoner("ThiefRunning", tPrefabs, 90f), Prisoner("ThiefSliding", tPrefabs, 0f) };
		tThieves._RunStart = Make("RunStart", null, new Vector3(-8f, 0f, 10f)).transform;
		// The slide goes from (-8, 1.5) down to (8, -0.5), crossing the aim area.
		tThieves._SlideStart = Make("SlideStart", null, new Vector3(-8f, 1.5f, 10f)).transform;
		tThieves._SlideEnd = Make("SlideEnd", null, new Vector3(8f, -0.5f, 10f)).transform;

		// The exit trigger spans x 7 to 8 and y -5 to 5, so it covers both the run line and the
		// slide's end at x 8.
		Box("ExitPrison", null, new Vector3(7.5f, 0f, 10f), new Vector3(1f, 10f, 4f), true, typeof(ExitPrison));
		Box("PrisonBuildingPathColl", null, new Vector3(0f, -1.7f, 10f), new Vector3(20f, 0.2f, 4f), false);
		// The river trigger spans y -5 to -3 and z 10 to 70, below the path collider, whose top is
		// at y -1.6.
		Box("River", null, new Vector3(0f, -4f, 40f), new Vector3(20f, 2f, 60f), true, typeof(RiverCollisionhandler));

		var tWeight = Box("Weight", tPrefabs, Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), false, typeof(Weight));
		tWeight.AddComponent<Rigidbody>().isKinematic = true;
		tWeight.GetComponent<Weight>()._BombBlast = tBlast;
		// A weight hung at WeightPosition's y of 1.8 has its hook trigger at 1.8 + 0.6 = 2.4,
		// inside the aim's reach of 2.5.
		var tHook = Box("Hook", tWeight.transform, new Vector3(0f, 0.6f, 0f), new Vector3(0.3f, 0.3f, 0.3f), true, typeof(WeightHolder));
		tHook.GetComponent<WeightHolder>()._Weight = tWeight.GetComponent<Rigidbody>();
		var tGen = Make("WeightGen", null, Vector3.zero, typeof(WeightGen)).GetComponent<WeightGen>();
		tGen._Weight = tWeight;
		tGen._WeightPosition = Make("WeightPosition", null, new Vector3(10f, 1.8f, 10f)).transform;
		var tHandler = Make("WeightHandler", null, Vector3.zero, typeof(WeightHandler)).GetComponent<WeightHandler>();
		tHandler.HangingWeight = tWeight;
		tHandler._HangingWeightPosition = tGen._WeightPosition;
		tHandler._Wire = Make("Wire", null, new Vector3(0f, 3f, 10f)).transform;
		tHandler._MaxWeight = 6;

		// Rope, BuildingSide and BulletProof all measure against this building at (-7, 2, 12),
		// scaled 2 × 2.
		var tBuilding = Make("Building", null, new Vector3(-7f, 2f, 12f));
		tBuilding.transform.localScale = new Vector3(2f, 2f, 1f);
		Make("Rope", null, new Vector3(0f, 3f, 12f), typeof(AdjustScale)).GetComponent<AdjustScale>()._Building = tBuilding.transform;
		Make("BuildingSide", null, new Vector3(-5f, 2f, 12f), typeof(AdjustAccordingBuilding)).GetComponent<AdjustAccordingBuilding>()._BuildingTransform = tBuilding.transform;
		Make("BulletProof", null, new Vector3(0f, 0f, 9f), typeof(BulletProofScale)).GetComponent<BulletProofScale>()._ScreenSize = tBuilding.transform;
		// Added last, so the parts beside it wake first and see its first scale.
		tBuilding.AddComponent<AdjustResolution>();
	}

	/// <summary>A prisoner: the root tagged Thief carries the body; head, body and leg boxes are its children.</summary>
	static GameObject Prisoner(string pName, Transform pHolder, float pfTurn)
	{
		var tRoot = Make(pName, pHolder, Vector3.zero, typeof(Rigidbody), typeof(Animator), typeof(Thief));
		tRoot.tag = "Thief";
		// pfTurn turns the whole prisoner about y.
		tRoot.transform.localEulerAngles = new Vector3(0f, pfTurn, 0f);
		tRoot.GetComponent<Rigidbody>().isKinematic = true;
		tRoot.GetComponent<Thief>()._RootBody = tRoot;
		// The three tagged boxes stack without overlap relative to the root: leg -1.05 to -0.45,
		// body -0.45 to 0.45, head 0.5 to 0.9.
		Box("Head", tRoot.transform, new Vector3(0f, 0.7f, 0f), new Vector3(0.4f, 0.4f, 0.4f), false).tag = "Head";
		Box("Body", tRoot.transform, Vector3.zero, new Vector3(0.5f, 0.9f, 0.4f), false).tag = "Body";
		Box("Leg", tRoot.transform, new Vector3(0f, -0.75f, 0f), new Vector3(0.4f, 0.6f, 0.4f), false).tag = "Leg";
		return tRoot;
	}
}
