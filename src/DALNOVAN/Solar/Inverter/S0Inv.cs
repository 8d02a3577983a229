using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    /// <summary>
    /// Defines all properties of a S0 device.
    /// </summary>
    class S0Inv : SolarInverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="S0Inv"/> class.
        /// </summary>
        /// <param name="list">List of potential Inverter.</param>
        public S0Inv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        private const String myName = "S0-Interface";

        /// <summary>
        /// Enables support for different interface types for the same inverter type.
        /// </summary>
        private static readonly InverterInterfaceType[] myInterfaces = {InverterInterfaceType.S0
        };

        /// <summary>
        /// S0 uses no data protocol, so the only entry is null and a null protocol is what gets
        /// selected.
        /// </summary>
        private static readonly SolarProtocolType[] myProtocols = {null
        };


        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = myProtocols;
            _defSolarProtocol = myProtocols[0];
            // The null default is applied straight away, since there is nothing for the user to
            // choose.
            SelectedSolarProtocol = _defSolarProtocol;
        }

        protected override void SelectedSolarProtocolChanged()
        {

        }
    }
}
