using UnityEngine;
using PelsaLio.ULWP.Camera;

namespace PelsaLio.ULWP.Behaviours
{
    /// <summary>
    /// Moves its object around its position at Start by the camera's scrolling offset from the
    /// centre (0.5) times shift.
    /// </summary>
    public class ParallaxBehaviour : MonoBehaviour
    {
        [SerializeField] protected Vector3 shift;
        protected Vector3 startPosition;

        void Start()
        {
            startPosition = transform.position;
        }

        void Update()
        {
            transform.position = startPosition + Vector3.Scale(CameraController.Scrolling - new Vector3(0.5f, 0.5f, 0.5f), shift);
        }
    }
}
