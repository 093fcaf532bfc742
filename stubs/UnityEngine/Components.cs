// Stand-in for the game engine's built-in components and assets (UnityEngine, UnityEngine.UI): they
// hold the state that the scripts set and that a renderer would draw; nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>
    /// ScreenToWorldPoint is a plain mapping: 100 screen pixels make one world unit from the
    /// camera's position, and the depth is added to z.
    /// </summary>
    public class Camera : Behaviour {
        public bool orthographic;

        public static Camera main {
            get { return FindObjectOfType<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            return transform.position + new Vector3(position.x / 100, position.y / 100, position.z);
        }
    }

    public class AudioSource : Behaviour {
        public float volume = 1;
    }

    public class ParticleSystem : Component {
        public float startSize = 1;
        private bool emissionEnabled = true;
        private MinMaxCurve emissionRate = new MinMaxCurve(10);

        public EmissionModule emission {
            get { return new EmissionModule(this); }
        }

        /// <summary>
        /// Writes through to its system.
        /// </summary>
        public struct EmissionModule {
            private ParticleSystem system;

            internal EmissionModule(ParticleSystem system) {
                this.system = system;
            }

            public bool enabled {
                get { return system.emissionEnabled; }
                set { system.emissionEnabled = value; }
            }

            public MinMaxCurve rate {
                get { return system.emissionRate; }
                set { system.emissionRate = value; }
            }
        }

        public struct MinMaxCurve {
            private float constantValue;

            public MinMaxCurve(float constant) {
                constantValue = constant;
            }

            public float constant {
                get { return constantValue; }
            }
        }
    }

    public class Renderer : Component {
        public Material material;
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
    }

    public class LineRenderer : Renderer {
        public float widthMultiplier = 1;
    }

    public class Sprite : Object {
    }

    public class Material : Object {
        private Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string propertyName, Color color) {
            colors[propertyName] = color;
        }

        /// <summary>
        /// White until a colour is set.
        /// </summary>
        public Color GetColor(string propertyName) {
            Color color;
            return colors.TryGetValue(propertyName, out color) ? color : new Color(1, 1, 1, 1);
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = string.Empty;
    }
}
