namespace SolarDisplayConfigurator.ConfigBuilder.Calc
{
    /// <summary>
    /// Selects which value a display field shows.
    /// </summary>
    internal enum DisplayedValue
    {
        Power,      // Power of any valid unit
        EnergyTotal,// Total Energy of any valid unit
        EnergyDay,  // Energy this day of any valid unit
        CO2,        // CO2 replacement, energy of any valid unit
        Other,      // Other values
    }
}
