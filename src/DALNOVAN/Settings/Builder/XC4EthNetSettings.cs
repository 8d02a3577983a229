/*
 * Produces the Ethernet module's network commands from WizardData.NetworkParameter. NetworkParams
 * collects the DHCP and DNS parameters and, when DHCP is off, the static address settings.
 * Generate converts them to Ethernet set commands wrapped as communication items.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;

namespace DALNOVAN.Settings.Builder
{
    /// <summary>
    /// Ethernet communication module settings.
    /// </summary>
    internal class XC4EthNetSettings : IXC4SettingsGenerator
    {
        #region member
        private SolarDisplayConfigurator.WizardData _wizardData;
        private EthModuleParamHandler _ethModuleParams;
        private List<DALNOVAN.IO.ComSourceItem> _cmdList = new List<DALNOVAN.IO.ComSourceItem>();
        #endregion //member

        #region constructor

        public XC4EthNetSettings(SolarDisplayConfigurator.WizardData wizardData, 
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
            // Cleared first so that repeated calls replace items rather than append them.
            _cmdList.Clear();

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(this.NetworkParams().ToArray(), cmdList, XC4EthCmdList.cmdSet);
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
        #endregion //methods

        #region private Methods

        /// <summary>
        /// The returned order is DHCP, DNS, then IP address, subnet and gateway; this is the order
        /// handed to the converter.
        /// </summary>
        private List<XC4Parameter> NetworkParams()
        {
            List<XC4Parameter> retVal = new List<XC4Parameter>();
            XC4Parameter par;

            // Each parameter object comes from EthModuleParamHandler; only its Value is filled in
            // here.
            par = this._ethModuleParams.GetSystemParams(EthModuleParamHandler.SystemParams.Dhcp);
            // The flag is sent as the literal text true or false.
            par.Value = this._wizardData.NetworkParameter.Dhcp ? "true" : "false";
            retVal.Add(par);

            par = this._ethModuleParams.GetSystemParams(EthModuleParamHandler.SystemParams.Dns1);
            // DNS is sent in both DHCP and static mode, as the string stands in the wizard data.
            par.Value = this._wizardData.NetworkParameter.Dns;
            retVal.Add(par);

            // IP address, subnet mask and gateway are sent only with DHCP off; with DHCP on, the
            // list holds just the two parameters.
            if (!this._wizardData.NetworkParameter.Dhcp)
            {
                par = this._ethModuleParams.GetSystemParams(EthModuleParamHandler.SystemParams.IpAdr);
                par.Value = this._wizardData.NetworkParameter.IpAdr;
                retVal.Add(par);

                par = this._ethModuleParams.GetSystemParams(EthModuleParamHandler.SystemParams.Subnet);
                par.Value = this._wizardData.NetworkParameter.SubnetMask;
                retVal.Add(par);

                par = this._ethModuleParams.GetSystemParams(EthModuleParamHandler.SystemParams.Gateway);
                par.Value = this._wizardData.NetworkParameter.Gateway;
                retVal.Add(par);
            }

            return retVal;
        }
        #endregion //private Methods
    }
}
