/*
 * Enabling a component registers it with CameraController and disabling it unregisters it.
 * Subclasses override only the callbacks they use. One that overrides OnEnable or OnDisable must
 * call the base version, or it is no longer registered or unregistered.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    /// <summary>
    /// Registered with CameraController while enabled; every callback does nothing unless
    /// overridden.
    /// </summary>
    public abstract class CameraControllerBehaviourBase : MonoBehaviour, ICameraControllerBehaviour
    {
        protected virtual void OnEnable()
        {
            CameraController.RegisterBehaviour(this);
        }

        protected virtual void OnDisable()
        {
            CameraController.UnregisterBehaviour(this);
        }

        public virtual void OnRegister() { }

        public virtual void OnUnregister() { }

        public virtual void OnReset() { }

        public virtual void OnUpdate() { }

        public virtual void OnLateUpdate() { }

        public virtual void OnDesiredSizeChanged(int desiredWidth, int desiredHeight) { }
    }
}
