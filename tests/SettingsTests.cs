/*
 * Checks that the settings component asks the phone for its settings on start, and that each
 * onSettingChange message reaches the listeners for its key and then the global event. It also
 * checks that each controller in the example scene turns its setting text into a change in the
 * scene. Messages pass through EventsProxy both ways: outgoing ones are heard on MessageSent, and
 * incoming ones are fed in with HandleMessage or Example.ChangeSetting. Most tests build the
 * example scene first. The last few call the typed controllers, the converters and the intensity
 * mapping directly, with no scene.
 */
using System.Collections.Generic;
using LostPolygon.uLiveWallpaper;
using PelsaLio.Common;
using PelsaLio.ULWP.Settings;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : SceneTest {
    [Fact]
    public void StartAsksForTheSettingsAndAChangeReachesTheKeyThenTheGlobalEvent() {
        List<string> heard = new List<string>();
        System.Action<string, string, string> phone = delegate(string handlerId, string messageId, string data) {
            heard.Add(handlerId + " " + messageId + " " + data);
        };
        EventsProxy.MessageSent += phone;
        GameObject go = Make("Settings");
        go.AddComponent<Settings>();
        go.SetActive(true);
        // One frame lets the newly active component run its start-up, which sends listSettings
        // with empty data; that is why the expected text ends in a space.
        EngineHost.RunFrame(0.1f);
        EventsProxy.MessageSent -= phone;
        Assert.Equal("ulwp.settings listSettings ", string.Join("|", heard));

        Settings.OnSettingChangeCallback keyListener = delegate(string key, string value) { heard.Add("key " + key + "=" + value); };
        Settings.RegisterListener("Title", keyListener);
        Settings.OnSettingChange += delegate(string key, string value) { heard.Add("global " + key + "=" + value); };
        EventsProxy.HandleMessage("ulwp.settings", "onSettingChange", "key=Title&value=a%20b");
        // Index 0 holds the listSettings call, so the next two entries show the value decoded from
        // a%20b and the key listener heard before the global event.
        Assert.Equal("key Title=a b|global Title=a b", string.Join("|", heard.GetRange(1, 2)));

        Settings.UnregisterListener("Title", keyListener);
        // Once the key listener is unregistered, only the global handler records c.
        EventsProxy.HandleMessage("ulwp.settings", "onSettingChange", "key=Title&value=c");
        Assert.Equal("global Title=c", heard[heard.Count - 1]);

        FloatProbe probe = Make("Probe").AddComponent<FloatProbe>();
        probe.SettingKey = "Speed";
        probe.gameObject.SetActive(true);
        // The probe is activated so it subscribes to Speed, then destroyed; the frame lets the
        // destroy take effect before the message is sent.
        Object.Destroy(probe.gameObject);
        EngineHost.RunFrame(0.1f);
        EventsProxy.HandleMessage("ulwp.settings", "onSettingChange", "key=Speed&value=2");
        // -1 is the probe's starting value, so no call reached the destroyed controller.
        Assert.Equal(-1f, probe.Value);
    }

    [Fact]
    public void TextSettingReachesTheText() {
        BuildExample();
        Example.ChangeSetting("Title", "Hello there");
        Assert.Equal("Hello there", Object.FindObjectOfType<Text>().text);
    }

    [Fact]
    public void FrameRateSettingKeepsMinToMaxAndFallsBackTo30() {
        BuildExample();
        Example.ChangeSetting("FramesPerSecond", "60");
        Assert.Equal(60, Application.targetFrameRate);
        // 61 lies above the accepted range and resets the rate to 30 rather than leaving it at 60.
        Example.ChangeSetting("FramesPerSecond", "61");
        Assert.Equal(30, Application.targetFrameRate);
        Example.ChangeSetting("FramesPerSecond", "10");
        Example.ChangeSetting("FramesPerSecond", "fast");
        // Both the too-low rate and text that is not a number end at 30.
        Assert.Equal(30, Application.targetFrameRate);
    }

    [Fact]
    public void SkyboxSettingPicksByIdAndKeepsTheSkyOnAnUnknownOne() {
        BuildExample();
        Example.ChangeSetting("Skybox", "night");
        Assert.Equal("night sky", RenderSettings.skybox.name);
        // An id with no matching sky leaves the night sky in place.
        Example.ChangeSetting("Skybox", "dusk");
        Assert.Equal("night sky", RenderSettings.skybox.name);
    }

    [Fact]
    public void BackgroundSettingLoadsTheSpriteFromResources() {
        BuildExample();
        SpriteRenderer background = FindBackground();
        Assert.Equal("01", background.sprite.name);
        // An id with no sprite leaves the renderer with none rather than keeping 01.
        Example.ChangeSetting("Background", "02");
        Assert.Null(background.sprite);
        // With a comma-separated value the sprite named 01 is expected.
        Example.ChangeSetting("Background", "01,02");
        Assert.Equal("01", background.sprite.name);
    }

    private static SpriteRenderer FindBackground() {
        return Object.FindObjectOfType<SpriteRosourceTexture>().Renderer;
    }

    [Fact]
    public void VisibilitySettingShowsAndHidesAndDropsABadBoolean() {
        BuildExample();
        GameObject stars = Object.FindObjectOfType<GameObjectVisibilitySettingController>().GameObj;
        Example.ChangeSetting("ShowStars", "False");
        Assert.False(stars.activeSelf);
        // yes is not read as a boolean and changes nothing; the padded true below is accepted and
        // shows the stars.
        Example.ChangeSetting("ShowStars", "yes");
        Assert.False(stars.activeSelf);
        Example.ChangeSetting("ShowStars", " true ");
        Assert.True(stars.activeSelf);
    }

    [Fact]
    public void DoubleTapSettingSwitchesTapToOpenSettings() {
        BuildExample();
        Example.ChangeSetting("OpenSettingsOnDoubleTap", "false");
        Assert.False(Object.FindObjectOfType<TapToOpenSettings>().enabled);
        Example.ChangeSetting("OpenSettingsOnDoubleTap", "true");
        Assert.True(Object.FindObjectOfType<TapToOpenSettings>().enabled);
    }

    [Fact]
    public void ColourSettingUnpacksANegativeArgbIntoTheMaterial() {
        BuildExample();
        // 0x80336699 as a signed int is -2144115047, so the setting arrives as negative text; its
        // bytes read as alpha 0x80, red 0x33, green 0x66 and blue 0x99, each divided by 255.
        Example.ChangeSetting("BackgroundColor", unchecked((int)0x80336699).ToString());
        Color color = FindBackground().material.GetColor("_Color");
        Assert.Equal(new float[] { 0x33 / 255f, 0x66 / 255f, 0x99 / 255f, 0x80 / 255f }, new float[] { color.r, color.g, color.b, color.a });
    }

    [Fact]
    public void VolumeSettingDividesByMaxValueAndClamps() {
        BuildExample();
        AudioSource buzz = Object.FindObjectOfType<AudioSourceVolumeSetting>().Source;
        // 75 becomes 0.75, a division by 100, and 150 is clamped to 1.
        Example.ChangeSetting("BuzzVolume", "75");
        Assert.Equal(0.75f, buzz.volume);
        Example.ChangeSetting("BuzzVolume", "150");
        Assert.Equal(1f, buzz.volume);
    }

    [Fact]
    public void ParticleIntensityAndSizeSettingsScaleFromTheirBaseAndDropBadIntegers() {
        BuildExample();
        ParticleSystem stars = Object.FindObjectOfType<GameObjectVisibilitySettingController>().GameObj.GetComponent<ParticleSystem>();
        float rate = stars.emission.rate.constant;
        float size = stars.startSize;
        Example.ChangeSetting("StarsIntensity", "250");
        // 9000000000 does not fit an int and is dropped, so the rate still reflects 250, four
        // times the base; a size of 25 halves the base size.
        Example.ChangeSetting("StarsIntensity", "9000000000");
        Example.ChangeSetting("StarsSize", "25");
        Assert.Equal(4 * rate, stars.emission.rate.constant, 4);
        Assert.Equal(size / 2, stars.startSize, 4);
    }

    /// <summary>
    /// Each probe keeps the last typed value it was given; -1 means no call arrived.
    /// </summary>
    private class FloatProbe : FloatSettingController {
        public float Value = -1;

        public override void OnSettingChange(string key, float value) {
            Value = value;
        }
    }

    private class LongProbe : LongSettingController {
        public long Value = -1;

        public override void OnSettingChange(string key, long value) {
            Value = value;
        }
    }

    [Fact]
    public void FloatAndLongControllersParseAndDropBadText() {
        GameObject go = Make("Probes");
        FloatProbe floats = go.AddComponent<FloatProbe>();
        LongProbe longs = go.AddComponent<LongProbe>();
        floats.OnSettingChange("k", "2.5");
        // 2,5x fails to parse as a float and 1.5 fails as a long, so both leave the earlier
        // values; 9000000000 needs the range beyond int.
        floats.OnSettingChange("k", "2,5x");
        longs.OnSettingChange("k", "9000000000");
        longs.OnSettingChange("k", "1.5");
        Assert.Equal(2.5f, floats.Value);
        Assert.Equal(9000000000L, longs.Value);
    }

    [Fact]
    public void ConvertersSplitAndDecode() {
        // A trailing comma leaves an empty last item, while an empty string gives no items at all.
        Assert.Equal("a|b c|", string.Join("|", StringArrayConverter.Parse("a,b c,")));
        Assert.Empty(StringArrayConverter.Parse(string.Empty));
        // The encoded %26 and %3D end up inside the values instead of splitting them; a name
        // without = maps to an empty string.
        Dictionary<string, string> parameters = new EventsProxyMessage("m", "key=a%26b&value=x%3Dy%20z&flag").GetDataParameters();
        Assert.Equal("a&b", parameters["key"]);
        Assert.Equal("x=y z", parameters["value"]);
        Assert.Equal(string.Empty, parameters["flag"]);
        Assert.Empty(new EventsProxyMessage("m", string.Empty).GetDataParameters());
    }

    [Theory]
    [InlineData(0.5f, 1f)]
    [InlineData(0.75f, 2.25f)]
    public void IntensityMappingIsLinearToHalfThenSquared(float normalized, float multiplier) {
        // The expected values fit 2n up to a half and (2n)² above it: 0.75 gives 1.5² = 2.25, and
        // 0.5 gives 1 either way.
        Assert.Equal(multiplier, NormilizedIntensityUtils.Get(normalized), 5);
    }
}
