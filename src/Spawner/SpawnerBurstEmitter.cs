using PelsaLio.Common;
using UnityEngine;

namespace PelsaLio.Spawner {

    /// <summary>
    /// Every Periodicity seconds, spawns a random number of objects between CountFrom and CountTo.
    /// </summary>
    public class SpawnerBurstEmitter : SpawnerEmitter {

        public float Periodicity = 1;
        public int CountFrom = 1;
        public int CountTo = 1;

        protected float currentPeriodicity;
        protected int currentCountFrom;
        protected int currentCountTo;

        protected override void Awake() {
            base.Awake();

            onParametersUpdate();
        }

        /// <summary>
        /// Recomputed whenever Count, Intensity or Spawner changes.
        /// </summary>
        protected override void onParametersUpdate() {
            base.onParametersUpdate();

            // The product is truncated, so a mapping result of 0.9 turns a count of 10 into 9. A
            // higher Intensity shortens the period, and Intensity 0 never bursts.
            currentCountFrom = (int)(CountFrom * NormilizedIntensityUtils.Get(this.Count));
            currentCountTo = (int)(CountTo * NormilizedIntensityUtils.Get(this.Count));
            currentPeriodicity = Periodicity / NormilizedIntensityUtils.Get(this.Intensity);
        }

        protected float currentTime = 0;

        void Update() {
            currentTime += Time.deltaTime;

            // Spawns at most once per frame, so a long frame loses the extra periods instead of
            // catching up.
            if (currentTime > currentPeriodicity) {
                currentTime -= currentPeriodicity;
                // The int overload of Random.Range excludes its maximum, so 1 is added to include
                // CountTo.
                Spawner.Spawn(UnityEngine.Random.Range(currentCountFrom, currentCountTo + 1));
            }
        }
    }
}
