using System;
using System.Collections.Generic;

using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;


namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Builder for one or more inverters of type Siemens USS
    /// </summary>
    internal class SiemensUssEthSource : XC4EthSourceBuilder
    {
        /// <summary>
        /// User configurable wizard data
        /// </summary>
        private WizardData _wizardData;

        /// <summary>
        /// Host list supportd by SiemensUss
        /// </summary>
        private readonly int _hostListMaxCount = EthModuleParamHandler.EthHostListMaxHosts;

        /// <summary>
        /// List with inverters to use host list.
        /// </summary>
        private List<EthInverterParam> _invParamExtSensorList = new List<EthInverterParam>();

        /// <summary>
        /// Index of the Ethernet source used to define inverters.
        /// </summary>
        private int _lastUsedSource = -1;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ethModuleParams"></param>
        public SiemensUssEthSource(EthModuleParamHandler ethModuleParams, WizardData wizardData)
            : base(ethModuleParams)
        {
            if (wizardData == null)
                throw new System.ArgumentNullException("wizardData");

            _wizardData = wizardData;
        }


        /// <summary>
        /// Protection against adding inverters with wrong protocol. 
        /// The source is defined for a specific protocol.
        /// </summary>
        ///  <exception cref="System.ArgumentException">Thrown if invParam.SolarProtocol is not type SolarProtocolType.SiemensUss</exception>
        public override void AddInverter(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new System.ArgumentNullException("invParam");

            if (invParam.SolarProtocol != SolarProtocolType.SiemensUss)
                throw new System.ArgumentException("invParam.SolarProtocol");

            // Inverters with an external sensor are kept in a separate list and are given a source
            // of their own in GetParams.
            if (invParam.ExtSensor == false)
                _invParamList.Add(invParam);
            else
                _invParamExtSensorList.Add(invParam);
        }

        ///<inheritdoc/>
        public override List<XC4Parameter> GetParams()
        {
            // This also sets _lastUsedSource, so it is -1 when both lists are empty.
            LastUsedSource = -1;
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            
            // With at least two sources free, the external-sensor inverters take MinSource alone
            // and the other inverters share the rest.
            if ((MaxSource - MinSource + 1) >= 2)
            {
                int minSrc = MinSource;

                if (_invParamExtSensorList.Count != 0)
                {
                    //External sensors or force host list
                    paramList.AddRange(InverterToEthSource(_invParamExtSensorList, minSrc, minSrc, out _lastUsedSource));
                    // The next source is left for the normal inverters; if only the
                    // external-sensor list has entries, LastUsedSource stays at that one source.
                    minSrc++;                                   //Next, if any
                }

                if (_invParamList.Count != 0)
                {
                    // This can only happen if the external-sensor inverters used up the last free
                    // source.
                    if (minSrc > MaxSource)
                    {
                        throw new System.InvalidOperationException("minSrc > MaxSource");
                    }
                    // The out argument is written again, so LastUsedSource ends as the last source
                    // used by the normal inverters.
                    paramList.AddRange(InverterToEthSource(_invParamList, MaxSource, minSrc, out _lastUsedSource));
                }
            }
            else
            {
                //Only one source
                List<EthInverterParam> allInvList = new List<EthInverterParam>(_invParamList);
                allInvList.AddRange(_invParamExtSensorList);
                if (allInvList.Count != 0)
                {
                    if (MinSource > MaxSource)
                    {
                        throw new System.InvalidOperationException("MinSource > MaxSource");
                    }
                    paramList.AddRange(InverterToEthSource(allInvList, MaxSource, MinSource, out _lastUsedSource));
                }
            }

            return paramList;
        }

        public override bool EnableEnergyObserver { get { return true; } }


        ///<inheritdoc/>
        public override int LastUsedSource
        {
            get
            {
                return _lastUsedSource;
            }
            protected set 
            {
                _lastUsedSource = value;
            }
        }


        ///<inheritdoc/>
        public override int MaxInverterCount()
        {
            //The Siemens Uss source supports assigning several inverters to one DALNOVAN Ethernet source
            return base.MaxInverterCount() * _hostListMaxCount;
        }

        ///<inheritdoc/>
        public override bool IsHostListSupported
        {
            get { return true; }
        }


        private List<XC4Parameter> InverterToEthSource(List<EthInverterParam> inverters, int maxSrc, int minSrc, out int lastSource)
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            // This must be at least 1; the callers only pass maxSrc >= minSrc, so the division
            // below cannot be by zero.
            int sourceCount = maxSrc - minSrc + 1;               //How many sources we can use
            int numInvPerSrc = inverters.Count / sourceCount;    //Inverters per source
            // The first rest sources each take one extra inverter: 7 inverters on 3 sources gives
            // 3, 2 and 2.
            int rest = inverters.Count % sourceCount;            //Rest must be assigned as host list to
            int invIndex = 0;
            int srcIndex = minSrc;
            for (; srcIndex <= maxSrc; srcIndex++)
            {
                int invCount = (rest > 0) ? (numInvPerSrc + 1) : numInvPerSrc;  //Rest consits of last/rest inverters
                rest -= 1;
                // With fewer inverters than sources, the loop stops at the first source that gets
                // none, and later sources stay unused.
                if (invCount == 0)
                {
                    break;
                }
                // One host list cannot hold more than _hostListMaxCount inverters, so a source
                // that would need more throws.
                if (invCount > _hostListMaxCount)
                {
                    throw new InvalidOperationException("EthHostListMaxHosts exceeded.");
                }

                List<EthInverterParam> invList = new List<EthInverterParam>();
                for (int invCnt = invIndex; invCnt < (invIndex + invCount); invCnt++)
                {
                    invList.Add(inverters[invCnt]);
                }
                invIndex += invCount;
                
                // The whole group is passed as one source, which the device reads as a host list.
                paramList.AddRange(EthInverterToSource(invList, srcIndex));
            }
            //srcIndex has been incr. at the end of for, remove the extra increment
            lastSource = srcIndex = srcIndex - 1;

            return paramList;
        }

        
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new System.ArgumentNullException("invParam");

            if (invParam.SolarProtocol != SolarProtocolType.SiemensUss)
                throw new System.ArgumentException("invParam.SolarProtocol");

            if (invParam.NetProtocol == NetworkProtocolType.TCP)
                return "sinvertpvm_tcp";
            else
                throw new System.NotImplementedException("SiemensUss NetProtocol");
        }
    }
}
