/*
 * Registers the Meteocontrol blue'Log X-Series, reusing all MeteoControlWebLogInv behaviour and
 * only supplying its own display name.
 */
namespace SolarDisplayConfigurator.Inverter
{
    using System.Collections.Generic;
    using SolarDisplayConfigurator.Protocol;

    /// <summary>
    ///     Inverter: Meteocontrol blue'Log X-Series
    /// </summary>
    internal class MeteoControlBlueLogInv : MeteoControlWebLogInv
    {
        public MeteoControlBlueLogInv(List<SolarInverter> list) : 
            base(list, "Meteocontrol blue'Log X-Series")
        {
        }
    }
}
