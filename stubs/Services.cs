// Stand-ins for the outside services that the scripts call. None of them reaches a server: each
// prints what it is asked, and no video, ad, sign-in page or dialog is shown.
using System;
using System.Reflection;

// Ad services.
public class AVAdColonyManager
{
	private static AVAdColonyManager m_Instance;

	public static AVAdColonyManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new AVAdColonyManager();
				Console.WriteLine("AdColony: started");
			}
			return m_Instance;
		}
	}

	public void AttemptShowVideo(int zone)
	{
		Console.WriteLine("AdColony: video requested for zone " + zone);
	}
}

public class AVAdMobManager
{
	public static readonly AVAdMobManager Instance = new AVAdMobManager();

	public void CreateAdMobInterstitials()
	{
		Console.WriteLine("AdMob: interstitials requested");
	}
}

public class AVHouseAdManager
{
	public static readonly AVHouseAdManager Instance = new AVHouseAdManager();

	public void GetXMLFromServer(bool force)
	{
		Console.WriteLine("HouseAds: ad list requested (" + force + ")");
	}
}

// Analytics.
public class GoogleAnalytics
{
	private static GoogleAnalytics m_Instance;

	public static GoogleAnalytics Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new GoogleAnalytics();
				Console.WriteLine("Analytics: started");
			}
			return m_Instance;
		}
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		Console.WriteLine("Analytics: " + category + " / " + action + " / " + label + " / " + value);
	}
}

// Facebook SDK: the result of a request.
public class FBResult
{
	public string Text;
}

// Native alert dialogs: printed, so none stays open.
public static class AVMsgBox
{
	public static void Show(string title, string message)
	{
		Console.WriteLine("Alert: " + title + ": " + message);
	}

	public static bool IsShowingDialog()
	{
		return false;
	}
}

// Android device bridge.
public static class AVAndroidInterface
{
	public static void RateGame(string name, string package)
	{
		Console.WriteLine("Android: rate " + name + " (" + package + ")");
	}

	public static class Notification
	{
		public static void OpenEmail(string sendTo, string subject, string contents)
		{
			Console.WriteLine("Android: email to " + sendTo + ": " + subject);
		}

		// The version of the running program.
		public static string GetVersion()
		{
			return Assembly.GetEntryAssembly().GetName().Version.ToString();
		}
	}
}
