/*
 * Lists the kinds of displayed value: power, total and daily energy, CO2, and other.
 */
#pragma warning disable 1591

namespace DALNOVAN.Settings.Calc
{
    internal enum DisplayedValue 
    { 
        Power ,
        EnergyTotal,
        EnergyDay,
        CO2,
        Other 
    }
}
