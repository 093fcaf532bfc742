/*
 * Scales a particle system's start size from an integer setting of 0..100, relative to the size
 * captured at Start.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Settings {
    public class ParticlesSystemParticleSizeSetting : IntegerSettingController {

        [SerializeField]
        protected ParticleSystem targetParticleSystem;
        protected float baseSize;

        public ParticlesSystemParticleSizeSetting() { }

        void Start() {
            if (targetParticleSystem != null) {
                // Read only once, so each setting scales from the original size rather than from
                // the last result.
                baseSize = targetParticleSystem.startSize;
            } else {
                LogWarning();
            }
        }

        public override void OnSettingChange(string key, int value) {
            if (targetParticleSystem != null) {
                // A value of 150 is clamped to 100 and becomes 1 before the mapping; the result
                // multiplies baseSize.
                targetParticleSystem.startSize = baseSize * Common.NormilizedIntensityUtils.Get(Mathf.Clamp(value, 0, 100) / 100f);
            } else {
                LogWarning();
            }
        }

        protected void LogWarning() {
            Debug.LogWarning("ParticleSystemIntensitySetting: targetParticeSystem==NULL", this);
        }
    }
}
