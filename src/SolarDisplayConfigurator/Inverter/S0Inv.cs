/*
 * Describes a pulse-count source with only the S0 interface and the S0 protocol, and no serial or
 * Ethernet settings.
 */
using System.Collections.Generic;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.Inverter
{
    class S0Inv : SolarInverter
    {

        #region member and init
        /// <summary>
        /// Private here, unlike the public interface arrays of the other models.
        /// </summary>
        private static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[]{InverterInterfaceType.S0};
        private const string myName = "S0-Interface";

        private static readonly SolarProtocolType[] myProtocols = new SolarProtocolType[] { SolarProtocolType.S0 };

        public S0Inv(List<SolarInverter> list)
            :base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }
        #endregion

        /// <summary>
        /// Unlike the other sources, this also applies the protocol, because S0 is the only one
        /// possible.
        /// </summary>
        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = myProtocols;
            _defSolarProtocol = myProtocols[0];
            // Must follow the line above, because it assigns the default that line has just
            // stored.
            SelectedSolarProtocol = _defSolarProtocol;
        }
        protected override void SelectedSolarProtocolChanged()
        {
        }
    }
}
