/*
 * Builds the Ethernet source parameters for EdfCsv inverters reached over FTP. AddInverter refuses
 * other solar protocols. GetParams places each stored inverter on its own source index and emits
 * only what EthInverterToSource produces, and EthSourceName supplies the source type string
 * csv_edf.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.CmdInterface;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    class EdfCsvEthSource : XC4EthSourceBuilder
    {
        public EdfCsvEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        { }


        public override void AddInverter(EthInverterParam invParam)
        {
            // Unlike the Modbus sources, the protocol is tested before base.AddInverter, so a
            // mismatching parameter is refused before the base class receives it.
            if (invParam.SolarProtocol != SolarProtocolType.EdfCsv)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            base.AddInverter(invParam);
        }

        public override int LastUsedSource { get; protected set; }


        /// <summary>
        ///   Returns true if last used source port is connected to energy observer
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }


        public override List<XC4Parameter> GetParams()
        {
            // Stays -1 when no inverter is stored, since only the loop updates it.
            LastUsedSource = -1;

            if (MaxInverterCount() < InverterCount())
            {
                throw new InvalidOperationException("MaxInverterCount <  InverterCount");
            }

            List<XC4Parameter> p = new List<XC4Parameter>();

            int inv = 0;
            // Inverters map to consecutive source indices in list order. With three inverters and
            // MinSource 1 they use sources 1, 2 and 3, and LastUsedSource ends as 3; the loop also
            // stops at MaxSource.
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

            if (invParam.SolarProtocol != SolarProtocolType.EdfCsv)
            {
                // Here a wrong protocol raises InvalidOperationException, whereas AddInverter
                // raises ArgumentException for the same condition.
                throw new InvalidOperationException("Invalid SolarProtocol");
            }


            // FTP is the only accepted network protocol; anything else reaches the
            // NotImplementedException.
            if (invParam.NetProtocol == Inverter.NetworkProtocolType.FTP)
            {
                
                return "csv_edf";
            }

            throw new NotImplementedException("EdfCsv NetProtocol");
        }
    }
}
