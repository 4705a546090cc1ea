namespace App.Text {
    /// <summary>
    /// The codec's table of hidden strings. Its data and decoder are not part of this source, so
    /// each accessor returns null (see the README).
    /// </summary>
    public static class StringTable {

        public static string GetString0() {
            return null;
        }

        public static string GetString30() {
            return null;
        }

        public static string GetString31() {
            return null;
        }

        public static string GetString32() {
            return null;
        }

        public static string GetString33() {
            return null;
        }

        public static string GetString34() {
            return null;
        }

        public static string GetString35() {
            return null;
        }

        public static string GetString36() {
            return null;
        }

        public static string GetString37() {
            return null;
        }
    }
}
