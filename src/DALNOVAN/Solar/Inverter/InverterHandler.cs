/*
 * Builds, once per process, the catalogue of every supported inverter or data-logger type and
 * exposes each as a named static field. The static constructor creates each entry and passes it
 * the shared InverterList, which is the list GetInverter later scans. GetInverter filters that
 * list by communication interface, so callers can offer only the devices reachable over a chosen
 * port.
 */
using System.Collections.Generic;

namespace DALNOVAN.Solar.Inverter
{
    static class InverterHandler
    {
        /// <summary>
        /// Each field below holds the single shared instance of its entry type. The fields are
        /// readonly and are assigned only in the static constructor, so every caller sees the same
        /// objects.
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
        public static readonly MeteoControlBlueLogInv MeteoControlBlueLogInv;
        public static readonly WebdynSunInv WebdynSunInv;
        public static readonly SmaClusterControllerInv SmaClusterControllerInv;
        public static readonly SmaInverterManagerInv SmaInverterManagerInv;
        public static readonly SmaDataManagerMInv SmaDataManagerMInv;
        public static readonly SmaStpInv SmaStpInv;
        public static readonly HuaweiSmartLoggerInv HuaweiSmartLoggerInv;
        public static readonly PelmetoSerialInv PelmetoSerialInv;
        public static readonly RefuSolInv RefuSolInv;
        public static readonly SolarEdgeInv SolarEdgeInv;
        public static readonly CavazzoniInv CavazzoniInv;
        public static readonly AbbPvsInv AbbPvsInv;
        public static readonly JanitzaUmgInv JanitzaUmgInv;

        /// <summary>
        /// List contains class references to all available inverters
        /// </summary>
        public static readonly List<SolarInverter> InverterList = new List<SolarInverter>();

        /// <summary>
        /// Runs once, before any member of the class is first used. Static field initializers run
        /// before this body, so InverterList already exists when each constructor receives it. If
        /// any constructor here throws, the whole class fails to initialize and every later access
        /// throws as well.
        /// </summary>
        static InverterHandler()
        {
            // Creation order matters here; PelmetoS0EthConvInv must already exist when S0Inv is
            // created, so do not move it.
            PelmetoS0EthConvInv = new PelmetoEthConvInv(InverterList); // must be initialized before S0Inv because of carrier
            S0Inv = new S0Inv(InverterList);
            // Entries from here on are not ordered against each other by any rule shown here. Keep
            // new entries after the two lines above so the stated dependency is kept.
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
            MeteoControlBlueLogInv = new MeteoControlBlueLogInv(InverterList);
            WebdynSunInv = new WebdynSunInv(InverterList);
            HuaweiSmartLoggerInv = new HuaweiSmartLoggerInv(InverterList);
            PelmetoSerialInv = new PelmetoSerialInv(InverterList);
            RefuSolInv = new RefuSolInv(InverterList);
            SolarEdgeInv = new SolarEdgeInv(InverterList);
            CavazzoniInv = new CavazzoniInv(InverterList);
            AbbPvsInv = new AbbPvsInv(InverterList);
            JanitzaUmgInv = new JanitzaUmgInv(InverterList);
		}

        /// <summary>
        /// Builds a new list on every call, in InverterList order, holding the entries whose
        /// HasComInterface answers true for the given interface. An interface no entry offers
        /// yields an empty list, not null. Callers may add to or remove from the result without
        /// changing the catalogue, but the entries in it are the shared instances, so changing
        /// their selections affects every user.
        /// </summary>
        public static List<SolarInverter> GetInverter(SolarDisplayConfigurator.InverterInterfaceType invInterface)
        {
            var ret = new List<SolarInverter>();
			foreach ( var item in InverterList )
			{
				if (item.HasComInterface( invInterface ) )
					ret.Add( item );
			}

			return ret;
		}

        public static SolarInverter GetGenericInverter(SolarDisplayConfigurator.InverterInterfaceType invInterface)
        {
			return null;
        }

   }
}
