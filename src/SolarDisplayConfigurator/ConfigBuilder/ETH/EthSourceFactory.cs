/*
 * Turns the wizard's Ethernet inverter settings into configuration-source builders. The first
 * overload picks one concrete XC4EthSourceBuilder from the solar protocol. For SunSpecModbusTcp
 * and SmaDataManagerMModbus it also uses the inverter's runtime type. The second overload calls
 * the first once per inverter, keeps one builder per concrete type, and then hands every inverter
 * to its builder through AddInverter. Nothing is cached, so each call of the list overload returns
 * new builders.
 */
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using System.Linq;
using System.Collections.Generic;
using DALNOVAN.CmdInterface.ETH;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    internal class EthSourceFactory
    {
        /// <summary>
        /// The checks run in order and stop at the first match. Only the SiemensUss, MaxComm and
        /// PelmetoConfigurableModbusTcp sources also receive wizardData. The solarInverter argument
        /// is read only in the two branches with nested type tests.
        /// </summary>
        public static XC4EthSourceBuilder CreateEthSourceBuilder(SolarInverter solarInverter, SolarProtocolType solarProtocol, WizardData wizardData, EthModuleParamHandler ethModuleParams)
        {
            XC4EthSourceBuilder ethSource = null;
            if (solarProtocol == SolarProtocolType.SmaRpc)
                ethSource = new SmaRpcEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.PelmetoEthV1)
                ethSource = new PelmetoEthV1Source(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.FroniusWeb)
                ethSource = new FroniusWebEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.SiemensUss)
                ethSource = new SiemensUssEthSource(ethModuleParams, wizardData);
            else if (solarProtocol == SolarProtocolType.EdfCsv)
                ethSource = new EdfCsvEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.MaxComm)
                ethSource = new MaxCommEthSource(ethModuleParams, wizardData);
            else if (solarProtocol == SolarProtocolType.PelmetoMeteoControl)
                ethSource = new MeteoControlEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.SmaClusterContollerModbus)
                ethSource = new SmaClusterContollerEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.SunSpecModbusTcp)
            {
                // Several inverter types share SunSpecModbusTcp, so the runtime type of
                // solarInverter chooses the builder. An inverter of any other type leaves
                // ethSource null and ends in the exception below.
                if (solarInverter is SmaInverterManagerInv)
                    ethSource = new SmaInverterManagerEthSource(ethModuleParams);
		else if (solarInverter is SolarEdgeInv)
                    ethSource = new SolarEdgeEthSource(ethModuleParams);
                else if (solarInverter is SmaStpInv)
                    ethSource = new SmaStpEthSource(ethModuleParams);
                else if (solarInverter is AbbPvsInv)
                    ethSource = new AbbPvsEthSource(ethModuleParams);
                else if (solarInverter is FroniusTauroInv)
                    ethSource = new FroniusTauroEthSource(ethModuleParams);
            }
            else if (solarProtocol == SolarProtocolType.HuaweiModbusTcp)
                ethSource = new HuaweiModbusEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.PlexlogModbusTcp)
                ethSource = new PlexlogModbusEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.RilhevaEpiModbusTcpV4)
                ethSource = new CavazzoniEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.SmaDataManagerMModbus)
            {
                // The same type-based choice applies for SmaDataManagerMModbus. Only the two
                // listed inverter types produce a builder; any other leaves ethSource null.
                if (solarInverter is SmaDataManagerMInv)
                    ethSource = new SmaDataManagerMEthSource(ethModuleParams);
                else if (solarInverter is SmaStpXInv)
                    ethSource = new SmaStpXEthSource(ethModuleParams);
            }
            else if (solarProtocol == SolarProtocolType.FroniusModbusTCP)
                ethSource = new FroniusModbusTcpEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.JanitzaModbusTcp)
                ethSource = new JanitzaModbusTcpEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.SolarLogModbusTcp)
                ethSource = new SolarLogModbusEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.SmartOneModbusTCP)
                ethSource = new SmartOneModbusTcpEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.ElumModbusTCP)
                ethSource = new ElumModbusTcpEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.ElumAccumulatedModbusTCP)
                ethSource = new ElumAccumulatedModbusTcpEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.UnipoinModbusTcp)
                ethSource = new UnipoinEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.KostalPikoIqModbusTcp)
                ethSource = new KostalPikoIqEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.KostalPikoCiModbusTcp)
                ethSource = new KostalPikoCiEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.FerroampModbusTcp)
                ethSource = new FerroampEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.SiemensSentronPacModbusTcp)
                ethSource = new SentronPacEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.SungrowLoggerModbusTcp)
                ethSource = new SungrowLoggerEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.PelmetoModbusTcpV1)
                ethSource = new PelmetoModbusTcpV1EthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.PelmetoConfigurableModbusTcp)
                ethSource = new PelmetoConfigurableModbusTcpEthSource(ethModuleParams, wizardData);
            else if (solarProtocol == SolarProtocolType.SungrowSHxRTModbusTcp)
                ethSource = new SungrowSHxRTEthSource(ethModuleParams);
            else if (solarProtocol == SolarProtocolType.S0)
                ethSource = new PelmetoEthSimulatorSource(ethModuleParams);
            // Reached with null when no branch matched: either an unlisted protocol, or an
            // unmatched inverter type in one of the nested branches. The caller gets
            // NotImplementedException instead of a null builder.
            if (ethSource == null)
                throw new System.NotImplementedException("solarProtocol or solarInverter");

            return ethSource;
        }

        /// <summary>
        /// Groups by builder type, not by protocol. For example, two ElumModbusTCP inverters and
        /// one HuaweiModbusTcp inverter give two builders; the first gets two AddInverter calls and
        /// the second gets one. An empty inverter list returns an empty list.
        /// </summary>
        public static List<XC4EthSourceBuilder> CreateEthSourceBuilder(WizardData wizardData, EthModuleParamHandler ethModuleParams)
        {
            // Two maps keyed by concrete builder type: the first holds the inverter settings per
            // type, and the second holds the single builder instance kept for that type.
            Dictionary<System.Type, List<EthInverterParam>> ethInverterDict = new Dictionary<System.Type, List<EthInverterParam>>();
            Dictionary<System.Type, XC4EthSourceBuilder> ethSourceDict = new Dictionary<System.Type, XC4EthSourceBuilder>();
            foreach (EthInverterParam invParam in wizardData.EthInverterList)
            {
                // A builder is created for every inverter just to learn its type. An inverter with
                // no matching builder throws here, which aborts the whole list before any
                // AddInverter call.
                XC4EthSourceBuilder ethSource = CreateEthSourceBuilder(invParam.Inverter, invParam.SolarProtocol, wizardData, ethModuleParams);
                if (ethInverterDict.ContainsKey(ethSource.GetType()))
                    ethInverterDict[ethSource.GetType()].Add(invParam);
                else ethInverterDict.Add(ethSource.GetType(), new List<EthInverterParam>(new EthInverterParam[] { invParam }));
                // Only the first instance of each type is stored. Later instances of a type
                // already seen are dropped and never receive an inverter.
                if (!ethSourceDict.ContainsKey(ethSource.GetType()))
                    ethSourceDict.Add(ethSource.GetType(), ethSource);
            }
            // AddInverter runs only after all inverters are grouped. Each builder therefore
            // receives its inverters in the order they appear in EthInverterList.
            foreach (KeyValuePair<System.Type, List<EthInverterParam>> pair in ethInverterDict)
            {
                XC4EthSourceBuilder ethSource = ethSourceDict[pair.Key];
                foreach (EthInverterParam invParam in pair.Value)
                    ethSource.AddInverter(invParam);
            }
            // The result holds one builder per distinct type, each already loaded with all of its
            // inverters.
            return ethSourceDict.Values.ToList();
        }
    }
}
