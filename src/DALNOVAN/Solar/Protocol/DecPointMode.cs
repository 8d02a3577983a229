#pragma warning disable 1591

namespace DALNOVAN.Solar.Protocol
{
    /// <summary>
    /// Fixed or variable decimal point mode.
    /// </summary>
    internal enum DecPointMode
    {
        /// <summary>
        /// Decimal point stays at the position set by the protocol.
        /// </summary>
        Fix,
        /// <summary>
        /// Decimal point position varies from value to value.
        /// </summary>
        Var
    }
}
