/*
 * Drives the level-select map through a scene built in code. LoadMap registers a "levels" scene
 * whose builder creates seventeen level-group panels, the forward and back buttons, a loading
 * panel and two level entries, then loads it and runs one frame so the components' start-up code
 * runs. The tests then read the map through the captured fields and the Shown helper, tapping
 * buttons and stepping simulated time through EngineHost.
 */
using UnityEngine;
using Xunit;

public class LevelMapTests : GameTest
{
	/// <summary>
	/// Panel i here is "PanelLevels" + (i + 1). The same array goes to panelLevels and to both
	/// buttons through Fields.SetNumbered, so all three act on the same seventeen objects.
	/// </summary>
	readonly GameObject[] groups = new GameObject[17];
	GameObject forward, back, loadPanel, click;
	LevelEnter level1, level2;

	void LoadMap()
	{
		// "menu" and "level1" are registered with no builder so the back button and the level
		// entry have scenes to load.
		EngineHost.RegisterScene("menu");
		EngineHost.RegisterScene("levels", () =>
		{
			click = Obj("soundBman");
			click.AddComponent<AudioSource>();
			loadPanel = Obj("loadPanel");
			loadPanel.AddComponent<zagr>().missionLoadingProgressBar = Obj("bar", loadPanel).AddComponent<UISlider>();
			loadPanel.SetActive(false);
			var panel = Obj("PanelLevels");
			for (int i = 0; i < 17; i++) groups[i] = Obj("PanelLevels" + (i + 1), panel);
			Fields.SetNumbered(panel.AddComponent<panelLevels>(), "panelLevels", groups);
			var f = Button<ButtonForwardLevels>("ButtonForwardLevels");
			Fields.SetNumbered(f, "PanelLevels", groups);
			f.soundBman = click;
			forward = f.gameObject;
			var b = Button<ButtonBackMenu>("ButtonBackMenu");
			Fields.SetNumbered(b, "PanelLevels", groups);
			b.PanelLevels = panel;
			b.soundBman = click;
			back = b.gameObject;
			// The last group carries a panelLevel2DisabForward that points at the forward button;
			// the first test expects forward to be hidden once group 17 is shown.
			Obj("last", groups[16]).AddComponent<panelLevel2DisabForward>().forwardButton = forward;
			level1 = Button<LevelEnter>("level1", groups[0]);
			level2 = Button<LevelEnter>("level2", groups[0]);
			foreach (var level in new[] { level1, level2 }) { level.loadPanel = loadPanel; level.soundBman = click; }
			Obj("zamok", level2.gameObject).AddComponent<disableZamok>();
		});
		EngineHost.RegisterScene("level1");
		EngineHost.LoadScene("levels");
		EngineHost.Frame();
	}

	/// <summary>
	/// This is the 1-based number of the first active group, and 0 when none is active; for
	/// example, only groups[3] active gives 4.
	/// </summary>
	static int Shown(GameObject[] groups) => System.Array.FindIndex(groups, g => g.activeSelf) + 1;

	[Fact]
	public void MapOpensTheFurthestGroupAndStepsThroughTheGroups()
	{
		PlayerPrefs.SetInt("OpeneDlevel20", 1);
		LoadMap();
		// With level 20 opened, the map is expected to open on group 4, so 13 forward taps reach
		// group 17.
		Assert.Equal(4, Shown(groups));

		for (int i = 0; i < 13; i++) Tap(forward);
		Assert.Equal(17, Shown(groups));
		Assert.False(forward.activeSelf);

		Tap(back);
		Assert.Equal(16, Shown(groups));
		Assert.True(forward.activeSelf);
		Assert.True(click.GetComponent<AudioSource>().isPlaying);

		// Fifteen back taps from group 16 reach group 1; one more back tap leaves the map and
		// loads "menu" on the next frame.
		for (int i = 0; i < 15; i++) Tap(back);
		Assert.Equal(1, Shown(groups));
		Tap(back);
		EngineHost.Frame();
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void ALockedLevelOnlySoundsAndAnOpenOneLoads()
	{
		LoadMap();
		// Without an OpeneDlevel2 flag, level 2 is locked: a tap only plays its own sound and the
		// loading panel stays hidden.
		Assert.False(level2.can);
		Tap(level2.gameObject);
		Assert.True(level2.GetComponent<AudioSource>().isPlaying);
		Assert.False(loadPanel.activeSelf);

		PlayerPrefs.SetInt("OpeneDlevel2", 1);
		// After the flag is set, a fresh load unlocks the level and removes its lock object.
		LoadMap();
		Assert.True(level2.can);
		Assert.Null(GameObject.Find("zamok"));

		Tap(level1.gameObject);
		Assert.True(loadPanel.activeSelf);
		Assert.False(groups[0].activeSelf);
		Assert.True(click.GetComponent<AudioSource>().isPlaying);
		// The level scene is expected to finish loading within three simulated seconds of the tap.
		EngineHost.Advance(3f);
		Assert.Equal("level1", Application.loadedLevelName);
	}
}
