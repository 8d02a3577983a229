/*
 * Builds the Ethernet source parameters for FroniusWeb inverters reached over HTTP. AddInverter
 * refuses other solar protocols. GetParams puts each stored inverter on its own source index using
 * only EthInverterToSource, and EthSourceName supplies the source type string froniusxml_http.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.CmdInterface;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    class FroniusWebEthSource : XC4EthSourceBuilder
    {
        public FroniusWebEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        { }

        public override void AddInverter(EthInverterParam invParam)
        {
            // The solar protocol is checked only after the base call has run.
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.FroniusWeb)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }


        /// <summary>
        ///   Returns true if last used source port is connected to energy observer
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }


        /// <summary>
        /// Set only by GetParams; it is -1 after a call that found no inverters.
        /// </summary>
        public override int LastUsedSource { get; protected set; }


        public override List<XC4Parameter> GetParams()
        {
            LastUsedSource = -1;

            // Fails before any parameter is built when more inverters are stored than
            // MaxInverterCount allows.
            if (MaxInverterCount() < InverterCount())
            {
                throw new InvalidOperationException("MaxInverterCount <  InverterCount");
            }

            List<XC4Parameter> p = new List<XC4Parameter>();

            int inv = 0;
            // Inverters take consecutive source indices in list order. Two inverters with
            // MinSource 0 use sources 0 and 1, leaving LastUsedSource at 1; the loop stops at
            // MaxSource or at the end of the list.
            for (int src = MinSource; src <= MaxSource; src++)
            {
                if (inv >= _invParamList.Count)
                {
                    break;
                }

                p.AddRange(EthInverterToSource(_invParamList[inv++], src));
                LastUsedSource = src;
            }

            return p;
        }


        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }

            if (invParam.SolarProtocol != SolarProtocolType.FroniusWeb)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            // HTTP is the only accepted network protocol.
            if (invParam.NetProtocol == Inverter.NetworkProtocolType.HTTP)
            {
                return "froniusxml_http";
            }

            throw new NotImplementedException("FroniusWeb NetProtocol");
        }
    }
}
