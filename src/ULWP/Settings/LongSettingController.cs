/*
 * Parses the setting string with Int64.Parse and passes the result to the typed handler. A parse
 * or range failure is logged and the handler is not called.
 */
using System;

namespace PelsaLio.ULWP.Settings {
    public abstract class LongSettingController : SettingController {
        public abstract void OnSettingChange(String key, long value);

        public override void OnSettingChange(String key, String value) {
            try {
                OnSettingChange(key, Int64.Parse(value));
            } catch (Exception e) {
                UnityEngine.Debug.LogException(e);
            }
        }
    }
}
