using System;
using System.Collections.Generic;
using System.Linq;

using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;


namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Builder for one or more inverters over Pelmeto TCP
    /// v1.0
    /// </summary>
    internal class PelmetoEthV1Source : XC4EthSourceBuilder
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ethModuleParams"></param>
        public PelmetoEthV1Source(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        /// <summary>
        /// Protection against adding inverters with wrong protocol. 
        /// The source is defined for a specific protocol.
        /// </summary>
        ///  <exception cref="System.ArgumentException">Thrown if invParam.SolarProtocol is not type SolarProtocolType.PelmetoEthV1</exception>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The base class stores the inverter before the protocol is checked, so a rejected
            // inverter is already in the list.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.PelmetoEthV1)
                throw new System.ArgumentException("invParam.SolarProtocol");
        }

        public override bool EnableEnergyObserver { get { return false; } }


        /// <summary>
        /// Last used/free DALNOVAN Ethernet source
        /// </summary>
        /// <value>
        /// Result is valide after call to GetParams. 
        /// Returns -1 if GetParams not called or there are no Ethernet inverters configured.
        /// </value>
        public override int LastUsedSource { get; protected set; }


        ///<inheritdoc/>
        public override List<XC4Parameter> GetParams()
        {
            // This is reset first, so when the list is empty it stays at -1.
            LastUsedSource = -1;
            if (MaxInverterCount() < InverterCount())
            {
                throw new System.InvalidOperationException("MaxInverterCount <  InverterCount");
            }

            List<XC4Parameter> paramList = new List<XC4Parameter>();
            XC4Parameter param;
            int invIndex = 0;
            for (int srcIndex = MinSource; srcIndex <= MaxSource; srcIndex++)
            {
                if (invIndex >= _invParamList.Count)
                {
                    break;
                }

                //Version
                param = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Version, srcIndex);
                // Every source used here is set to version 1, and this is added before the
                // inverter parameters of that same source.
                param.Value = "1";
                paramList.Add(param);

                // There is one inverter per source, so with 3 inverters and MinSource 0 the
                // sources used are 0, 1 and 2, and LastUsedSource becomes 2.
                paramList.AddRange(EthInverterToSource(_invParamList[invIndex++], srcIndex));
                LastUsedSource = srcIndex;
            }

            return paramList;
        }


        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new System.ArgumentNullException("invParam");

            if (invParam.SolarProtocol != SolarProtocolType.PelmetoEthV1)
                throw new System.ArgumentException("invParam.SolarProtocol");

            // HTTP is the only network protocol accepted for this source.
            if (invParam.NetProtocol == NetworkProtocolType.HTTP)
                return "pelmetoxml_http";
            else
                throw new System.NotImplementedException("PelmetoEthV1 NetProtocol");
        }
    }
}
