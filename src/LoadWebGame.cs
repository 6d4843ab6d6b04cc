/*
 * Runs an intro loading screen: the loader panel grows from near zero scale, a bar fills over a
 * fixed six seconds, and then a label and two spinner sprites appear while the scene named "Demo"
 * loads. Start hides the label and spinners, sizes the background and starts Load, which runs
 * these steps in order. Update spins the two sprites in opposite directions every frame.
 */
using UnityEngine;
using System.Collections;

public class LoadWebGame : MonoBehaviour {
	public UISprite backgroundTexture;
	public GameObject LoaderParent;
	public UILabel loadingLabel;
	public UISprite loadingRotationSpriteOne;
	public UISprite loadingRotationSpriteTwo;
	public UIFilledSprite loadingBar;

	public ButtonEventHandler Box10Button;

	void Start()
	{
		NGUITools.SetActive(loadingLabel.gameObject, false);
		NGUITools.SetActive(loadingRotationSpriteOne.gameObject, false);
		NGUITools.SetActive(loadingRotationSpriteTwo.gameObject, false);
		Box10Button.onTouchUpInside += OnBox10Click;
		loadingBar.fillAmount = 0.0f;
		DrawingSettings.DetectDimensions();
		// The background is first sized from the width multiplier. If that leaves it shorter than
		// the screen, it is sized from the height multiplier instead, keeping the 650 by 570
		// proportions.
		backgroundTexture.transform.localScale = new Vector3(650.0f * DrawingSettings.WidthMultiplier, 570.0f * DrawingSettings.WidthMultiplier, 1.0f);
		if(backgroundTexture.transform.localScale.y < Screen.height)
		{
			backgroundTexture.transform.localScale = new Vector3(650.0f * DrawingSettings.HeightMultiplier, 570.0f * DrawingSettings.HeightMultiplier, 1.0f);
		}
		
		
		Application.targetFrameRate = 60;
		// The near-zero scale is the starting point that the tween in Load grows to full size.
		LoaderParent.transform.localScale = new Vector3(0.0001f, 0.0001f, 0.0001f);
		StartCoroutine(Load());
	}
	
	void OnBox10Click(object sender, System.EventArgs e)
	{
	}

	IEnumerator FillLoadingBar( float barLoadingTime)
	{
		float timeElapsed = 0.0f;
		while(timeElapsed < barLoadingTime)
		{
			timeElapsed += Time.deltaTime;
			// The fill is the elapsed share of the time, so with 6 seconds, 3 seconds elapsed
			// gives 0.5. The last frame can push it past 1, and the line after the loop sets it
			// back to 1.
			loadingBar.fillAmount = 1.0f / barLoadingTime * timeElapsed;
			yield return new WaitForEndOfFrame();
		}
		loadingBar.fillAmount = 1.0f;
	}

	IEnumerator Load () {	
		yield return new WaitForSeconds(0.25f);
		AVUtility.TweenScaleEaseInOut(LoaderParent, 0.75f, new Vector3(1, 1, 1));
		yield return new WaitForSeconds(0.75f);
		yield return StartCoroutine(FillLoadingBar (6f));
		
		NGUITools.SetActive(loadingLabel.gameObject, true);
		NGUITools.SetActive(loadingRotationSpriteOne.gameObject, true);
		NGUITools.SetActive(loadingRotationSpriteTwo.gameObject, true);		

		Application.backgroundLoadingPriority = ThreadPriority.Low;
		AsyncOperation op = Application.LoadLevelAsync("Demo");
		
		if(op != null)
		{
			while(op.progress < 1.0f)
			{
				// Frames pass until the load reports full progress. A null operation skips the
				// wait.
				yield return new WaitForEndOfFrame();		
			}
		}
		yield break;
	}

	void Update()
	{
		
		// 360 / 60 is 6 degrees a second, one full turn a minute. The second sprite turns at the
		// same rate the other way.
		loadingRotationSpriteOne.transform.Rotate(new Vector3(0, 0, 1), 360.0f / 60.0f * Time.deltaTime);
		loadingRotationSpriteTwo.transform.Rotate(new Vector3(0, 0, 1), -360.0f / 60.0f * Time.deltaTime);

	}
}
