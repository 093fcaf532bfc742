/*
 * Supplies a box position spanning two marker transforms. Their positions are read on every
 * Configure call, so moving the markers affects the next spawn batch.
 */
using UnityEngine;

namespace PelsaLio.Spawner {
    public class SpawnerBoxPosition : MonoBehaviour, ISpawnParamatersConfigurator {

        public Transform PositionFrom;
        public Transform PositioTo;

        public SpawnerBoxPosition() { }

        public void Configure(SpawnParameters parameters) {
            parameters.Position = new SpawnParameters.BoxPosition(PositionFrom, PositioTo);
        }
    }
}
