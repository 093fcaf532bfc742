using UnityEngine;

namespace PelsaLio.Common {
    /// <summary>
    /// Maps a 0..1 setting onto a 0..4 multiplier: linear up to 1 at 0.5, then squared, so 0.75
    /// gives 2.25 and 1 gives 4.
    /// </summary>
    public static class NormilizedIntensityUtils {
        public static float Get(float normalized) {
            if (normalized <= 0.5f) {
                return normalized * 2;
            }
            return Mathf.Pow(normalized * 2, 2);
        }
    }
}
