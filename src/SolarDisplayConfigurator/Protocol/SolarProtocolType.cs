/*
 * Lists the solar protocol types as an enum whose values are implicit, counting up from zero, with
 * None placed last.
 */
namespace SolarDisplayConfigurator.Protocol
{
    public enum SolarProtocolType
    {
        /// <summary>
        /// S0 is 0 and each following member takes the next integer, so inserting a member shifts
        /// the numeric value of every member after it.
        /// </summary>
        S0,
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
        FroniusWeb,
        SiemensUss,
        EdfCsv,
        MaxComm,
        PelmetoMeteoControl,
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
        SolarLogModbusTcp,
        SmartOneModbusTCP,
        ElumModbusTCP,
        UnipoinModbusTcp,
        KostalPikoIqModbusTcp,
        KostalPikoCiModbusTcp,
        FerroampModbusTcp,
        SiemensSentronPacModbusTcp,
        SungrowLoggerModbusTcp,
        PelmetoModbusTcpV1,
        ElumAccumulatedModbusTCP,
        PelmetoConfigurableModbusTcp,
        SungrowSHxRTModbusTcp,
        Kaco,
        XCOM_232i,
        /// <summary>
        /// None is the last member, not zero, so default(SolarProtocolType) is S0 rather than None.
        /// </summary>
        None,
    }
}
