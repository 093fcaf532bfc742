/*
 * Sets the random-scale configurator's ScaleFactor, which spawned objects use from the next batch,
 * when Configure runs again.
 */
using UnityEngine;
using PelsaLio.Spawner;

namespace PelsaLio.ULWP.Settings {
    public class SpawnerScaleSetting : NormalizedFloatSettingController {

        public SpawnerRandomScale Scale;

        public SpawnerScaleSetting() { }

        public override void OnSettingChange(string key, float value) {
            Scale.ScaleFactor = value;
        }
    }
}
