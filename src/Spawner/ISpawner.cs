/*
 * Spawn gives one GameObject, or a list for a count, optionally with SpawnParameters.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PelsaLio.Spawner {
    public interface ISpawner {
        GameObject Spawn();
        List<GameObject> Spawn(int count);
        List<GameObject> Spawn(int count, SpawnParameters parameters);
    }
}
