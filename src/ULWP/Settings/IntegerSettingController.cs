/*
 * Parses the setting string with Int32.Parse and passes the result to the typed handler. A parse
 * or range failure is logged and the handler is not called.
 */
using System;

namespace PelsaLio.ULWP.Settings {
    public abstract class IntegerSettingController : SettingController {
        public abstract void OnSettingChange(String key, int value);

        public override void OnSettingChange(String key, String value) {
            try {
                OnSettingChange(key, Int32.Parse(value));
            } catch (Exception e) {
                UnityEngine.Debug.LogException(e);
            }
        }
    }
}
