using System;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Evaluation;
using DALNOVAN.Measurement;

namespace DALNOVAN.Config.Converter
{
    public enum TempUnit
    {
        /// <summary>
        /// The marked members are the ones this DALNOVAN device uses.
        /// </summary>
        C, //DALNOVAN

        F,
    }

    public enum RelayDeviceType
    {
        None,

        LedFieldRed, //DALNOVAN
        LedFieldGreen, //DALNOVAN
        LedFieldYellow, //DALNOVAN
        LedFieldWhite, //DALNOVAN
    }

    /// <summary>
    /// The relay output of a display; WizardData only holds it.
    /// </summary>
    public class RelayDevice
    {
    }
}
