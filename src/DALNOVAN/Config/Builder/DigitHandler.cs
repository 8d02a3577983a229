namespace DALNOVAN.Config.Builder
{
    /// <summary>
    /// Digit counts shared by the display settings builders.
    /// </summary>
    static class DigitHandler
    {
        /// <summary>
        /// Digit count of a value the display does not show.
        /// </summary>
        public const int UNDEF_DIGITS = byte.MaxValue;
    }
}
