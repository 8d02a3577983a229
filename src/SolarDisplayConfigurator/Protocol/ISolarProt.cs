using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
    /// <summary>
    /// High level Solar definitions.
    /// </summary>
    interface ISolarProt
    {
        /// <summary>
        /// get variables from SolarProt
        /// </summary>
        /// <param name="varType"> type of variable </param>
        MeasuredVariable GetVariable(MeasuredVariableType varType);

        /// <summary>
        /// checks if variable is supported by SolarProt
        /// </summary>
        /// <param name="varType"> type of variable </param>
        /// <remarks>
        /// this function is needed for GetVariable()
        /// </remarks>
        bool IsExtVariable(MeasuredVariableType varType);

        /// <summary>
        /// checks if SolarProt allows to put this variable in an individual telegram
        /// </summary>
        /// <param name="varType"> type of variable </param>
        /// <remarks>
        /// this function is needed for GetVariable()
        /// </remarks>
        bool IsIndependentSecondaryVariable(MeasuredVariableType varType);
    }
}
