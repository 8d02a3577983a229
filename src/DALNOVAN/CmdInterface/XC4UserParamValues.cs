namespace DALNOVAN.CmdInterface
{
    /// <summary>
    /// Value encodings of the CPU's user parameters.
    /// </summary>
    public static class XC4UserParamValues
    {
        /// <summary>
        /// Characters a fixed-position reader ignores without being told.
        /// </summary>
        public const string READER_DEF_IGNORE = " ";

        public static string EncodeBool(bool value)
        {
            return XC4ParamHandler.EncodeBool(value);
        }

        /// <summary>
        /// Text values are reported in double quotes; the quotes are dropped, a value without
        /// them is returned as it is.
        /// </summary>
        public static string DecodeStringEx(string value)
        {
            if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
            {
                return value.Substring(1, value.Length - 2);
            }
            return value;
        }

        /// <summary>
        /// True for a value written in hex with the prefix "0x", e.g. "0x1F".
        /// </summary>
        public static bool IsHexVal(string value)
        {
            return value.Trim().StartsWith("0x", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
