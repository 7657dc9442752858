// Stand-in for the Unity engine's WWW and WWWForm, written from the callers in src/ (not from the real engine).
// The request is real HTTP, done synchronously in the constructor (10 s timeout) so that runs are repeatable.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string url { get; private set; }
		public bool isDone { get { return true; } }
		public byte[] bytes { get; private set; } = new byte[0];
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		// null on success; the message on a network failure or a non-2xx status.
		public string error { get; private set; }

		public WWW(string url) : this(url, null) { }
		// GET without a form; POST application/x-www-form-urlencoded with one.
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			try
			{
				using (var res = form == null ? http.GetAsync(url).Result : http.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result)
				{
					bytes = res.Content.ReadAsByteArrayAsync().Result;
					if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				var x = e is AggregateException a ? a.GetBaseException() : e;
				error = x.Message;
			}
		}

		// Size from the PNG header when the body is a PNG, else 1x1 (no pixels are decoded).
		public Texture2D texture
		{
			get
			{
				var b = bytes;
				bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
				return png ? new Texture2D(BE(b, 16), BE(b, 20)) : new Texture2D(1, 1);
			}
		}
		static int BE(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }

		public void Dispose() { }
	}
}
