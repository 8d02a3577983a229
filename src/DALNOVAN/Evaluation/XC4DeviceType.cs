using DALNOVAN.CmdInterface;
using DALNOVAN.IO;
using DALNOVAN.Measurement;

namespace DALNOVAN.Evaluation
{
    #region DALNOVAN Device Types
    public enum XC4DeviceType
    {
        /// <summary>
        /// DALNOVAN Solar / Master device (0)
        /// </summary>
        Solar_0,

        /// <summary>
        /// DALNOVAN Solar / Slave device (1)
        /// </summary>
        Solar_1,

        /// <summary>
        /// XCA device (0)
        /// </summary>
        XCA_0,

        /// <summary>
        /// XCA device (1)
        /// </summary>
        XCA_1,

        /// <summary>
        /// DALNOVAN S0-GTY device
        /// </summary>
        S0_GTY,

        /// <summary>
        /// DALNOVAN-D device
        /// </summary>
        Display,

        /// <summary>
        /// All known DALNOVAN device types
        /// </summary>
        All,

        /// <summary>
        /// Device outside the DALNOVAN family; it comes after All, so All does not cover it.
        /// </summary>
        Extern,

    }
    #endregion DALNOVAN Device Types
}
