/*
 * Tests of the two loading scenes, each on a reset Host whose SceneBuilder builds the scene named.
 * They step frames or timed runs and check the loader's startup requests, its bar and sprite
 * animation, and that the menu finally opens with MenuMain on top.
 */
using UnityEngine;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void LoadGameStartsTheServicesAndOpensTheMenuOnMain()
	{
		Host.Reset();
		Host.SceneBuilder = Scenes.Build;
		Host.LoadScene(Scenes.Loading);
		// The ad services are asked for their lists in the first frame.
		string output = TestScene.Output(Host.Frame);
		Assert.Contains("HouseAds: ad list requested", output);
		Assert.Contains("AdMob: interstitials requested", output);
		LoadGame loader = TestScene.Find<LoadGame>();
		Host.Frame();
		Host.Frame();
		float width = loader.loadingBar.ClipRect.width;
		Assert.Equal(0.1f, width, 3);
		// Up to 20 frames are allowed for the menu to come up; by then the loader has been
		// destroyed, which the next check reads as null.
		for (int i = 0; i < 20 && NMenuManager.Manager == null; i++)
			Host.Frame();
		Assert.True(loader == null);
		Host.Frame();
		Assert.IsType<MenuMain>(NMenuManager.Manager.MenuStack.Peek());
	}
}

public class WebLoadingTests
{
	[Fact]
	public void LoadWebGameScalesInFillsTheBarThenSpinsAndLoadsDemo()
	{
		Host.Reset();
		string loaded = null;
		// Records each scene name the game loads before building it, so the loop below can wait
		// for the switch to Demo.
		Host.SceneBuilder = name => { loaded = name; Scenes.Build(name); };
		Host.LoadScene(Scenes.WebLoading);
		Host.Frame();
		LoadWebGame loader = TestScene.Find<LoadWebGame>();
		Vector3 background = loader.backgroundTexture.transform.localScale;
		Assert.True(background.x >= Screen.width && background.y >= Screen.height);
		Assert.False(loader.loadingLabel.gameObject.activeSelf);

		// After one second the loader's parent has scaled in to 1; three more put the bar near
		// half, and 3.1 more fill it and show the label and the second spinner.
		Host.Run(1.0f);
		Assert.Equal(1.0f, loader.LoaderParent.transform.localScale.x, 3);
		Host.Run(3.0f);
		Assert.InRange(loader.loadingBar.fillAmount, 0.45f, 0.55f);
		Assert.False(loader.loadingRotationSpriteOne.gameObject.activeSelf);
		Host.Run(3.1f);
		Assert.Equal(1.0f, loader.loadingBar.fillAmount);
		Assert.True(loader.loadingLabel.gameObject.activeSelf && loader.loadingRotationSpriteTwo.gameObject.activeSelf);
		Quaternion before = loader.loadingRotationSpriteOne.transform.rotation;
		Host.Frame();
		// Only w is compared, as the Quaternion type here defines no equality.
		Assert.NotEqual(before.w, loader.loadingRotationSpriteOne.transform.rotation.w);

		for (int i = 0; i < 20 && loaded == Scenes.WebLoading; i++)
			Host.Frame();
		Assert.Equal("Demo", loaded);
		Host.Frame();
		Assert.IsType<MenuMain>(NMenuManager.Manager.MenuStack.Peek());
	}
}
