/*
 * Shows a loading screen while the scene named "main" loads in the background. The same Start call
 * sets the frame rate to 60 and calls into the house-ad, AdMob, analytics and AdColony managers.
 * The Load coroutine stores the load operation, and Update turns its progress into the width of
 * the loading bar's clip rectangle.
 */
using System;
using System.Collections;
using GooglePlayGames;
using UnityEngine;

public class LoadGame : MonoBehaviour {

	public tk2dClippedSprite loadingBar;
	public tk2dTextMesh loadingText;
	private AsyncOperation op;

	private string [] text = new string[]
	{	"Find special prizes inside of Gift Boxes!",
		"You can buy Gift Boxes in the shop!",
		"Collect coins to start a coin bonus!",
		"Collect a word each day for bonuses!",
		"Increase your multiplier by completing missions!",
		"Watch a free video to earn coins!",
		"Become top dog and beat your friends high score!",
		"Collect a Magnet to attract lots of coins!",
		"Collect a X2 to double your score multiplier!",
		"Collect a Spring to double jump high!",
		"Use the Coin Boost to earn more coins each run!",
		"Use a Head Start to boost through the city!",
		"Use a Shield to become invincible!",
		"Double tap to activate your Rainbow Shield!",
		"Unlock new puppy and kitten friends!",
		"Collect special items to unlock new pets!",
		"Collect carrots to unlock the Rabbit!",
		"Collect bones to unlock the Husky!",
		"Ginger says that cats rule and dogs drool!",
		"Labrador says that cats smell of fish!"};


	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;
		
		// StartCoroutine runs Load up to its first yield at once, so op is assigned before the
		// first Update reads it.
		StartCoroutine(Load());

		AVHouseAdManager.Instance.GetXMLFromServer(true);
		AVAdMobManager.Instance.CreateAdMobInterstitials();
		GoogleAnalytics.Instance.ToString();
		AVAdColonyManager colony = AVAdColonyManager.Instance;
	}

	private bool DetectSiteLock()
	{
		return Application.absoluteURL.Contains("");
	}

	IEnumerator Load() {								
		Application.backgroundLoadingPriority = ThreadPriority.High;
		op = Application.LoadLevelAsync("main");
		yield return op;
	}

	// Update is called once per frame
	void Update () {
		// The clip width is half the reported progress, so a progress of 0.9 clips the bar to 0.45
		// of its width.
		loadingBar.ClipRect = new Rect( 0, 0, (op.progress / 2), 1);
	}
}
