using UnityEngine;
using PelsaLio.ULWP.Camera;

namespace PelsaLio.ULWP.Behaviours
{
    public class ParallaxBehaviour : MonoBehaviour
    {
        void Start()
        {

        }

        void Update()
        {

        }
    }
}
