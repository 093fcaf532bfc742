namespace PelsaLio.ULWP.Camera
{
    /// <summary>
    /// A part of the camera's movement, called by CameraController while registered.
    /// </summary>
    public interface ICameraControllerBehaviour
    {
        void OnRegister();
        void OnUnregister();
        void OnReset();
        void OnUpdate();
        void OnLateUpdate();
        void OnDesiredSizeChanged(int desiredWidth, int desiredHeight);
    }
}
