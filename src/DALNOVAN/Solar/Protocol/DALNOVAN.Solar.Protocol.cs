/*
 * Holds three fixed-position protocol descriptions and a static helper that links
 * SolarProtocolType values to display names, protocol objects and minimum firmware versions. Each
 * description class fills a dictionary of measured variables once in its constructor and
 * afterwards only reads it: GetVariable looks a type up, and constant properties return the
 * class's fixed settings such as start string and end character. SolarProtocolHandler keeps no
 * state; ToString and ToProtocol translate between enum and name, Protocol builds a fresh
 * ISolarProt, and MinVerCpu and MinVerEth pick version strings. Each of these five helpers throws
 * for a type it has no case for, so a new enum member needs a case in all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALNOVAN.Solar.Protocol
{
    // Fronius IG Plus V2
    internal class FroniusDisplayProt : ISolarProtFixedPos
    {
        private const double MAX_POWER_KW = 99.99;
        /// <summary>
        /// True in this class and false in both other classes; CheckStartChar reports it to the
        /// caller.
        /// </summary>
        private const bool CHECK_START_CHAR = true;
        private const string START_STRING = "#";
        private const byte END_CHAR = 0x0A;
        private const byte DEC_POINT = (byte)0;
        private const char FILL_CHAR = '0';
        /// <summary>
        /// All three classes share DecPointMode.Fix, fill character '0' and DEC_POINT byte 0; they
        /// differ in CHECK_START_CHAR, END_CHAR, MAX_POWER_KW and the registered variables.
        /// </summary>
        private const DecPointMode DEC_MODE = DecPointMode.Fix;


        /// <summary>
        /// Keyed by variable type; each key is added exactly once in the constructor, because
        /// Dictionary.Add throws ArgumentException on a repeated key.
        /// </summary>
        private Dictionary<Measurement.MeasuredVariableType, Measurement.MeasuredVariable> _variables = new Dictionary<Measurement.MeasuredVariableType, Measurement.MeasuredVariable>();

        public FroniusDisplayProt()
        {
            // The third constructor argument of consecutive fields grows by the previous field's
            // second argument (0, then 0+6=6, then 6+4=10); all are literals, so changing one
            // second argument does not adjust the third arguments that follow.
            Measurement.FixedPosVariableEnergy E_Total = new Measurement.FixedPosVariableEnergy(Measurement.MeasuredVariableType.EnergyTotal, Measurement.UnitEnergy.kWh, 0, 6, 0, -1);
            _variables.Add(Measurement.MeasuredVariableType.EnergyTotal, E_Total);

            // CO2 receives the same E_Total object instead of a position of its own, so its value
            // is derived from total energy with the factor 1d.
            Measurement.DerivedVariableMass CO2 = new Measurement.DerivedVariableMass(Measurement.MeasuredVariableType.CO2, Measurement.UnitMass.kg, E_Total, 1d);
            _variables.Add(Measurement.MeasuredVariableType.CO2, CO2);

            Measurement.FixedPosVariableEnergy E_Day = new Measurement.FixedPosVariableEnergy(Measurement.MeasuredVariableType.EnergyDay, Measurement.UnitEnergy.kWh, 0, 4, 6, -1);
            _variables.Add(Measurement.MeasuredVariableType.EnergyDay, E_Day);

            // Power is the only variable in the three classes whose first constructor argument is
            // 2; every other variable passes 0.
            Measurement.FixedPosVariablePower Power = new Measurement.FixedPosVariablePower(Measurement.MeasuredVariableType.Power, Measurement.UnitPower.kW, 2, 4, 10, -1);
            _variables.Add(Measurement.MeasuredVariableType.Power, Power);

            // Only this class registers IntSol, and IntSol is also the one type that IsExtVariable
            // and IsIndependentSecondaryVariable single out.
            Measurement.FixedPosVariablePowerDensity IntSol = new Measurement.FixedPosVariablePowerDensity(Measurement.MeasuredVariableType.IntSol, Measurement.UnitPowerDensity.W_per_m2, 0, 4, 32, -1);
            _variables.Add(Measurement.MeasuredVariableType.IntSol, IntSol);
        }

        /// <summary>
        /// Each property returns the class constant declared above, so all instances of one class
        /// report identical settings.
        /// </summary>
        public double MaxPowerKW { get { return MAX_POWER_KW; } }
        public bool CheckStartChar { get { return CHECK_START_CHAR; } }
        public string StartString { get { return START_STRING; } }
        public byte EndChar { get { return END_CHAR; } }
        public byte DecPoint { get { return DEC_POINT; } }
        public char FillChar { get { return FILL_CHAR; } }
        public DecPointMode DecMode { get { return DEC_MODE; } }

        /// <summary>
        /// TryGetValue leaves var null when the key is missing, so a type never added, such as
        /// IntSol in the two other classes, yields null rather than an exception; callers must
        /// check for null.
        /// </summary>
        public Measurement.MeasuredVariable GetVariable(Measurement.MeasuredVariableType varType)
        {
            Measurement.MeasuredVariable var = null;
            this._variables.TryGetValue(varType, out var);
            return var;
        }

        /// <summary>
        /// True only for IntSol; every other type, including the energy, CO2 and power entries
        /// registered above, is reported as not external.
        /// </summary>
        public bool IsExtVariable(Measurement.MeasuredVariableType varType)
        {
            return varType == Measurement.MeasuredVariableType.IntSol;
        }

        /// <summary>
        /// Uses the same test as IsExtVariable, so in this class IntSol is both external and an
        /// independent secondary variable, and no other type is either.
        /// </summary>
        public bool IsIndependentSecondaryVariable(Measurement.MeasuredVariableType varType)
        {
            return varType == Measurement.MeasuredVariableType.IntSol;
        }
    }

    // HVG
    internal class HvgProt : ISolarProtFixedPos
    {
        private const double MAX_POWER_KW = 99.99;
        private const bool CHECK_START_CHAR = false;
        private const string START_STRING = "#";
        private const byte END_CHAR = 0x23;
        private const byte DEC_POINT = (byte)0;
        private const char FILL_CHAR = '0';
        private const DecPointMode DEC_MODE = DecPointMode.Fix;


        private Dictionary<Measurement.MeasuredVariableType, Measurement.MeasuredVariable> _variables = new Dictionary<Measurement.MeasuredVariableType, Measurement.MeasuredVariable>();

        /// <summary>
        /// Registers the same four variables with the same arguments as the first class but no
        /// IntSol, so GetVariable returns null for IntSol here.
        /// </summary>
        public HvgProt()
        {
            Measurement.FixedPosVariableEnergy E_Total = new Measurement.FixedPosVariableEnergy(Measurement.MeasuredVariableType.EnergyTotal, Measurement.UnitEnergy.kWh, 0, 6, 0, -1);
            _variables.Add(Measurement.MeasuredVariableType.EnergyTotal, E_Total);

            Measurement.DerivedVariableMass CO2 = new Measurement.DerivedVariableMass(Measurement.MeasuredVariableType.CO2, Measurement.UnitMass.kg, E_Total, 1d);
            _variables.Add(Measurement.MeasuredVariableType.CO2, CO2);

            Measurement.FixedPosVariableEnergy E_Day = new Measurement.FixedPosVariableEnergy(Measurement.MeasuredVariableType.EnergyDay, Measurement.UnitEnergy.kWh, 0, 4, 6, -1);
            _variables.Add(Measurement.MeasuredVariableType.EnergyDay, E_Day);

            Measurement.FixedPosVariablePower Power = new Measurement.FixedPosVariablePower(Measurement.MeasuredVariableType.Power, Measurement.UnitPower.kW, 2, 4, 10, -1);
            _variables.Add(Measurement.MeasuredVariableType.Power, Power);
        }

        public double MaxPowerKW { get { return MAX_POWER_KW; } }
        public bool CheckStartChar { get { return CHECK_START_CHAR; } }
        public string StartString { get { return START_STRING; } }
        public byte EndChar { get { return END_CHAR; } }
        public byte DecPoint { get { return DEC_POINT; } }
        public char FillChar { get { return FILL_CHAR; } }
        public DecPointMode DecMode { get { return DEC_MODE; } }

        public Measurement.MeasuredVariable GetVariable(Measurement.MeasuredVariableType varType)
        {
            Measurement.MeasuredVariable var = null;
            this._variables.TryGetValue(varType, out var);
            return var;
        }

        /// <summary>
        /// Constant false whatever type is asked, matching the absence of any variable beyond the
        /// four registered.
        /// </summary>
        public bool IsExtVariable(Measurement.MeasuredVariableType varType)
        {
            return false;
        }

        public bool IsIndependentSecondaryVariable(Measurement.MeasuredVariableType varType)
        {
            return false;
        }

    }

    // HVG +
    internal class HvgPlusProt : ISolarProtFixedPos
    {
        /// <summary>
        /// A larger maximum than the other two classes (9999.99 against 99.99); the remaining
        /// constants match the second class.
        /// </summary>
        private const double MAX_POWER_KW = 9999.99;
        private const bool CHECK_START_CHAR = false;
        private const string START_STRING = "#";
        private const byte END_CHAR = 0x23;
        private const byte DEC_POINT = (byte)0;
        private const char FILL_CHAR = '0';
        private const DecPointMode DEC_MODE = DecPointMode.Fix;


        private Dictionary<Measurement.MeasuredVariableType, Measurement.MeasuredVariable> _variables = new Dictionary<Measurement.MeasuredVariableType, Measurement.MeasuredVariable>();

        public HvgPlusProt()
        {
            // Second arguments are 8, 6 and 6 instead of 6, 4 and 4, and the third arguments
            // follow the same running sum: 0, then 0+8=8, then 8+6=14.
            Measurement.FixedPosVariableEnergy E_Total = new Measurement.FixedPosVariableEnergy(Measurement.MeasuredVariableType.EnergyTotal, Measurement.UnitEnergy.kWh, 0, 8, 0, -1);
            _variables.Add(Measurement.MeasuredVariableType.EnergyTotal, E_Total);

            // As in the other classes, CO2 is built from this class's own E_Total object, not a
            // shared one.
            Measurement.DerivedVariableMass CO2 = new Measurement.DerivedVariableMass(Measurement.MeasuredVariableType.CO2, Measurement.UnitMass.kg, E_Total, 1d);
            _variables.Add(Measurement.MeasuredVariableType.CO2, CO2);

            Measurement.FixedPosVariableEnergy E_Day = new Measurement.FixedPosVariableEnergy(Measurement.MeasuredVariableType.EnergyDay, Measurement.UnitEnergy.kWh, 0, 6, 8, -1);
            _variables.Add(Measurement.MeasuredVariableType.EnergyDay, E_Day);

            Measurement.FixedPosVariablePower Power = new Measurement.FixedPosVariablePower(Measurement.MeasuredVariableType.Power, Measurement.UnitPower.kW, 2, 6, 14, -1);
            _variables.Add(Measurement.MeasuredVariableType.Power, Power);
        }

        public double MaxPowerKW { get { return MAX_POWER_KW; } }
        public bool CheckStartChar { get { return CHECK_START_CHAR; } }
        public string StartString { get { return START_STRING; } }
        public byte EndChar { get { return END_CHAR; } }
        public byte DecPoint { get { return DEC_POINT; } }
        public char FillChar { get { return FILL_CHAR; } }
        public DecPointMode DecMode { get { return DEC_MODE; } }

        public Measurement.MeasuredVariable GetVariable(Measurement.MeasuredVariableType varType)
        {
            Measurement.MeasuredVariable var = null;
            this._variables.TryGetValue(varType, out var);
            return var;
        }

        public bool IsExtVariable(Measurement.MeasuredVariableType varType)
        {
            return false;
        }

        public bool IsIndependentSecondaryVariable(Measurement.MeasuredVariableType varType)
        {
            return false;
        }
    }

    /// <summary>
    /// Every member is static and reads only the constants below, so calls have no side effects and
    /// may come in any order.
    /// </summary>
    internal static class SolarProtocolHandler
    {
        // minimum software version of CPU if no connection is done and no network settings are tested/stored
        // used to generate a warning message if connections setting used could not be tested
        private const string MIN_VER_CPU_INITIAL = "1.00.12";
        /// <summary>
        /// Returned by MinVerCpu for the Modbus-based group of protocols; every other protocol
        /// MinVerCpu handles gets MIN_VER_CPU_INITIAL.
        /// </summary>
        private const string MIN_VER_CPU_PELMETO_MODBUS_V1 = "1.03.15";

        // minimum software version of Ethernet card if no connection is done and no network settings are tested/stored
        // used to generate a warning message if connections setting stored could not be tested
        private const string MIN_VER_ETH_INITIAL = "1.0.1";
        private const string MIN_VER_ETH_PELMETO_ETH_V1 = "1.1.0";
        private const string MIN_VER_ETH_FRONIUS_WEB = "1.1.1";
        private const string MIN_VER_ETH_SIEMENS_USS = "1.1.2";
        private const string MIN_VER_ETH_EDF_CSV = "1.2.1";
        /// <summary>
        /// Equal to MIN_VER_ETH_EDF_CSV but a separate constant; changing one leaves the other's
        /// protocol untouched.
        /// </summary>
        private const string MIN_VER_ETH_MAX_COMM = "1.2.1";
        private const string MIN_VER_ETH_METEO_CONTROL = "1.2.3";
        private const string MIN_VER_ETH_MODBUS_TCP = "2.1.0";
        /// <summary>
        /// Returned for exactly one protocol in MinVerEth, the only user of this extended Modbus
        /// TCP tier.
        /// </summary>
        private const string MIN_VER_ETH_MODBUS_TCP_EXT1 = "2.2.0";
        private const string MIN_VER_ETH_SUNSPEC_MODBUS_TCP = "2.1.1";
        private const string MIN_VER_ETH_FRONIUS_MODBUS_TCP = "2.1.1";
        private const string MIN_VER_ETH_JANITZA_MODBUS_TCP = "2.1.1";

        /// <summary>
        /// Display names produced by ToString and matched exactly by ToProtocol; each must stay
        /// distinct, or ToProtocol would return whichever branch it tests first.
        /// </summary>
        private const string NoneName = "None";
        private const string S0Name = "S0";
        private const string FroniusName = "Fronius Display B";
        private const string HVGName = "HVG";
        private const string HVGPlusName = "HVG +";
        private const string SmaRpcName = "SMA RPC";
        private const string Solarlog1000Name = "Solar-Log 1000";
        private const string Solarlog500Name = "Solar-Log 500";
        private const string PelmetoVarDecPlaceName = "Pelmeto Solar A";
        private const string FenriMexName = "FenriMex";
        private const string PelmetoEthV1Name = "Pelmeto Ethernet V1";
        private const string FroniusWebName = "Fronius Web";
        private const string SiemensUssName = "Siemens USS";
        private const string EdfCsvName = "EDF CSV";
        private const string MaxCommName = "SolarMax MaxComm";
        private const string MeteoControlName = "Pelmeto-Meteocontrol";
        private const string PelmetoModbusV1Name = "Pelmeto Modbus V1";
        private const string PelmetoWebdynV1Name = "Pelmeto Webdyn V1";
        private const string SmaClusterContollerModbusName = "SMA Cluster Controller"; // SMA SCCM, Multigate-US
        private const string SmaDataManagerMModbusName = "SMA Data Manager M";
        private const string SunSpecModbusTcpName = "SunSpec Modbus TCP";
        private const string HuaweiModbusTcpName = "Huawei Modbus TCP";
        private const string PelmetoSerialV2Name = "Pelmeto Serial V2";
        private const string PlexlogModbusTcpName = "PlexLog Modbus TCP";
        private const string RhilevaEpiModbusTcpV4Name = "Rilheva / EPI 4.0";
        private const string FroniusModbusTcpName = "Fronius Modbus TCP";
        private const string JanitzaModbusTcpName = "Janitza Modbus TCP";


        /// <summary>
        /// Returns the display name for every member listed, including None; any other value, such
        /// as an integer cast to the enum, falls to default and throws.
        /// </summary>
        public static string ToString(SolarProtocolType protocol)
        {
            switch (protocol)
            {
                case SolarProtocolType.S0:
                    return S0Name;
                case SolarProtocolType.FroniusDisplay:
                    return FroniusName;
                case SolarProtocolType.HVG:
                    return HVGName;
                case SolarProtocolType.HVGPlus:
                    return HVGPlusName;
                case SolarProtocolType.None:
                    return NoneName;
                case SolarProtocolType.SmaRpc:
                    return SmaRpcName;
                case SolarProtocolType.SolarLog1000:
                    return Solarlog1000Name;
                case SolarProtocolType.SolarLog500:
                    return Solarlog500Name;
                case SolarProtocolType.PelmetoVarDecPlace:
                    return PelmetoVarDecPlaceName;
                case SolarProtocolType.FenriMex:
                    return FenriMexName;
                case SolarProtocolType.PelmetoEthV1:
                    return PelmetoEthV1Name;
                case SolarProtocolType.FroniusWeb:
                    return FroniusWebName;
                case SolarProtocolType.SiemensUss:
                    return SiemensUssName;
                case SolarProtocolType.EdfCsv:
                    return EdfCsvName;
                case SolarProtocolType.MaxComm:
                    return MaxCommName;
                case SolarProtocolType.PelmetoMeteoControl:
                    return MeteoControlName;
                case SolarProtocolType.PelmetoModbusV1:
                    return PelmetoModbusV1Name;
                case SolarProtocolType.PelmetoWebdynV1:
                    return PelmetoWebdynV1Name;
                case SolarProtocolType.SmaClusterContollerModbus:
                    return SmaClusterContollerModbusName;
                case SolarProtocolType.SmaDataManagerMModbus:
                    return SmaDataManagerMModbusName;
                case SolarProtocolType.SunSpecModbusTcp:
                    return SunSpecModbusTcpName;
                case SolarProtocolType.HuaweiModbusTcp:
                    return HuaweiModbusTcpName;
                case SolarProtocolType.PelmetoSerialV2:
                    return PelmetoSerialV2Name;
                case SolarProtocolType.PlexlogModbusTcp:
                    return PlexlogModbusTcpName;
                case SolarProtocolType.RilhevaEpiModbusTcpV4:
                    return RhilevaEpiModbusTcpV4Name;
                case SolarProtocolType.FroniusModbusTCP:
                    return FroniusModbusTcpName;
                case SolarProtocolType.JanitzaModbusTcp:
                    return JanitzaModbusTcpName;
                default:
                    throw new ArgumentOutOfRangeException("protocol");
            }
        }

        /// <summary>
        /// Compares with ==, an ordinal case-sensitive string comparison, so "S0" maps to S0 while
        /// "s0" or " S0" throw; for each of the 27 members ToString handles,
        /// ToProtocol(ToString(p)) returns p.
        /// </summary>
        public static SolarProtocolType ToProtocol(string protocolName)
        {
            // Null is rejected with ArgumentNullException before any name comparison is made.
            if (protocolName == null)
            {
                throw new ArgumentNullException("protocolName");
            }
            else if (protocolName == S0Name)
            {
                return SolarProtocolType.S0;
            }
            else if (protocolName == FroniusName)
            {
                return SolarProtocolType.FroniusDisplay;
            }
            else if (protocolName == HVGName)
            {
                return SolarProtocolType.HVG;
            }
            else if (protocolName == HVGPlusName)
            {
                return SolarProtocolType.HVGPlus;
            }
            else if (protocolName == NoneName)
            {
                return SolarProtocolType.None;
            }
            else if (protocolName == SmaRpcName)
            {
                return SolarProtocolType.SmaRpc;
            }
            else if (protocolName == Solarlog1000Name)
            {
                return SolarProtocolType.SolarLog1000;
            }
            else if (protocolName == Solarlog500Name)
            {
                return SolarProtocolType.SolarLog500;
            }
            else if (protocolName == PelmetoVarDecPlaceName)
            {
                return SolarProtocolType.PelmetoVarDecPlace;
            }
            else if (protocolName == FenriMexName)
            {
                return SolarProtocolType.FenriMex;
            }
            else if (protocolName == PelmetoEthV1Name)
            {
                return SolarProtocolType.PelmetoEthV1;
            }
            else if (protocolName == FroniusWebName)
            {
                return SolarProtocolType.FroniusWeb;
            }
            else if (protocolName == SiemensUssName)
            {
                return SolarProtocolType.SiemensUss;
            }
            else if (protocolName == EdfCsvName)
            {
                return SolarProtocolType.EdfCsv;
            }
            else if (protocolName == MaxCommName)
            {
                return SolarProtocolType.MaxComm;
            }
            else if (protocolName == MeteoControlName)
            {
                return SolarProtocolType.PelmetoMeteoControl;
            }
            else if (protocolName == PelmetoModbusV1Name)
            {
                return SolarProtocolType.PelmetoModbusV1;
            }
            else if (protocolName == PelmetoWebdynV1Name)
            {
                return SolarProtocolType.PelmetoWebdynV1;
            }
            else if (protocolName == SmaClusterContollerModbusName)
            {
                return SolarProtocolType.SmaClusterContollerModbus;
            }
            else if (protocolName == SunSpecModbusTcpName)
            {
                return SolarProtocolType.SunSpecModbusTcp;
            }
            else if (protocolName == HuaweiModbusTcpName)
            {
                return SolarProtocolType.HuaweiModbusTcp;
            }
            else if (protocolName == PelmetoSerialV2Name)
            {
                return SolarProtocolType.PelmetoSerialV2;
            }
            else if (protocolName == PlexlogModbusTcpName)
            {
                return SolarProtocolType.PlexlogModbusTcp;
            }
            else if (protocolName == RhilevaEpiModbusTcpV4Name)
            {
                return SolarProtocolType.RilhevaEpiModbusTcpV4;
            }
            else if (protocolName == SmaDataManagerMModbusName)
            {
                return SolarProtocolType.SmaDataManagerMModbus;
            }
            else if (protocolName == FroniusModbusTcpName)
            {
                return SolarProtocolType.FroniusModbusTCP;
            }
            else if (protocolName == JanitzaModbusTcpName)
            {
                return SolarProtocolType.JanitzaModbusTcp;
            }
            else
            {
                // Any name not matched by the chain above ends here with
                // ArgumentOutOfRangeException.
                throw new ArgumentOutOfRangeException("protocolName");
            }
        }

        /// <summary>
        /// Builds a new object on every call, so two callers never share one instance's variable
        /// dictionary; None has no case and throws.
        /// </summary>
        public static ISolarProt Protocol(SolarProtocolType protocol)
        {
            switch (protocol)
            {
                case SolarProtocolType.FroniusDisplay:
                    return new FroniusDisplayProt();
                case SolarProtocolType.HVGPlus:
                    return new HvgPlusProt();
                case SolarProtocolType.HVG:
                    return new HvgProt();
                case SolarProtocolType.SolarLog1000:
                    return new SolarLog1000Prot();
                case SolarProtocolType.SolarLog500:
                    return new SolarLog500Prot();
                case SolarProtocolType.PelmetoVarDecPlace:
                    return new TestVarDecPlace();
                case SolarProtocolType.SmaRpc:
                    return new SmaRpcProt();
                case SolarProtocolType.S0:
                    return new S0SolarProt();
                case SolarProtocolType.FenriMex:
                    return new FenriMexProt();
                case SolarProtocolType.PelmetoEthV1:
                    return new PelmetoEthV1Prot();
                case SolarProtocolType.FroniusWeb:
                    return new FroniusWebProt();
                case SolarProtocolType.SiemensUss:
                    return new SiemensUssProt();
                case SolarProtocolType.EdfCsv:
                    return new EdfCsvProt();
                case SolarProtocolType.MaxComm:
                    return new MaxCommProt();
                case SolarProtocolType.PelmetoMeteoControl:
                    return new PelmetoMeteoControlProt();
                case SolarProtocolType.PelmetoModbusV1:
                    return new PelmetoModbusV1Prot();
                case SolarProtocolType.PelmetoWebdynV1:
                    return new PelmetoModbusV1Prot(); // using protocol port from Pelmeto ModbusV1
                case SolarProtocolType.SmaClusterContollerModbus:
                    return new SmaClusterControllerModbusProt();
                case SolarProtocolType.SunSpecModbusTcp:
                    return new SunSpecModbusTcpProt();
                case SolarProtocolType.HuaweiModbusTcp:
                    return new HuaweiModbusTcpProt();
                case SolarProtocolType.PelmetoSerialV2:
                    return new PelmetoSerialV2Prot();
                case SolarProtocolType.PlexlogModbusTcp:
                    return new PlexlogModbusTcpProt();
                case SolarProtocolType.RilhevaEpiModbusTcpV4:
                    return new RilhevaEpiModbusTcpV4Prot();
                case SolarProtocolType.SmaDataManagerMModbus:
                    return new SmaDataManagerMModbusProt();
                case SolarProtocolType.FroniusModbusTCP:
                    return new FroniusModbusTcpProt();
                case SolarProtocolType.JanitzaModbusTcp:
                    return new JanitzaModbusTcpProt();
                default:
                    // The single string argument of ArgumentOutOfRangeException is the parameter
                    // name, so the enum name ends up in ParamName, e.g. "protocol: None".
                    throw new ArgumentOutOfRangeException("protocol: " + protocol.ToString());
            }
        }

        /// <summary>
        /// Two tiers: the first group of cases returns MIN_VER_CPU_INITIAL and the Modbus-based
        /// group returns MIN_VER_CPU_PELMETO_MODBUS_V1; None is not listed and throws.
        /// </summary>
        public static string MinVerCpu(SolarProtocolType protocol)
        {
            switch (protocol)
            {
                case SolarProtocolType.S0:
                case SolarProtocolType.FroniusDisplay:
                case SolarProtocolType.HVGPlus:
                case SolarProtocolType.HVG:
                case SolarProtocolType.SmaRpc:
                case SolarProtocolType.SolarLog1000:
                case SolarProtocolType.SolarLog500:
                case SolarProtocolType.PelmetoVarDecPlace:
                case SolarProtocolType.FenriMex:
                case SolarProtocolType.PelmetoEthV1:
                case SolarProtocolType.FroniusWeb:
                case SolarProtocolType.SiemensUss:
                case SolarProtocolType.EdfCsv:
                case SolarProtocolType.MaxComm:
                case SolarProtocolType.PelmetoMeteoControl:
                case SolarProtocolType.PelmetoSerialV2:
                    return MIN_VER_CPU_INITIAL;
                case SolarProtocolType.PelmetoModbusV1:
                case SolarProtocolType.PelmetoWebdynV1:
                case SolarProtocolType.SmaClusterContollerModbus:
                case SolarProtocolType.SunSpecModbusTcp:
                case SolarProtocolType.HuaweiModbusTcp:
                case SolarProtocolType.PlexlogModbusTcp:
                case SolarProtocolType.RilhevaEpiModbusTcpV4:
                case SolarProtocolType.SmaDataManagerMModbus:
                case SolarProtocolType.FroniusModbusTCP:
                case SolarProtocolType.JanitzaModbusTcp:
                    return MIN_VER_CPU_PELMETO_MODBUS_V1;
                default:
                    throw new ArgumentOutOfRangeException("MinVerCpu: " + protocol.ToString());
            }
        }

        /// <summary>
        /// Maps each protocol to one Ethernet version constant; several share a tier, e.g. four
        /// Modbus TCP protocols return MIN_VER_ETH_MODBUS_TCP, and None throws as in MinVerCpu.
        /// </summary>
        public static string MinVerEth(SolarProtocolType protocol)
        {
            switch (protocol)
            {
                case SolarProtocolType.S0:
                case SolarProtocolType.FroniusDisplay:
                case SolarProtocolType.HVGPlus:
                case SolarProtocolType.HVG:
                case SolarProtocolType.SmaRpc:
                case SolarProtocolType.SolarLog1000:
                case SolarProtocolType.SolarLog500:
                case SolarProtocolType.PelmetoVarDecPlace:
                case SolarProtocolType.FenriMex:
                // These two protocols need only the initial Ethernet version although MinVerCpu
                // places them in the higher CPU tier, so the two methods must be kept in step
                // separately.
                case SolarProtocolType.PelmetoModbusV1:
                case SolarProtocolType.PelmetoWebdynV1:
                case SolarProtocolType.PelmetoSerialV2:
                    return MIN_VER_ETH_INITIAL;
                case SolarProtocolType.PelmetoEthV1:
                    return MIN_VER_ETH_PELMETO_ETH_V1;
                case SolarProtocolType.FroniusWeb:
                    return MIN_VER_ETH_FRONIUS_WEB;
                case SolarProtocolType.SiemensUss:
                    return MIN_VER_ETH_SIEMENS_USS;
                case SolarProtocolType.EdfCsv:
                    return MIN_VER_ETH_EDF_CSV;
                case SolarProtocolType.MaxComm:
                    return MIN_VER_ETH_MAX_COMM;
                case SolarProtocolType.PelmetoMeteoControl:
                    return MIN_VER_ETH_METEO_CONTROL;
                case SolarProtocolType.SmaClusterContollerModbus:
                case SolarProtocolType.HuaweiModbusTcp:
                case SolarProtocolType.PlexlogModbusTcp:
                case SolarProtocolType.SmaDataManagerMModbus:
                    return MIN_VER_ETH_MODBUS_TCP;
                case SolarProtocolType.SunSpecModbusTcp:
                    return MIN_VER_ETH_SUNSPEC_MODBUS_TCP;
                // The only case mapped to MIN_VER_ETH_MODBUS_TCP_EXT1.
                case SolarProtocolType.RilhevaEpiModbusTcpV4:
                    return MIN_VER_ETH_MODBUS_TCP_EXT1;
                case SolarProtocolType.FroniusModbusTCP:
                    return MIN_VER_ETH_FRONIUS_MODBUS_TCP;
                case SolarProtocolType.JanitzaModbusTcp:
                    return MIN_VER_ETH_JANITZA_MODBUS_TCP;
                default:
                    throw new ArgumentOutOfRangeException("MinVerEth: " + protocol.ToString());
            }
        }
    }
}
