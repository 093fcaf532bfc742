/*
 * Applies a color setting to one shader color property, "_Color" by default, on the target
 * renderer's material.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Settings {
    public class MaterialColorSetting : ColorSettingController {
        public Renderer TargetRenderer;

        public string ColorPropertyName = "_Color";

        public MaterialColorSetting() { }

        public override void OnSettingChange(string key, Color32 color) {
            if (TargetRenderer != null) {
                // Renderer.material gives this renderer its own material instance, so other
                // objects sharing the material keep their color.
                TargetRenderer.material.SetColor(ColorPropertyName, color);
            } else {
				Debug.LogWarning(name + ": TargetRenderer==NULL");
            }
        }
    }
}
