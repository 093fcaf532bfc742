/*
 * Scales the LightningController's bolt radius R by a multiplier from the normalized setting
 * value, always relative to the R captured at Start, so repeated changes don't compound.
 */
using PelsaLio.Common;
using PelsaLio.ULWP.Settings;
using UnityEngine;

public class LightningRSetting : NormalizedFloatSettingController
{
	protected LightningController lightningController;
	protected float baseR;

	void Start()
	{
		lightningController = FindObjectOfType<LightningController>();
		baseR = lightningController.R;
	}

	public override void OnSettingChange(string key, float value)
	{
		lightningController.R = NormilizedIntensityUtils.Get(value) * baseR;
	}
}
