/*
 * Builds the set commands for the gateway's three scaling factors from the display's first three
 * variables. Generate clears CmdList and asks GatewayParams for one Factor parameter for each
 * index 0 to 2. It converts them to set command strings through XC4ParamConverter with
 * XC4EthCmdList.cmdSet and wraps those strings as ComSourceItem entries. The display layout is a
 * precondition: index 0 must be Power, index 1 EnergyDay and index 2 EnergyTotal.
 */
using System;
using System.Collections.Generic;

using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.Calc;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    #region XC4EthGtySettings

    class XC4EthGtySettings : IXC4SettingsGenerator
    {
        #region member variables

        WizardData _wizardData;
        EthModuleParamHandler _ethModuleParams;
        /// <summary>
        /// Taken from the wizard data once in the constructor, so if WizardData.DisplayType is
        /// later replaced, GatewayParams does not see the new value.
        /// </summary>
        DisplayTypeEx _display;
        List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        #endregion

        #region construction

        public XC4EthGtySettings(WizardData wizardData, EthModuleParamHandler ethModuleParams)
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
            _display = _wizardData.DisplayType;
        }

        #endregion
        #region properties

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        #endregion
        #region interface IXC4DisplaySettings

        public void Generate()
        {
            // Cleared before building, so each call replaces the previous commands; if
            // GatewayParams throws, CmdList stays empty.
            _cmdList.Clear();

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(GatewayParams().ToArray(), cmdList, XC4EthCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        #endregion
        #region private Methods

        List<XC4Parameter> GatewayParams()
        {
            List<XC4Parameter> result = new List<XC4Parameter>();

            //EthModuleParamHandler.GatewayParams.Factor
            int factor;
            // The index selects both the display variable and the gateway Factor parameter slot,
            // so variable n always feeds factor n.
            int index = 0;
            DisplayVariable variable0 = _display.GetVariable(index);
            if (variable0.VarType != MeasuredVariableType.Power)
            {
                // The message names the expected variable type; the same check guards indexes 1
                // and 2.
                throw new System.ArgumentException("Power");
            }

            // The power factor is the unit-to-kW factor multiplied by the kW-to-W factor; the int
            // cast truncates toward zero, so a product of 999.9 would be sent as 999.
            factor = (int)(GeneralCalculator.PowerTokWFactor((UnitPower)variable0.Unit) * GeneralCalculator.PowerkWToPowerUnitFactor(UnitPower.W));
            XC4Parameter powerParam = _ethModuleParams.GetGatewayParam(EthModuleParamHandler.GatewayParams.Factor, index);
            powerParam.Value = factor.ToString();
            result.Add(powerParam);

            index++;
            DisplayVariable variable1 = _display.GetVariable(index);
            if (variable1.VarType != MeasuredVariableType.EnergyDay)
            {
                throw new System.ArgumentException("EnergyDay");
            }

            // Energy factors are converted to kWh only and truncated the same way, so a factor
            // below 1 becomes 0.
            factor = (int)GeneralCalculator.EnergyTokWhFactor((UnitEnergy)variable1.Unit);
            XC4Parameter energyDayparam = _ethModuleParams.GetGatewayParam(EthModuleParamHandler.GatewayParams.Factor, index);
            energyDayparam.Value = factor.ToString();
            result.Add(energyDayparam);

            index++;
            DisplayVariable variable2 = _display.GetVariable(index);
            if (variable2.VarType != MeasuredVariableType.EnergyTotal)
            {
                throw new System.ArgumentException("EnergyTotal");
            }

            factor = (int)GeneralCalculator.EnergyTokWhFactor((UnitEnergy)variable2.Unit);
            XC4Parameter energyTotalparam = _ethModuleParams.GetGatewayParam(EthModuleParamHandler.GatewayParams.Factor, index);
            energyTotalparam.Value = factor.ToString();
            result.Add(energyTotalparam);

            // Parameters come back in index order: power, then daily energy, then total energy.
            return result;
        }

        #endregion
    }// XC4EthGtySettings

    #endregion

} // namespace
