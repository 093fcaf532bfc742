// Stand-in for the bought live-wallpaper host library (LostPolygon.uLiveWallpaper): the launcher's
// desired-size event, which the host raises, and the double-tap component that opens settings.
using System;
using UnityEngine;

namespace LostPolygon.uLiveWallpaper {
    public static class LiveWallpaper {
        public static event Action<int, int> DesiredSizeChanged;

        /// <summary>
        /// Called by the host when the launcher asks for another size.
        /// </summary>
        public static void RaiseDesiredSizeChanged(int desiredWidth, int desiredHeight) {
            if (DesiredSizeChanged != null) {
                DesiredSizeChanged(desiredWidth, desiredHeight);
            }
        }
    }

    /// <summary>
    /// Opens the settings screen on a double tap while enabled; here it only holds its state.
    /// </summary>
    public class TapToOpenSettings : Behaviour {
    }
}
