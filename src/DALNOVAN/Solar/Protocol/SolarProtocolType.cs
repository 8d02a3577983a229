#pragma warning disable 1591

namespace DALNOVAN.Solar.Protocol
{
    /// <summary>
    /// Protocol language.
    /// </summary>
    public enum SolarProtocolType
    {
        /// <summary>
        /// Pulse counter input; no serial or network protocol is used.
        /// </summary>
        S0,

        /// <summary>
        /// Fronius Protokoll 2.X.X while using the SOLAR.web display.
        /// </summary>
        FroniusDisplay,
        HVGPlus,
        HVG,
        SmaRpc,
        SolarLog1000,
        SolarLog500,
        PelmetoVarDecPlace,
        PelmetoInternal,
        FenriMex,
        PelmetoEthV1,
        /// <summary>
        /// Fronius Web Document
        /// </summary>
        FroniusWeb,
        SiemensUss,
        EdfCsv,
        /// <summary>
        /// MaxComm Protocol (available with WEB'log or Solar'log from software version 3.6).
        /// </summary>
        MaxComm,
        PelmetoMeteoControl,
        /// <summary>
        /// Several entries are Modbus variants; which generator handles each one depends on the
        /// ISolarProt type returned for it.
        /// </summary>
        PelmetoModbusV1,
        PelmetoWebdynV1,
        SmaClusterContollerModbus,
        SunSpecModbusTcp,
        HuaweiModbusTcp,
        PelmetoSerialV2,
        PlexlogModbusTcp,
        RilhevaEpiModbusTcpV4,
        SmaDataManagerMModbus,
        FroniusModbusTCP,
        JanitzaModbusTcp,

        /// <summary>
        /// Keep last: marks that no protocol is selected.
        /// </summary>
        None
    }
}
