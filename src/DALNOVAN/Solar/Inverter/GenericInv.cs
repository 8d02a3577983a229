/*
 * Describes a device of unknown make, so the user can pick from broad lists of serial and Ethernet
 * protocols. The selected interface decides which protocol list is offered: RS232 and RS485 share
 * one serial list, and Ethernet has its own. When an Ethernet protocol is selected,
 * SelectedSolarProtocolChanged looks up a matching IEthernetInverter from InverterHandler and
 * stores it in curEthInv. The network protocol list, update time, default address and URL then
 * come from that object. Port limits and baud rates stay local and are checked against the
 * selected network protocol or the fixed baud list.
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
    /// Defines all properties of an unknown device.
    /// </summary>
    class GenericInv : SolarInverter, ISerialInverter, IEthernetInverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericInv"/> class.
        /// </summary>
        /// <param name="list">List of potential Inverter.</param>
        public GenericInv(List<SolarInverter> list)
            : base(myName, list)
        {
            // Fills the inherited interface list before choosing its first entry, RS232, as the
            // starting interface.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        private const String myName = "Unknown";

        /// <summary>
        /// Enables support for different interface types for the same inverter type.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = {InverterInterfaceType.RS232,
                                                                       InverterInterfaceType.RS485,
                                                                       InverterInterfaceType.Ethernet
        };

        /// <summary>
        /// Offered for both RS232 and RS485; HVG, the first entry, becomes the default serial
        /// protocol.
        /// </summary>
        private static readonly SolarProtocolType[] mySerProtocols = {SolarProtocolType.HVG,
                                                                      SolarProtocolType.HVGPlus,
                                                                      SolarProtocolType.FroniusDisplay,
                                                                      SolarProtocolType.SolarLog1000,
                                                                      SolarProtocolType.SolarLog500,
                                                                      SolarProtocolType.FenriMex,
                                                                      SolarProtocolType.PelmetoSerialV2
        };

        /// <summary>
        /// Baud rates are kept as strings; SelectedBaudrate accepts only an exact match from this
        /// list, and index 3, "9600", is the default.
        /// </summary>
        private static readonly String[] myBaudrates = {"1200",
                                                        "2400",
                                                        "4800",
                                                        "9600",
                                                        "14400",
                                                        "19200",
                                                        "38400",
                                                        "56000",
                                                        "115200"
        };

        /// <summary>
        /// Offered only for Ethernet, with SmaRpc as the default. Each entry has a case in
        /// SelectedSolarProtocolToEthInv, so any entry added here needs a matching case there, or
        /// selecting it throws NotImplementedException.
        /// </summary>
        private static readonly SolarProtocolType[] myEthProtocols = {SolarProtocolType.SmaRpc,
                                                                      SolarProtocolType.SmaClusterContollerModbus,
                                                                      SolarProtocolType.SmaDataManagerMModbus,
                                                                      SolarProtocolType.PelmetoEthV1,
                                                                      SolarProtocolType.FroniusWeb,
                                                                      SolarProtocolType.SiemensUss,
                                                                      SolarProtocolType.EdfCsv,
                                                                      SolarProtocolType.PelmetoMeteoControl,
                                                                      SolarProtocolType.HuaweiModbusTcp
        };

        /// <summary>
        /// Copied from curEthInv when an Ethernet protocol is selected. It is null until then and
        /// keeps its last value if the interface later changes to serial. Before any Ethernet
        /// selection, SupportedNetProtocols returns null and DefNetProtocol throws.
        /// </summary>
        private NetworkProtocolType[] myNetProtocols;

        /// <summary>
        /// The Ethernet device description that the delegating members forward to. It is null
        /// whenever the interface is serial, so MinUpdateTimeSec, DefIpAdr and GetUrl need Ethernet
        /// and a selected protocol.
        /// </summary>
        private IEthernetInverter curEthInv;

        private String _selectedBaudrate;

        private NetworkProtocolType _selectedNetProtocol;


        protected override void SelectedInterfaceChanged()
        {
            // RS232 and RS485 share the same serial protocol list and default.
            if (SelectedInterface == InverterInterfaceType.RS232 || SelectedInterface == InverterInterfaceType.RS485)
            {
                _supportedSolarProtocols = mySerProtocols;
                _defSolarProtocol = mySerProtocols[0];
            }
            else if (SelectedInterface == InverterInterfaceType.Ethernet)
            {
                _supportedSolarProtocols = myEthProtocols;
                _defSolarProtocol = myEthProtocols[0];
            }
            else
            {
                // Reached only if SelectedInterface holds a value other than the three handled
                // above.
                throw new NotSupportedException("SelectedInterface");
            }
        }

        protected override void SelectedSolarProtocolChanged()
        {
            // Re-evaluated on every protocol change; with a serial interface the mapping returns
            // null, which clears curEthInv.
            curEthInv = SelectedSolarProtocolToEthInv();
            if (SelectedInterface == InverterInterfaceType.Ethernet)
            {
                // The network protocol choices come from the mapped device; under a serial
                // interface myNetProtocols is left as it was.
                myNetProtocols = curEthInv.SupportedNetProtocols;
            }
        }

        #region ISerialInverter Members


        public string[] SupportedBaudrates
        {
            get { return myBaudrates; }
        }

        public String DefBaudrate
        {
            // Index 3 of myBaudrates, which is "9600".
            get { return myBaudrates[3]; }
        }

        public String SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                // The comparison is an exact string match: "9600" passes, while "9600 " or null
                // fails and throws.
                if (!myBaudrates.Contains(value))
                {
                    throw new ArgumentOutOfRangeException("SelectedBaudrate");
                }

                _selectedBaudrate = value;
            }
        }


        public bool ExtSensor { get; set; }

        #endregion


        #region IEthernetInverter Members


        public NetworkProtocolType[] SupportedNetProtocols
        {
            get { return myNetProtocols; }
        }

        public NetworkProtocolType DefNetProtocol
        {
            get { return myNetProtocols[0]; }
        }

        public NetworkProtocolType SelectedNetProtocol
        {
            get { return _selectedNetProtocol; }
            set
            {
                // myNetProtocols comes from the Ethernet device mapping. If no Ethernet protocol
                // has been selected yet, it is null and LINQ Contains throws
                // ArgumentNullException.
                if (!myNetProtocols.Contains(value))
                {
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                }

                _selectedNetProtocol = value;
            }
        }

        public int MinNetPort
        {
            get
            {
                // Port limits and defaults depend only on SelectedNetProtocol, not on which device
                // curEthInv points to. For example, TCP gives a range of 1024 to 65535 with
                // default 21062, and MODBUS gives 1 to 65535 with default 502.
                if (SelectedNetProtocol == NetworkProtocolType.TELNET)
                {
                    return 1024;
                }
                else if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                {
                    return 80;
                }
                else if (SelectedNetProtocol == NetworkProtocolType.TCP)
                {
                    return 1024;
                }
                else if (SelectedNetProtocol == NetworkProtocolType.FTP)
                {
                    return 1;
                }
                else if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return 1;
                }
                else
                {
                    // Any network protocol other than the five listed throws, here and in the two
                    // port members below.
                    throw new NotSupportedException();
                }
            }
        }

        public int MaxNetPort
        {
            get
            {
                // All five handled protocols share the upper limit 65535, the largest TCP port
                // number.
                if (SelectedNetProtocol == NetworkProtocolType.TELNET)
                {
                    return 65535;
                }
                else if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                {
                    return 65535;
                }
                else if (SelectedNetProtocol == NetworkProtocolType.TCP)
                {
                    return 65535;
                }
                else if (SelectedNetProtocol == NetworkProtocolType.FTP)
                {
                    return 65535;
                }
                else if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return 65535;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        public int DefNetPort
        {
            get
            {
                // TELNET defaults to 34268, above its minimum of 1024; HTTP 80, FTP 21 and MODBUS
                // 502 are the usual well-known ports.
                if (SelectedNetProtocol == NetworkProtocolType.TELNET)
                {
                    return 34268;
                }
                else if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                {
                    return 80;
                }
                else if (SelectedNetProtocol == NetworkProtocolType.TCP)
                {
                    return 21062;
                }
                else if (SelectedNetProtocol == NetworkProtocolType.FTP)
                {
                    return 21;
                }
                else if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return 502;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        public bool RequestRequired
        {
            // Always true for this device, whatever protocol is selected.
            get { return true; }
        }

        public int MinUpdateTimeSec
        {
            // Taken from the mapped Ethernet device, so it changes whenever SelectedSolarProtocol
            // changes.
            get { return curEthInv.MinUpdateTimeSec; }
        }

        public int DefUpdateTimeSec
        {
            // The default update period equals the minimum, which itself comes from curEthInv.
            get { return MinUpdateTimeSec; }
        }

        public string DefIpAdr
        {
            get { return curEthInv.DefIpAdr; }
        }

        public String GetUrl(NetworkProtocolType netProtocol, String hostName, int port)
        {
            // The URL format is decided entirely by the mapped device, not by this class.
            return curEthInv.GetUrl(netProtocol, hostName, port);
        }

        #endregion


        private IEthernetInverter SelectedSolarProtocolToEthInv()
        {
            // Serial interfaces have no Ethernet counterpart, so the method returns null instead
            // of throwing.
            if (SelectedInterface != InverterInterfaceType.Ethernet)
            {
                return null;
            }

            // Each Ethernet solar protocol maps to one device description exposed by
            // InverterHandler; this chain must stay in step with myEthProtocols.
            if (SelectedSolarProtocol == SolarProtocolType.SmaRpc)
            {
                return InverterHandler.WebBoxInv;
            }
            else if (SelectedSolarProtocol == SolarProtocolType.PelmetoEthV1)
            {
                return InverterHandler.PelmetoS0EthConvInv;
            }
            else if (SelectedSolarProtocol == SolarProtocolType.FroniusWeb)
            {
                return InverterHandler.FroniusDataloggerWebInv;
            }
            else if (SelectedSolarProtocol == SolarProtocolType.SiemensUss)
            {
                return InverterHandler.SiemensSinvertPvmInv;
            }
            else if (SelectedSolarProtocol == SolarProtocolType.EdfCsv)
            {
                return InverterHandler.EdfCsvInv;
            }
            else if (SelectedSolarProtocol == SolarProtocolType.PelmetoMeteoControl)
            {
                return InverterHandler.MeteoControlWebLogSeriesInv;
            }
            else if (SelectedSolarProtocol == SolarProtocolType.SmaClusterContollerModbus)
            {
                return InverterHandler.SmaClusterControllerInv;
            }
            else if (SelectedSolarProtocol == SolarProtocolType.SmaDataManagerMModbus)
            {
                return InverterHandler.SmaDataManagerMInv;
            }
            else if (SelectedSolarProtocol == SolarProtocolType.HuaweiModbusTcp)
            {
                return InverterHandler.HuaweiSmartLoggerInv;
            }
            else
            {
                // Ends here for any protocol without a mapping, for example a serial protocol left
                // selected while Ethernet is active.
                throw new NotImplementedException();
            }
        }
    }
}
