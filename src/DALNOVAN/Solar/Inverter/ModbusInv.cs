/*
 * Describes a serial device that speaks only the PelmetoModbusV1 protocol, over RS485 or RS232.
 * Changing the interface does not change the protocol list. The baud rate is picked from a fixed
 * list with 19200 as the default, and SelectedBaudrate rejects any string not in that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    /// <summary>
    /// Defines all properties of a Pelmetos Modbus device.
    /// </summary>
    class ModbusInv : SolarInverter, ISerialInverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusInv"/> class.
        /// </summary>
        /// <param name="list">List of potential Inverter.</param>
        public ModbusInv(List<SolarInverter> list)
            : base(myName, list)
        {
            // RS485, the first entry, is the starting interface.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        private const String myName = "Modbus Inverter";

        /// <summary>
        /// Enables support for different interface types for the same inverter type.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = {InverterInterfaceType.RS485,
                                                                       InverterInterfaceType.RS232
        };

        private static readonly SolarProtocolType[] myProtocols = {SolarProtocolType.PelmetoModbusV1
        };

        /// <summary>
        /// Narrower than the unknown-device list: only 2400 to 38400.
        /// </summary>
        private static readonly String[] myBaudrates = {"2400",
                                                        "4800",
                                                        "9600",
                                                        "14400",
                                                        "19200",
                                                        "38400"
        };


        private String _selectedBaudrate;


        protected override void SelectedInterfaceChanged()
        {
            // Both interfaces share this one-protocol list, so the method does not branch.
            _supportedSolarProtocols = myProtocols;
            _defSolarProtocol = myProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
            
        }

        #region ISerialInverter Members


        public string[] SupportedBaudrates
        {
            get { return myBaudrates; }
        }

        public String DefBaudrate
        {
            // Index 4 of myBaudrates, which is "19200".
            get { return myBaudrates[4]; }
        }

        public String SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                // Requires an exact string match; "115200", which is valid for GenericInv, is
                // rejected here.
                if (!myBaudrates.Contains(value))
                {
                    throw new ArgumentOutOfRangeException("SelectedBaudrate");
                }

                _selectedBaudrate = value;
            }
        }


        public bool ExtSensor { get; set; }

        #endregion
    }
}
