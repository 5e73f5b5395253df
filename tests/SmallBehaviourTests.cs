/*
 * Loads small scenes and advances simulated time to check timed activation and destruction,
 * detaching from parents, and menu decorations. HoverProbe records the OnHover messages that
 * demoGasPedal sends to its object, which is how the pedal's key handling is observed.
 */
using UnityEngine;
using Xunit;

public class SmallBehaviourTests : GameTest
{
	class HoverProbe : MonoBehaviour { public bool hovered; void OnHover(bool on) => hovered = on; }

	[Fact]
	public void TimersActivateAndDestroyOnTime()
	{
		GameObject later = null, gone = null;
		EngineHost.RegisterScene("level1", () =>
		{
			later = Obj("later");
			later.SetActive(false);
			var a = Obj("activator").AddComponent<ActivateObjectInSec>();
			a.objectToactivate = later; a.sec = 2;
			gone = Obj("gone");
			gone.AddComponent<DestroySec>().sec = 3;
			Obj("distance").AddComponent<Distance>();
		});
		EngineHost.LoadScene("level1");
		// With sec 2 the object is still inactive at 1.9 s and active at 2.1 s. DestroySec 3 keeps
		// its object until then and removes it by 3.1 s, and no Distance component is left by 1.9
		// s.
		EngineHost.Advance(1.9f);
		Assert.False(later.activeSelf);
		Assert.Null(Object.FindObjectOfType<Distance>());
		EngineHost.Advance(0.2f);
		Assert.True(later.activeSelf);
		Assert.True(gone);
		EngineHost.Advance(1f);
		Assert.False(gone);
	}

	[Fact]
	public void DetachedObjectsKeepTheirPlaceAndNguiOnesOnlyUnderAPlayer()
	{
		GameObject plain = null, underPlayer = null, underOther = null;
		EngineHost.RegisterScene("level1", () =>
		{
			plain = Obj("plain", Obj("box", null, null, new Vector3(1, 2, 3)), null, new Vector3(1, 3, 3));
			plain.AddComponent<ParentOFF>();
			underPlayer = Obj("label", Obj("car", null, "Player"));
			underPlayer.AddComponent<ParentOFFngui>();
			underOther = Obj("label2", Obj("crate"));
			underOther.AddComponent<ParentOFFngui>();
		});
		EngineHost.LoadScene("level1");
		EngineHost.Frame();
		// ParentOFF keeps the world position (1, 3, 3) when it detaches. ParentOFFngui detaches
		// from a Player-tagged parent but destroys its object under any other parent.
		Assert.Null(plain.transform.parent);
		Assert.Equal(new Vector3(1, 3, 3), plain.transform.position);
		Assert.Null(underPlayer.transform.parent);
		Assert.True(underPlayer);
		Assert.False(underOther);
	}

	[Fact]
	public void MenuDecorationsMoveFadeAndHover()
	{
		Transform graz = null;
		UIPanel panel = null;
		HoverProbe pedal = null;
		EngineHost.RegisterScene("menu", () =>
		{
			graz = Obj("graz", null, null, new Vector3(5, 0, 0)).transform;
			graz.gameObject.AddComponent<grazStartPosition>();
			panel = Obj("levels").AddComponent<UIPanel>();
			panel.gameObject.AddComponent<MenuAnimLevels>();
			pedal = Obj("gas").AddComponent<HoverProbe>();
			pedal.gameObject.AddComponent<demoGasPedal>().keycode = KeyCode.W;
		});
		EngineHost.LoadScene("menu");
		EngineHost.Frame();
		// x stays at 5, while y is replaced by a whole number between -285 and 149.
		Assert.Equal(5f, graz.localPosition.x);
		Assert.InRange(graz.localPosition.y, -285f, 149f);
		Assert.Equal(graz.localPosition.y, Mathf.FloorToInt(graz.localPosition.y));

		// Alpha is near 0 after one frame and reaches 1 after a second; re-enabling the panel
		// resets it to 0.
		Assert.InRange(panel.alpha, 0.02f, 0.03f);
		EngineHost.Advance(1f);
		Assert.InRange(panel.alpha, 1f, 1.03f);
		panel.gameObject.SetActive(false);
		panel.gameObject.SetActive(true);
		Assert.Equal(0f, panel.alpha);

		// Pressing W sends OnHover(true), and releasing it sends OnHover(false).
		Input.KeyDown(KeyCode.W);
		EngineHost.Frame();
		Assert.True(pedal.hovered);
		Input.KeyUp(KeyCode.W);
		EngineHost.Frame();
		Assert.False(pedal.hovered);
	}
}
