/*
 * GetRandom returns one GameObject; how it is chosen is left to the implementer.
 */
using UnityEngine;

namespace PelsaLio.Spawner {
    public interface IPtototypesProvider {
        GameObject GetRandom();
    }
}
