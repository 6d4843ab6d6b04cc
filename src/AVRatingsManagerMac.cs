/*
 * Mac ratings manager; start and rating requests only run the base behaviour.
 */
using UnityEngine;

public class AVRatingsManagerMac : AVRatingsManager 
{
	#region Initializaiton
	
	public AVRatingsManagerMac() {}
	
	protected override void OnStart() 
	{	
		base.OnStart();
	}
	#endregion
	
	public override void AskToRate() 
	{
		base.AskToRate();
	}
}
