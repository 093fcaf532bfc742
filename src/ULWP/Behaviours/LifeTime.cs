/*
 * Destroys its object after more than lifeTime seconds of accumulated frame time; with a lifeTime
 * of 1 and 0.3 s frames, that happens on the fourth frame.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Behaviours
{
    public class LifeTime : MonoBehaviour
    {

        [SerializeField] protected float lifeTime = 1;

        protected float timePassed = 0;

        void Update()
        {
            timePassed += Time.deltaTime;
            if (timePassed > lifeTime)
            {
                Destroy(gameObject);
            }
        }
    }
}
