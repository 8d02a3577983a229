/*
 * Keeps one shared instance of every supported inverter model plus a registry list of them, built
 * once when the class is first used. The static constructor creates each model with InverterList
 * as argument. SolarInverter's constructor appends to the list it receives, which fills the
 * registry in construction order. GetInverter filters that registry by communication interface and
 * returns the models offering it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolarDisplayConfigurator.Inverter
{
    static class InverterHandler
    {
        /// <summary>
        /// The typed fields let callers reach a model's own members, such as baud rates or network
        /// ports, without casting entries of InverterList.
        /// </summary>
        public static readonly S0Inv S0Inv;
        public static readonly FroniusDisplayInv FroniusDisplayInv;
        public static readonly DiehlAkoInv DiehlAkoInv;
        public static readonly SunnyBoyCtrlInv SunnyBoyInv;
        public static readonly SunnyBoyCtrlPlusInv SunnyBoyPlusInv;
        public static readonly SunnyWebBoxInv WebBoxInv;
        public static readonly SolarlogInv SolarLogInv;
        public static readonly FenriMexInv FenriMexInv;
        public static readonly PelmetoEthConvInv PelmetoS0EthConvInv;
        public static readonly FroniusDataloggerWebInv FroniusDataloggerWebInv;
        public static readonly FroniusDataManagerInv FroniusDataManagerInv;
        public static readonly SiemensSinvertPVMInv SiemensSinvertPvmInv;
        public static readonly EdfCsvInv EdfCsvInv;
        public static readonly SolarMaxInv SolarMaxInv;
        public static readonly MeteoControlWebLogSeriesInv MeteoControlWebLogSeriesInv;
        public static readonly WebdynSunInv WebdynSunInv;
        public static readonly SmaClusterControllerInv SmaClusterControllerInv;
        public static readonly SmaInverterManagerInv SmaInverterManagerInv;
        public static readonly SmaDataManagerMInv SmaDataManagerMInv;
        public static readonly SmaStpInv SmaStpInv;
        public static readonly HuaweiSmartLoggerInv HuaweiSmartLoggerInv;
        public static readonly PelmetoSerialInv PelmetoSerialInv;
        public static readonly RefuSolInv RefuSolInv;
        public static readonly SolarEdgeInv SolarEdgeInv;
        public static readonly PlexlogInv PlexlogInv;
        public static readonly CavazzoniInv CavazzoniInv;
        public static readonly AbbPvsInv AbbPvsInv;
        public static readonly JanitzaUmgInv JanitzaUmgInv;
        public static readonly SolarLogModbusInv SolarLogModbusInv;
        public static readonly SmartOneVertexInv SmartOneVertexInv;
        public static readonly ElumEPowerLogDLInv ElumEPowerLogDLInv;
        public static readonly FroniusTauroInv FroniusTauroInv;
        public static readonly UnipoinInv UnipoinInv;
        public static readonly KostalPikoIqInv KostalPikoIqInv;
        public static readonly KostalPikoCiInv KostalPikoCiInv;
        public static readonly FerroampInv FerroampInv;
        public static readonly SmaStpXInv SmaStpXInv;
        public static readonly SentronPacInv SentronPacInv;
        public static readonly SungrowLoggerInv SungrowLoggerInv;
        public static readonly PelmetoModbusTcpInv PelmetoModbusTcpInv;
        public static readonly PelmetoConfigurableModbusTcpInv PelmetoConfigurableModbusTcpInv;
        public static readonly SungrowSHxRTModbusTcpInv SungrowSHxRTModbusTcpInv;
        public static readonly PelmetoEthSimulatorInv PelmetoEthSimulatorInv;

        /// <summary>
        /// The field initializer runs before the static constructor body, so the list already
        /// exists when the first model receives it. Being readonly only fixes the reference; the
        /// list itself can still be changed.
        /// </summary>
        public static readonly List<SolarInverter> InverterList = new List<SolarInverter>();

        /// <summary>
        /// Construction order, not the field order above, sets the order of entries appended to
        /// InverterList and so of GetInverter's results. For example, PelmetoS0EthConvInv is
        /// created first although it is declared ninth.
        /// </summary>
        static InverterHandler()
        {
            PelmetoS0EthConvInv = new PelmetoEthConvInv(InverterList);
            S0Inv = new S0Inv(InverterList);
            FroniusDisplayInv = new FroniusDisplayInv(InverterList);
            DiehlAkoInv = new DiehlAkoInv(InverterList);
            SunnyBoyInv = new SunnyBoyCtrlInv(InverterList);
            SunnyBoyPlusInv = new SunnyBoyCtrlPlusInv(InverterList);
            WebBoxInv = new SunnyWebBoxInv(InverterList);
            SmaClusterControllerInv = new SmaClusterControllerInv(InverterList);
            SmaInverterManagerInv = new SmaInverterManagerInv(InverterList); 
			SmaDataManagerMInv = new SmaDataManagerMInv(InverterList);
            SmaStpInv = new SmaStpInv(InverterList);
            SolarLogInv = new SolarlogInv(InverterList);
            FenriMexInv = new FenriMexInv(InverterList);
            FroniusDataloggerWebInv = new FroniusDataloggerWebInv(InverterList);
            FroniusDataManagerInv = new FroniusDataManagerInv(InverterList);
            SiemensSinvertPvmInv = new SiemensSinvertPVMInv(InverterList);
            EdfCsvInv = new EdfCsvInv(InverterList);
            SolarMaxInv = new SolarMaxInv(InverterList);
            MeteoControlWebLogSeriesInv = new MeteoControlWebLogSeriesInv(InverterList);
            WebdynSunInv = new WebdynSunInv(InverterList);
            HuaweiSmartLoggerInv = new HuaweiSmartLoggerInv(InverterList);
            PelmetoSerialInv = new PelmetoSerialInv(InverterList);
            RefuSolInv = new RefuSolInv(InverterList);
            SolarEdgeInv = new SolarEdgeInv(InverterList);
            PlexlogInv = new PlexlogInv(InverterList);
            CavazzoniInv = new CavazzoniInv(InverterList);
            AbbPvsInv = new AbbPvsInv(InverterList);
            JanitzaUmgInv = new JanitzaUmgInv(InverterList);
            SolarLogModbusInv = new SolarLogModbusInv(InverterList);
            SmartOneVertexInv = new SmartOneVertexInv(InverterList);
            ElumEPowerLogDLInv = new ElumEPowerLogDLInv(InverterList);
            FroniusTauroInv = new FroniusTauroInv(InverterList);
            UnipoinInv = new UnipoinInv(InverterList);
            KostalPikoIqInv = new KostalPikoIqInv(InverterList);
            KostalPikoCiInv = new KostalPikoCiInv(InverterList);
            FerroampInv = new FerroampInv(InverterList);
            SmaStpXInv = new SmaStpXInv(InverterList);
            SentronPacInv = new SentronPacInv(InverterList);
            SungrowLoggerInv = new SungrowLoggerInv(InverterList);
            PelmetoModbusTcpInv = new PelmetoModbusTcpInv(InverterList);
            PelmetoConfigurableModbusTcpInv = new PelmetoConfigurableModbusTcpInv(InverterList);
            SungrowSHxRTModbusTcpInv = new SungrowSHxRTModbusTcpInv(InverterList);
            PelmetoEthSimulatorInv = new PelmetoEthSimulatorInv(InverterList);
        }

	/// <summary>
	/// Returns a new list on each call, keeping registry order, with every model whose
	/// HasComInterface accepts the interface. No match gives an empty list, not null. The entries
	/// are the shared instances, so changing a selection on one is seen by every other user of that
	/// model.
	/// </summary>
	public static List<SolarInverter> GetInverter(InverterInterfaceType invInterface)
        {
            List<SolarInverter> retVal = new List<SolarInverter>();
            foreach (SolarInverter inv in InverterList)
            {
                if (inv.HasComInterface(invInterface)) retVal.Add(inv);
            }
            return retVal;
        }

        public static SolarInverter GetGenericInverter(InverterInterfaceType invInterface)
        {
            return null;
        }
    }
}
