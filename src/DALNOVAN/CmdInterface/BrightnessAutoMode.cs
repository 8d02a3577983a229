#pragma warning disable 1591


namespace DALNOVAN.CmdInterface
{
    /// <summary>
    /// hardware syncronization and auto brightness
    /// </summary>
    public enum BrightnessAutoMode
    {
        /// <summary>
        /// The numeric values are sent as they are, so they must not be renumbered.
        /// </summary>
        False   = 0,
        True    = 1,
        rc5     = 2,
        rc      = 3
    }
}
