using UnityEngine;

/// <summary>
/// Rating prompt, support email and version for this platform; the platform classes hand these to
/// their native bridges.
/// </summary>
public class AVRatingsManager
{
	private static AVRatingsManager m_Manager;

	/// <summary>
	/// The one instance, for the platform that this build is for.
	/// </summary>
	public static AVRatingsManager Manager
	{
		get
		{
			if (m_Manager == null)
			{
#if UNITY_ANDROID
				m_Manager = new AVRatingsManagerAndroid();
#elif UNITY_IPHONE
				m_Manager = new AVRatingsManagerIOS();
#elif UNITY_STANDALONE_OSX
				m_Manager = new AVRatingsManagerMac();
#elif UNITY_WEBPLAYER
				m_Manager = new AVRatingsManagerWeb();
#else
				m_Manager = new AVRatingsManagerEditor();
#endif
			}
			return m_Manager;
		}
	}

	public AVRatingsManager()
	{
		OnStart();
	}

	protected virtual void OnStart()
	{
	}

	public virtual void AskToRate()
	{
	}

	public virtual void OpenEmail(string sendTo, string subject, string contents)
	{
		Application.OpenURL("mailto:" + sendTo + "?subject=" + System.Uri.EscapeDataString(subject) + "&body=" + System.Uri.EscapeDataString(contents));
	}

	public virtual string GetVersion()
	{
		return GameConstants.VersionNumber;
	}
}
