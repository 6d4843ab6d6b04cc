using UnityEngine;

/// <summary>
/// Base of the store bridges, one for each platform.
/// </summary>
public abstract class AVInAppUnity : MonoBehaviour
{
	public abstract void RequestPurchase(AVInAppID id);
	public abstract void RestorePurchases();
	public abstract void PurchaseFailed(string message);
	public abstract void OnPurchaseDataReceived(string data);
	public abstract void RequestPurchasePrices();

	/// <summary>
	/// A purchase that did not go through; id is null when the store doesn't say which.
	/// </summary>
	protected void OnPurchaseFailed(AVInAppID id)
	{
		Debug.Log("Purchase failed: " + (id != null ? id.Name : "unknown item"));
	}
}
