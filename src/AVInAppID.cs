/// <summary>
/// One in-app pack: its ids in each store, its display text, the price the store sends, and what
/// buying it gives.
/// </summary>
public class AVInAppID
{
	public string Name;
	public string AndroidID;
	public string iOSID;
	public string WindowsPhoneID;
	public string AmazonID;
	public string Display;
	public bool isConsumable;

	/// <summary>
	/// Empty until a store sends one.
	/// </summary>
	public string Price = string.Empty;

	public System.Action OnBought;
}
