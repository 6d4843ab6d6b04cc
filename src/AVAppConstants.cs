using UnityEngine;

/// <summary>
/// This file should be gitignored! Sensitive information lies within about Application Identifiers
/// </summary>
public class AVAppConstants
{
	#region Publics
	//These constants dictate what's compiled for certain platforms and what extra information must be gathered
    public const int ADMOB = 0; // dont change
    /// <summary>
    /// ADMOB and MO_PUB are selector values. iOSAddNetwork below holds 0, the same value as ADMOB,
    /// so renumbering these changes which network it selects.
    /// </summary>
    public const int MO_PUB = 1; // dont change

	public const string AppPHPBackendURL = "";
 
	public const string FacebookAppID = "";
	public const string FacebookPageId = "";
	
	/// <summary>
	/// This is static rather than const, so it can be reassigned at runtime. Anything that reads it
	/// before a change sees 64.
	/// </summary>
	public static int PreferredPicSize = 64;
	
	/// <summary>
	/// Together with AdColonyCoinDoubler (0) and AdColonyEndOfLevel (1), these cover 0 to 3,
	/// matching the four entries in each zone array.
	/// </summary>
	public const int AdColonyMainMenuGem = 2;
	public const int AdColonyMysteryCard = 3;

	/// <summary>
	/// Keep this array and iOSAdColonyZones the same length. An index of 4 or more into either one
	/// throws IndexOutOfRangeException.
	/// </summary>
	public static string[] AndroidAdColonyZones = {
        "YOUR_ADCOLONY_ZONE_ID_1", // Trippy Unicorn
        "YOUR_ADCOLONY_ZONE_ID_2", // rave girl
        "YOUR_ADCOLONY_ZONE_ID_3", // parrot
        "YOUR_ADCOLONY_ZONE_ID_4", // skater girl
	};
	
	public static string[] iOSAdColonyZones = 
	{
		"",
		"",
		"",
		"",
	};
	
	/// <summary>
	/// In inverse order of their constants so it'll be easier to read in the code
	/// </summary>
	public static int AdColonyCoinDoubler = 0;
	/// <summary>
	/// Unlike the two const values above, these are mutable statics and can be reassigned at
	/// runtime.
	/// </summary>
	public static int AdColonyEndOfLevel = 1;
	
	public const string appReferralName = "subway 3D Run 2018";
	
	public static string BITLY_LINK = "https://studio.example";
	
	public const string iOSAppId= "";
	public const string iOSHeyZapKey = "";
	public const string iOSAdMobKey = "";
	public const string iOSAdMobInterstitialKey = "";
	public const string iOSHouseAdLink = ""; 
	public const string iOSGoogleAnalyticsId = "";
	/// <summary>
	/// This is set here to allow sensitive information in this iOS class to be flashed away and backed up
	/// the default conversion tracking for each platform is to handle over to the iOS implementation
	/// if this is set to AndroidConversionTracking, iOS will track android conversions.
	/// </summary>
    public const int iOSAddNetwork = 0;

	public const string IOSPackageName = "";
	public const string iOSAdColonyAppKey = "";
	public const string iOSUnityAdsKey = "";
	
    /*Remember to Setup AndroidManifest.xml as you switch between bundle identifiers!!*/
	public const string AndroidPackageName = "com.examplestudio.subwayrunnerdash";
	public const string AndroidHeyZapAppKey = "YOUR_HEYZAP_APP_KEY";
	/// <summary>
	/// This is the same identifier as AndroidPackageName, with slashes in place of dots and a
	/// trailing slash. Change both together.
	/// </summary>
	public const string AndroidPackageId = "com/examplestudio/subwayrunnerdash/"; //Only needed for HeyZap for some reason

	public const string AndroidAdMobKey = "YOUR_ADMOB_BANNER_UNIT_ID";
	public const string AndroidAdMobInterstitialKey = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    public const string AndroidHouseAdLink = "https://house-ads.example/ad.html";
	public const string AndroidGoogleAnalyticsId = "UA-00000000-6";
	public const string AndroidAdColonyAppKey = "YOUR_ADCOLONY_APP_KEY";
	public const string AndroidUnityAdsKey = "YOUR_UNITY_ADS_GAME_ID";
	public static string AndroidGooglePlayId = "";
	
	/// <summary>
	/// Amazon constants - true when compiling for amazon
	/// </summary>
	public const bool CompileForAmazonAppStore = false;
	public const string AmazonAdMobKey = "";
	public const string AmazonAdMobInterstitialKey = "";
	public const string AmazonHouseAdLink = "";
	public const string AmazonGoogleAnalyticsId = "";
	public const string AmazonPackageName = "";
	
	public const string WindowsHouseAdLink = "";
	
	/// <summary>
	/// WP8 ----
	/// </summary>
	public const string WP8HouseAdLink = "";
	public const string WP8StoreLink = "";
	public const string WP8AdUnitKey = "";
	public const string WP8AdAppId = "";
	public const string WP8AdMobInterstitialKey = "";
	
	//Publics
	public const string WebAdLink = "";
	
	/// <summary>
	/// AVInAppID subclasses this to determine what it's identifier is
	/// To set up Android InApp, just add it here. AVInAppUnity gather's all the store information
	/// of generated StoreItems and parses the JSON string based on what SKU/Product ID's are 
	/// assigned to each AVInAppID defined here - for each item there are upto 4 platforms so you
	/// could set up the publication key to be the same for each in-store ID - for HeyZap, Android,
	/// Windows Phone 8, and Amazon AppStore.
	/// </summary>
	public static AVInAppID[] InAppPurchases = 
	{
		new AVInAppID()
		{
			 // Each entry carries one ID per store. iOS and Android share one ID, and Windows
			 // Phone and Amazon share another, so each store must register its matching SKU.
			 Name = "Pouch Of Gems",
			 AndroidID = "surfboardrungems1",
			 iOSID = "surfboardrungems1",
			 WindowsPhoneID = "bikeblastgems1",
			 AmazonID = "bikeblastgems1",
			 Display = "25 Gems",
			 isConsumable = true,
			 OnBought = ()=>
			 {	
				// The pack is added to the spendable total, copied into PlayerData, and only then
				// saved, so the saved balance includes the purchase.
				GoogleAnalytics.Instance.LogEvent("IAP","Handful Of Gems",MenuShop.InAppFrom , 1);
				// PlayerData.Gems is overwritten from GemsToSpend rather than incremented, so
				// GemsToSpend must already hold the full balance.
				GameData.GemsToSpend+=GameConstants.GemPack1Amount;
				PlayerData.Gems = GameData.GemsToSpend;	
				PlayerData.SaveAll();
			 }
		},
		new AVInAppID()
		{
			 Name = "Bag Of Gems",
			 AndroidID = "surfboardrungems2",
			 iOSID = "surfboardrungems2",
			 WindowsPhoneID = "bikeblastgems2",
			 AmazonID = "bikeblastgems2",
			 Display = "110 Gems",
			 isConsumable = true,
			 OnBought = ()=>
			 {	
				GoogleAnalytics.Instance.LogEvent("IAP","Pouch Of Gems",MenuShop.InAppFrom, 1);
				GameData.GemsToSpend+=GameConstants.GemPack2Amount;
				PlayerData.Gems = GameData.GemsToSpend;
				PlayerData.SaveAll();
			 }
		},
		new AVInAppID()
		{
			 Name = "Crate Of Gems",
			 AndroidID = "surfboardrungems3",
			 iOSID = "surfboardrungems3",
			 WindowsPhoneID = "bikeblastgems3",
			 AmazonID = "bikeblastgems3",
			 Display = "300 Gems",
			 isConsumable = true,
			 OnBought = ()=>
			 {	
				GoogleAnalytics.Instance.LogEvent("IAP","Crate Of Gems",MenuShop.InAppFrom, 1);
				GameData.GemsToSpend+=GameConstants.GemPack3Amount;
				PlayerData.Gems = GameData.GemsToSpend;
				PlayerData.SaveAll();
			 }
		},
		new AVInAppID()
		{
			 Name = "Safe Of Gems",
			 AndroidID = "surfboardrungems4",
			 iOSID = "surfboardrungems4",
			 WindowsPhoneID = "bikeblastgems4",
			 AmazonID = "bikeblastgems4",
			 Display = "700 Gems",
			 isConsumable = true,
			 OnBought = ()=>
			 {	
				GoogleAnalytics.Instance.LogEvent("IAP", "Safe Of Gems",MenuShop.InAppFrom, 1);
				GameData.GemsToSpend+= GameConstants.GemPack4Amount;
				PlayerData.Gems = GameData.GemsToSpend;	
				PlayerData.SaveAll();			
			 }
		},
		new AVInAppID()
		{
			 Name = "Handful Of Coins",
			 AndroidID = "surfboardruncoins1",
			 iOSID = "surfboardruncoins1",
			 WindowsPhoneID = "bikeblastcoins1",
			 AmazonID = "bikeblastcoins1",
			 Display = "7,000 Coins",
			 isConsumable = true,
			 OnBought = ()=>
			 {	
				// Coin packs follow the gem pattern with CoinsToSpend and PlayerData.Coins. The
				// Display text is not tied to CoinPack1Amount, so change both together.
				GoogleAnalytics.Instance.LogEvent("IAP","Handful Of Coins",MenuShop.InAppFrom, 1);
				GameData.CoinsToSpend += GameConstants.CoinPack1Amount;
				PlayerData.Coins = GameData.CoinsToSpend;	
				PlayerData.SaveAll();
			 }
		},
		 new AVInAppID()
		{
			 Name = "Pouch Of Coins",
			 AndroidID = "surfboardruncoins2",
			 iOSID = "surfboardruncoins2",
			 WindowsPhoneID = "bikeblastcoins2",
			 AmazonID = "bikeblastcoins2",
			 Display = "40,000 Coins",
			 isConsumable = true,
			 OnBought = ()=>
			 {	
				GoogleAnalytics.Instance.LogEvent("IAP","Pouch Of Coins",MenuShop.InAppFrom, 1);
				GameData.CoinsToSpend += GameConstants.CoinPack2Amount;
				PlayerData.Coins = GameData.CoinsToSpend;	
				PlayerData.SaveAll();		
			 }
		},
		new AVInAppID()
		{
			 Name = "Bag Of Coins",
			 AndroidID = "surfboardruncoins3",
			 iOSID = "surfboardruncoins3",
			 WindowsPhoneID = "bikeblastcoins3",
			 AmazonID = "bikeblastcoins3",
			 Display = "180,000 Coins",
			 isConsumable = true,
			 OnBought = ()=>
			 {	
				GoogleAnalytics.Instance.LogEvent("IAP","Backpack Of Coins",MenuShop.InAppFrom, 1);
				GameData.CoinsToSpend += GameConstants.CoinPack3Amount;
				PlayerData.Coins = GameData.CoinsToSpend;	
				PlayerData.SaveAll();
			 }
		},
		new AVInAppID()
		{
			 Name = "Crate Of Coins",
			 AndroidID = "surfboardruncoins4",
			 iOSID = "surfboardruncoins4",
			 WindowsPhoneID = "bikeblastcoins4",
			 AmazonID = "bikeblastcoins4",
			 Display = "495,000 Coins",
			 isConsumable = true,
			 OnBought = ()=>
			 {	
				GoogleAnalytics.Instance.LogEvent("IAP","Crate Of Coins",MenuShop.InAppFrom, 1);
				GameData.CoinsToSpend += GameConstants.CoinPack4Amount;
				PlayerData.Coins = GameData.CoinsToSpend;	
				PlayerData.SaveAll();			
			 }
		},
		new AVInAppID()
		{
			 Name = "Safe Of Coins",
			 AndroidID = "surfboardruncoins5",
			 iOSID = "surfboardruncoins5",
			 WindowsPhoneID = "bikeblastcoins5",
			 AmazonID = "bikeblastcoins5",
			 Display = "1,100,000 Coins",
			 isConsumable = true,
			 OnBought = ()=>
			 {	
				GoogleAnalytics.Instance.LogEvent("IAP", "Safe Of Coins",MenuShop.InAppFrom, 1);
				GameData.CoinsToSpend += GameConstants.CoinPack5Amount;
				PlayerData.Coins = GameData.CoinsToSpend;	
				PlayerData.SaveAll();
			 }	
		}
	};
	
	public  const string AndroidIapEncodedKey = "";			
	#endregion
}
