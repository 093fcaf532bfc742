/*
 * Parses the setting string as a decimal int, unpacks it as an ARGB color and passes that to the
 * typed handler, logging any failure.
 */
using System;
using UnityEngine;

namespace PelsaLio.ULWP.Settings {
    public abstract class ColorSettingController : SettingController {
        public abstract void OnSettingChange(String key, Color32 color);

        public override void OnSettingChange(String key, String value) {
            try {
                OnSettingChange(key, ConvertAndroidColor(Int32.Parse(value)));
            } catch (Exception e) {
                Debug.LogException(e);
            }
        }

        /// <summary>
        /// Bits 24-31 hold alpha, 16-23 red, 8-15 green and 0-7 blue. For -65536 (0xFFFF0000) this
        /// gives opaque red; the masks discard the sign bits that the shift copies in.
        /// </summary>
        public static Color32 ConvertAndroidColor(int aCol) {
            Color32 c;
            c.b = (byte)(aCol & 0xff);
            c.g = (byte)((aCol >> 8) & 0xff);
            c.r = (byte)((aCol >> 16) & 0xff);
            c.a = (byte)((aCol >> 24) & 0xff);

            return c;
        }

    }
}
