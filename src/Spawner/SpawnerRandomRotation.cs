/*
 * Configures a random rotation from 0 to 360 degrees on each enabled axis. A disabled axis has a
 * zero span and stays at 0, so enabling only RotateY gives (0, 0..360, 0).
 */
using UnityEngine;

namespace PelsaLio.Spawner {
    public class SpawnerRandomRotation : MonoBehaviour, ISpawnParamatersConfigurator {

        public bool RotateX;
        public bool RotateY;
        public bool RotateZ;

        public SpawnerRandomRotation() { }

        public void Configure(SpawnParameters parameters) {

            Vector3 rotFrom = Vector3.zero;
            Vector3 rotTo = new Vector3(RotateX ? 360 : 0, RotateY ? 360 : 0, RotateZ ? 360 : 0);

            parameters.Rotation = new SpawnParameters.RandomRotation(rotFrom, rotTo);
        }
    }
}
