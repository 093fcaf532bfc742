/*
 * Spins its object by RotationSpeed degrees per second about each local axis, scaled by frame
 * time.
 */
using UnityEngine;
using PelsaLio.ULWP.Camera;

namespace PelsaLio.ULWP.Behaviours
{
    public class Rotation : MonoBehaviour
    {
        public Vector3 RotationSpeed = Vector3.zero;

        // Update is called once per frame
        void Update()
        {
            transform.Rotate(RotationSpeed * Time.deltaTime);
        }
    }
}
