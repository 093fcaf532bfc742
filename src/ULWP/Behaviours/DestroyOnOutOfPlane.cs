/*
 * Destroys its object once one coordinate of its position passes a threshold. Start turns Plane
 * and WorkType into a single comparison delegate, and Update evaluates it each frame. With the
 * defaults (Y, LESS, -10) the object is destroyed once it falls below y = -10.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Behaviours
{
    public class DestroyOnOutOfPlane : MonoBehaviour
    {
        protected delegate bool CheckCondition();
        /// <summary>
        /// Built once in Start, so changing Plane or WorkType afterwards has no effect; Value and
        /// the position are read on each call.
        /// </summary>
        protected CheckCondition condition;

        public enum EPlane
        {
            X,
            Y,
            Z,
        }
        public enum EWorkType
        {
            MORE,
            LESS,
        }

        public EPlane Plane = EPlane.Y;
        public EWorkType WorkType = EWorkType.LESS;
        public float Value = -10;

        void Update()
        {
            // Unity runs Start before the first Update, so the delegate is already set here.
            if (condition())
            {
                Destroy(gameObject);
            }
        }

        void Start()
        {
            switch (Plane)
            {
                case EPlane.X:
                    if (WorkType == EWorkType.LESS)
                    {
                        // Comparisons are strict: a coordinate equal to Value does not trigger
                        // destruction.
                        condition = () => transform.position.x < Value;
                    }
                    else
                    {
                        condition = () => transform.position.x> Value;
                    }
                    break;
                case EPlane.Y:
                    if (WorkType == EWorkType.LESS)
                    {
                        condition = () => transform.position.y < Value;
                    }
                    else
                    {
                        condition = () => transform.position.y > Value;
                    }
                    break;
                case EPlane.Z:
                    if (WorkType == EWorkType.LESS)
                    {
                        condition = () => transform.position.z < Value;
                    }
                    else
                    {
                        condition = () => transform.position.z > Value;
                    }
                    break;
            }
        }
    }
}
