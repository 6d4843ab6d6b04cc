using UnityEngine;

//Does not technically implement crossplatform as the AVInAppUnity Implements it - 
//this class is implementation for a platform, see AVAppConstants for implementation of a cross-platform AVInAppID
public class AVInAppUnityIOS : AVInAppUnity
{
    /// <summary>
    /// Messages sent to a GameObject by name need this exact name, so the object is renamed to
    /// AVInAppUnity on Awake.
    /// </summary>
    public void Awake() { gameObject.name = "AVInAppUnity"; }
	#region Publics
	public override void RequestPurchase(AVInAppID id)
	{
	}

    public override void RestorePurchases()
    {
    }

	/// <summary>
	/// This method is required due to some weird handling of properties SendMessage,
	/// You cannot call SendMessage with a parameterless method and a paramater (as a potential result of methods it invokes)
	/// </summary>
	public void PurchaseNotification(string message) 
	{
	}

	public override void PurchaseFailed(string message)
	{
	}
	
	public override void OnPurchaseDataReceived(string data)
	{
	}
    #endregion

	/// <summary>
	/// Default implementation for iOS: fires a failure, but provides a null purchase
	/// </summary>
	/// <param name="ident"></param>
	public void PurchaseDismissed( string ident )
	{
		// Failure handlers receive a null purchase here, so they must accept a failure with no ID.
		OnPurchaseFailed(null);
	}
    /// <summary>
    /// No implementation, but must exist for ios
    /// </summary>
    public override void RequestPurchasePrices() {  }

}
