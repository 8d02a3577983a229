/*
 * Builds the CPU command list for gateway mode. Generate first switches off every calculation
 * arithmetic and fix module. It then configures the inverter input by the wizard's interface type:
 * S0 gets the S0 generator plus either the simulation or its disabling, while RS232 and RS485
 * disable the S0 channels and EOD and hand the protocol part to a fixed-position or Modbus
 * generator. The reflection setting is appended last. The constructor also installs the
 * user-parameter handler as XC4UserParamBuilder's static UserParams, which every user of that
 * class shares.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.Solar.Protocol;
using DALNOVAN.Settings.Calc;
using DALNOVAN.IO;

namespace DALNOVAN.Settings.Builder
{
    /// <summary>
    /// DALNOVAN settings for gateway mode.
    /// </summary>
    internal class XC4CpuSettingsGateway : IXC4SettingsGenerator
    {
        #region member

        /// <summary>
        /// Passed unchanged to ReflectionSettings. The doubled backslashes keep a literal
        /// backslash-r-backslash-n in the string rather than control characters.
        /// </summary>
        private const string REFLECTION = "#RS1#PWR$O0;EDY$O1;ETO$O2\\r\\n";
        SolarDisplayConfigurator.WizardData _wizardData;
        XC4UserParamHandler _userParams;
        List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        #endregion //member

        #region constructor
        public XC4CpuSettingsGateway(SolarDisplayConfigurator.WizardData wizardData, XC4UserParamHandler userParams)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
            if (userParams == null)
            {
                throw new ArgumentNullException("userParams");
            }
            _wizardData = wizardData;
            _userParams = userParams;
            // This runs in the constructor, so the static handler is replaced as soon as the
            // object exists. XC4CpuSettingsGenerator creates this object while filling its
            // generator list, before running any generator.
            XC4UserParamBuilder.UserParams = _userParams;
        }
        #endregion //constructor

        #region properties
        public List<ComSourceItem> CmdList
        {
            get
            {
                return _cmdList;
            }
        }
        #endregion //properties

        #region methods
        //inherited
        public void Generate()
        {
            // Clearing first lets Generate run repeatedly without duplicating items; the CmdList
            // instance stays the same.
            _cmdList.Clear();

            List<string> cmdList = new List<string>();
            // Starting at index 0 disables every arithmetic and fix module before any
            // inverter-specific commands are appended.
            cmdList.AddRange(XC4CpuModuleDisabler.DisableCalcArithmeticModule(0));
            cmdList.AddRange(XC4CpuModuleDisabler.DisableCalcFixModule(0));
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));

            if (_wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.S0)
            {
                S0InverterSettings();
            }
            else if (_wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS232 ||
                     _wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS485)
            {
                SerialInverterSettings();
            }
            else
            {
                // Any other interface type throws, with the module-disabling items already in
                // _cmdList.
                throw new NotSupportedException("InverterInterface");
            }

            // Runs only after the inverter branch returned, so the reflection item ends the list.
            SetReflection();
        }
        #endregion //methods

        #region private Methods

        #region SetReflection

        private void SetReflection()
        {
            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilder.ReflectionSettings(true,
                3, REFLECTION, 1000).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
        #endregion //SetReflection

        #region S0InverterSettings

        private void S0InverterSettings()
        {
            // S0 mode requires S0Parameter; without it the call throws before any S0 item is
            // added.
            if (_wizardData.S0Parameter == null)
            {
                throw new InvalidOperationException("_wizardData.S0Parameter");
            }

            XC4S0SettingsEx s0Settings = new XC4S0SettingsEx
                    (this._wizardData, this._userParams);
            s0Settings.Generate();
            this._cmdList.AddRange(s0Settings.CmdList);

            // Either branch emits S0 simulation commands: a configuration when simulation is
            // enabled, otherwise the disabling parameters from XC4CpuModuleDisabler.
            if (_wizardData.S0Parameter.EnableSimulation)
            {
                XC4S0SimSettings sim = new XC4S0SimSettings(this._wizardData, this._userParams);
                sim.Generate();
                this._cmdList.AddRange(sim.CmdList);
            }
            else
            {
                this._cmdList.AddRange(ComSourceItemBuilder.ItemList(XC4CpuModuleDisabler.DisableS0Sim()));
            }
        }
        #endregion //S0InverterSettings

        #region SerialInverterSettings

        private void SerialInverterSettings()
        {
            List<string> cmdList = new List<string>();
            // For serial interfaces, all S0 channels from index 0 and the EOD module are disabled
            // first, in one batch of items.
            cmdList.AddRange(XC4CpuModuleDisabler.DisableS0(0));
            cmdList.AddRange(XC4CpuModuleDisabler.DisableEOD());
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));

            ISolarProt solarProt = SolarProtocolHandler.Protocol(_wizardData.Inverter.SelectedSolarProtocol);
            // The fixed-position check comes first, so a protocol implementing both interfaces
            // takes the fixed-position path. A protocol implementing neither throws after the
            // disabling items were added.
            if (solarProt is ISolarProtFixedPos)
            {
                SolarProtFixedPosSettings(solarProt as ISolarProtFixedPos);
            }
            else if (solarProt is ISolarProtModbus)
            {
                SolarProtModbusSettings(solarProt as ISolarProtModbus);
            }
            else
            {
                throw new NotImplementedException("solarProt");
            }
        }


        #endregion //SerialInverterSettings

        #region SolarProtFixedPosSettings

        private void SolarProtFixedPosSettings(ISolarProtFixedPos solarProt)
        {
            if (solarProt == null)
            {
                throw new ArgumentNullException("solarProt");
            }

            DALNOVAN.Settings.Calc.SolarProtFixedPos set =
                new DALNOVAN.Settings.Calc.SolarProtFixedPos(solarProt, _wizardData, _userParams);
            set.Generate();
            this._cmdList.AddRange(set.CmdList);
        }
        #endregion //SolarProtFixedPosSettings

        #region SolarProtModbusSettings

        private void SolarProtModbusSettings(ISolarProtModbus solarProt)
        {
            if (solarProt == null)
            {
                throw new ArgumentNullException("solarProt");
            }

            DALNOVAN.Settings.Calc.SolarProtModbus set =
                new DALNOVAN.Settings.Calc.SolarProtModbus(solarProt, _wizardData, _userParams);
            set.Generate();
            this._cmdList.AddRange(set.CmdList);
        }
        #endregion //SolarProtModbusSettings

        #endregion //private Methods

        #region static Methods

        #region CreateDisplay

        /// <summary>
        /// Assigns a three-variable display to wizardData: power in W at index 0, daily energy in
        /// kWh at 1 and total energy in kWh at 2. Any variable that fails its DisplaySizeChecker
        /// digit check is switched to the next larger unit and checked again. The method returns
        /// false if a variable still fails; for example, power failing in W but passing in kW, with
        /// both energies passing in kWh, gives true. XC4EthGtySettings relies on this index order.
        /// </summary>
        public static bool CreateDisplay(SolarDisplayConfigurator.WizardData wizardData)
        {
            SolarDisplayConfigurator.DisplayTypeEx display = new SolarDisplayConfigurator.DisplayTypeEx(3, SolarDisplayConfigurator.XCDispType.DALNOVAN_User);

            wizardData.DisplayType = display;
            display.AddMeasuredVariable(Measurement.MeasuredVariableType.Power, Measurement.UnitPower.W, 8, -1, 0);
            display.AddMeasuredVariable(Measurement.MeasuredVariableType.EnergyDay, Measurement.UnitEnergy.kWh, 8, -1, 1);
            display.AddMeasuredVariable(Measurement.MeasuredVariableType.EnergyTotal, Measurement.UnitEnergy.kWh, 8, -1, 2);
            bool retVal = true;

            //check for power digits
            if (!SolarDisplayConfigurator.DisplaySizeChecker.PowerDigits(wizardData, false))
            {
                display.SetUnit(Measurement.MeasuredVariableType.Power, Measurement.UnitPower.kW);
                // The && keeps an earlier false; a passing recheck cannot reset retVal to true.
                retVal = SolarDisplayConfigurator.DisplaySizeChecker.PowerDigits(wizardData, false) && retVal;
            }

            //check for energy tot
            if (!SolarDisplayConfigurator.DisplaySizeChecker.EnergyTotDigits(wizardData, false))
            {
                display.SetUnit(Measurement.MeasuredVariableType.EnergyTotal, Measurement.UnitEnergy.MWh);
                retVal = SolarDisplayConfigurator.DisplaySizeChecker.EnergyTotDigits(wizardData, false) && retVal;
            }

            //check for energy day
            if (!SolarDisplayConfigurator.DisplaySizeChecker.EnergyDayDigits(wizardData, false))
            {
                display.SetUnit(Measurement.MeasuredVariableType.EnergyDay, Measurement.UnitEnergy.MWh);
                retVal = SolarDisplayConfigurator.DisplaySizeChecker.EnergyDayDigits(wizardData, false) && retVal;
            }

            return retVal;
        }
        #endregion //CreateDisplay

        #endregion //static Methods
    }
}
