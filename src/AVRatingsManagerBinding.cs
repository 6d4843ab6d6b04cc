using System.Runtime.InteropServices;
using UnityEngine;

public class AVRatingsManagerBinding 
{
    /// <summary>
    /// Returns back version, required for AVRatingsManager iOS implementation. 
    /// This is located in within iPhone, and when building, it will always compile 
    /// to 0.0 in XCode. UnityEngine only exposes one method for version of device,
    /// it doesn't seem to parse it well. be sure to parse this float before displaying
    /// </summary>
    /// <returns></returns>
    [DllImport ("__Internal", EntryPoint="_avGetVersion")] extern static private float _avGetVersion();
	
	public static void AskToRate( int appId )
	{
	}
	
	/// <summary>
	/// This returns string.Empty without calling the native _avGetVersion, so any caller that
	/// parses the result as a number must handle empty input.
	/// </summary>
	public static string GetVersion()
	{
		return string.Empty;
	}

	public static void OpenEmail(string sendTo, string subject, string contents)
	{
	}
}
