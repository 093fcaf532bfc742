/*
 * Loads a sprite from the Resources path ResourceDir plus an id into a SpriteRenderer. It uses
 * TestBG at Start, then the first element of each string-array setting.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Settings {
    public class SpriteRosourceTexture : StringsSettingController {

        public SpriteRenderer Renderer;

        public string ResourceDir = "bgs/";

        public string TestBG = "01";

        public SpriteRosourceTexture() { }

        void Start() {
            loadImage(TestBG);
        }

        public override void OnSettingChange(string key, string[] value) {
            loadImage(value[0]);
        }

        protected void loadImage(string path) {
            // With the defaults the path is "bgs/01". Resources.Load returns null for a missing
            // asset, and assigning that null clears the sprite.
            Renderer.sprite = Resources.Load<Sprite>(ResourceDir + path);
            Resources.UnloadUnusedAssets();
        }
    }
}
