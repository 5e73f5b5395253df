/*
 * Checks startup: the loadscene progress bar follows the load of the menu, and menuMamag writes
 * the first-launch defaults only once.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void LoadsceneLoadsTheMenuWhileTheBarFollows()
	{
		UISlider bar = null;
		EngineHost.RegisterScene("loadscene", () =>
		{
			var z = Obj("zagr").AddComponent<zagr>();
			z.missionLoadingProgressBar = bar = Obj("bar").AddComponent<UISlider>();
		});
		EngineHost.RegisterScene("menu");
		EngineHost.LoadScene("loadscene");
		// At 1 s the game is still on loadscene with the bar between 0.2 and 0.4; by 2.5 s the
		// menu is loaded and the bar is full and hidden.
		EngineHost.Advance(1f);
		Assert.Equal("loadscene", Application.loadedLevelName);
		Assert.InRange(bar.value, 0.2f, 0.4f);
		EngineHost.Advance(1.5f);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(1f, bar.value);
		Assert.False(bar.gameObject.activeSelf);
	}

	[Fact]
	public void FirstLaunchGivesMoneyAndCarDefaultsOnce()
	{
		EngineHost.RegisterScene("menu", () => Obj("Manager").AddComponent<menuMamag>());
		EngineHost.LoadScene("menu");
		EngineHost.Frame();
		Assert.Equal(50000, ObscuredPrefs.GetInt("PlayerMoney"));
		Assert.Equal(2010, PlayerPrefs.GetInt("CarEngine1"));
		Assert.Equal(0.38f, PlayerPrefs.GetFloat("CarSuspension10"));
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("CarTyres10"));
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

		// After reloading, money stays at 10, so the 50000 default is not written again.
		ObscuredPrefs.SetInt("PlayerMoney", 10);
		EngineHost.LoadScene("menu");
		EngineHost.Frame();
		Assert.Equal(10, ObscuredPrefs.GetInt("PlayerMoney"));
	}
}
