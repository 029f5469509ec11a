/*
 * Tests a water detector and an ad test screen by building scene objects in code, running engine
 * frames and asserting on the results. Each water volume's box collider hangs below its transform.
 * A detector body starts outside every volume and is moved in and out, and the water level it
 * reports is checked before, during and after a splash. The ad tests hold and release keys or
 * mouse buttons and compare the logged service calls.
 */
using LostPolygon.DynamicWaterSystem;
using UnityEngine;
using Xunit;

public class WaterAndAdsTests : Host
{
    /// <summary>
    /// The collider's center is 2 below the transform and its height is 4, so the volume spans
    /// height - 4 up to height, with its top at the water surface. Its width is 10, so water at x =
    /// 0 covers x from -5 to 5.
    /// </summary>
    static DynamicWater Water(float x, float height)
    {
        GameObject water = new GameObject("Water");
        water.tag = "DynamicWater";
        water.transform.position = new Vector3(x, height, 0);
        BoxCollider volume = water.AddComponent<BoxCollider>();
        volume.center = new Vector3(0, -2, 0);
        volume.size = new Vector3(10, 4, 10);
        return water.AddComponent<DynamicWater>();
    }

    /// <summary>
    /// At x = 30 the body lies outside both waters used below (-5..5 and 3..13), so the first
    /// reported level is negative infinity.
    /// </summary>
    static WaterDetector Detector()
    {
        GameObject body = new GameObject("Body");
        body.transform.position = new Vector3(30, 0, 0);
        body.AddComponent<BoxCollider>();
        body.AddComponent<Rigidbody>();
        return body.AddComponent<WaterDetector>();
    }

    static void MoveTo(WaterDetector detector, float x)
    {
        // z = 1 keeps the body inside the volumes' depth of 10.
        detector.transform.position = new Vector3(x, 0, 1);
        Engine.Frame();
    }

    [Fact]
    public void DetectorReportsTheSurfaceInsideTheWaterAndASplashDipsItUntilItSettles()
    {
        Application.LoadLevel("Lake");
        Water(0, 2);
        WaterDetector detector = Detector();
        Engine.Frame();
        Assert.Equal(float.NegativeInfinity, detector.GetWaterLevel(detector.transform.position));

        MoveTo(detector, 1);
        Assert.Equal(new[] { 2f, 2f, 2f }, new[] { detector.GetWaterLevel(new Vector3(1, 0, 1)), detector.GetWaterLevel(1, 0, 1), detector.GetWaterLevel(1, 1) });
        detector.Water.CreateSplash(new Vector3(1, 0, 1), 2, 0.5f);
        // Right after the splash the level at the splash point reads 1.5, while x = 4 still reads
        // the undisturbed 2.
        Assert.Equal(1.5f, detector.GetWaterLevel(1, 1));
        Assert.Equal(2f, detector.GetWaterLevel(4, 1));
        // After 0.1 s the level is recovering but not yet back, and after 5 more seconds it equals
        // 2 to three decimal places.
        Engine.Run(0.1f);
        Assert.InRange(detector.GetWaterLevel(1, 1), 1.5f, 1.99f);
        Engine.Run(5);
        Assert.Equal(2f, detector.GetWaterLevel(1, 1), 3);

        MoveTo(detector, 30);
        Assert.Equal(float.NegativeInfinity, detector.GetWaterLevel(1, 0, 1));
    }

    [Fact]
    public void LeavingAnotherOverlappingVolumeKeepsTheStoredOne()
    {
        Application.LoadLevel("Lake");
        Water(0, 2);
        Water(8, 3);
        WaterDetector detector = Detector();
        MoveTo(detector, 1);
        // At x = 4 the body is inside both volumes, and the expected level is the second water's
        // 3. At x = 10 it has left only the first volume and still reports 3.
        MoveTo(detector, 4);
        Assert.Equal(3f, detector.GetWaterLevel(4, 1));
        MoveTo(detector, 10);
        Assert.Equal(3f, detector.GetWaterLevel(10, 1));
    }

    [Fact]
    public void AdTestScreenKeepsTheScreenAwakeCachesAnInterstitialAndEscapeQuits()
    {
        Application.LoadLevel("Ads");
        new GameObject("Ads").AddComponent<TestAllAds>();
        Assert.Contains("Chartboost: cache interstitial", Logged(() => Engine.Frame()));
        Assert.Equal(-1, Screen.sleepTimeout);
        Assert.False(Application.quitRequested);
        Input.heldKeys.Add(KeyCode.Escape);
        Engine.Frame();
        Assert.True(Application.quitRequested);
    }

    [Theory]
    [InlineData(100, "AdMob: load SmartBanner banner at Bottom\nAdMob: show banner")]
    [InlineData(300, "AdMob: load interstitial, show when loaded: False")]
    [InlineData(500, "AdColony: video ad for zone default")]
    [InlineData(700, "Chartboost: show interstitial at Default")]
    [InlineData(900, "Unity Ads: video ad")]
    public void EachAdButtonAsksItsServiceForItsAd(int top, string asked)
    {
        Application.LoadLevel("Ads");
        new GameObject("Ads").AddComponent<TestAllAds>();
        Engine.Frame();
        // Mouse y counts from the bottom of the screen, so Screen.height - top - 50 aims 50 pixels
        // below the given top offset.
        Input.mousePosition = new Vector3(250, Screen.height - top - 50, 0);
        Input.heldMouseButtons.Add(0);
        // Nothing is logged while the button is held. The request appears on the frame after
        // release.
        Assert.Equal("", Logged(() => Engine.Frame()));
        Input.heldMouseButtons.Clear();
        // Expected text uses "\n" and is converted to the platform newline before comparing.
        Assert.Equal(asked.Replace("\n", System.Environment.NewLine), Logged(() => Engine.Frame()).Trim());
    }
}
