#pragma warning disable 1591

namespace DALNOVAN.IO.Evaluation
{
    public enum XC4DeviceType
    {
        /// <summary>
        /// Solar unit, no user port.
        /// </summary>
        Solar_0,
        /// <summary>
        /// Solar unit, with user port.
        /// </summary>
        Solar_1,
        /// <summary>
        /// Research module.
        /// </summary>
        XCA,
        /// <summary>
        /// Energy accounting unit.
        /// </summary>
        S0_GTY,
        /// <summary>
        /// Display and All have no description; All covers every device type.
        /// </summary>
        Display,
        All
    }
}
