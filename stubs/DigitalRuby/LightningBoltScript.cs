// Stand-in for the bought bolt renderer (DigitalRuby.LightningBolt): only the member the wallpaper
// sets. The bolt runs from its own position to EndObject; nothing is drawn.
using UnityEngine;

namespace DigitalRuby.LightningBolt {
    public class LightningBoltScript : MonoBehaviour {
        public GameObject EndObject;
    }
}
