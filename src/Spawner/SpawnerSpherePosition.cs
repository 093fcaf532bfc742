/*
 * Supplies positions on the surface of a sphere of radius R around Position, whose location is
 * read on every Configure call.
 */
using UnityEngine;

namespace PelsaLio.Spawner {
    public class SpawnerSpherePosition : MonoBehaviour, ISpawnParamatersConfigurator {

        public Transform Position;
        public float R;

        public SpawnerSpherePosition() { }

        public void Configure(SpawnParameters parameters) {
            parameters.Position = new SpawnParameters.SpherePosition(Position, R);
        }
    }
}
