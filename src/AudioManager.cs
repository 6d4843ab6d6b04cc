using UnityEngine;

/// <summary>
/// Mutes the music (the main camera's AudioSource) and the sound effects of GameAudioController.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager Manager;
	public static bool MusicMuted = false;

	void Awake()
	{
		Manager = this;
	}

	public void MuteMusic(bool mute)
	{
		MusicMuted = mute;
		Camera.main.audio.mute = mute;
	}

	public void MuteSFX(bool mute)
	{
		GameAudioController effects = FindObjectOfType(typeof(GameAudioController)) as GameAudioController;
		foreach (AudioSource source in effects.GetComponentsInChildren<AudioSource>())
		{
			source.mute = mute;
		}
	}
}
