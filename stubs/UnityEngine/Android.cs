// Stand-in for the Unity engine: AndroidJavaObject, AndroidJavaClass and AndroidJavaProxy, standing in for the Android device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	/// <summary>
	/// Every construction and call goes to the device log. Builder-style calls (set*, put*, add*) return the
	/// object itself; an AlertDialog shown with show() stays open until the host answers one of its buttons.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Dialogs open on the device, newest last.</summary>
		public static readonly List<AndroidJavaObject> OpenDialogs = new List<AndroidJavaObject>();

		public string ClassName { get; }
		readonly Dictionary<string, object[]> mSetCalls;

		public AndroidJavaObject(string className, params object[] args) : this(className, new Dictionary<string, object[]>())
		{
			DeviceLog.Write("Android: new " + className + "(" + Describe(args) + ")");
		}
		AndroidJavaObject(string className, Dictionary<string, object[]> setCalls) { ClassName = className; mSetCalls = setCalls; }

		public string Title { get { return Text("setTitle"); } }
		public string Message { get { return Text("setMessage"); } }
		public string[] Buttons { get { return new[] { "setPositiveButton", "setNegativeButton", "setNeutralButton" }.Select(Text).Where(s => s != null).ToArray(); } }
		string Text(string setter) { return mSetCalls.TryGetValue(setter, out var a) && a.Length > 0 ? a[0]?.ToString() : null; }

		/// <summary>The user taps a button of this dialog: its listener's onClick runs with Android's button code.</summary>
		public bool Answer(string label)
		{
			var tCodes = new Dictionary<string, int> { { "setPositiveButton", -1 }, { "setNegativeButton", -2 }, { "setNeutralButton", -3 } };
			foreach (var c in tCodes)
				if (mSetCalls.TryGetValue(c.Key, out var a) && a.Length > 1 && a[0]?.ToString() == label)
				{
					OpenDialogs.Remove(this);
					DeviceLog.Write("Android: dialog answered " + label);
					if (a[1] is AndroidJavaProxy p) EngineLoop.Guard(() => p.Invoke("onClick", new object[] { this, c.Value }));
					return true;
				}
			return false;
		}

		/// <summary>The back key on an open dialog: it closes with no answer.</summary>
		public void Cancel()
		{
			OpenDialogs.Remove(this);
			DeviceLog.Write("Android: dialog cancelled");
		}

		public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			DeviceLog.Write("Android: " + ClassName + "." + methodName + "(" + Describe(args) + ")");
			if (methodName.StartsWith("set") || methodName.StartsWith("put") || methodName.StartsWith("add"))
			{
				mSetCalls[methodName] = args;
				return Return<ReturnType>(this);
			}
			if (methodName == "runOnUiThread" && args.Length > 0 && args[0] is AndroidJavaRunnable r) r();
			if (methodName == "create" && ClassName.EndsWith("AlertDialog$Builder")) return Return<ReturnType>(new AndroidJavaObject("android.app.AlertDialog", mSetCalls));
			if (methodName == "show" && mSetCalls.Keys.Any(k => k.EndsWith("Button")))
			{
				OpenDialogs.Add(this);
				DeviceLog.Write("Dialog: " + Title + " | " + Message + " [" + string.Join("] [", Buttons) + "]");
			}
			return Return<ReturnType>(new AndroidJavaObject(methodName, new Dictionary<string, object[]>()));
		}

		public void CallStatic(string methodName, params object[] args) { CallStatic<object>(methodName, args); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			DeviceLog.Write("Android: " + ClassName + "." + methodName + "(" + Describe(args) + ")");
			return Return<ReturnType>(new AndroidJavaObject(methodName, new Dictionary<string, object[]>()));
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (typeof(FieldType) == typeof(string)) return (FieldType)(object)fieldName;
			return Return<FieldType>(new AndroidJavaObject(fieldName, new Dictionary<string, object[]>()));
		}
		public FieldType Get<FieldType>(string fieldName) { return GetStatic<FieldType>(fieldName); }

		static T Return<T>(AndroidJavaObject o)
		{
			if (typeof(T).IsAssignableFrom(typeof(AndroidJavaObject))) return (T)(object)o;
			return default(T);
		}

		static string Describe(object[] args)
		{
			return string.Join(", ", (args ?? new object[0]).Select(a => a is string s ? "\"" + s + "\"" : a is AndroidJavaObject o ? o.ClassName : a is AndroidJavaProxy p ? p.javaInterface : a?.ToString() ?? "null"));
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	/// <summary>A C# object behind a Java interface: Invoke calls the method of that name on the subclass.</summary>
	public class AndroidJavaProxy
	{
		public readonly string javaInterface;
		public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

		public virtual AndroidJavaObject Invoke(string methodName, object[] args)
		{
			MethodInfo m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
			m?.Invoke(this, args);
			return null;
		}
	}
}
