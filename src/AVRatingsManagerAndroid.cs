/*
 * Android ratings manager that sends rating, email and version requests to AVAndroidInterface.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class AVRatingsManagerAndroid : AVRatingsManager 
{
	#region Initializaiton
	
	public AVRatingsManagerAndroid() {}
	
	protected override void OnStart() 
	{	
		base.OnStart();
	}
	#endregion
	
	/// <summary>
	/// Opens the store rating page with a fixed title and package id, then runs the base class's
	/// own rating step.
	/// </summary>
	public override void AskToRate() 
	{
		AVAndroidInterface.RateGame("Racing In Car 3D", "com.examplestudio.racing.car.drift");
		
		base.AskToRate();
	}
	
	public override void OpenEmail(string sendTo, string subject, string contents)
	{
		AVAndroidInterface.Notification.OpenEmail(sendTo, subject, contents);
	}
	
	public override string GetVersion()
	{
		return AVAndroidInterface.Notification.GetVersion();
	}
}
