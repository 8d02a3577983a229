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
    /// Builder for a single inverter over MaxComm TCP
    /// </summary>
    internal class MaxCommEthSource : XC4EthSourceBuilder
    {
        /// <summary>
        /// The display acts as the single server, so the only source slot used is always index 0.
        /// </summary>
        private const int SOURCE_INDEX = 0;

        
        /// <summary>
        /// User configurable wizard data
        /// </summary>
        private WizardData _wizardData;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ethModuleParams"></param>
        /// <exception cref="System.ArgumentNullException">Thrown if wizardData is null</exception>
        public MaxCommEthSource(EthModuleParamHandler ethModuleParams, WizardData wizardData)
            : base(ethModuleParams)
        {
            if (wizardData == null)
                throw new System.ArgumentNullException("wizardData");

            _wizardData = wizardData;
            // This is set in the constructor because GetParams never changes it.
            LastUsedSource = SOURCE_INDEX;
        }


        /// <summary>
        /// Protection against adding inverters with wrong protocol. 
        /// The source is defined for a specific protocol.
        /// </summary>
        ///  <exception cref="System.ArgumentException">Thrown if invParam.SolarProtocol is not type SolarProtocolType.MaxComm</exception>
        ///  <exception cref="System.InvalidOperationException">Thrown if an attempt to add more than one Ethernet inverter to the source.</exception>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The protocol is checked before anything is stored, so a rejected inverter never
            // reaches the list.
            if (invParam.SolarProtocol != SolarProtocolType.MaxComm)
                throw new System.ArgumentException("invParam.SolarProtocol");
            // Only the first inverter is accepted; any further call throws.
            if (_invParamList.Count == 0)
                base.AddInverter(invParam);
            else
                throw new System.InvalidOperationException("Protocol for server mode of display, only one inverter supported");
        }

        public override bool EnableEnergyObserver { get { return false; } }


        /// <summary>
        /// Index of the Ethernet source used to define inverters.
        /// </summary>
        /// <value>Always returns SOURCE_INDEX</value>
        public override int LastUsedSource { get; protected set; }


        ///<inheritdoc/>
        /// <remarks>
        /// Always returns 1
        /// </remarks>
        public override int InverterCount()
        {
            // This returns 1 even when no inverter has been added, so the source is always
            // configured.
            return 1; //Always only one host
        }

        ///<inheritdoc/>
        public override List<XC4Parameter> GetParams()
        {
            if (MaxInverterCount() < InverterCount())
            {
                throw new System.InvalidOperationException("MaxInverterCount <  InverterCount");
            }

            List<XC4Parameter> paramList = new List<XC4Parameter>();
            XC4Parameter param;

            //One host, so first source index has to be used.
            //Type
            param = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Type, SOURCE_INDEX);
            // The type is passivetcp_maxcomm: the display waits for data on a port and does not
            // poll a host.
            param.Value = "passivetcp_maxcomm";
            paramList.Add(param);

            //Port number
            param = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.PortNum, SOURCE_INDEX);
            // The port comes from the server settings that the user enters in the wizard.
            param.Value = _wizardData.EthServerParameter.Port.ToString();
            paramList.Add(param);

            //Interval
            param = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Interval, SOURCE_INDEX);
            // The interval is fixed at 5, which the user cannot change.
            param.Value = "5";
            paramList.Add(param);

            return paramList;
        }


        protected override string EthSourceName(EthInverterParam invParam)
        {
            // GetParams never calls EthInverterToSource here, so a source name is never requested;
            // calling this throws.
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Builder for one or more inverters of type SMA RPC
    /// </summary>
    /// <exception cref="System.ArgumentNullException">Thrown if ethModuleParams is null</exception>
    internal class SmaRpcEthSource : XC4EthSourceBuilder
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ethModuleParams"></param>
        public SmaRpcEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        /// <summary>
        /// Protection against adding inverters with wrong protocol. 
        /// The source is defined for a specific protocol.
        /// </summary>
        ///  <exception cref="System.ArgumentException">Thrown if invParam.SolarProtocol is not type SolarProtocolType.SmaRpc</exception>
        public override void AddInverter(EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SmaRpc)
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
            // This is reset first, so when no inverter is configured the result stays at -1.
            LastUsedSource = -1;
            // Each inverter needs its own source, so more inverters than free sources throws
            // before any parameter is built.
            if (MaxInverterCount() < InverterCount())
            {
                throw new System.InvalidOperationException("MaxInverterCount <  InverterCount");
            }

            List<XC4Parameter> paramList = new List<XC4Parameter>();
            int invIndex = 0;
            // Inverters are placed on sources one to one, in order, starting at MinSource.
            for (int srcIndex = MinSource; srcIndex <= MaxSource; srcIndex++)
            {
                if (invIndex >= _invParamList.Count)
                {
                    break;
                }
                paramList.AddRange(EthInverterToSource(_invParamList[invIndex++], srcIndex));
                LastUsedSource = srcIndex;
            }

            return paramList;
        }


        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new System.ArgumentNullException("invParam");

            if (invParam.SolarProtocol != SolarProtocolType.SmaRpc)
                throw new System.InvalidOperationException("Invalid SolarProtocol");
            
            // The network protocol picks the name: UDP gives sma_udp, HTTP gives sma_http, and any
            // other value throws.
            if (invParam.NetProtocol == NetworkProtocolType.UDP)
                return "sma_udp";
            else if (invParam.NetProtocol == NetworkProtocolType.HTTP)
                return "sma_http";
            else
                throw new System.NotImplementedException("SmaRpc NetProtocol");
        }
    }
}
