using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the numbered clips on this object's AudioSource. Clip numbers are GameConfig's, from 1,
/// so clip n is Clips[n - 1]. Nothing plays while muted.
/// </summary>
public class SoundBase : MonoBehaviour
{
	public AudioClip[] Clips;

	public void PlaySound(int clip, float volume = 1, float delay = 0)
	{
		if (delay > 0)
		{
			StartCoroutine(PlayLater(clip, volume, delay));
		}
		else
		{
			Play(clip, volume);
		}
	}

	private IEnumerator PlayLater(int clip, float volume, float delay)
	{
		yield return new WaitForSeconds(delay);
		Play(clip, volume);
	}

	private void Play(int clip, float volume)
	{
		if (audio.mute)
			return;
		audio.PlayOneShot(Clips[clip - 1], volume);
	}

	public void Mute()
	{
		audio.mute = true;
	}

	public void UnMute()
	{
		audio.mute = false;
	}
}
