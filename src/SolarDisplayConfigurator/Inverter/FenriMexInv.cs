/*
 * Describes a source reachable only over RS485, with one protocol and a fixed list of baud rates
 * for the configurator to offer. The constructor stores the interface list before selecting its
 * first entry, and the interface-change override then gives the single protocol as both the list
 * and the default. The chosen baud rate is checked against the list when it is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.Inverter
{
    /// <summary>
    /// FenriMex Suntrol logger on RS485 with one fixed protocol.
    /// </summary>
    class FenriMexInv : SolarInverter, ISerialInverter
    {

        #region member and init

        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[]{InverterInterfaceType.RS485};
        private const string myName = "FenriMex Suntrol STL200/400, STL800";

        private static readonly SolarProtocolType[] myProtocols = new SolarProtocolType[] {SolarProtocolType.FenriMex};

        private static readonly string[] myBaudrates = new string[] { "1200", "2400", "4800", "9600", "14400", "19200", "38400", "56000", "115200" };


        /// <summary>
        /// Null until SelectedBaudrate is assigned; DefBaudrate is not written into it.
        /// </summary>
        string _selectedBaudrate;

        public FenriMexInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }
        #endregion

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = myProtocols;
            _defSolarProtocol = myProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
        }

        public string[] SupportedBaudrates { get { return myBaudrates; } }
        /// <summary>
        /// Index 3 of the list, which is "9600".
        /// </summary>
        public string DefBaudrate { get { return myBaudrates[3]; } }
        public string SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                // Matching is exact string equality, so "9600" passes while "9600 " or null
                // throws.
                if (!myBaudrates.Contains(value)) { throw new ArgumentOutOfRangeException("SelectedBaudrate"); }
                _selectedBaudrate = value;
            }
        }
        public bool ExtSensor { get; set; }
    }
}
