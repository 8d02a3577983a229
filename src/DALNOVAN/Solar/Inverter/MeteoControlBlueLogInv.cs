/*
 * Reuses MeteoControlWebLogInv as it is and only passes a different display name to its
 * constructor.
 */
using System.Collections.Generic;

namespace DALNOVAN.Solar.Inverter
{
    internal class MeteoControlBlueLogInv : MeteoControlWebLogInv
    {
        public MeteoControlBlueLogInv(List<SolarInverter> list)
            : base(list, "Meteocontrol blue'Log X-Series")
        {
        }
    }
}
