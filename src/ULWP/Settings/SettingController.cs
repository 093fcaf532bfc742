/*
 * Base for components that react to one setting. Awake subscribes OnSettingChange under SettingKey
 * and OnDestroy removes it, so the key must be set before Awake runs.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Settings {
    public abstract class SettingController : MonoBehaviour {
        public string SettingKey = string.Empty;
        protected virtual void Awake() {
            Settings.RegisterListener(SettingKey, OnSettingChange);
        }

        protected virtual void OnDestroy() {
            Settings.UnregisterListener(SettingKey, OnSettingChange);
        }

        public abstract void OnSettingChange(string key, string value);
    }
}
