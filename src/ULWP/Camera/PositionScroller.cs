using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    /// <summary>
    /// Moves the main camera from CameraController.CameraStartPosition by the scrolling's offset
    /// from the centre (0.5) times range, so range is the whole distance travelled on each axis.
    /// </summary>
    public class PositionScroller : ScrollerBase
    {
        [SerializeField] protected Vector3 range = new Vector3(1, 1, 0);
        [SerializeField] protected bool orthographic;

        public override void Scroll(Vector3 scrolling)
        {
            Vector3 offset = scrolling - new Vector3(0.5f, 0.5f, 0.5f);
            CameraController.MainCamera.transform.position = CameraController.CameraStartPosition + Vector3.Scale(offset, range);
        }

        public override bool IsOrthographic()
        {
            return orthographic;
        }
    }
}
