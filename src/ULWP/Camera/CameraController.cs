/*
 * Static hub for a scrolling camera. It holds one scrolling vector, nominally 0 to 1 per axis with
 * 0.5 as centre, which registered behaviours change in Update and LateUpdate. After their late
 * updates, LateUpdate clamps the vector and passes it to the active scroller. Awake publishes the
 * instance, subscribes to wallpaper size changes and records the camera's start pose. ResetAll
 * restores that pose and the centred scrolling, then resets each behaviour and the scroller. All
 * state except the default scroller is static, so it is shared by every instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public class CameraController : MonoBehaviour
    {
        /// <summary>
        /// Set by each Awake, so the last controller to wake wins; Scroller's fallback reads
        /// defaultScroller through it.
        /// </summary>
        private static CameraController instance = null;

        [SerializeField] protected ScrollerBase defaultScroller;

        #region Scroller
        /// <summary>
        /// Active scroller; null until it is set or first read, when the default is used.
        /// </summary>
        protected static IScroller scroller;
        #endregion Scroller

        #region Camera
        protected static UnityEngine.Camera _camera;
        #endregion Camera


        #region CameraControllerAPI
        protected static float scrollingSensitivityNormalized = 0.5f;
        protected static float automaticMovementSpeedRatioNormalized = 0.5f;
        protected static Vector3 scrolling = new Vector3(0.5f, 0.5f, 0.5f);
        /// <summary>
        /// Static, so registrations outlive a destroyed controller.
        /// </summary>
        protected static List<ICameraControllerBehaviour> behaviours = new List<ICameraControllerBehaviour>();
        #endregion CameraControllerAPI

        #region CameraControllerAPI

        public static CameraController Instance
        {
            get
            {
                return instance;
            }
        }


        public static float ScrollingSensitivityNormalized
        {
            // Readable only inside this class hierarchy; outside code can only set it, clamped to
            // 0–1.
            protected get
            {
                return scrollingSensitivityNormalized;
            }
            set
            {
                scrollingSensitivityNormalized = Mathf.Clamp(value, 0f, 1f);
            }
        }

        public static float ScrollingSensitivity
        {
            get
            {
                // Maps 0–1 to a multiplier: linear up to 0.5 (0.25→0.5, 0.5→1), then squared
                // (0.75→2.25, 1→4), continuous at the centre.
                if (ScrollingSensitivityNormalized <= 0.5f)
                {
                    return ScrollingSensitivityNormalized * 2;
                }
                else
                {
                    return Mathf.Pow(ScrollingSensitivityNormalized * 2, 2);
                }
            }
        }

        public static float AutomaticMovementSpeedRatioNormalized
        {
            protected get
            {
                return automaticMovementSpeedRatioNormalized;
            }
            set
            {
                automaticMovementSpeedRatioNormalized = Mathf.Clamp(value, 0f, 1f);
            }
        }

        public static float AutomaticMovementSpeedRatio
        {
            get
            {
                // Same curve as ScrollingSensitivity: 0.5 gives 1 and 1 gives 4.
                if (AutomaticMovementSpeedRatioNormalized <= 0.5f)
                {
                    return AutomaticMovementSpeedRatioNormalized * 2;
                }
                else
                {
                    return Mathf.Pow(AutomaticMovementSpeedRatioNormalized * 2, 2);
                }
            }
        }

        public static IScroller Scroller
        {
            get
            {
                if (scroller == null)
                {
                    // Needs a controller to have run Awake, since the fallback comes from
                    // Instance.
                    scroller = Instance.defaultScroller;
                }
                return scroller;
            }
            set
            {
                // Stored before ResetAll so the reset reaches the new scroller; the camera
                // projection follows it.
                scroller = value;
                MainCamera.orthographic = scroller.IsOrthographic();
                ResetAll();
            }
        }

        public static Vector3 Scrolling
        {
            get
            {
                return scrolling;
            }
            set
            {
                // Not clamped here; values outside 0–1 last until LateUpdate clamps them.
                scrolling = value;
            }
        }

        protected static void ResetScrolling()
        {
            Scrolling = new Vector3(0.5f, 0.5f, 0.5f);
        }

        public static List<ICameraControllerBehaviour> Behaviours
        {
            get
            {
                return behaviours;
            }
        }

        public static void RegisterBehaviour(ICameraControllerBehaviour behaviour)
        {
            if (behaviour == null)
            {
                return;
            }
            // Duplicates and null are ignored, so OnRegister runs once per added behaviour.
            if (Behaviours.Contains(behaviour) == false)
            {
                Behaviours.Add(behaviour);
                behaviour.OnRegister();
            }
        }

        public static void UnregisterBehaviour(ICameraControllerBehaviour behaviour)
        {
            if (behaviour == null)
            {
                return;
            }
            // OnUnregister runs only for a behaviour that was actually registered.
            if (Behaviours.Contains(behaviour) == true)
            {
                Behaviours.Remove(behaviour);
                behaviour.OnUnregister();
            }
        }

        public static UnityEngine.Camera MainCamera
        {
            get
            {
                // Unity's null check is also true for a destroyed camera, so a destroyed one is
                // looked up again.
                if(_camera == null)
                {
                    _camera = UnityEngine.Camera.main;
                }
                return _camera;
            }
            set
            {
                _camera = value;
            }
        }

        public static Vector3 CameraStartPosition { get; set; }
        public static Quaternion CameraStartRotation { get; set; }

        protected static void SetCameraStartPosition(Transform t)
        {
            CameraStartPosition = t.position;
            CameraStartRotation = t.rotation;
        }

        protected static void ResetCamera()
        {
            MainCamera.transform.position = CameraStartPosition;
            MainCamera.transform.rotation = CameraStartRotation;
        }

        public static void ResetAll()
        {
            // Order: camera pose, centred scrolling, then each behaviour, and finally the scroller
            // reset.
            ResetCamera();
            ResetScrolling();
            foreach (ICameraControllerBehaviour behaviour in Behaviours)
            {
                behaviour.OnReset();
            }
            Scroller.OnReset();
        }

        #endregion CameraControllerAPI

        protected void Awake()
        {
            instance = this;
            LostPolygon.uLiveWallpaper.LiveWallpaper.DesiredSizeChanged += OnDesiredSizeChanged;
            // The start pose is taken once per Awake and is what ResetCamera restores.
            SetCameraStartPosition(MainCamera.transform);
        }

        protected void OnDestroy()
        {
            LostPolygon.uLiveWallpaper.LiveWallpaper.DesiredSizeChanged -= OnDesiredSizeChanged;
            // The scroller is static too, so the next controller falls back to its own default.
            scroller = null;
        }

        protected void OnDesiredSizeChanged(int desiredWidth, int desiredHeight)
        {
            foreach (ICameraControllerBehaviour behaviour in Behaviours)
            {
                behaviour.OnDesiredSizeChanged(desiredWidth, desiredHeight);
            }
            Scroller.OnDesiredSizeChanged(desiredWidth, desiredHeight);
        }

        protected static void CheckScrollingValues()
        {
            Vector3 sc = Scrolling;
            sc.x = Mathf.Clamp(sc.x, 0, 1);
            sc.y = Mathf.Clamp(sc.y, 0, 1);
            sc.z = Mathf.Clamp(sc.z, 0, 1);
            Scrolling = sc;
        }

        private void Update()
        {
            // Iterated with foreach, so a behaviour must not register or unregister during these
            // callbacks; changing the list mid-loop throws.
            foreach (ICameraControllerBehaviour behaviour in Behaviours)
            {
                behaviour.OnUpdate();
            }
        }

        void LateUpdate()
        {
            foreach (ICameraControllerBehaviour behaviour in Behaviours)
            {
                behaviour.OnLateUpdate();
            }
            // Clamping after all late updates means the scroller gets one in-range value per
            // frame, whatever the behaviours wrote.
            CheckScrollingValues();
            Scroller.Scroll(Scrolling);
        }
    }
}
