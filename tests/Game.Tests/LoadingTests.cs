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
		string output = TestScene.Output(Host.Frame);
		Assert.Contains("HouseAds: ad list requested", output);
		Assert.Contains("AdMob: interstitials requested", output);
		LoadGame loader = TestScene.Find<LoadGame>();
		Host.Frame();
		Host.Frame();
		float width = loader.loadingBar.ClipRect.width;
		Assert.True(width > 0 && width <= 0.5f);
		for (int i = 0; i < 20 && NMenuManager.Manager == null; i++)
			Host.Frame();
		Assert.True(loader == null);
		Host.Frame();
		Assert.IsType<MenuMain>(NMenuManager.Manager.MenuStack.Peek());
	}
}
