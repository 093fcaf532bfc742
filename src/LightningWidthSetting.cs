/*
 * Scales the LightningController's Width by a multiplier from the normalized setting value,
 * relative to the width captured at Start; the controller applies it to every bolt's LineRenderer
 * on each touched frame.
 */
using PelsaLio.Common;
using PelsaLio.ULWP.Settings;
using UnityEngine;

public class LightningWidthSetting : NormalizedFloatSettingController
{
	protected LightningController lightningController;
	protected float baseWidth;

	void Start () {
		lightningController = FindObjectOfType<LightningController>();
		baseWidth = lightningController.Width;
	}

	public override void OnSettingChange(string key, float value)
	{
		lightningController.Width = NormilizedIntensityUtils.Get(value) * baseWidth;
	}
}
