/*
 * Holds the settings the configurator wizard collects, from mode and inverter interface to
 * display, network, Modbus, expert and sensor values, beside shared defaults, per-user file paths
 * and port numbers. An instance starts mostly empty and callers fill it property by property.
 * Static helpers derive data from those choices: a fixed three-line layout per display type, a CPU
 * COM port index, a file dialog filter, and the Ethernet data-source limit and demand. Reading
 * VirtualDisplay builds a new simulated device every time and, in gateway mode, also sets
 * InverterInterface to Ethernet.
 */
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DALNOVAN;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Converter;
using DALNOVAN.Evaluation;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator
{
    public class WizardData
    {
        /// <summary>
        /// Gray tones for disabled controls; static readonly rather than const because Color is a
        /// struct, which a const cannot hold.
        /// </summary>
        public static readonly Color ForeColorDisabled = Color.FromArgb(120, 120, 120);

        public static readonly Color BackColorDisabled = Color.FromArgb(220, 220, 220);

        /// <summary>
        /// The settings file names below repeat these extensions as literals, so changing an
        /// extension here does not rename Config.soc, Config.sog, Reflection.srefl or Settings.sos.
        /// </summary>
        public const string DISP_BATCH_FILE_EXT = "soc";

        public const string GTY_BATCH_FILE_EXT = "sog";

        public const string REFL_BATCH_FILE_EXT = "srefl";

        public const string USER_SETTINGS_FILE_EXT = "sos";

        public const string PWD = "dalnovan";

        public static readonly decimal DEF_CO2_FACTOR = 0.7M;

        public const double DEF_S0_PULSE_IMP = 5000.0;

        public const int DEF_S0_PULSE_KWH = 1;

        public const double DEF_PEAK_POWER = 10.0;

        public const UnitPower DEF_UNIT_PEAK_POWER = UnitPower.kW;

        public const double DEF_PROD_ENERGY = 0.0;

        public const UnitEnergy DEF_UNIT_PROD_ENERGY = UnitEnergy.kWh;

        public const int DEF_BRIGHTNESS = 50;

        public const int DEF_MIN_BRIGHTNESS = 1;

        public const int DEF_MAX_BRIGHTNESS = 75;

        public const bool DEF_BRIGHTNESS_CTRL = true;

        /// <summary>
        /// Defaults for a new ModbusParam; its constructor takes power, total and then daily
        /// register, so the defaults go in as (1, 2, 6, 4), not in the order declared here.
        /// </summary>
        public const int DEF_MODBUS_ADR = 1;

        public const int DEF_MODBUS_REGISTER_POWER = 2;

        public const int DEF_MODBUS_REGISTER_ENERGY_DAY = 4;

        public const int DEF_MODBUS_REGISTER_ENERGY_TOT = 6;

        public const string DISP_SETTINGS_FILE = "Config.soc";

        /// <summary>
        /// Every path field is computed once, when the type is first initialized, by joining its
        /// file name to Application.LocalUserAppDataPath, the per-user local application data
        /// folder.
        /// </summary>
        public static readonly string DISP_SETTINGS_FILE_PATH = Path.Combine(Application.LocalUserAppDataPath, DISP_SETTINGS_FILE);

        public const string GTY_SETTINGS_FILE = "Config.sog";

        public static readonly string GTY_SETTINGS_FILE_PATH = Path.Combine(Application.LocalUserAppDataPath, GTY_SETTINGS_FILE);

        public const string REFLECTION_SETTINGS_FILE = "Reflection.srefl";

        public static readonly string REFLECTION_SETTINGS_FILE_PATH = Path.Combine(Application.LocalUserAppDataPath, REFLECTION_SETTINGS_FILE);

        public const string USER_SETTINGS_FILE = "Settings.sos";

        public static readonly string USER_SETTINGS_FILE_PATH = Path.Combine(Application.LocalUserAppDataPath, USER_SETTINGS_FILE);

        public const string ERR_LOG_FILE = "Error.log";

        public static readonly string ERR_LOG_FILE_PATH = Path.Combine(Application.LocalUserAppDataPath, ERR_LOG_FILE);

        public const string CONFIG_FILE_CPU = "Cpu.log";

        public static readonly string CONFIG_FILE_CPU_PATH = Path.Combine(Application.LocalUserAppDataPath, CONFIG_FILE_CPU);

        public const string CONFIG_FILE_ETH = "Eth.log";

        public static readonly string CONFIG_FILE_ETH_PATH = Path.Combine(Application.LocalUserAppDataPath, CONFIG_FILE_ETH);

        public const string PARAM_LOG_FILE = "Param.log";

        public static readonly string PARAM_LOG_FILE_PATH = Path.Combine(Application.LocalUserAppDataPath, PARAM_LOG_FILE);

        public const string SER_SCANNER_LOG_FILE = "SerScan.log";

        public static readonly string SER_SCANNER_LOG_FILE_PATH = Path.Combine(Application.LocalUserAppDataPath, SER_SCANNER_LOG_FILE);

        public const string ETH_SCANNER_LOG_FILE = "EthScan.log";

        public static readonly string ETH_SCANNER_LOG_FILE_PATH = Path.Combine(Application.LocalUserAppDataPath, ETH_SCANNER_LOG_FILE);

        /// <summary>
        /// Public, static and writable: one value is shared by every WizardData instance and any
        /// code may change it at run time.
        /// </summary>
        public static bool DisableUdpConfig = false;

        public const int UDP_BROADCAST_RXPORT = 20100;

        public const int UDP_BROADCAST_TXPORT = 20000;

        public const int TCP_PORT_TUNNEL = 8100;

        public const int TCP_PORT_ETH_CONFIG = 8000;

        public const int UDP_CONFIG_ETH_RXPORT = 20210;

        public const int UDP_CONFIG_ETH_TXPORT = 20200;

        public const int UDP_CONFIG_CPU_RXPORT = 20230;

        public const int UDP_CONFIG_CPU_TXPORT = 20220;

        public const int SER_RX_CONTINUE_TOUT = 3000;

        public const int TCP_RX_CONTINUE_TOUT = 21000;

        public const int UDP_RX_CONTINUE_TOUT = 20000;

        /// <summary>
        /// Null until assigned; RequiredEthDataSources reads its EthModuleParamHandler directly, so
        /// it must be set before that call.
        /// </summary>
        public XC4GlobalParams XC4GlobalParams { get; set; }

        /// <summary>
        /// Treated as a bit set by GetBatchFileFilter, which tests the Display and Gateway bits,
        /// but CreateVirtualDisplay matches Gateway only by equality, so a value combining Gateway
        /// with other bits skips the gateway branch there.
        /// </summary>
        public ConfigModeType ConfigMode { get; set; }

        public InverterInterfaceType InverterInterface { get; set; }

        public DisplayDevice Display { get; set; }

        /// <summary>
        /// Not stored: every read calls CreateVirtualDisplay, so two reads yield two distinct
        /// objects, changes made to one are not kept, and in Gateway mode the read also rewrites
        /// InverterInterface.
        /// </summary>
        public DisplayDevice VirtualDisplay
        {
            get
            {                
                return this.CreateVirtualDisplay();                
            }
        }

        public NetworkParam NetworkParameter { get; set; }

        public DisplayTypeEx DisplayType { get; set; }

        public S0Param S0Parameter { get; set; }

        public PlantParam PlantParameter { get; set; }

        public BrightnessParam BrightnessParameter { get; set; }

        public GeneralParam GeneralParameter { get; set; }

        public StandbyParam StandbyParameter { get; set; }

        public EthServerParam EthServerParameter { get; set; }

        public SystemParameter SystemParameter { get; set; }

        public SolarInverter Inverter { get; set; }

        /// <summary>
        /// Private setter: only the constructor assigns the list, and callers add or remove entries
        /// on that same instance.
        /// </summary>
        public List<EthInverterParam> EthInverterList { get; private set; }

        public PelmetoEthCombinedProt EthCombinedProt { get; set; }

        public ModbusParam ModbusParameter { get; set; }

        internal ModbusTcpParam ModbusTcpParameter { get; set; }

        public ExpertParam ExpertParameter { get; private set; }

        public List<ReflectionNumDispParam> ReflNumDispParams { get; set; }

        public List<string> ReflCpuCmdList { get; set; }
        
        public DateTimeValue TimeValue { get; set; }

        public DateTimeValue DateValue { get; set; }

        public VerboseValue[] VerboseValues { get; set; }

        public IntensityValue[] IntensityValues { get; set; }

        public Temperature[] TempValuesExt { get; set; }

        public Humidity[] HumidityValuesExt { get; set; }

        public RelayDevice RelayDevice { get; set; }

        public Temperature[] TempValues { get; set; }

        public Humidity[] HumidityValues { get; set; }

        /// <summary>
        /// Only the mode, interface, general and expert parameters and the three lists get values
        /// here; Display, NetworkParameter, XC4GlobalParams, Inverter and the other references
        /// remain null until callers set them.
        /// </summary>
        public WizardData()
        {
            this.ConfigMode = ConfigModeType.None;
            this.InverterInterface = InverterInterfaceType.None;
            this.GeneralParameter = new GeneralParam();
            this.ExpertParameter = new ExpertParam();
            this.EthInverterList = new List<EthInverterParam>();
            this.ReflNumDispParams = new List<ReflectionNumDispParam>();
            this.ReflCpuCmdList = new List<string>();
        }

        /// <summary>
        /// Returns true as soon as TimeValue or DateValue is non-null, and false only when both are
        /// null; no other member is consulted.
        /// </summary>
        public bool HasNoConfigurableValues()
        {
            bool ret = false;
            if (this.TimeValue != null)
            {
                ret = true;
            }

            if (this.DateValue != null)
            {
                ret = true;
            }
                
            return ret;
        }        

        /// <summary>
        /// Builds a serial device flagged virtual with a fixed name, port COM1 and 14400 baud; only
        /// the CPU version varies, read from the virtualCpuVer application setting.
        /// </summary>
        private DisplayDevice CreateSerialVirtualDisplay()
        {
            string name = "Virtual Display";
            string comPort = "COM1";
            int baudRate = 14400;
            bool isVir = true;
            DispDetectionType detType = DispDetectionType.Virtual;
            SerialDisplay serDispVir = new SerialDisplay(name, comPort, baudRate, isVir, detType);
            serDispVir.VerCpu = Properties.Settings.Default.virtualCpuVer;
            return serDispVir;
        }
            
        /// <summary>
        /// Builds an Ethernet device flagged virtual on the loopback address with the default
        /// tunnel and config ports, DHCP off and an empty host name and server URLs; the CPU and
        /// Ethernet versions come from the virtualCpuVer and virtualEthVer settings.
        /// </summary>
        private DisplayDevice CreateEthVirtualDisplay()
        {
            string name = "Virtual Device";
            string ipAdr = "127.0.0.1";
            string subnetMask = "255.0.0.0";
            int tunnelPort = WizardData.TCP_PORT_TUNNEL;
            int ethConfigPort = WizardData.TCP_PORT_ETH_CONFIG;
            bool dhcpEnabled = false;
            string hostname = "";
            string urlFirmwareServer = "";
            string urlFileDownloadServer = "";            
            DispDetectionType detType = DispDetectionType.Virtual;
            EthDisplay ethDispVir = new EthDisplay(name, ipAdr, subnetMask, tunnelPort, ethConfigPort,
                                    hostname, urlFirmwareServer, urlFileDownloadServer, "", dhcpEnabled, true, detType);                        
            ethDispVir.VerCpu = Properties.Settings.Default.virtualCpuVer;
            ethDispVir.VerEth = Properties.Settings.Default.virtualEthVer;
            return ethDispVir;
        }

        /// <summary>
        /// Chooses the simulated device kind from ConfigMode and InverterInterface, and returns
        /// null when the interface is None or any value the switch does not list.
        /// </summary>
        private DisplayDevice CreateVirtualDisplay()
        {
            if (ConfigMode == ConfigModeType.Gateway)
            {                                    
                // Side effect: forcing Ethernet here changes InverterInterface for all later
                // readers, so merely reading VirtualDisplay in gateway mode alters the wizard's
                // state.
                this.InverterInterface = InverterInterfaceType.Ethernet;
                return CreateEthVirtualDisplay();                
            }

            switch (this.InverterInterface)
            {
                case InverterInterfaceType.Ethernet:
                    {
                        return CreateEthVirtualDisplay();                            
                    }
                // The three serial-style interfaces share one serial device; Current_Loop is not
                // distinguished from RS232 or RS485 here.
                case InverterInterfaceType.RS232:
                case InverterInterfaceType.RS485:
                case InverterInterfaceType.Current_Loop:
                    {
                        return CreateSerialVirtualDisplay();
                    }
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Builds the fixed three-line layout for each DALNOVAN display type. The numbers are the digit
        /// count and then the line index. DALNOVAN_1 and DALNOVAN_2 show CO2, while DALNOVAN_3 and DALNOVAN_4 show
        /// daily energy instead.
        /// </summary>
        public static DisplayTypeEx ToDisplayType(XCDispType dispType)
        {
            // Only the four fixed types get a layout; any other XCDispType, including the user
            // type that CreateGatewayDisplay builds, throws ArgumentException.
            switch (dispType)
            {
                case XCDispType.DALNOVAN_1:
                    {
                        DisplayTypeEx dispTypeEx = new DisplayTypeEx(3, XCDispType.DALNOVAN_1);
                        dispTypeEx.AddMeasuredVariable(MeasuredVariableType.Power, UnitPower.W, 4);
                        dispTypeEx.AddMeasuredVariable(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh, 6, 1);
                        dispTypeEx.AddMeasuredVariable(MeasuredVariableType.CO2, (Enum)UnitMass.kg, 6, 2);
                        return dispTypeEx;
                    }
                case XCDispType.DALNOVAN_2:
                    {
                        DisplayTypeEx dispTypeEx = new DisplayTypeEx(3, XCDispType.DALNOVAN_2);
                        dispTypeEx.AddMeasuredVariable(MeasuredVariableType.Power, UnitPower.kW, 4);
                        dispTypeEx.AddMeasuredVariable(MeasuredVariableType.EnergyTotal, UnitEnergy.MWh, 6, 1);
                        dispTypeEx.AddMeasuredVariable(MeasuredVariableType.CO2, (Enum)UnitMass.t, 6, 2);
                        return dispTypeEx;
                    }
                case XCDispType.DALNOVAN_3:
                    {
                        DisplayTypeEx dispTypeEx = new DisplayTypeEx(3, XCDispType.DALNOVAN_3);
                        dispTypeEx.AddMeasuredVariable(MeasuredVariableType.Power, UnitPower.W, 4);
                        dispTypeEx.AddMeasuredVariable(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, 6, 1);
                        dispTypeEx.AddMeasuredVariable(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh, 6, 2);
                        return dispTypeEx;
                    }
                case XCDispType.DALNOVAN_4:
                    {
                        DisplayTypeEx dispTypeEx = new DisplayTypeEx(3, XCDispType.DALNOVAN_4);
                        dispTypeEx.AddMeasuredVariable(MeasuredVariableType.Power, UnitPower.kW, 4);
                        dispTypeEx.AddMeasuredVariable(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, 6, 1);
                        dispTypeEx.AddMeasuredVariable(MeasuredVariableType.EnergyTotal, UnitEnergy.MWh, 6, 2);
                        return dispTypeEx;
                    }
                default:
                    throw new ArgumentException("dispType");
            } 
        }

        /// <summary>
        /// Maps the inverter interface to the CPU serial port index: RS232 gives 0 and RS485 gives
        /// 1.
        /// </summary>
        public static int GetCpuComPort(InverterInterfaceType inverterInterface)
        {
            switch (inverterInterface)
            {
                case InverterInterfaceType.RS232:
                    {
                        return 0;
                    }
                case InverterInterfaceType.RS485:
                    {
                        return 1;
                    }
                // Ethernet, Current_Loop, None and any other value throw NotImplementedException,
                // so callers must check the interface before calling.
                default:
                    throw new NotImplementedException("InverterInterface");
            }
        }

        /// <summary>
        /// Builds a filter string in the Windows Forms file dialog format of text|pattern pairs,
        /// taking one extension from the mode's bits and ending with a catch-all entry.
        /// </summary>
        public static string GetBatchFileFilter(ConfigModeType configMode)
        {
            StringBuilder filter = new StringBuilder();

            List<string> extList = new List<string>();            
            // Display is tested first, so a mode carrying both the Display and Gateway bits lists
            // only the soc extension.
            if ((configMode & ConfigModeType.Display) == ConfigModeType.Display)
            {
                extList.Add(WizardData.DISP_BATCH_FILE_EXT);
            }
            else if ((configMode & ConfigModeType.Gateway) == ConfigModeType.Gateway)
            {
                extList.Add(WizardData.GTY_BATCH_FILE_EXT);
            }

            for (int i = 0; i < extList.Count; i++)
            {              
                // For soc this yields "soc files (*.soc)|*.soc", and the full result for a Display
                // mode is "soc files (*.soc)|*.soc|All files (*.*)|*.*".
                string partFilter = string.Format("{0} files (*.{0})|*.{0}", extList[i]);
                filter.Append(partFilter);
                if (i != extList.Count - 1) filter.Append("|");
            }

            filter.Append("|");
            filter.Append("All files (*.*)|*.*");
            return filter.ToString();
        }

        /// <summary>
        /// Scales the display's base source count by protocol: unchanged for UDP, HTTP, FTP and
        /// MODBUS, multiplied by the host-list capacity for TCP, zero for EthSim, and
        /// ArgumentOutOfRangeException for any other protocol.
        /// </summary>
        public static int MaxEthDataSource(NetworkProtocolType netProtocol, EthDisplay ethDisplay)
        {
            // The base count is computed even for EthSim, where it is then discarded, so
            // ethDisplay must be non-null for every protocol.
            int maxEthDataSource = MaxEthDataSource(ethDisplay);

            switch (netProtocol)
            {
                case NetworkProtocolType.UDP:
                case NetworkProtocolType.HTTP:
                case NetworkProtocolType.FTP:
                case NetworkProtocolType.MODBUS:
                    {
                        return maxEthDataSource;                        
                    }
                case NetworkProtocolType.TCP:
                    {
                        // Each TCP source can carry a host list; for example, a base count of 5
                        // with an EthHostListMaxHosts of 4 would allow 20 sources.
                        return maxEthDataSource * EthModuleParamHandler.EthHostListMaxHosts;                        
                    }
                case NetworkProtocolType.EthSim:
                    {
                        return 0;                        
                    }
                default:
                    throw new ArgumentOutOfRangeException("netProtocol");
            }
        }

        /// <summary>
        /// Derives how many Ethernet data sources the display's Ethernet firmware supports: 5 by
        /// default, replaced by settings values when its version passes the checks below.
        /// </summary>
        public static int MaxEthDataSource(EthDisplay ethDisplay)
        {
            const int ETH_SRC_COUNT = 5;
            const string ETH_SRC_COUNT_XC4P_VER = "3.1.0";

            XC4VersionChecker vc = new XC4VersionChecker(".");
            // A missing Ethernet version is turned into an empty string, so the version checks
            // never receive null.
            string ethVer = ethDisplay.VerEth != null ? ethDisplay.VerEth : "";
            // If the version check against the ethSrcCountVer setting succeeds, the ethSrcCount
            // setting replaces the built-in 5.
            int maxEthDataSource = (vc.Check(ethVer, Properties.Settings.Default.ethSrcCountVer) ? (int)Properties.Settings.Default.ethSrcCount : ETH_SRC_COUNT);
            // Checked second, so when both checks succeed the ethSrcCountXC4P setting wins over
            // ethSrcCount.
            if (vc.Check(ethVer, ETH_SRC_COUNT_XC4P_VER))
                maxEthDataSource = (int)Properties.Settings.Default.ethSrcCountXC4P;
            return maxEthDataSource;
        }

        /// <summary>
        /// Counts the Ethernet data sources the current inverter setup needs: one per inverter for
        /// builders without host-list support and, for host-list builders, the smallest span of
        /// sources that holds all their inverters.
        /// </summary>
        public static int RequiredEthDataSources(WizardData wizardData)
        {
            // The factory gets the whole wizardData; XC4GlobalParams must be non-null here, since
            // its EthModuleParamHandler is passed along.
            List<ConfigBuilder.ETH.XC4EthSourceBuilder> xc4EthSrcBuilders = SolarDisplayConfigurator.ConfigBuilder.ETH.EthSourceFactory.CreateEthSourceBuilder(wizardData, wizardData.XC4GlobalParams.EthModuleParamHandler);
            List<ConfigBuilder.ETH.XC4EthSourceBuilder> xc4NoHostListSrcBuilders = xc4EthSrcBuilders.Where(item => !item.IsHostListSupported).ToList();
            List<ConfigBuilder.ETH.XC4EthSourceBuilder> xc4HostListSrcBuilders = xc4EthSrcBuilders.Where(item => item.IsHostListSupported).ToList();

            int inverterCountNoHostList = 0;
            // Builders without host lists use one source per inverter, so their InverterCount
            // values are simply summed.
            foreach (var srcBuilder in xc4NoHostListSrcBuilders)
            {
                inverterCountNoHostList += srcBuilder.InverterCount();
            }

            int inverterCountHostList = 0;
            foreach (var srcBuilder in xc4HostListSrcBuilders)
            {
                // Resets the span to a single source before the search; this writes to the builder
                // objects, overwriting any MinSource or MaxSource they held before.
                srcBuilder.MinSource = 0;
                srcBuilder.MaxSource = 0;
                while (true)
                {
                    // Widens the span one source at a time until the capacity reported by
                    // MaxInverterCount covers InverterCount; the loop ends only if that capacity
                    // already suffices or grows as MaxSource rises.
                    if (srcBuilder.InverterCount() <= srcBuilder.MaxInverterCount()) break;
                    srcBuilder.MaxSource++;
                }
                // The span size is the source count: if capacity first suffices at MaxSource 2,
                // with MinSource 0, this builder adds 3 sources.
                inverterCountHostList += (srcBuilder.MaxSource + 1 - srcBuilder.MinSource);
            }          

            return inverterCountNoHostList + inverterCountHostList;
        }                       

        /// <summary>
        /// Sets up the user display type for gateway mode with three 8-digit lines for power, daily
        /// energy and total energy, then switches a line to a larger unit when DisplaySizeChecker
        /// reports that its value does not fit. Returns false if any value still fails after its
        /// fallback.
        /// </summary>
        public static bool CreateGatewayDisplay(WizardData wizardData)
        {
            DisplayTypeEx displayTypeEx = new DisplayTypeEx(3, XCDispType.DALNOVAN_User);
            // Assigned before any check, because the checks are handed only wizardData, while
            // SetUnit below alters this same object.
            wizardData.DisplayType = displayTypeEx;
            displayTypeEx.AddMeasuredVariable(MeasuredVariableType.Power, UnitPower.W, 8, -1, 0);
            displayTypeEx.AddMeasuredVariable(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, 8, -1, 1);
            displayTypeEx.AddMeasuredVariable(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh, 8, -1, 2);

            bool ret = true;

            if (!DisplaySizeChecker.PowerDigits(wizardData, false))
            {
                displayTypeEx.SetUnit(MeasuredVariableType.Power, UnitPower.kW);
                // Using & rather than && means the recheck still runs after an earlier failure,
                // and ret stays false once any recheck fails.
                ret = ret & DisplaySizeChecker.PowerDigits(wizardData, false);
            }

            if (!DisplaySizeChecker.EnergyTotDigits(wizardData, false))
            {
                displayTypeEx.SetUnit(MeasuredVariableType.EnergyTotal, UnitEnergy.MWh);
                ret = ret & DisplaySizeChecker.EnergyTotDigits(wizardData, false);
            }

            if (!DisplaySizeChecker.EnergyDayDigits(wizardData, false))
            {
                // Daily energy falls back straight from kWh to MWh, like total energy, while power
                // falls back from W to kW.
                displayTypeEx.SetUnit(MeasuredVariableType.EnergyDay, UnitEnergy.MWh);
                ret = ret & DisplaySizeChecker.EnergyDayDigits(wizardData, false);
            }

            return ret;
        }
    }
}
