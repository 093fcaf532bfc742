/*
 * Switches the scene skybox to the material whose id matches the first element of a string-array
 * setting, then frees assets that are no longer referenced.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PelsaLio.ULWP.Settings {
    public class SkyboxMaterialSetting : StringsSettingController {

        public List<SkyboxMaterial> Skyboxes = new List<SkyboxMaterial>();

        public SkyboxMaterialSetting() { }

        public override void OnSettingChange(string key, string[] value) {
            try {
				// An unknown id makes GetSkybox return null. The resulting NullReferenceException
				// is caught and logged, and the skybox stays unchanged.
				RenderSettings.skybox = GetSkybox(value[0]).Material;
				Resources.UnloadUnusedAssets();
            } catch (Exception e) {
                Debug.LogException(e);
            }
        }

        protected SkyboxMaterial GetSkybox(string id)
        {
            foreach (var skybox in Skyboxes)
            {
                // The first match in list order wins.
                if (skybox.id.Equals(id))
                {
                    return skybox;
                }
            }
            return null;
        }

        [Serializable]
        public class SkyboxMaterial
        {
            public string id;
			public Material Material;
        }


    }

	
}
