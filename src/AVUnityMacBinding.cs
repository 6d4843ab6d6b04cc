/*
 * Static Mac entry points for alerts and purchase requests; every method has an empty body.
 */
using UnityEngine;

public class AVUnityMacBinding
{
	public static void ShowAlert(string title, string message)
	{
	}
	
	public static void RequestInAppPurchase(string purchaseID)
	{
	}
	
	public static void RequestRestorePurchases() {}
	
	public static void RequestTestPurchase( string id ) {}
	
	public static void FlushPurchases() {}
}
