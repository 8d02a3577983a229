/*
 * Builds Ethernet sources for inverters on the EdfCsv protocol. It accepts only such inverters,
 * emits one inherited source block per stored inverter, and then appends the energy-observation
 * switch turned off.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.Solar.Inverter;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Settings.Builder
{
    class EdfCsvEthSource : XC4EthSourceBuilder
    {
        public EdfCsvEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        public override void AddInverter(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            // The check runs before base.AddInverter, so a wrong protocol is rejected without
            // being stored.
            if (invParam.SolarProtocol != SolarProtocolType.EdfCsv)
                throw new ArgumentException("invParam.SolarProtocol");
            base.AddInverter(invParam);
        }

        public override List<XC4Parameter> GetParams()
        {
            // Requires exactly one inverter per source slot. For example, MinSource 1 and
            // MaxSource 3 need three inverters; otherwise nothing is built.
            if ((MaxSource - MinSource + 1) != _invParamList.Count)
                throw new InvalidOperationException("Sources != InvCount");

            List<XC4Parameter> paramList = new List<XC4Parameter>();

            int cnt = 0;
            for (int s = MinSource; s <= MaxSource; s++)
            {
                if (cnt >= _invParamList.Count)
                    break;
                paramList.AddRange(EthInverterToSource(_invParamList[cnt++], s));
            }

            // Appended once after all sources, not once per source.
            paramList.AddRange(EnableObserveEnergy(false));            

            return paramList;
        }

        protected override string EthSourceName(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");

            if (invParam.SolarProtocol != SolarProtocolType.EdfCsv)
                throw new InvalidOperationException("Invalid SolarProtocol");

            // FTP is the only mapped network protocol; any other throws NotImplementedException.
            if (invParam.NetProtocol == NetworkProtocolType.FTP)
                return "csv_edf";

            throw new NotImplementedException("EdfCsv NetProtocol");
        }
    }
}
