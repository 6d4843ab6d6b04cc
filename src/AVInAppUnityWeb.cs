/*
 * Web in-app purchase handler for AVInAppUnity whose store hooks all have empty bodies; only
 * HandlePurchase does any work.
 */
using UnityEngine;
using SimpleJSON;

public class AVInAppUnityWeb : AVInAppUnity
{
	#region Publics
	public override void RequestPurchase(AVInAppID id)
	{
	}
	#endregion
	
	#region User Sided Responders
    /// <summary>
    /// Parses the FBResult's Text as JSON, then logs the raw text.
    /// </summary>
    private void HandlePurchase(AVInAppID id, FBResult res)
    {
        JSONNode returnInfo = JSON.Parse(res.Text);

        Debug.Log(res.Text);
    }

    #endregion

    public override void RestorePurchases()
    {
    }
 
    public override void PurchaseFailed(string message) {}

    public override void OnPurchaseDataReceived(string data) {}

    public override void RequestPurchasePrices() {}
}
