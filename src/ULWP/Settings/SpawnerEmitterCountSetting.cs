/*
 * Forwards a normalized setting to the emitter's Count, whose setter clamps it and has the emitter
 * recompute its rates.
 */
using UnityEngine;
using PelsaLio.Spawner;

namespace PelsaLio.ULWP.Settings {
    public class SpawnerEmitterCountSetting : NormalizedFloatSettingController {

        public SpawnerEmitter Emitter;

        public SpawnerEmitterCountSetting() { }

        public override void OnSettingChange(string key, float value) {
            Emitter.Count = value;
        }
    }
}
