/*
 * Spawns at an average rate of BaseIntensity objects per second, scaled by the intensity and count
 * controls, and carries fractional spawns over between frames.
 */
using PelsaLio.Common;
using UnityEngine;

namespace PelsaLio.Spawner {

    public class SpawnerTimeEmitter : SpawnerEmitter {

        //objects per second
        [Tooltip("objects per second")]
        public float BaseIntensity = 1;

        protected float currentIntensity;
        protected float currentSum;

        protected override void Awake() {
            base.Awake();

            onParametersUpdate();
        }

        protected override void onParametersUpdate() {
            base.onParametersUpdate();

            currentIntensity = BaseIntensity * NormilizedIntensityUtils.Get(this.Intensity) * NormilizedIntensityUtils.Get(this.Count);
        }


        void Update() {
            currentSum += Time.deltaTime * currentIntensity;

            // At 2.5 objects per second and a 0.5 s frame, the sum reaches 1.25, so one object
            // spawns and 0.25 carries over. The test is strict, so a sum of exactly 1 waits for
            // the next frame.
            if (currentSum > 1) {
                int emit = (int)currentSum;
                Spawner.Spawn(emit);
                currentSum -= emit;
            }
        }
    }
}
