/*
 * Checks the small utility classes and components by driving the engine with Engine.Step and
 * Engine.Run, then reading back the state they leave. The state covered is screen scaling, the
 * sniper viewport, key flags, typed lookups, timed overlays, HUD labels and hex colours.
 */
using Paladin.Util;
using UnityEngine;
using Xunit;

public class UtilTests : GameTest
{
	// All tests run on the default 1280x720 screen, since ScreenParameter fixes its design size on first use.
	[Fact]
	public void ScreenParameterScalesTheDesignSizeToTheScreenHeight()
	{
		ScreenParameter.updateScale(ScreenParameter.SCALE_HEIGHT);

		Assert.False(ScreenParameter.getUsePScene());
		// The 720 px screen against a 640 px design height gives a scale of 720/640 = 1.125. The
		// native width is 1280 × 640 / 720 ≈ 1137.8, which rounds to 1138. The offset is 1 − 1.125
		// = −0.125.
		Assert.Equal(1138f, ScreenParameter.getNativeScreenWidth());
		Assert.Equal(1.125f, ScreenParameter.getCurrentScaleX(), 4);
		Assert.Equal(1.125f, ScreenParameter.getCurrentScaleY(), 4);
		Assert.Equal(-0.125f, ScreenParameter.getCurrentOffsetX(), 3);
		Assert.Equal(640f / 720f, ScreenParameter.getReverseScaleY(), 4);
		Assert.Equal(0, ScreenParameter.getCustomFontSize());
		Assert.Equal(new[] { 9f, 18f }, ScreenParameter.reCalcCustomiseValue(ScreenParameter.SCALE_HEIGHT, new[] { 1f, 2f }));
	}

	[Fact]
	public void SniperCameraIsCentredAndZoomsAroundItsCentre()
	{
		GameObject go = new GameObject("SniperCamera");
		Camera camera = go.AddComponent<Camera>();
		AdjustSniperCamera sniper = go.AddComponent<AdjustSniperCamera>();
		Engine.Step();
		// The viewport is 180 px square, and (1280 − 180) / 2 = 550 and (720 − 180) / 2 = 270
		// centre it.
		Assert.Equal(new Rect(550, 270, 180, 180), camera.pixelRect);

		sniper.setScale(2f);
		Engine.Step();
		// Doubling gives 360 px, and (1280 − 360) / 2 = 460 and (720 − 360) / 2 = 180 keep the
		// same centre.
		Assert.Equal(new Rect(460, 180, 360, 360), camera.pixelRect);
	}

	[Fact]
	public void KeyEventKeepsAPressUntilItIsUsed()
	{
		Engine.PressKey(KeyCode.Space);
		Engine.Step();
		KeyEvent.checkKey();
		// The key has to be checked and then updated before isAnyKey reports the press.
		KeyEvent.updateKey();
		Assert.True(KeyEvent.isAnyKey());
		KeyEvent.Used();
		KeyEvent.updateKey();
		Assert.False(KeyEvent.isAnyKey());
	}

	[Fact]
	public void GMLookupsAreTypedAndPowerOf2Floors()
	{
		GameObject go = new GameObject("Holder");
		Camera added = GM.AddComponent<Camera>(go);
		Assert.Same(added, GM.GetComponent<Camera>(go.transform));
		Assert.Same(added, Assert.Single(GM.FindObjectsOfType<Camera>()));
		// This is the floor of log2: 8 ≤ 10 < 16 gives 3, and 1 gives 0.
		Assert.Equal(3, Util.getPowerof2(10));
		Assert.Equal(0, Util.getPowerof2(1));
	}

	[Fact]
	public void NightVisionShowsItsObjectsBetweenDelayAndEndThenSwitchesOff()
	{
		GameObject camera = new GameObject("Camera");
		GreenNightVision vision = camera.AddComponent<GreenNightVision>();
		vision.enabled = false;
		GameObject shown = new GameObject("Overlay");
		shown.SetActive(false);
		vision.visibleObjects = new[] { shown };

		vision.OnClick();
		// At 0.3 s the overlay is still inside the delay, so it stays hidden. By 0.8 s it shows.
		// By 2.1 s it has ended and the component has disabled itself.
		Engine.Run(0.3f);
		Assert.False(shown.activeSelf);
		Engine.Run(0.5f);
		Assert.True(shown.activeSelf);
		Engine.Run(1.3f);
		Assert.False(shown.activeSelf);
		Assert.False(vision.enabled);
	}

	[Fact]
	public void TestHUDShowsFramesPerSecondAndMemoryEachInterval()
	{
		GameObject hud = new GameObject("HUD");
		TestHUD script = hud.AddComponent<TestHUD>();
		script.Text_FPS = new GameObject("FPS").AddComponent<UILabel>();
		script.Text_SYSTEM_MEMORY = new GameObject("SM").AddComponent<UILabel>();
		script.Text_GRAPHIC_MEMORY = new GameObject("GM").AddComponent<UILabel>();
		script.showSYSTEM_MEMORY = script.showGRAPHIC_MEMORY = true;

		// Half a second at 1/20 s frames is ten steps, so the interval reports 20 FPS, shown in
		// yellow. The 60 FPS run that follows turns the label green.
		Engine.Run(0.5f, 1f / 20f);
		Assert.Equal("20.00 FPS", script.Text_FPS.text);
		Assert.Equal(Color.yellow, script.Text_FPS.color);
		Assert.Equal("SM:" + SystemInfo.systemMemorySize + "M", script.Text_SYSTEM_MEMORY.text);
		Assert.Equal("GM:" + SystemInfo.graphicsMemorySize + "M", script.Text_GRAPHIC_MEMORY.text);

		Engine.Run(0.5f, 1f / 60f);
		Assert.Equal("60.00 FPS", script.Text_FPS.text);
		Assert.Equal(Color.green, script.Text_FPS.color);
	}

	[Fact]
	public void RGBToHexGivesTwoDigitsAChannelAndHexToRGBReadsThemBack()
	{
		// Half of 255 is 127.5, so either 7F or 80 is accepted for each channel.
		Assert.Matches("^(7F|80){3}$", HexConverter.RGBToHex(new Color(0.5f, 0.5f, 0.5f)));
		// 0.999 × 255 ≈ 254.7 becomes FF rather than FE, so channels are rounded, not truncated.
		Assert.Equal("C8FF00", HexConverter.RGBToHex(new Color(200f / 255f, 0.999f, 0f)));
		Assert.Equal(new Color(200f / 255f, 1f, 0f), HexConverter.HexToRGB("C8FF00"));
	}
}
