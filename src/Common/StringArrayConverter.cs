namespace PelsaLio.Common {
    public static class StringArrayConverter {
        /// <summary>
        /// Splits a setting holding several strings at its commas; an empty text gives an empty
        /// array.
        /// </summary>
        public static string[] Parse(string value) {
            if (string.IsNullOrEmpty(value)) {
                return new string[0];
            }
            return value.Split(',');
        }
    }
}
