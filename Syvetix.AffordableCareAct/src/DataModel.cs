#pragma warning disable 1591


namespace Syvetix.AffordableCareAct
{
    /// <summary>
    /// Available values for Line 14.
    /// *None should be used in cases with value 0 as a default. If they are required.*
    /// </summary>
    public static class Line14
    {
        public const string None = "";
        public const string Code1A = "1A";
        public const string Code1B = "1B";
        public const string Code1C = "1C";
        public const string Code1D = "1D";
        public const string Code1E = "1E";
        public const string Code1F = "1F";
        public const string Code1G = "1G";
        public const string Code1H = "1H";
        public const string Code1I = "1I";
        public const string Code1J = "1J";
        public const string Code1K = "1K";
    }
    public class Line16
    {
        /// <summary>
        /// *None should be used in cases with value 0 as a default. If they are required.*
        /// </summary>
        public const string None = "";
        public const string Code2A = "2A";
        public const string Code2B = "2B";
        public const string Code2C = "2C";
        public const string Code2D = "2D";
        public const string Code2E = "2E";
        public const string Code2F = "2F";
        public const string Code2G = "2G";
        public const string Code2H = "2H";
        public const string Code2I = "2I";
    }
}
