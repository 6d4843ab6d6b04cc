/*
 * Editor ratings manager: a rating request only logs a message, then runs the base behaviour.
 */
using UnityEngine;

public class AVRatingsManagerEditor : AVRatingsManager 
{
	#region Initializaiton
	
	public AVRatingsManagerEditor() {}
	
	protected override void OnStart() 
	{	
		base.OnStart();
	}
	#endregion
	
	public override void AskToRate() 
	{
		UnityEngine.Debug.Log("Asking to rate");
		base.AskToRate();
	}
}
