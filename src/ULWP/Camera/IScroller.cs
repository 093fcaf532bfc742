using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    /// <summary>
    /// Turns CameraController.Scrolling, each axis 0..1, into the camera's pose.
    /// </summary>
    public interface IScroller
    {
        void Scroll(Vector3 scrolling);
        void OnReset();
        void OnDesiredSizeChanged(int desiredWidth, int desiredHeight);
        bool IsOrthographic();
    }
}
