namespace DALNOVAN.Measurement
{
    /// <summary>
    /// The unit of an electrical power.
    /// </summary>
    public enum UnitPower
    {
        /// <summary>
        /// Watt
        /// </summary>
        W,

        /// <summary>
        /// Kilowatt
        /// </summary>
        kW
    }
    /// <summary>
    /// The unit of a yield.
    /// </summary>
    public enum UnitEnergy
    {
        /// <summary>
        /// Watt hour
        /// </summary>
        Wh,

        /// <summary>
        /// Kilowatt hour
        /// </summary>
        kWh,

        /// <summary>
        /// Megawatt hour
        /// </summary>
        MWh,
    }
    /// <summary>
    /// The unit of a mass.
    /// </summary>
    public enum UnitMass
    {
        /// <summary>
        /// kilogram
        /// </summary>
        kg,

        /// <summary>
        /// metric tonnes
        /// </summary>
        t,
    }

    /// <summary>
    /// The unit of an insolation.
    /// </summary>
    public enum UnitPowerDensity
    {
        /// <summary>
        /// W/m²
        /// </summary>
        W_per_m2,
    }
    /// <summary>
    /// The unit of a temperature.
    /// </summary>
    public enum UnitTmp
    {
        /// <summary>
        /// degree Celsius (°C)
        /// </summary>
        C,
    }
    /// <summary>
    /// The unit of a wind velocity.
    /// </summary>
    public enum UnitVelocity
    {
        /// <summary>
        /// metre per second (m/s)
        /// </summary>
        m_per_s,
        /// <summary>
        /// kilometre per hour (km/h)
        /// </summary>
        km_per_h,
    }

    /// <summary>
    /// No unit.
    /// </summary>
    public enum UnitNone
    {
        /// <summary>
        /// Placeholder unit for values that have no physical unit.
        /// </summary>
        None,
    }
}
