/*
 * Converts the setting string to a string array with StringArrayConverter and passes it to the
 * typed handler. Any exception, including one thrown by that handler, is logged.
 */
using System;

namespace PelsaLio.ULWP.Settings {
    public abstract class StringsSettingController : SettingController {
        public abstract void OnSettingChange(String key, String[] value);

        public override void OnSettingChange(String key, String value) {
            try {
                OnSettingChange(key, Common.StringArrayConverter.Parse(value));
            } catch (Exception e) {
                UnityEngine.Debug.LogException(e);
            }
        }
    }
}
