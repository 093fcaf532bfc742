/*
 * Parses the setting string as a double, narrows it to float and passes it to the typed handler. A
 * parse failure is logged and the handler is not called.
 */
using System;

namespace PelsaLio.ULWP.Settings {
    public abstract class FloatSettingController : SettingController {
        public abstract void OnSettingChange(String key, float value);

        public override void OnSettingChange(String key, String value) {
            try {
                OnSettingChange(key, (float) Double.Parse(value));
            } catch (Exception e) {
                UnityEngine.Debug.LogException(e);
            }
        }
    }
}
