/*
 * A concrete WEB'log Series model that only passes its display name to the shared base.
 */
using System.Collections.Generic;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.Inverter
{
    class MeteoControlWebLogSeriesInv : MeteoControlWebLogInv
    {
        public MeteoControlWebLogSeriesInv(List<SolarInverter> list)
            :base(list, "Meteocontrol WEB'log Series")
        {
        }
    }
}
