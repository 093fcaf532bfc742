/*
 * Sets the application's target frame rate from the first element of a string-array setting. It
 * falls back to DEFAULT_FRAME_RATE (30) when parsing fails, the array is empty or the value lies
 * outside MinFrameRate..MaxFrameRate.
 */
using System;
using UnityEngine;

namespace PelsaLio.ULWP.Settings {
    public class FramesPerSecondSettingController : StringsSettingController {
		public const int DEFAULT_FRAME_RATE = 30;

        public int MinFrameRate = 10;
        public int MaxFrameRate = 60;

        public FramesPerSecondSettingController() { }

        /// <summary>
        /// Unity calls Reset when the component is added or reset in the editor, which presets the
        /// key this controller listens to.
        /// </summary>
        private void Reset() {
            SettingKey = "FramesPerSecond";
        }

        public override void OnSettingChange(String key, String[] value) {
            try {
                setFrameRate(Int32.Parse(value[0]));
            } catch (Exception e) {
                Debug.LogException(e);
                setFrameRate(DEFAULT_FRAME_RATE);
            }
        }

        public void setFrameRate(int value)
        {
            // The bounds are inclusive, so with the defaults 60 is accepted but 120 becomes 30.
            if (value > MaxFrameRate || value < MinFrameRate)
            {
                value = DEFAULT_FRAME_RATE;
            }
			Debug.Log ("FramesPerSecondSettingController.setFrameRate: " + value);
            Application.targetFrameRate = value;
        }
    }
}
