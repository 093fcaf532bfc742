/*
 * Forwards a normalized setting to the emitter's Intensity, whose setter clamps it and has the
 * emitter recompute its rates.
 */
using UnityEngine;
using PelsaLio.Spawner;

namespace PelsaLio.ULWP.Settings {
    public class SpawnerEmitterIntensitySetting : NormalizedFloatSettingController {

        public SpawnerEmitter Emitter;

        public SpawnerEmitterIntensitySetting() { }

        public override void OnSettingChange(string key, float value) {
            Emitter.Intensity = value;
        }
    }
}
