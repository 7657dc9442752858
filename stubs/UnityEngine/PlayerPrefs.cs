// Stand-in for the Unity engine's PlayerPrefs, written from the callers in src/ (not from the real engine).
// Kept in memory; after Open(file) also in that file, one key a line: `i|s<TAB>key<TAB>value`, escaped.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> data = new Dictionary<string, object>();
		static string file;

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return data.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return data.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return data.ContainsKey(key); }
		/// <summary>
		/// Each setter and delete here writes the whole file at once through Save, whereas Unity
		/// keeps changes in memory until Save is called or the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { data[key] = value; Save(); }
		public static void SetString(string key, string value) { data[key] = value ?? ""; Save(); }
		public static void DeleteKey(string key) { data.Remove(key); Save(); }
		public static void DeleteAll() { data.Clear(); Save(); }

		public static void Save()
		{
			// Until Open names a file, Save writes nothing, so values last only for the process.
			if (file == null) return;
			var sb = new StringBuilder();
			foreach (var kv in data)
				sb.Append(kv.Value is int ? 'i' : 's').Append('\t').Append(Esc(kv.Key)).Append('\t').Append(Esc(kv.Value.ToString())).Append('\n');
			File.WriteAllText(file, sb.ToString());
		}

		// Stub only: use that file from now on (loaded if it exists).
		public static void Open(string path)
		{
			file = path;
			data.Clear();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var f = line.Split('\t');
				if (f.Length != 3) continue;
				string v = Unesc(f[2]);
				data[Unesc(f[1])] = f[0] == "i" ? (object)int.Parse(v) : v;
			}
		}

		internal static void Reset() { data.Clear(); file = null; }

		static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unesc(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
