/*
 * Camera behaviour that tilts the shared scrolling position with the device: it maps the
 * normalized acceleration direction to target x and y values and eases the scrolling toward them
 * on each update.
 */
using UnityEngine;

using PelsaLio.Common;

namespace PelsaLio.ULWP.Camera
{
    public class Accelerometer : CameraControllerBehaviourBase
    {
        protected Vector3 desiredScrolling = new Vector3(0.5f, 0.5f, 0.5f);

        [SerializeField] protected float scrollingLerp = 5;
        [SerializeField] protected bool scrollX = true;
        [SerializeField] protected bool scrollY = true;


        public override void OnUpdate()
        {
            Vector3 accelerometer = Input.acceleration.normalized;
            if (scrollX)
            {
                desiredScrolling.x = 0.5f + accelerometer.x / 2;
            }
            if (scrollY)
            {
                // Offset by 0.5, so a y of −1 gives 0.25 and a y of 0.5 already gives 1; larger
                // results are capped at 1.
                desiredScrolling.y = 0.5f + (accelerometer.y + 0.5f) / 2;
                if (desiredScrolling.y > 1) { desiredScrolling.y = 1; }
            }
            CameraController.Scrolling = Vector3.Lerp(CameraController.Scrolling, desiredScrolling, scrollingLerp * Time.deltaTime);
        }

        public override void OnRegister()
        {
            if (Input.gyro.enabled == false)
                Input.gyro.enabled = true;
        }
    }
}
