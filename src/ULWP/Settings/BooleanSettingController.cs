/*
 * Parses the setting string with Boolean.Parse, which accepts "true" or "false" in any letter
 * case. A parse failure is logged and the typed handler is not called.
 */
using System;
using UnityEngine;

namespace PelsaLio.ULWP.Settings {
    public abstract class BooleanSettingController : SettingController {
        public abstract void OnSettingChange(String key, Boolean value);

        public override void OnSettingChange(String key, String value) {
            try {
                OnSettingChange(key, Boolean.Parse(value));
            } catch (Exception e) {
                Debug.LogException(e);
            }
        }
    }
}
