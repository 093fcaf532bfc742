using UnityEngine;

namespace PelsaLio.Spawner {
    /// <summary>
    /// Runs on each object after Spawner has placed it.
    /// </summary>
    public interface ISpawnedObjectConfigurator {
        void Configure(GameObject spawnedObject);
    }
}
