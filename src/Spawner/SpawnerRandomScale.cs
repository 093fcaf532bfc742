/*
 * Configures a random scale between ScaleFrom and ScaleTo, both multiplied by the same value
 * derived from ScaleFactor. A changed factor applies from the next Configure call.
 */
using PelsaLio.Common;
using UnityEngine;

namespace PelsaLio.Spawner {
    public class SpawnerRandomScale : MonoBehaviour, ISpawnParamatersConfigurator {

        public Vector3 ScaleFrom = Vector3.one;
        public Vector3 ScaleTo = Vector3.one;

        [Range(0, 1)]
        public float ScaleFactor = .5f;

        public void Configure(SpawnParameters parameters) {
            parameters.Scale = new SpawnParameters.RandomScale(ScaleFrom * NormilizedIntensityUtils.Get(ScaleFactor), ScaleTo * NormilizedIntensityUtils.Get(ScaleFactor));
        }
    }
}
