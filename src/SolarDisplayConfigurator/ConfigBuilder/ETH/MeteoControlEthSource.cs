/*
 * Builds Ethernet source parameters for PelmetoMeteoControl inverters reached over HTTP. Inverters
 * are added through AddInverter. GetParams then assigns them to consecutive source indices and
 * emits only the generic parameters from EthInverterToSource, and EthSourceName provides the
 * source type string xml_solar for each.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.CmdInterface;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    class MeteoControlEthSource : XC4EthSourceBuilder
    {
        public MeteoControlEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        { }

        /// <summary>
        /// Only PelmetoMeteoControl is accepted; the base class is called first, so a rejected
        /// item may already be in the list.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.PelmetoMeteoControl)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }


        public override List<XC4Parameter> GetParams()
        {
            // Reset so that -1 remains when there is nothing to place.
            LastUsedSource = -1;

            // Throws before building anything if more inverters are stored than MaxInverterCount
            // permits.
            if (MaxInverterCount() < InverterCount())
            {
                throw new InvalidOperationException("MaxInverterCount <  InverterCount");
            }

            List<XC4Parameter> p = new List<XC4Parameter>();

            int inv = 0;
            // One inverter per source index, in list order. With two inverters and MinSource 2
            // they use sources 2 and 3, and LastUsedSource ends at 3.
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


        /// <summary>
        ///   Returns true if last used source port is connected to energy observer
        /// </summary>
        public override bool EnableEnergyObserver
        {
            // Always false for this source.
            get { return false; }
        }


        /// <summary>
        /// Written only by GetParams, which sets it to the highest source index it filled.
        /// </summary>
        public override int LastUsedSource { get; protected set; }


        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }

            if (invParam.SolarProtocol != SolarProtocolType.PelmetoMeteoControl)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            // HTTP is the only accepted network protocol; others reach the
            // NotImplementedException.
            if (invParam.NetProtocol == Inverter.NetworkProtocolType.HTTP)
            {
                return "xml_solar";
            }

            throw new NotImplementedException("MeteoControl NetProtocol");
        }
    }
}
