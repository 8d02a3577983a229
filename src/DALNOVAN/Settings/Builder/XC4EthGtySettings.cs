/*
 * Produces the Ethernet module's gateway commands: one Factor parameter for each of the three
 * display variables, converted to Ethernet set commands. The display is taken from
 * WizardData.DisplayType at construction. It must list power, daily energy and total energy at
 * indices 0, 1 and 2, which is the order XC4CpuSettingsGateway.CreateDisplay builds.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.Measurement;

namespace DALNOVAN.Settings.Builder
{
    internal class XC4EthGtySettings : IXC4SettingsGenerator
    {
        #region member
        private SolarDisplayConfigurator.WizardData _wizardData;
        private EthModuleParamHandler _ethModuleParams;
        private SolarDisplayConfigurator.DisplayTypeEx _display;
        private List<DALNOVAN.IO.ComSourceItem> _cmdList = new List<DALNOVAN.IO.ComSourceItem>();
        #endregion //member

        #region constructor

        public XC4EthGtySettings(SolarDisplayConfigurator.WizardData wizardData,
           EthModuleParamHandler ethModuleParams)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
            if (ethModuleParams == null)
            {
                throw new ArgumentNullException("ethModuleParams");
            }
            _wizardData = wizardData;
            _ethModuleParams = ethModuleParams;
            // Captured once, so a DisplayType assigned to the wizard after construction is not
            // seen by Generate.
            _display = _wizardData.DisplayType;
        }
        #endregion //constructor

        #region properties
        public List<DALNOVAN.IO.ComSourceItem> CmdList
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
            _cmdList.Clear();

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(this.GatewayParams().ToArray(), cmdList, XC4EthCmdList.cmdSet);
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));

        }
        #endregion //methods

        #region private Methods
        private List<XC4Parameter> GatewayParams()
        {
            List<XC4Parameter> parList = new List<XC4Parameter>();
            int factor;
            XC4Parameter par;
            int index = 0;

            //Power
            var varPower = this._display.GetVariable(index);
            // A variable of another type at this index throws ArgumentException, so a display in a
            // different order produces no commands.
            if (varPower.VarType != MeasuredVariableType.Power)
            {
                throw new ArgumentException("Power");
            }

            // Combines the conversion from the display's power unit to kW with the conversion from
            // kW to W. The int cast drops any fractional part, so a product of 0.5 would be sent
            // as 0.
            factor = (int)(DALNOVAN.Settings.Calc.GeneralCalculator.PowerTokWFactor((UnitPower)varPower.Unit) *
                DALNOVAN.Settings.Calc.GeneralCalculator.PowerkWToPowerUnitFactor(UnitPower.W));
            // The Factor parameter with the same index as the variable receives the factor as a
            // decimal string.
            par = this._ethModuleParams.GetGatewayParam(EthModuleParamHandler.GatewayParams.Factor, index);
            par.Value = factor.ToString();
            parList.Add(par);
            index++;

            //EnergyDay
            var varEnergyDay = this._display.GetVariable(index);
            if (varEnergyDay.VarType != MeasuredVariableType.EnergyDay)
            {
                throw new ArgumentException("EnergyDay");
            }

            // Energy factors use only the conversion to kWh, without the second step applied to
            // power.
            factor = (int)(DALNOVAN.Settings.Calc.GeneralCalculator.EnergyTokWhFactor((UnitEnergy)varEnergyDay.Unit));
            par = this._ethModuleParams.GetGatewayParam(EthModuleParamHandler.GatewayParams.Factor, index);
            par.Value = factor.ToString();
            parList.Add(par);
            index++;


            //EnergyTot
            var varEnergyTot = this._display.GetVariable(index);
            if (varEnergyTot.VarType != MeasuredVariableType.EnergyTotal)
            {
                throw new ArgumentException("EnergyTotal");
            }

            factor = (int)(DALNOVAN.Settings.Calc.GeneralCalculator.EnergyTokWhFactor((UnitEnergy)varEnergyTot.Unit));
            par = this._ethModuleParams.GetGatewayParam(EthModuleParamHandler.GatewayParams.Factor, index);
            par.Value = factor.ToString();
            parList.Add(par);

            return parList;
        }
        #endregion //private Methods
    }
}
