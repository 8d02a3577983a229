/*
 * Produces the set commands for the Ethernet module's network setup from
 * WizardData.NetworkParameter. Generate clears CmdList and gets the parameter list from
 * NetworkParams. It turns that list into set command strings with XC4ParamConverter and
 * XC4EthCmdList.cmdSet and wraps them as ComSourceItem entries. The DHCP flag decides how many
 * parameters are written.
 */
using System;
using System.Collections.Generic;

using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    #region XC4EthNetSettings

    class XC4EthNetSettings : IXC4SettingsGenerator
    {
        #region member variables

        WizardData _wizardData;
        EthModuleParamHandler _ethModuleParams;
        List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        #endregion

        #region construction

        public XC4EthNetSettings(WizardData wizardData, EthModuleParamHandler ethModuleParams)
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
            // Clearing first makes repeated calls replace the earlier commands rather than append
            // to them.
            _cmdList.Clear();

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(NetworkParams().ToArray(), cmdList, XC4EthCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        #endregion
        #region private Methods

        List<XC4Parameter> NetworkParams()
        {
            List<XC4Parameter> netList = new List<XC4Parameter>();

            //EthModuleParamHandler.SystemParams.Dhcp
            XC4Parameter dhcpParam = _ethModuleParams.GetSystemParams(EthModuleParamHandler.SystemParams.Dhcp);
            // Written as the literal strings true or false.
            dhcpParam.Value = _wizardData.NetworkParameter.Dhcp ? "true" : "false";
            netList.Add(dhcpParam);

            //EthModuleParamHandler.SystemParams.Dns1
            XC4Parameter dnsParam = _ethModuleParams.GetSystemParams(EthModuleParamHandler.SystemParams.Dns1);
            // DNS is sent in both modes, even when DHCP is on.
            dnsParam.Value = _wizardData.NetworkParameter.Dns;
            netList.Add(dnsParam);

            // IP address, subnet mask and gateway are only sent with DHCP off, so with DHCP on the
            // list holds only the Dhcp and Dns1 entries.
            if (!_wizardData.NetworkParameter.Dhcp)
            {
                //EthModuleParamHandler.SystemParams.IpAdr
                XC4Parameter ipAdrParam = _ethModuleParams.GetSystemParams(EthModuleParamHandler.SystemParams.IpAdr);
                ipAdrParam.Value = _wizardData.NetworkParameter.IpAdr;
                netList.Add(ipAdrParam);

                //EthModuleParamHandler.SystemParams.Subnet
                XC4Parameter subnetParam = _ethModuleParams.GetSystemParams(EthModuleParamHandler.SystemParams.Subnet);
                subnetParam.Value = _wizardData.NetworkParameter.SubnetMask;
                netList.Add(subnetParam);

                //EthModuleParamHandler.SystemParams.Gateway
                XC4Parameter gatewayParam = _ethModuleParams.GetSystemParams(EthModuleParamHandler.SystemParams.Gateway);
                gatewayParam.Value = _wizardData.NetworkParameter.Gateway;
                netList.Add(gatewayParam);
            }

            // The order is Dhcp, Dns1, then IpAdr, Subnet and Gateway when they are present.
            return netList;
        }

        #endregion
    }// XC4EthNetSettings

    #endregion

} // namespace
