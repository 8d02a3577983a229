namespace DALNOVAN.Measurement
{
    /// <summary>
    /// Meßgrößen-Typ von <see cref="MeasuredVariable"/>.
    /// </summary>
    /// <remarks>
    /// This enum is used to identify variables of different solar protocols and devices.
    /// </remarks>
    public enum MeasuredVariableType
    {
        /// <summary>
        /// Current power. Mandatory variable.
        /// </summary>
        Power = 0x00,

        /// <summary>
        /// Total yield. Mandatory variable.
        /// </summary>
        EnergyTotal,

        /// <summary>
        /// Energy produced today. Optional variable.
        /// </summary>
        EnergyDay,

        /// <summary>
        /// Energy produced this month. Optional variable.
        /// </summary>
        EnergyMonth,

        /// <summary>
        /// Energy produced this year. Optional variable.
        /// </summary>
        EnergyYear,

        /// <summary>
        /// CO2 savings in kilograms. Optional variable.
        /// </summary>
        CO2,

        /// <summary>
        /// Solar insolation in W/m². Optional variable.
        /// </summary>
        IntSol,

        /// <summary>
        /// Temperature of PV module in °C. Optional variable.
        /// </summary>
        TmpMdul,

        /// <summary>
        /// Ambient temperature in °C. Optional variable.
        /// </summary>
        TmpAmb,

        /// <summary>
        /// Wind velocity in km/h. Optional variable.
        /// </summary>
        WindVel,
        /// <summary>
        /// Power consumed (e.g. by end consumers in the in-house grid) in kW. Optional variable.
        /// </summary>
        PowerConsumed,
        /// <summary>
        /// The ratio between today's yield and another period equivalent yield in percent. Optional variable.
        /// </summary>
        EtotEquivalent_1,
        /// <summary>
        /// The ratio between today's yield and another period equivalent yield in percent. Optional variable.
        /// </summary>
        EtotEquivalent_2,

        /// <summary>
        /// None.
        /// </summary>
        None,
    };
}
