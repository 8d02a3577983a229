/*
 * Central lookup for solar protocol types. It turns each SolarProtocolType into its display name
 * and back, creates the object that implements a protocol, and reports the lowest CPU and Ethernet
 * firmware versions that support it. The five methods are parallel switch or if chains over the
 * same enum, so a new protocol type needs a matching case in each of them. A missing case shows up
 * only at run time, as ArgumentOutOfRangeException. ToString and ToProtocol stay inverse only
 * while every name constant is distinct. Versions are returned as plain strings, and no comparison
 * of them happens in this class.
 */
using System;

namespace SolarDisplayConfigurator.Protocol
{
    /// <summary>
    /// Holds no state, since every member is a constant or a static method, so the methods can be
    /// called in any order.
    /// </summary>
    internal static class SolarProtocolHandler
    {
        /// <summary>
        /// CPU versions use a two-digit middle field, unlike the Ethernet versions below, and the
        /// strings are returned exactly as written.
        /// </summary>
        private const string MIN_VER_CPU_INITIAL = "1.00.12";
        private const string MIN_VER_CPU_PELMETO_MODBUS_V1 = "1.03.15";

        private const string MIN_VER_ETH_INITIAL = "1.0.1";
        /// <summary>
        /// Each of these single-feature Ethernet steps is used by exactly one protocol's case in
        /// MinVerEth.
        /// </summary>
        private const string MIN_VER_ETH_PELMETO_ETH_V1 = "1.1.0";
        private const string MIN_VER_ETH_FRONIUS_WEB = "1.1.1";
        private const string MIN_VER_ETH_SIEMENS_USS = "1.1.2";
        /// <summary>
        /// Several Ethernet constants hold the same string: EDF CSV and MaxComm are both 1.2.1, and
        /// SunSpec, Fronius and Janitza Modbus TCP are all 2.1.1.
        /// </summary>
        private const string MIN_VER_ETH_EDF_CSV = "1.2.1";
        private const string MIN_VER_ETH_MAX_COMM = "1.2.1";
        private const string MIN_VER_ETH_METEO_CONTROL = "1.2.3";
        /// <summary>
        /// MIN_VER_ETH_MODBUS_TCP is the level for the first group of Modbus TCP types in
        /// MinVerEth. MIN_VER_ETH_MODBUS_TCP_EXT1 is the higher level returned for the larger later
        /// group.
        /// </summary>
        private const string MIN_VER_ETH_MODBUS_TCP = "2.1.0";
        private const string MIN_VER_ETH_MODBUS_TCP_EXT1 = "2.2.0";
        private const string MIN_VER_ETH_SUNSPEC_MODBUS_TCP = "2.1.1";
        private const string MIN_VER_ETH_FRONIUS_MODBUS_TCP = "2.1.1";
        private const string MIN_VER_ETH_JANITZA_MODBUS_TCP = "2.1.1";


        /// <summary>
        /// Display names shown to the user and matched by ToProtocol. Each one must be unique,
        /// because ToProtocol returns on the first name that matches.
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
        private const string SmaClusterContollerModbusName = "SMA Cluster Controller";
        private const string SmaDataManagerMModbusName = "SMA Data Manager M";
        private const string SunSpecModbusTcpName = "SunSpec Modbus TCP";
        private const string HuaweiModbusTcpName = "Huawei Modbus TCP";
        private const string PelmetoSerialV2Name = "Pelmeto Serial V2";
        private const string PlexlogModbusTcpName = "PlexLog Modbus TCP";
        private const string RhilevaEpiModbusTcpV4Name = "Rilheva / EPI 4.0";
        private const string FroniusModbusTcpName = "Fronius Modbus TCP";
        private const string JanitzaModbusTcpName = "Janitza Modbus TCP";
        private const string SolarLogModbusTcpName = "Solar-Log Modbus TCP";
        private const string SmartOneModbusTcpName = "Smart1 Modbus TCP";
        private const string ElumModbusTcpName = "ELUM Modbus TCP";
        private const string ElumAccumulatedModbusTcpName = "ELUM Accumulated Modbus TCP";

        private const string UnipoinModbusTcpName = "Unipoin Modbus TCP";
        private const string KostalPikoIqModbusTcpName = "Kostal Piko IQ Modbus TCP";
        private const string KostalPikoCiModbusTcpName = "Kostal Piko CI Modbus TCP";
        private const string FerroampModbusTcpName = "Ferroamp Modbus TCP";
        private const string SentronPacModbusTcpName = "Siemens Sentron PAC Modbus TCP";
        private const string SungrowLoggerModbusTcpName = "Sungrow Logger Modbus TCP";
        private const string PelmetoModbusTcpV1Name = "Pelmeto Modbus TCP V1";

        /// <summary>
        /// Like every name above, a new name needs both a ToString case and a ToProtocol check, or
        /// the round trip fails for that type.
        /// </summary>
        private const string PelmetoConfigurableModbusTcpName = "Pelmeto Configurable Modbus TCP";
        private const string SungrowSHxRTModbusTcpName = "Sungrow SHxRT Modbus TCP";

        /// <summary>
        /// Maps a protocol type to its display name with a switch. Every listed type has a matching
        /// check in ToProtocol, so ToProtocol(ToString(p)) gives p back for each of them.
        /// </summary>
        public static string ToString(SolarProtocolType protocol)
        {
            switch (protocol)
            {
                case SolarProtocolType.S0: return S0Name;
                case SolarProtocolType.FroniusDisplay: return FroniusName;
                case SolarProtocolType.HVG: return HVGName;
                case SolarProtocolType.HVGPlus: return HVGPlusName;
                // None has a display name here, but Protocol, MinVerCpu and MinVerEth have no case
                // for it and throw.
                case SolarProtocolType.None: return NoneName;
                case SolarProtocolType.SmaRpc: return SmaRpcName;
                case SolarProtocolType.SolarLog1000: return Solarlog1000Name;
                case SolarProtocolType.SolarLog500: return Solarlog500Name;
                case SolarProtocolType.PelmetoVarDecPlace: return PelmetoVarDecPlaceName;
                case SolarProtocolType.FenriMex: return FenriMexName;
                case SolarProtocolType.PelmetoEthV1: return PelmetoEthV1Name;
                case SolarProtocolType.FroniusWeb: return FroniusWebName;
                case SolarProtocolType.SiemensUss: return SiemensUssName;
                case SolarProtocolType.EdfCsv: return EdfCsvName;
                case SolarProtocolType.MaxComm: return MaxCommName;
                case SolarProtocolType.PelmetoMeteoControl: return MeteoControlName;
                case SolarProtocolType.PelmetoModbusV1: return PelmetoModbusV1Name;
                case SolarProtocolType.PelmetoWebdynV1: return PelmetoWebdynV1Name;
                case SolarProtocolType.SmaClusterContollerModbus: return SmaClusterContollerModbusName;
                case SolarProtocolType.SmaDataManagerMModbus: return SmaDataManagerMModbusName;
                case SolarProtocolType.SunSpecModbusTcp: return SunSpecModbusTcpName;
                case SolarProtocolType.HuaweiModbusTcp: return HuaweiModbusTcpName;
                case SolarProtocolType.PelmetoSerialV2: return PelmetoSerialV2Name;
                case SolarProtocolType.PlexlogModbusTcp: return PlexlogModbusTcpName;
                case SolarProtocolType.RilhevaEpiModbusTcpV4: return RhilevaEpiModbusTcpV4Name;
                case SolarProtocolType.FroniusModbusTCP: return FroniusModbusTcpName;
                case SolarProtocolType.JanitzaModbusTcp: return JanitzaModbusTcpName;
                case SolarProtocolType.SolarLogModbusTcp: return SolarLogModbusTcpName;
                case SolarProtocolType.SmartOneModbusTCP: return SmartOneModbusTcpName;
                case SolarProtocolType.ElumModbusTCP: return ElumModbusTcpName;
                case SolarProtocolType.UnipoinModbusTcp: return UnipoinModbusTcpName;
                case SolarProtocolType.KostalPikoIqModbusTcp: return KostalPikoIqModbusTcpName;
                case SolarProtocolType.KostalPikoCiModbusTcp: return KostalPikoCiModbusTcpName;
                case SolarProtocolType.FerroampModbusTcp: return FerroampModbusTcpName;
                case SolarProtocolType.SiemensSentronPacModbusTcp: return SentronPacModbusTcpName;
                case SolarProtocolType.SungrowLoggerModbusTcp: return SungrowLoggerModbusTcpName;
                case SolarProtocolType.PelmetoModbusTcpV1: return PelmetoModbusTcpV1Name;
                case SolarProtocolType.ElumAccumulatedModbusTCP: return ElumAccumulatedModbusTcpName;

                case SolarProtocolType.PelmetoConfigurableModbusTcp: return PelmetoConfigurableModbusTcpName;
                case SolarProtocolType.SungrowSHxRTModbusTcp: return SungrowSHxRTModbusTcpName;

                // Any enum value without a case ends here, including an integer cast to
                // SolarProtocolType that matches no member.
                default: throw new ArgumentOutOfRangeException(nameof(protocol));
            }
        }

        /// <summary>
        /// Reverse lookup that tests each name constant in turn. For example, "SunSpec Modbus TCP"
        /// returns SunSpecModbusTcp, while "sunspec modbus tcp" or a name with a trailing space
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static SolarProtocolType ToProtocol(string protocolName)
        {
            // A null name is reported as ArgumentNullException, which keeps it distinct from an
            // unknown name that falls through to the final throw.
            if (protocolName == null) throw new ArgumentNullException(nameof(protocolName));

            // String == compares the characters ordinally and case-sensitively, not the
            // references, so any string with the same text matches.
            if (protocolName == S0Name) return SolarProtocolType.S0;
            if (protocolName == FroniusName) return SolarProtocolType.FroniusDisplay;
            if (protocolName == HVGName) return SolarProtocolType.HVG;
            if (protocolName == HVGPlusName) return SolarProtocolType.HVGPlus;
            if (protocolName == NoneName) return SolarProtocolType.None;
            if (protocolName == SmaRpcName) return SolarProtocolType.SmaRpc;
            if (protocolName == Solarlog1000Name) return SolarProtocolType.SolarLog1000;
            if (protocolName == Solarlog500Name) return SolarProtocolType.SolarLog500;
            if (protocolName == PelmetoVarDecPlaceName) return SolarProtocolType.PelmetoVarDecPlace;
            if (protocolName == FenriMexName) return SolarProtocolType.FenriMex;
            if (protocolName == PelmetoEthV1Name) return SolarProtocolType.PelmetoEthV1;
            if (protocolName == FroniusWebName) return SolarProtocolType.FroniusWeb;
            if (protocolName == SiemensUssName) return SolarProtocolType.SiemensUss;
            if (protocolName == EdfCsvName) return SolarProtocolType.EdfCsv;
            if (protocolName == MaxCommName) return SolarProtocolType.MaxComm;
            if (protocolName == MeteoControlName) return SolarProtocolType.PelmetoMeteoControl;
            if (protocolName == PelmetoModbusV1Name) return SolarProtocolType.PelmetoModbusV1;
            if (protocolName == PelmetoWebdynV1Name) return SolarProtocolType.PelmetoWebdynV1;
            if (protocolName == SmaClusterContollerModbusName) return SolarProtocolType.SmaClusterContollerModbus;
            if (protocolName == SunSpecModbusTcpName) return SolarProtocolType.SunSpecModbusTcp;
            if (protocolName == HuaweiModbusTcpName) return SolarProtocolType.HuaweiModbusTcp;
            if (protocolName == PelmetoSerialV2Name) return SolarProtocolType.PelmetoSerialV2;

            if (protocolName == PlexlogModbusTcpName) return SolarProtocolType.PlexlogModbusTcp;
            if (protocolName == RhilevaEpiModbusTcpV4Name) return SolarProtocolType.RilhevaEpiModbusTcpV4;

            // The order of these checks has no effect because the names are distinct, so
            // SmaDataManagerMModbus can sit apart from the other SMA type.
            if (protocolName == SmaDataManagerMModbusName) return SolarProtocolType.SmaDataManagerMModbus;
            if (protocolName == FroniusModbusTcpName) return SolarProtocolType.FroniusModbusTCP;
            if (protocolName == JanitzaModbusTcpName) return SolarProtocolType.JanitzaModbusTcp;
            if (protocolName == SolarLogModbusTcpName) return SolarProtocolType.SolarLogModbusTcp;
            if (protocolName == SmartOneModbusTcpName) return SolarProtocolType.SmartOneModbusTCP;
            if (protocolName == ElumModbusTcpName) return SolarProtocolType.ElumModbusTCP;
            if (protocolName == UnipoinModbusTcpName) return SolarProtocolType.UnipoinModbusTcp;
            if (protocolName == KostalPikoIqModbusTcpName) return SolarProtocolType.KostalPikoIqModbusTcp;
            if (protocolName == KostalPikoCiModbusTcpName) return SolarProtocolType.KostalPikoCiModbusTcp;
            if (protocolName == FerroampModbusTcpName) return SolarProtocolType.FerroampModbusTcp;
            if (protocolName == SentronPacModbusTcpName) return SolarProtocolType.SiemensSentronPacModbusTcp;
            if (protocolName == SungrowLoggerModbusTcpName) return SolarProtocolType.SungrowLoggerModbusTcp;
            if (protocolName == PelmetoModbusTcpV1Name) return SolarProtocolType.PelmetoModbusTcpV1;
            if (protocolName == ElumAccumulatedModbusTcpName) return SolarProtocolType.ElumAccumulatedModbusTCP;

            if (protocolName == PelmetoConfigurableModbusTcpName) return SolarProtocolType.PelmetoConfigurableModbusTcp;
            if (protocolName == SungrowSHxRTModbusTcpName) return SolarProtocolType.SungrowSHxRTModbusTcp;

            // Reached only when the name matches none of the constants.
            throw new ArgumentOutOfRangeException(nameof(protocolName));
        }

        /// <summary>
        /// Factory for the protocol implementation. In all but one case, each call builds a new
        /// object with new.
        /// </summary>
        public static ISolarProt Protocol(SolarProtocolType protocol)
        {
            // The result is typed as the ISolarProt interface, so callers handle every protocol
            // through the same members.
            switch (protocol)
            {
                case SolarProtocolType.FroniusDisplay: return new FroniusDisplayProt();
                case SolarProtocolType.HVGPlus: return new HvgPlusProt();
                case SolarProtocolType.HVG: return new HvgProt();
                case SolarProtocolType.SolarLog1000: return new SolarLog1000Prot();
                case SolarProtocolType.SolarLog500: return new SolarLog500Prot();
                // The display name "Pelmeto Solar A" maps to the TestVarDecPlace implementation.
                case SolarProtocolType.PelmetoVarDecPlace: return new TestVarDecPlace();
                case SolarProtocolType.SmaRpc: return new SmaRpcProt();
                case SolarProtocolType.S0: return new S0SolarProt();
                case SolarProtocolType.FenriMex: return new FenriMexProt();
                case SolarProtocolType.PelmetoEthV1: return new PelmetoEthV1Prot();
                case SolarProtocolType.FroniusWeb: return new FroniusWebProt();
                case SolarProtocolType.SiemensUss: return new SiemensUssProt();
                case SolarProtocolType.EdfCsv: return new EdfCsvProt();
                case SolarProtocolType.MaxComm: return new MaxCommProt();
                case SolarProtocolType.PelmetoMeteoControl: return new PelmetoMeteoControlProt();
                case SolarProtocolType.PelmetoModbusV1: return new PelmetoModbusV1Prot();
                // PelmetoWebdynV1 has its own enum value and display name, but it is served by
                // the same PelmetoModbusV1Prot implementation.
                case SolarProtocolType.PelmetoWebdynV1: return new PelmetoModbusV1Prot();
                case SolarProtocolType.SmaClusterContollerModbus: return new SmaClusterControllerModbusProt();
                case SolarProtocolType.SunSpecModbusTcp: return new SunSpecModbusTcpProt();
                case SolarProtocolType.HuaweiModbusTcp: return new HuaweiModbusTcpProt();
                case SolarProtocolType.PelmetoSerialV2: return new PelmetoSerialV2Prot();

                case SolarProtocolType.PlexlogModbusTcp: return new PlexlogModbusTcpProt();
                case SolarProtocolType.RilhevaEpiModbusTcpV4: return new RilhevaEpiModbusTcpV4Prot();
                case SolarProtocolType.SmaDataManagerMModbus: return new SmaDataManagerMModbusProt();
                case SolarProtocolType.FroniusModbusTCP: return new FroniusModbusTcpProt();
                case SolarProtocolType.JanitzaModbusTcp: return new JanitzaModbusTcpProt();
                case SolarProtocolType.SolarLogModbusTcp: return new SolarLogModbusTcpProt();
                case SolarProtocolType.SmartOneModbusTCP: return new SmartOneModbusTcpProt();
                case SolarProtocolType.ElumModbusTCP: return new ElumModbusTcpProt();
                case SolarProtocolType.UnipoinModbusTcp: return new UnipoinModbusTcpProt();
                case SolarProtocolType.KostalPikoIqModbusTcp: return new KostalPikoIqModbusTcpProt();
                case SolarProtocolType.KostalPikoCiModbusTcp: return new KostalPikoCiModbusTcpProt();
                case SolarProtocolType.FerroampModbusTcp: return new FerroampModbusTcpProt();
                case SolarProtocolType.SiemensSentronPacModbusTcp: return new SentronPacModbusTcpProt();
                case SolarProtocolType.SungrowLoggerModbusTcp: return new SungrowLoggerModbusTcpProt();
                case SolarProtocolType.PelmetoModbusTcpV1: return new PelmetoModbusTcpV1Prot();
                case SolarProtocolType.ElumAccumulatedModbusTCP: return new ElumAccumulatedModbusTcpProt();

                // Unlike every other case, this protocol is obtained through its static
                // GetInstance method rather than constructed here, so that class decides what the
                // caller receives.
                case SolarProtocolType.PelmetoConfigurableModbusTcp: return PelmetoConfigurableModbusTcpProt.GetInstance();
                case SolarProtocolType.SungrowSHxRTModbusTcp: return new SungrowSHxRTModbusTcpProt();

                // None, and any other value without a case, lands here, and the exception text
                // includes the value's name.
                default: throw new ArgumentOutOfRangeException("protocol: " + protocol.ToString());
            }
        }

        /// <summary>
        /// Returns the lowest CPU firmware version that supports the protocol. There are two
        /// levels: the initial release and the one that arrived with Pelmeto Modbus V1.
        /// </summary>
        public static string MinVerCpu(SolarProtocolType protocol)
        {
            // For example, FenriMex returns "1.00.12" and FerroampModbusTcp returns "1.03.15".
            switch (protocol)
            {
                // Case labels with no statements fall through to the next one, so every label down
                // to PelmetoSerialV2 shares the single return below.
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
                // PelmetoSerialV2 sits in the initial CPU group even though it is listed after
                // the Modbus types elsewhere in this class.
                case SolarProtocolType.PelmetoSerialV2: return MIN_VER_CPU_INITIAL;

                // PelmetoWebdynV1 shares this level with PelmetoModbusV1, matching the shared
                // implementation it gets in Protocol.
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
                case SolarProtocolType.SolarLogModbusTcp:
                case SolarProtocolType.SmartOneModbusTCP:
                case SolarProtocolType.ElumModbusTCP:
                case SolarProtocolType.UnipoinModbusTcp:
                case SolarProtocolType.KostalPikoIqModbusTcp:
                case SolarProtocolType.KostalPikoCiModbusTcp:
                case SolarProtocolType.FerroampModbusTcp:
                case SolarProtocolType.SiemensSentronPacModbusTcp:
                case SolarProtocolType.SungrowLoggerModbusTcp:
                case SolarProtocolType.PelmetoModbusTcpV1:
                case SolarProtocolType.ElumAccumulatedModbusTCP:

                case SolarProtocolType.PelmetoConfigurableModbusTcp:
                case SolarProtocolType.SungrowSHxRTModbusTcp:

                    // Every Modbus-based protocol, whether serial or TCP, needs at least the CPU
                    // version that arrived with Pelmeto Modbus V1.
                    return MIN_VER_CPU_PELMETO_MODBUS_V1;

                // None has no CPU version and throws here, as does any enum member added without a
                // case.
                default: throw new ArgumentOutOfRangeException("MinVerCpu: " + protocol.ToString());
            }
        }

        /// <summary>
        /// Returns the lowest Ethernet firmware version that supports the protocol. The CPU and
        /// Ethernet levels come from separate tables, so a protocol can need the initial version on
        /// one side and a higher one on the other.
        /// </summary>
        public static string MinVerEth(SolarProtocolType protocol)
        {
            switch (protocol)
            {
                // Every label in this first group returns MIN_VER_ETH_INITIAL, so for example
                // MinVerEth(S0) gives "1.0.1".
                case SolarProtocolType.S0:
                case SolarProtocolType.FroniusDisplay:
                case SolarProtocolType.HVGPlus:
                case SolarProtocolType.HVG:
                case SolarProtocolType.SmaRpc:
                case SolarProtocolType.SolarLog1000:
                case SolarProtocolType.SolarLog500:
                case SolarProtocolType.PelmetoVarDecPlace:
                case SolarProtocolType.FenriMex:
                case SolarProtocolType.PelmetoModbusV1:
                case SolarProtocolType.PelmetoWebdynV1:
                // PelmetoModbusV1 and PelmetoWebdynV1 share the initial Ethernet version but
                // need the higher CPU version in MinVerCpu.
                case SolarProtocolType.PelmetoSerialV2: return MIN_VER_ETH_INITIAL;

                // Each of these six has its own constant, although EdfCsv and MaxComm resolve to
                // the same string.
                case SolarProtocolType.PelmetoEthV1: return MIN_VER_ETH_PELMETO_ETH_V1;
                case SolarProtocolType.FroniusWeb: return MIN_VER_ETH_FRONIUS_WEB;
                case SolarProtocolType.SiemensUss: return MIN_VER_ETH_SIEMENS_USS;
                case SolarProtocolType.EdfCsv: return MIN_VER_ETH_EDF_CSV;
                case SolarProtocolType.MaxComm: return MIN_VER_ETH_MAX_COMM;
                case SolarProtocolType.PelmetoMeteoControl: return MIN_VER_ETH_METEO_CONTROL;

                // This first Modbus TCP group returns "2.1.0". SunSpecModbusTcp and
                // FroniusModbusTCP return "2.1.1" through their own cases instead.
                case SolarProtocolType.SmaClusterContollerModbus:
                case SolarProtocolType.HuaweiModbusTcp:
                case SolarProtocolType.PlexlogModbusTcp:
                case SolarProtocolType.SmaDataManagerMModbus:
                case SolarProtocolType.SolarLogModbusTcp:
                    return MIN_VER_ETH_MODBUS_TCP;

                case SolarProtocolType.SunSpecModbusTcp: return MIN_VER_ETH_SUNSPEC_MODBUS_TCP;

                // All remaining Modbus TCP types need the EXT1 level, "2.2.0". For example,
                // FerroampModbusTcp and both ELUM types return it here, while MinVerCpu gives them
                // "1.03.15".
                case SolarProtocolType.RilhevaEpiModbusTcpV4:
                case SolarProtocolType.JanitzaModbusTcp:
                case SolarProtocolType.SmartOneModbusTCP:
                case SolarProtocolType.ElumModbusTCP:
                case SolarProtocolType.UnipoinModbusTcp:
                case SolarProtocolType.KostalPikoIqModbusTcp:
                case SolarProtocolType.KostalPikoCiModbusTcp:
                case SolarProtocolType.FerroampModbusTcp:
                case SolarProtocolType.SiemensSentronPacModbusTcp:
                case SolarProtocolType.SungrowLoggerModbusTcp:
                case SolarProtocolType.PelmetoModbusTcpV1:
                case SolarProtocolType.ElumAccumulatedModbusTCP:

                case SolarProtocolType.PelmetoConfigurableModbusTcp:
                case SolarProtocolType.SungrowSHxRTModbusTcp:

                    return MIN_VER_ETH_MODBUS_TCP_EXT1;
                // FroniusModbusTCP is handled after the EXT1 group and gets "2.1.1", a lower level
                // than that group's.
                case SolarProtocolType.FroniusModbusTCP:
                    return MIN_VER_ETH_FRONIUS_MODBUS_TCP;
              
                // None, and any type without a case, throws here, in the same way as in Protocol
                // and MinVerCpu.
                default: throw new ArgumentOutOfRangeException("MinVerEth: " + protocol.ToString());
            }
        }
    }
}
