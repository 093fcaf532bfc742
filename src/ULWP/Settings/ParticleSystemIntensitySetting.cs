/*
 * Scales a particle system's emission rate from an integer setting of 0..100, relative to the rate
 * captured at Start.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Settings {
	public class ParticleSystemIntensitySetting : IntegerSettingController {

        [SerializeField]
        protected ParticleSystem targetParticleSystem;
        protected float baseIntensity;

        public ParticleSystemIntensitySetting() { }

        void Start() {
            if (targetParticleSystem != null) {
                // The base rate is read only once, so each setting scales from this original value
                // and repeated changes do not compound.
                baseIntensity = targetParticleSystem.emission.rate.constant;
            } else {
                LogWarning();
            }
        }

        public override void OnSettingChange(string key, int value) {
            if (targetParticleSystem != null) {
                var emission = targetParticleSystem.emission;
                // Values outside 0..100 are clamped first, then divided by 100, so 50 becomes 0.5.
                // The mapped result then multiplies the base rate.
                emission.rate = new ParticleSystem.MinMaxCurve(baseIntensity * Common.NormilizedIntensityUtils.Get(Mathf.Clamp(value, 0, 100) / 100f));
            } else {
                LogWarning();
            }
        }

        protected void LogWarning() {
            Debug.LogWarning("ParticleSystemIntensitySetting: targetParticeSystem==NULL", this);
        }
    }
}
