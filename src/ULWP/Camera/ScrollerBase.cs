/*
 * Subclasses must supply Scroll and IsOrthographic; OnReset and OnDesiredSizeChanged do nothing
 * unless overridden.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public abstract class ScrollerBase : MonoBehaviour, IScroller
    {
        public abstract void Scroll(Vector3 scrolling);

        public virtual void OnReset() { }

        public virtual void OnDesiredSizeChanged(int desiredWidth, int desiredHeight) { }

        public abstract bool IsOrthographic();
    }
}
