/*
 * Scales the constant emission rate of each listed particle system by a multiplier from the
 * normalized setting value. The rates read at Start are kept by index as the base, so each change
 * multiplies the original rate, not the previous one; a base of 20 with a multiplier of 0.5
 * becomes 10.
 */
using UnityEngine;
using PelsaLio.ULWP.Settings;
using PelsaLio.Common;

public class LightningSparksIntensitySetting : NormalizedFloatSettingController {
	[SerializeField]
	protected ParticleSystem[] targetParticleSystems;
	protected float[] baseIntensity;

	// Use this for initialization
	void Start () {
		baseIntensity = new float[targetParticleSystems.Length];
		for(int i = 0; i < targetParticleSystems.Length; i++)
		{
			baseIntensity[i] = targetParticleSystems[i].emission.rate.constant;
		}
	}
	
	public override void OnSettingChange(string key, float value)
	{
		float multiplier = NormilizedIntensityUtils.Get(value);
		for (int i = 0; i < targetParticleSystems.Length; i++)
		{
			var emission = targetParticleSystems[i].emission;
			emission.rate = new ParticleSystem.MinMaxCurve(baseIntensity[i] * multiplier);
		}
	}
}
