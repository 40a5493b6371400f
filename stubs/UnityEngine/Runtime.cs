// Stand-in for the Unity engine: Time, Input, Screen, Camera, Canvas, Application, Handheld, Debug and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>Input as the host sets it: key downs last one frame, a touch moves through its phases.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> mKeysDown = new HashSet<KeyCode>();
		static readonly List<Touch> mTouches = new List<Touch>();

		public static Vector3 acceleration { get; set; }
		public static bool GetKeyDown(KeyCode key) { return mKeysDown.Contains(key); }
		/// <summary>
		/// There is never more than one touch, since SetTouch replaces the list, while Unity
		/// reports every finger on the screen.
		/// </summary>
		public static int touchCount { get { return mTouches.Count; } }
		public static Touch GetTouch(int index) { return mTouches[index]; }
		public static Touch[] touches { get { return mTouches.ToArray(); } }

		public static void PressKey(KeyCode key) { mKeysDown.Add(key); }
		public static void SetTouch(Vector2 position, TouchPhase phase)
		{
			Vector2 tLast = mTouches.Count > 0 ? mTouches[0].position : position;
			mTouches.Clear();
			mTouches.Add(new Touch { position = position, deltaPosition = position - tLast, phase = phase });
		}

		internal static void EndFrame()
		{
			mKeysDown.Clear();
			if (mTouches.Count == 0) return;
			var t = mTouches[0];
			if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) mTouches.Clear();
			else { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; mTouches[0] = t; }
		}
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 unless set, while Unity reads the display's real size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	/// <summary>A plain linear screen/world mapping: the camera looks along +z, orthographicSize world units above its centre.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main
		{
			get { return EngineLoop.mBehaviours.OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.tag == "MainCamera"); }
		}
		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
		public float planeDistance = 100f;
	}

	public enum RuntimePlatform { Android = 11, IPhonePlayer = 8, LinuxPlayer = 13 }
	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>
		/// The platform is always Android here, and isPlaying is always true. Unity reports the
		/// platform actually running and gives false for isPlaying in the editor outside play mode.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static void Quit() { DeviceLog.Write("Application: quit"); PlayerPrefs.Save(); EngineLoop.QuitRequested = true; }
		/// <summary>
		/// This only logs the address, while Unity opens it with the system's browser or handler.
		/// </summary>
		public static void OpenURL(string url) { DeviceLog.Write("OpenURL: " + url); }
	}

	public static class Handheld
	{
		/// <summary>
		/// This only logs, while Unity vibrates the device.
		/// </summary>
		public static void Vibrate() { DeviceLog.Write("Vibrate"); }
	}

	public static class Debug
	{
		public static void Log(object message) { DeviceLog.Write("Log: " + message); }
		public static void LogWarning(object message) { DeviceLog.Write("Warning: " + message); }
		public static void LogError(object message) { DeviceLog.Write("Error: " + message); }
	}

	/// <summary>Kept in memory; Save writes them to FilePath when the host names one, Load reads them back.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> mValues = new Dictionary<string, object>();
		public static string FilePath;

		public static int GetInt(string key, int defaultValue = 0) { return mValues.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return mValues.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return mValues.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { mValues[key] = value; }
		public static void SetFloat(string key, float value) { mValues[key] = value; }
		public static void SetString(string key, string value) { mValues[key] = value; }
		public static bool HasKey(string key) { return mValues.ContainsKey(key); }
		public static void DeleteKey(string key) { mValues.Remove(key); }
		public static void DeleteAll() { mValues.Clear(); }

		public static void Save()
		{
			// Without a FilePath the values live only in memory for this process, while Unity's
			// Save writes them to the platform's storage.
			if (FilePath == null) return;
			File.WriteAllLines(FilePath, mValues.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		public static void Load(string path)
		{
			FilePath = path;
			mValues.Clear();
			if (!File.Exists(path)) return;
			foreach (var tLine in File.ReadAllLines(path))
			{
				var p = tLine.Split('\t');
				if (p.Length < 3) continue;
				mValues[p[0]] = p[1] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : p[1] == "f" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
			}
		}
	}
}
