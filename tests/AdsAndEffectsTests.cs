/*
 * Checks the ad and image-effect scripts by the lines the stubs print. The back-key script loads
 * an ad and quits only once Escape is released, the banner script asks for a standard bottom
 * banner, and each effect blits through a material named after its class, with the twirl's and
 * vortex's parameters.
 */
using UnityEngine;
using Xunit;

public class AdsAndEffectsTests : SceneTest
{
	[Fact]
	public void BackKeyQuitsOnlyWhenEscapeIsReleased ()
	{
		Host.Make ("BackKey").AddComponent<StartAppBackPlugin> ();
		Frames (2);
		Assert.Equal ("StartApp.loadAd\n", Printed ());
		Engine.keyUp = KeyCode.Escape;
		Frames (2);
		Assert.Equal ("StartApp.onBackPressed BackKey\nApplication.Quit\n", Printed ());
	}

	[Fact]
	public void BannerAsksForAStandardBannerAtTheBottom ()
	{
		Host.Make ("Banner").AddComponent<banner> ();
		Frames (1);
		Assert.Equal ("StartApp.addBanner STANDARD BOTTOM\n", Printed ());
	}

	[Fact]
	public void EffectsBlitThroughTheirMaterialWithTheirParameters ()
	{
		var camera = Host.Make ("Camera");
		camera.AddComponent<SepiaToneEffect> ();
		camera.AddComponent<TwirlEffect> ();
		camera.AddComponent<VortexEffect> ().angle = 90;
		Frames (1);
		Assert.Equal ("Graphics.Blit frame -> screen through SepiaToneEffect\n"
			+ "Graphics.Blit frame -> screen through TwirlEffect _Angle=50 _Center=(0.5, 0.5) _Radius=(0.3, 0.3)\n"
			+ "Graphics.Blit frame -> screen through VortexEffect _Angle=90 _Center=(0.5, 0.5) _Radius=(0.4, 0.4)\n", Printed ());
	}
}
