/*
 * Base for components that drive a Spawner over time through two normalized controls, intensity
 * and count. The setters clamp to 0..1, so 1.4 becomes 1. They then call onParametersUpdate so a
 * subclass can recompute its derived rates, and assigning Spawner triggers the same hook.
 */
using UnityEngine;

namespace PelsaLio.Spawner {
    public abstract class SpawnerEmitter : MonoBehaviour {

        [SerializeField]
        protected Spawner spawner;

        [Range(0, 1)]
        [SerializeField]
        protected float intensity = .5f;
        [Range(0, 1)]
        [SerializeField]
        protected float count = .5f;

        protected SpawnerEmitter() { }

        public virtual float Intensity {
            get {
                return intensity;
            }
            set {
                intensity = Mathf.Clamp(value, 0, 1);
                onParametersUpdate();
            }
        }

        public virtual float Count {
            get {
                return count;
            }
            set {
                count = Mathf.Clamp(value, 0, 1);
                onParametersUpdate();
            }
        }

        public Spawner Spawner {
            set {
                spawner = value;
                onParametersUpdate();
            }
            get {
                return spawner;
            }
        }

        protected virtual void Awake() {
            if (Spawner == null) {
                // GetComponentInParent also searches this GameObject, so the emitter may sit on
                // the spawner itself or on any child of it.
                Spawner = GetComponentInParent<Spawner>();
            }
        }

        protected virtual void onParametersUpdate() { }
    }
}
