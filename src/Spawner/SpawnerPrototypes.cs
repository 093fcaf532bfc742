/*
 * Serves a serialized list of id and GameObject pairs as a prototype provider, looked up at
 * random, by index or by id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PelsaLio.Spawner {
    public class SpawnerPrototypes : MonoBehaviour, IPtototypesProvider {

        [SerializeField]
        protected List<Prototype> prototypes = new List<Prototype>();

        public SpawnerPrototypes() { }

        public List<Prototype> Prototypes {
            get {
                return prototypes;
            }
        }

        #region IPtototypesProvider implementation

        public GameObject GetRandom() {
            // The int overload of Random.Range excludes its maximum, giving an index from 0 to
            // Count() - 1.
            return Prototypes[UnityEngine.Random.Range(0, Count())].prototype;
        }

        #endregion

        public int Count() {
            return Prototypes.Count;
        }

        public GameObject Get(int index) {
            return Prototypes[index].prototype;
        }

        public GameObject Get(String id) {
            // Scans in list order and returns the first match, so with duplicate ids the earlier
            // entry wins; no match returns null.
            foreach (var prot in Prototypes) {
                if (prot.id.Equals(id)) {
                    return prot.prototype;
                }
            }
            return null;
        }

        [Serializable]
        public class Prototype {
            public string id;
            public GameObject prototype;
        }
    }
}
