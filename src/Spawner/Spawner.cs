/*
 * Creates GameObjects by cloning a prototype and placing it according to layered configuration. At
 * Start it collects parameter configurators, object configurators and, if none is set yet, a
 * prototype provider from its own GameObject and children. Each Spawn call builds a fresh
 * SpawnParameters filled by every parameter configurator. For each object it then picks a
 * prototype, clones it, sets position, rotation and scale, and hands the clone to every object
 * configurator.
 */
using PelsaLio.Common;
using System.Collections.Generic;
using UnityEngine;

namespace PelsaLio.Spawner {
    public class Spawner : MonoBehaviour, ISpawner {
        protected List<ISpawnParamatersConfigurator> spawnParametersConfigrators;
        protected List<ISpawnedObjectConfigurator> spawnedObjectConfigurators;

        [SerializeField]
        protected IPtototypesProvider prototypesProvider;

        public Spawner() { }


        /// <summary>
        /// The list is created on first access, so code and Start can both add configurators
        /// without a null check, whichever runs first.
        /// </summary>
        public List<ISpawnParamatersConfigurator> SpawnParametersConfigrators {
            get {
                if (spawnParametersConfigrators == null) {
                    spawnParametersConfigrators = new List<ISpawnParamatersConfigurator>();
                }
                return spawnParametersConfigrators;
            }
        }

        public List<ISpawnedObjectConfigurator> SpawnedObjectConfigurators {
            get {
                if (spawnedObjectConfigurators == null) {
                    spawnedObjectConfigurators = new List<ISpawnedObjectConfigurator>();
                }
                return spawnedObjectConfigurators;
            }
        }

        public IPtototypesProvider PrototypesProvider {
            get {
                return prototypesProvider;
            }
            set {
                prototypesProvider = value;
            }
        }

        protected string LOG_TAG {
            get {
                return "Spawner {" + name + "}: ";
            }
        }

        /// <summary>
        /// Virtual so a subclass can change how clones are made; Spawn configures whatever object
        /// this returns.
        /// </summary>
        protected virtual GameObject ClonePrototype(GameObject prototype) {
            return Instantiate(prototype);
        }

        /// <summary>
        /// Configurators run in list order on the same instance, so when two set the same property
        /// the later one wins.
        /// </summary>
        protected virtual SpawnParameters getSpawnParameters() {
            SpawnParameters parameters = new SpawnParameters();

            foreach (var conf in SpawnParametersConfigrators) {
                conf.Configure(parameters);
            }

            return parameters;
        }

        public GameObject Spawn() {
            // Returns the single element of a one-object batch.
            return Spawn(1)[0];
        }

        public List<GameObject> Spawn(int count) {
            return Spawn(count, null);
        }

        public List<GameObject> Spawn(int count, SpawnParameters parameters) {

            // Built once per call and shared by the whole batch. Random strategies still vary per
            // object because their getters are called inside the loop.
            SpawnParameters spawnParams = getSpawnParameters();

            List<GameObject> spawnedObjects = new List<GameObject>();

            // A count of zero or less skips the loop and returns an empty list.
            for (int i = 0; i < count; ++i) {

                GameObject prototype = null;



                // Each aspect takes the caller's parameters first, then the configured ones, and
                // for the prototype alone finally the provider.
                if (parameters != null && parameters.Prototype != null) {
                    prototype = parameters.Prototype.GetPrototype();
                } else if (spawnParams.Prototype != null) {
                    prototype = spawnParams.Prototype.GetPrototype();
                } else if (PrototypesProvider != null) {
                    prototype = PrototypesProvider.GetRandom();
                }

                GameObject go = ClonePrototype(prototype);

                if (parameters != null && parameters.Position != null) {
                    go.transform.position = parameters.Position.GetPosition();
                } else if (spawnParams.Position != null) {
                    go.transform.position = spawnParams.Position.GetPosition();
                }

                // Rotate adds to the rotation the clone inherited from its prototype, in local
                // space, instead of replacing it.
                if (parameters != null && parameters.Rotation != null) {
                    go.transform.Rotate(parameters.Rotation.GetRotation());
                } else if (spawnParams.Rotation != null) {
                    go.transform.Rotate(spawnParams.Rotation.GetRotation());
                }

                if (parameters != null && parameters.Scale != null) {
                    go.transform.localScale = parameters.Scale.GetScale();
                } else if (spawnParams.Scale != null) {
                    go.transform.localScale = spawnParams.Scale.GetScale();
                }

                // Runs after the transform is set, so configurators see the object's final
                // position, rotation and scale.
                foreach (var conf in SpawnedObjectConfigurators) {
                    conf.Configure(go);
                }

                spawnedObjects.Add(go);
            }

            return spawnedObjects;
        }

        protected virtual void Start() {
            // GetComponentsInChildren also returns components on this GameObject. Results are
            // appended, so configurators added in code before Start are kept.
            foreach (var conf in GetComponentsInChildren<ISpawnParamatersConfigurator>()) {
                SpawnParametersConfigrators.Add(conf);
            }

            foreach (var conf in GetComponentsInChildren<ISpawnedObjectConfigurator>()) {
                SpawnedObjectConfigurators.Add(conf);
            }

            // A provider assigned before Start is kept; otherwise the first one found on this
            // object or its children is used.
            if (PrototypesProvider == null) {
                PrototypesProvider = GetComponentInChildren<IPtototypesProvider>();
            }
        }
    }
}
