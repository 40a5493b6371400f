/*
 * Runs the game without a screen. It loads prefs, seeds the random generator and has Scenes.Build
 * fill each loaded scene. It then reads one command per input line, echoes it, runs it through
 * Execute, settles the frames and prints either an error or a text picture of the screens, level
 * state, dialogs and new log lines. Frame and View share the static screen lists and the shake
 * flag: Frame records what opens, and View reports and resets it. Prefs are saved when input ends
 * or the game quits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's host part (scenes, input, frames at 50 a second) and runs the game
/// from its first scene, one typed command a line, printing what a person would see after each.
/// Usage: player [--prefs FILE] [--seed N]
/// </summary>
public static class Program
{
	/// <summary>
	/// 0.02 s per frame gives the 50 frames a second, and Run turns seconds into frames with it.
	/// </summary>
	const float FrameTime = 0.02f;
	/// <summary>
	/// How many DeviceLog lines have been printed already, so each view adds only the newer ones.
	/// </summary>
	static int miLogShown;
	static Vector2 mvTouch;
	static bool mbShaken;
	static List<GameObject> mlShownScreens = new List<GameObject>();
	static List<(GameObject Screen, string Name)> mlOpenedScreens = new List<(GameObject, string)>();

	public static int Main(string[] args)
	{
		string tPrefs = "player.prefs";
		int tiSeed = Environment.TickCount;
		// The bound i + 1 < args.Length keeps a flag's value in range, so a flag given last with
		// nothing after it is ignored.
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--prefs") tPrefs = args[i + 1];
			if (args[i] == "--seed") tiSeed = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
		}
		PlayerPrefs.Load(tPrefs);
		UnityEngine.Random.InitState(tiSeed);
		SceneManager.sceneLoaded += Scenes.Build;
		SceneManager.LoadScene(Scenes.First);
		Settle();
		Console.WriteLine(View());

		string tLine;
		while (!EngineLoop.QuitRequested && (tLine = Console.ReadLine()) != null)
		{
			tLine = tLine.Trim();
			// Blank lines and lines starting with # are skipped without an echo, so command files
			// can carry notes.
			if (tLine.Length == 0 || tLine.StartsWith("#")) continue;
			Console.WriteLine("> " + tLine);
			Console.WriteLine(Execute(tLine) ?? View());
		}
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>Runs one command; returns an error line, or null when the view should be printed.</summary>
	static string Execute(string pLine)
	{
		int tiSpace = pLine.IndexOf(' ');
		string tVerb = tiSpace < 0 ? pLine : pLine.Substring(0, tiSpace);
		string tArg = tiSpace < 0 ? "" : pLine.Substring(tiSpace + 1).Trim();
		// Every argument word becomes a float, or NaN when it doesn't parse, so each command can
		// reject bad input: "tilt 0.5 x" gives [0.5, NaN] and prints "tilt X Y".
		float[] tNumbers = tArg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).ToArray();
		// A native dialog is modal: taps wait for its answer, and the back key cancels it.
		var tOpenDialog = AndroidJavaObject.OpenDialogs.LastOrDefault();
		if (tOpenDialog != null && tVerb == "tap") return "answer the dialog first";
		switch (tVerb)
		{
			// This guarded case comes before the plain back, so while a dialog is open the back
			// key cancels it instead of pressing Escape.
			case "back" when tOpenDialog != null: tOpenDialog.Cancel(); break;
			case "tap":
				var tButton = Tappable(tArg);
				if (tButton == null) return "no button " + tArg + " to tap";
				// A button whose interactable is off is still found, so the tap counts and the
				// view is printed, but its click is not run.
				if (tButton.interactable) EngineLoop.Guard(tButton.onClick.Invoke);
				break;
			case "back": Input.PressKey(KeyCode.Escape); break;
			case "wait": if (tNumbers.Length != 1 || float.IsNaN(tNumbers[0])) return "wait SECONDS"; Run(tNumbers[0]); break;
			case "touch": case "move":
				if (tNumbers.Length != 2 || tNumbers.Any(float.IsNaN)) return tVerb + " X Y";
				mvTouch = new Vector2(tNumbers[0], tNumbers[1]);
				Input.SetTouch(mvTouch, tVerb == "touch" ? TouchPhase.Began : TouchPhase.Moved);
				break;
			case "release": Input.SetTouch(mvTouch, TouchPhase.Ended); break;
			case "tilt":
				if (tNumbers.Length != 2 || tNumbers.Any(float.IsNaN)) return "tilt X Y";
				Input.acceleration = new Vector3(tNumbers[0], tNumbers[1], -1f);
				break;
			case "slider":
				// Takes the last slider among the open screens' active objects, which in child
				// order is the newest screen's last one.
				var tSlider = OpenScreens().SelectMany(s => s.GetComponentsInChildren<Slider>()).LastOrDefault();
				if (tSlider == null || tNumbers.Length != 1 || float.IsNaN(tNumbers[0])) return "no slider to set";
				EngineLoop.Guard(() => tSlider.value = tNumbers[0]);
				break;
			case "answer":
				var tDialog = AndroidJavaObject.OpenDialogs.LastOrDefault(d => d.Buttons.Contains(tArg));
				if (tDialog == null) return "no dialog with " + tArg;
				tDialog.Answer(tArg);
				break;
			case "open": if (UICanvasHandler.Instance.LoadScreen(tArg) == null) return "no screen " + tArg; break;
			case "clear": UnityEngine.Object.FindObjectOfType<ClearPlayerPrefs>()._Clear = true; break;
			case "quit": Application.Quit(); break;
			default: return "commands: tap NAME | back | wait SECONDS | touch X Y | move X Y | release | tilt X Y | slider VALUE | answer LABEL | open SCREEN | clear | quit";
		}
		// Every successful command, wait included, ends with Settle so that animations and scene
		// loads finish before the view is printed.
		Settle();
		return null;
	}

	static void Run(float pfSeconds)
	{
		// Frames = round(seconds / 0.02): wait 1 runs 50 frames, wait 0.1 runs 5, and zero or a
		// negative value runs none.
		for (int i = 0; i < Mathf.RoundToInt(pfSeconds / FrameTime) && !EngineLoop.QuitRequested; i++) Frame();
	}

	/// <summary>
	/// One frame; a camera that moved off its place and back is seen as the view shaking, and the
	/// screens that open are noted.
	/// </summary>
	static void Frame()
	{
		var tCamera = Camera.main;
		Vector3 tBefore = tCamera == null ? Vector3.zero : tCamera.transform.position;
		EngineLoop.Frame(FrameTime);
		// Checking that the same camera is still main keeps a scene change, which swaps cameras,
		// from counting as a shake.
		if (tCamera != null && tCamera == Camera.main && tCamera.transform.position != tBefore) mbShaken = true;
		// A screen that opens is kept with its name, which can still be told once it has closed.
		foreach (var tScreen in OpenScreens().Where(o => !mlShownScreens.Contains(o) && !mlOpenedScreens.Any(p => p.Screen == o)))
			mlOpenedScreens.Add((tScreen, tScreen.name));
	}

	/// <summary>Runs frames until no screen has animated and no scene load waited for a while (at most 6 s).</summary>
	static void Settle()
	{
		// Stops after 15 quiet frames in a row (0.3 s) or 300 frames (6 s). An animation busy for
		// 15 frames resets the count each time, so settling ends at about 30 frames.
		int tiQuiet = 0;
		for (int i = 0; i < 300 && tiQuiet < 15 && !EngineLoop.QuitRequested; i++)
		{
			Frame();
			bool tbBusy = OpenScreens().Any(s => s.GetComponent<GUIItemsManager>()?.mbIsAnimating == true) || EngineLoop.SceneLoadPending;
			tiQuiet = tbBusy ? 0 : tiQuiet + 1;
		}
	}

	static IEnumerable<GameObject> OpenScreens()
	{
		var tCanvas = UICanvasHandler.Instance;
		if (tCanvas == null) return new GameObject[0];
		// Only the canvas's direct children that are active themselves count, in child order, so
		// the last one is the newest screen.
		return tCanvas.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.gameObject);
	}

	/// <summary>
	/// The frontmost active button of that name: on the newest screen, which covers the screens
	/// behind it, else in the scene; an active button inside it covers it.
	/// </summary>
	static Button Tappable(string pName)
	{
		// Among the screens only the newest is searched, so buttons on screens behind it can't be
		// tapped. The scene roots other than the canvas follow it.
		var tRoots = OpenScreens().Reverse().Take(1).Concat(EngineLoop.Roots().Where(r => r.GetComponent<UICanvasHandler>() == null));
		foreach (var tRoot in tRoots)
		{
			var tButton = tRoot.GetComponentsInChildren<Button>().LastOrDefault(b => b.name == pName && Shown(b));
			if (tButton == null) continue;
			// A shown button nested inside the found one takes the tap, and this repeats down to
			// the innermost: tapping "Mission3" on the mission list hits its LockedButton while
			// that overlay shows.
			for (Button tCover; (tCover = tButton.GetComponentsInChildren<Button>().LastOrDefault(b => b != tButton && Shown(b))) != null;) tButton = tCover;
			return tButton;
		}
		return null;
	}

	/// <summary>
	/// A button with no image counts as shown, so disabling its image hides it from both taps and
	/// the view.
	/// </summary>
	static bool Shown(Button pButton) { return pButton.image == null || pButton.image.enabled; }

	#region What a person sees
	/// <summary>
	/// Reading the view uses up state: the opened screens, the shake flag and the printed log count
	/// are reset here, so it runs once per command.
	/// </summary>
	static string View()
	{
		var tOut = new List<string>();
		var tOpen = OpenScreens().ToList();
		// Screens that opened and closed again since the last view, such as the countdown, are
		// listed by the names Frame saved.
		var tPassed = mlOpenedScreens.Where(p => !tOpen.Contains(p.Screen)).Select(p => p.Name).ToList();
		if (tPassed.Count > 0) tOut.Add("passed: " + string.Join(", ", tPassed));
		mlShownScreens = tOpen;
		mlOpenedScreens.Clear();
		foreach (var tScreen in tOpen) tOut.Add("screen " + tScreen.name + ": " + Describe(tScreen.transform));
		if (mbShaken) tOut.Add("the view shook");
		mbShaken = false;
		// These lines appear only in a level, where SniperPoint exists, and a Scope is looked up
		// there as well.
		var tAim = GameObject.Find("SniperPoint");
		if (tAim != null)
		{
			tOut.Add("aim " + Xy(tAim.transform.position) + "  scope " + Xy(GameObject.Find("Scope").transform.position) + "  zoom x" + F(GameObject.Find("Scope").transform.localScale.x));
			var tWeights = EngineLoop.AllObjects().Where(g => g.activeInHierarchy && g.GetComponent<Weight>() != null).Select(g => Xy(g.transform.position) + (g.GetComponent<Rigidbody>().isKinematic ? "" : " falling"));
			tOut.Add("weights: " + string.Join(", ", tWeights));
			var tScaled = EngineLoop.AllObjects().Where(g => g.GetComponent<AdjustResolution>() != null || g.GetComponent<AdjustScale>() != null
				|| g.GetComponent<AdjustAccordingBuilding>() != null || g.GetComponent<BulletProofScale>() != null);
			tOut.Add("widths: " + string.Join(", ", tScaled.Select(g => g.name + " " + F(g.transform.localScale.x))));
		}
		// Only active prisoners without a parent count, which leaves out the prefabs under the
		// inactive holder.
		var tThieves = EngineLoop.AllObjects().Where(g => g.activeInHierarchy && g.tag == "Thief" && g.transform.parent == null)
			.Select(g => g.name + " " + Xy(g.transform.position) + (g.GetComponent<Thief>()?._isDead == true ? " dead" : ""));
		if (tThieves.Any()) tOut.Add("prisoners: " + string.Join(", ", tThieves));
		var tLive = EngineLoop.AllObjects().Where(g => g.activeInHierarchy);
		var tLabels = tLive.Select(g => g.GetComponent<TextMesh>()).Where(t => t != null).Select(t => "\"" + t.text + "\"");
		if (tLabels.Any()) tOut.Add("labels: " + string.Join(", ", tLabels));
		var tEffects = tLive.Where(g => g.GetComponent<SelfDestroy>() != null).Select(g => g.name);
		if (tEffects.Any()) tOut.Add("effects: " + string.Join(", ", tEffects));
		foreach (var tDialog in AndroidJavaObject.OpenDialogs) tOut.Add("dialog: " + tDialog.Title + " - " + tDialog.Message + " [" + string.Join("] [", tDialog.Buttons) + "]");
		tOut.AddRange(DeviceLog.Lines.Skip(miLogShown).Select(l => "log: " + l));
		miLogShown = DeviceLog.Lines.Count;
		return string.Join(Environment.NewLine, tOut);
	}

	/// <summary>
	/// Describes a UI object and its active children depth-first. A button wraps everything under
	/// it in brackets headed by its name, its sprite and "(off)" when it is not interactable, and a
	/// hidden button hides its whole subtree.
	/// </summary>
	static string Describe(Transform t)
	{
		var tParts = new List<string>();
		var tText = t.GetComponent<Text>();
		if (tText != null && tText.enabled && !string.IsNullOrEmpty(tText.text)) tParts.Add("\"" + tText.text + "\"");
		var tImage = t.GetComponent<Image>();
		// A filled image prints as a percentage: fillAmount 0.456 gives "Fill1 46%".
		if (tImage != null && tImage.type == Image.Type.Filled) tParts.Add(t.name + " " + Mathf.RoundToInt(tImage.fillAmount * 100) + "%");
		else if (tImage?.sprite != null && t.GetComponent<Button>() == null) tParts.Add("{" + tImage.sprite.name + "}");
		var tSlider = t.GetComponent<Slider>();
		if (tSlider != null) tParts.Add(t.name + " " + F(tSlider.value));
		var tScroll = t.GetComponent<ScrollRect>();
		if (tScroll != null) tParts.Add(t.name + " " + F(tScroll.verticalNormalizedPosition));
		if (t.name == "DownPanel" && Mathf.Abs(t.localEulerAngles.y - 180f) < 1f) tParts.Add("(mirrored)");
		foreach (Transform tChild in t)
		{
			if (!tChild.gameObject.activeSelf) continue;
			string s = Describe(tChild);
			if (s.Length > 0) tParts.Add(s);
		}
		var tButton = t.GetComponent<Button>();
		if (tButton == null) return string.Join(" ", tParts);
		if (!Shown(tButton)) return "";
		string tLabel = t.name;
		var tSprite = tButton.image?.sprite;
		if (tSprite != null) tLabel += " {" + tSprite.name + "}";
		if (!tButton.interactable) tLabel += " (off)";
		return "[" + string.Join(" ", new[] { tLabel }.Concat(tParts)) + "]";
	}

	/// <summary>
	/// Invariant culture with two decimals keeps the output the same on any system: 1.5 prints
	/// "1.50".
	/// </summary>
	static string F(float v) { return v.ToString("0.00", CultureInfo.InvariantCulture); }
	static string Xy(Vector3 v) { return "(" + F(v.x) + ", " + F(v.y) + ")"; }
	#endregion
}
