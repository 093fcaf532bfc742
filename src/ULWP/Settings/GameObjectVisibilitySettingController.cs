/*
 * Shows or hides a target GameObject by activating or deactivating it from a boolean setting, and
 * logs a warning when no target is assigned.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Settings {
    public class GameObjectVisibilitySettingController : BooleanSettingController {

        public GameObject GameObj;

        public GameObjectVisibilitySettingController() { }

        public override void OnSettingChange(string key, bool value) {
            if (GameObj != null) {
                GameObj.SetActive(value);
            } else {
                Debug.LogWarning("GameObjectVisibilitySettingController name=" + name + " GameObj==NULL");
            }
        }
    }
}
