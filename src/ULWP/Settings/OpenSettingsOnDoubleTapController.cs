/*
 * Enables or disables the scene's TapToOpenSettings component from a boolean setting, acting on
 * the first active instance that FindObjectOfType returns.
 */
using UnityEngine;
using LostPolygon.uLiveWallpaper;

namespace PelsaLio.ULWP.Settings {
    public class OpenSettingsOnDoubleTapController : BooleanSettingController {

        public OpenSettingsOnDoubleTapController() { }

        private void Reset() {
            SettingKey = "OpenSettingsOnDoubleTap";
        }

        public override void OnSettingChange(string key, bool value) {
            FindObjectOfType<TapToOpenSettings>().enabled = value;
        }
    }
}
