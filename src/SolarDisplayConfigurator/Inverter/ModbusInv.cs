/*
 * Describes a source on RS485 or RS232, with RS485 preselected, a six-entry list of baud rates and
 * a checked baud selection. The constructor stores the interfaces before selecting the first one.
 * The interface-change override supplies the single protocol for either interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.Inverter
{
    /// <summary>
    /// RS485 or RS232 source that always uses the single PelmetoModbusV1 protocol.
    /// </summary>
    class ModbusInv : SolarInverter, ISerialInverter
    {

        #region member and init

        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[]{InverterInterfaceType.RS485,
                                                                                                InverterInterfaceType.RS232};
        private const string myName = "Modbus Inverter";

        private static readonly SolarProtocolType[] myProtocols = new SolarProtocolType[] {SolarProtocolType.PelmetoModbusV1};

        /// <summary>
        /// A narrower list than the other serial models, from 2400 to 38400.
        /// </summary>
        private static readonly string[] myBaudrates = new string[] { "2400", "4800", "9600", "14400", "19200", "38400" };


        /// <summary>
        /// Null until SelectedBaudrate is assigned.
        /// </summary>
        string _selectedBaudrate;

        public ModbusInv(List<SolarInverter> list)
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
        /// Index 4, which is "19200".
        /// </summary>
        public string DefBaudrate { get { return myBaudrates[4]; } }
        public string SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                // Exact string match; for example "1200" is rejected here although the other
                // serial models accept it, and null throws too.
                if (!myBaudrates.Contains(value)) { throw new ArgumentOutOfRangeException("SelectedBaudrate"); }
                _selectedBaudrate = value;
            }
        }
        public bool ExtSensor { get; set; }

    }
}
