using UnityEngine;

/// <summary>
/// Plays the menu sounds from its own AudioSources; the music is the main camera's AudioSource.
/// </summary>
public class GameAudioController : MonoBehaviour
{
	public AudioSource ShopUpgrade;
	public AudioSource CardWhoosh;
	public AudioSource CardFlipPop;
	public AudioSource MenuBack;

	private static GameAudioController m_Instance;

	void Awake()
	{
		m_Instance = this;
	}

	public static void PlayShopUpgrade()
	{
		m_Instance.ShopUpgrade.Play();
	}

	public static void PlayCardWhoosh()
	{
		m_Instance.CardWhoosh.Play();
	}

	public static void PlayCardFlipPop()
	{
		m_Instance.CardFlipPop.Play();
	}

	public static void PlayMenuBack()
	{
		m_Instance.MenuBack.Play();
	}

	public static void ResumeMusic()
	{
		if (!Camera.main.audio.isPlaying)
		{
			Camera.main.audio.Play();
		}
	}

	public static void PauseMusic()
	{
		Camera.main.audio.Pause();
	}
}
