using System.Collections.Generic;
using System.Windows.Forms;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    /// <summary>
    /// Defines all properties of a device connected to an Ethernet port.
    /// </summary>
    class MeteoControlWebLogSeriesInv : MeteoControlWebLogInv
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MeteoControlWebLogSeriesInv"/> class.
        /// </summary>
        /// <param name="list">List of potential Inverter.</param>
        public MeteoControlWebLogSeriesInv(List<SolarInverter> list)
            : base(list, "Meteocontrol WEB'log Series")
        {
        }
    }
}
