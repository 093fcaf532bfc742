/*
 * Camera behaviour that drifts the shared scrolling position at speed times the controller's
 * AutomaticMovementSpeedRatio per second. With changeDirection set, it bounces off the 0 and 1
 * edges on each axis.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public class AutomaticMovement : CameraControllerBehaviourBase
    {
        [SerializeField] protected Vector2 speed;
        [SerializeField] protected bool changeDirection;

        public bool ChangeDirection
        {
            get { return changeDirection; }
            set { changeDirection = value; }
        }

        public override void OnUpdate()
        {
            // Passing through Vector2 drops z, so the scrolling written back has a z of 0.
            Vector2 pos = CameraController.Scrolling;
            pos += Time.deltaTime * speed * CameraController.AutomaticMovementSpeedRatio;

            if (changeDirection)
            {
                // For example, x 0.99 plus a step of 0.02 gives 1.01: it is pinned to 1 and
                // speed.x flips. Without changeDirection, the controller's clamp in LateUpdate
                // holds it at the edge.
                if (pos.x >= 1 || pos.x <= 0)
                {
                    speed.x *= -1;
                    if (pos.x >= 1)
                    {
                        pos.x = 1;
                    }
                    else
                    {
                        pos.x = 0;
                    }
                }
            }

            if (changeDirection)
            {
                if (pos.y >= 1 || pos.y <= 0)
                {
                    speed.y *= -1;
                    if (pos.y >= 1)
                    {
                        pos.y = 1;
                    }
                    else
                    {
                        pos.y = 0;
                    }
                }
            }
            CameraController.Scrolling = pos;
        }
    }
}
