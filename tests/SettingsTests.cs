using PelsaLio.Common;
using PelsaLio.ULWP.Settings;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SettingsTests {
    public SettingsTests() {
        EngineHost.ClearScene();
    }

    [Fact]
    public void SettingMessageReachesItsController() {
        GameObject go = new GameObject("Settings");
        go.SetActive(false);
        go.AddComponent<Settings>();
        UITextSettingController controller = go.AddComponent<UITextSettingController>();
        controller.SettingKey = "Title";
        controller.TextComponent = go.AddComponent<Text>();
        go.SetActive(true);

        EventsProxy.HandleMessage("ulwp.settings", "onSettingChange", "key=Title&value=Hello%20there");

        Assert.Equal("Hello there", controller.TextComponent.text);
    }
}
