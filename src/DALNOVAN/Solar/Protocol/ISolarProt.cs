#pragma warning disable 1591

using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    internal interface ISolarProt
    {
        MeasuredVariable GetVariable(MeasuredVariableType varType);

        /// <summary>
        /// Tells whether the variable comes from an external sensor rather than from the inverter.
        /// </summary>
        bool IsExtVariable(MeasuredVariableType varType);

        /// <summary>
        /// Warns that a secondary variable might have an erroneous meaning if
        /// the primary variable is missing.
        /// </summary>
        bool IsIndependentSecondaryVariable(MeasuredVariableType varType);
    }
}
