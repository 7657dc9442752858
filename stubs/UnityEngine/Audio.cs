// Stand-in for the Unity engine's AudioSource and AudioClip, written from the callers in src/
// (not from the real engine). The sound device's stand-in: playing and muting print a line.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		bool _mute;
		public bool isPlaying { get; private set; }

		// Prints `sound OBJECT: mute` / `unmute` when the value changes.
		public bool mute
		{
			get { return _mute; }
			set { if (_mute != value) { _mute = value; Say(value ? "mute" : "unmute"); } }
		}
		public void Play() { isPlaying = true; SayPlay(clip, volume, loop); }
		public void Stop() { if (isPlaying) Say("stop"); isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { SayPlay(clip, volume, false); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { SayPlay(clip, volume * volumeScale, false); }

		void SayPlay(AudioClip c, float v, bool looping)
		{
			Say("play " + ((object)c == null ? "(none)" : c.name) + " " + v.ToString("0.##", CultureInfo.InvariantCulture)
				+ (looping ? " loop" : "") + (_mute ? " (muted)" : ""));
		}
		void Say(string what) { Player.Out.WriteLine("sound " + name + ": " + what); }

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			var s = (AudioSource)src;
			clip = s.clip; volume = s.volume; loop = s.loop; _mute = s._mute;
		}
	}
}
