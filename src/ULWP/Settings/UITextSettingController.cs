/*
 * Shows the raw setting string in a UI Text component, and logs a warning instead when no
 * component is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PelsaLio.ULWP.Settings {
    public class UITextSettingController : SettingController {

        public Text TextComponent;

        public UITextSettingController() { }

        public override void OnSettingChange(string key, string value) {
            if (TextComponent != null) {
                TextComponent.text = value;
            } else {
                Debug.LogWarning("UITextSettingController name=" + name + " TextComponent==NULL");
            }
        }

    }
}
