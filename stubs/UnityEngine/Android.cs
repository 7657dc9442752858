// Stand-in for the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject), written from the
// callers in src/ (not from the real engine). The activity prints each call and never answers by itself;
// its replies come in through the player's `send`.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal AndroidJavaObject() { }

		// Prints `activity: METHOD ARG1 ARG2` (a NUL character shown as \0).
		public void Call(string methodName, params object[] args)
		{
			string a = string.Join(" ", (args ?? new object[0]).Select(x => Convert.ToString(x, CultureInfo.InvariantCulture)));
			Player.Out.WriteLine(("activity: " + methodName + " " + a.Replace("\0", "\\0")).TrimEnd(' '));
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
		// "currentActivity" gives the activity's stand-in.
		public T GetStatic<T>(string fieldName)
		{
			if (fieldName == "currentActivity" && typeof(T).IsAssignableFrom(typeof(AndroidJavaObject))) return (T)(object)new AndroidJavaObject();
			return default(T);
		}
	}
}
