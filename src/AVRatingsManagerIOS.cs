/*
 * iOS ratings manager that forwards rating, email and version requests to
 * AVRatingsManagerBinding's static methods.
 */
using UnityEngine;

public class AVRatingsManagerIOS : AVRatingsManager 
{
	#region Initializaiton
	
	public AVRatingsManagerIOS() {}
	
	protected override void OnStart() 
	{	
		base.OnStart();
	}
	#endregion
	
	public override void AskToRate() 
	{
		// Parses the fixed app id string into the int that the binding takes, then the base step
		// runs.
		AVRatingsManagerBinding.AskToRate(int.Parse("0000000000"));
		
		base.AskToRate();
	}
	
	public override void OpenEmail(string sendTo, string subject, string contents)
	{
		AVRatingsManagerBinding.OpenEmail(sendTo, subject, contents);
	}
	
	public override string GetVersion()
	{
		return AVRatingsManagerBinding.GetVersion();
	}
}
