using DigitalRuby.LightningBolt;
using UnityEngine;
using Xunit;

public class LightningTests : SceneTest {
    private LightningController lightning;

    public LightningTests() {
        BuildExample();
        lightning = Object.FindObjectOfType<LightningController>();
    }

    private static void Touch(params float[] points) {
        Touch[] touches = new Touch[points.Length / 2];
        for (int i = 0; i < touches.Length; i++) {
            touches[i].position = new Vector2(points[2 * i], points[2 * i + 1]);
        }
        Input.touches = touches;
        Example.RunFrames(1, 1 / 30f);
    }

    [Fact]
    public void LightningFollowsOneTouchThenTwoAndGoesOffOnRelease() {
        Vector3 camera = Camera.main.transform.position;
        Touch(100, 200);
        Vector3 touch = lightning.transform.position;
        AssertVector(camera + new Vector3(1, 2, 10), touch);
        LightningBoltScript[] bolts = lightning.GetBolts(false);
        Assert.Equal(2, bolts.Length);
        foreach (LightningBoltScript bolt in bolts) {
            Vector3 end = bolt.EndObject.transform.position - touch;
            float distance = Mathf.Pow(end.x * end.x + end.y * end.y, 0.5f);
            Assert.InRange(distance, 0.75f * lightning.R - 1e-4f, lightning.R + 1e-4f);
        }
        Assert.True(lightning.BuzzAudio.enabled);
        Assert.True(lightning.Sparkles1.emission.enabled);
        Assert.False(lightning.Sparkles2.emission.enabled);

        Touch(100, 200, 300, 100);
        Vector3 second = lightning.transform.position + new Vector3(2, -1, 0);
        foreach (LightningBoltScript bolt in bolts) {
            AssertVector(second, bolt.EndObject.transform.position);
        }
        Assert.True(lightning.Sparkles2.emission.enabled);
        AssertVector(second, lightning.Sparkles2.transform.position);

        Touch();
        Assert.Empty(lightning.GetBolts(false));
        Assert.False(lightning.BuzzAudio.enabled);
        Assert.False(lightning.Sparkles1.emission.enabled);
        Assert.False(lightning.Sparkles2.emission.enabled);
    }

    [Fact]
    public void RadiusWidthAndSparksSettingsScaleFromTheirBase() {
        float r = lightning.R;
        float width = lightning.Width;
        float rate = lightning.Sparkles2.emission.rate.constant;
        Example.ChangeSetting("LightningRadius", "100");
        Example.ChangeSetting("LightningWidth", "25");
        Example.ChangeSetting("LightningSparks", "75");
        Example.ChangeSetting("LightningSparks", "100");
        Touch(100, 200);

        Assert.Equal(4 * r, lightning.R, 4);
        foreach (LightningBoltScript bolt in lightning.GetBolts(false)) {
            Assert.Equal(width / 2, bolt.GetComponent<LineRenderer>().widthMultiplier, 4);
        }
        Assert.Equal(4 * rate, lightning.Sparkles1.emission.rate.constant, 4);
        Assert.Equal(4 * rate, lightning.Sparkles2.emission.rate.constant, 4);
    }
}
