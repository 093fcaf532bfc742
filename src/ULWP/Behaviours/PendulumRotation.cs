/*
 * Swings its object back and forth between two Euler offsets from the rotation it had at Start.
 * Each frame, elapsed time is folded into one period and mapped to a 0–1 swing factor by a linear
 * triangle wave or a sine. The object is then set to its base rotation and rotated by From plus
 * (To − From) times that factor. The property setters keep the cached start and length in step
 * with the serialized fields.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Behaviours
{
    public class PendulumRotation : MonoBehaviour
    {
        public enum EWorkType
        {
            LINEAR,
            SIN
        }

        protected Quaternion baseRotation;
        protected Vector3 rotationStart;
        protected Vector3 rotationLength;


        [SerializeField] protected float period = 1;
        public float Period
        {
            get { return period; }
            set { period = value; onRotationValuesUpdate(); }
        }

        [SerializeField] protected Vector3 rotationFrom = Vector3.zero;
        public Vector3 RotationFrom
        {
            get { return rotationFrom; }
            set { rotationFrom = value; onRotationValuesUpdate(); }
        }

        [SerializeField] protected Vector3 rotationTo = Vector3.zero;
        public Vector3 RotationTo
        {
            get { return rotationTo; }
            set { rotationTo = value; onRotationValuesUpdate(); }
        }

        [SerializeField] protected EWorkType workType = EWorkType.SIN;
        public EWorkType WorkType
        {
            get { return workType; }
            set { workType = value; onRotationValuesUpdate(); }
        }


        /// <summary>
        /// Seconds since the first Update; only its position within the period is used.
        /// </summary>
        protected float lifeTime = 0;

        protected void onRotationValuesUpdate()
        {
            rotationStart = RotationFrom;
            rotationLength = RotationTo - RotationFrom;
        }

        // Use this for initialization
        void Start()
        {
            baseRotation = transform.rotation;
            onRotationValuesUpdate();
        }

        // Update is called once per frame
        void Update()
        {
            lifeTime += Time.deltaTime;
            float normalized = lifeTime % Period / Period;
            float rotation = getNormalizedRotation(normalized);
            // Resetting first makes the rotation absolute each frame instead of accumulating.
            transform.rotation = baseRotation;
            transform.Rotate(rotationStart + rotationLength * rotation);
        }

        protected virtual float getNormalizedRotation(float normilizedTime)
        {
            switch (WorkType)
            {
                case EWorkType.LINEAR:
                    {
                        if (normilizedTime < 0.5f)
                        {
                            // Triangle wave: time 0→0, 0.25→0.5, 0.5→1, 0.75→0.5, and back to 0 at
                            // the end of the period.
                            return normilizedTime * 2;
                        }
                        return 1 - ((normilizedTime - 0.5f) * 2);
                    }
                case EWorkType.SIN:
                    {
                       // Starts mid-swing: time 0→0.5, 0.25→1, 0.5→0.5, 0.75→0.
                       return 0.5f + Mathf.Sin(normilizedTime * 2 * Mathf.PI) / 2;
                    }
                default:
                    {
                        return normilizedTime;
                    }
            };
        }
    }
}
