/*
 * Parses a numeric setting, divides it by MaxValue and clamps the result to 0..1. With MaxValue
 * 100, "75" gives 0.75 and "150" gives 1.
 */
using System;
using UnityEngine;

namespace PelsaLio.ULWP.Settings {
    public abstract class NormalizedFloatSettingController : SettingController {

        public int MaxValue = 100;

        public abstract void OnSettingChange(String key, float value);

        public override void OnSettingChange(String key, String value) {
            try {
                OnSettingChange(key, Mathf.Clamp((float) Double.Parse(value) / MaxValue, 0.0f, 1.0f));
            } catch (Exception e) {
                Debug.LogException(e);
            }
        }
    }
}
