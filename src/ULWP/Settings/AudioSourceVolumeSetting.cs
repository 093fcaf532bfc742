/*
 * Sets an AudioSource's volume from a setting that the base class has already clamped to 0..1.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Settings {
    public class AudioSourceVolumeSetting : NormalizedFloatSettingController {

        public AudioSource Source;

        public AudioSourceVolumeSetting() { }

        public override void OnSettingChange(string key, float value) {
            Source.volume = value;
        }
    }
}
