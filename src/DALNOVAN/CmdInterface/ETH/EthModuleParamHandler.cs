using System;

namespace DALNOVAN.CmdInterface.ETH
{
    /// <summary>
    /// Parameters of the Ethernet module: network ("System.IpAdr"), data sources
    /// ("Source3.HostList"), the Modbus fields of a source ("Source3.Field1.RegisterAdr"), energy
    /// accumulation ("SrcAccu.EtotalOffset") and gateway factors ("Gateway0.Factor").
    /// EthDataSourceCount and EthHostListMaxHosts must be set before the first handler is made.
    /// </summary>
    public class EthModuleParamHandler : XC4ParamHandler
    {
        public enum SystemParams { SavedEnergy, Dhcp, Dns1, IpAdr, Subnet, Gateway, Date }
        public enum SourceParams { Type, PortNum, Interval, ConverterType, Version, ReadSensor, HostList, Host, LocalPort, RemotePort, Url, Port, UrlSuffix, User, Password, DataTout }
        public enum SourceFieldParams { Name, UnitId, FuncCode, RegisterAdr, NumOfRegister, DataType, DecimalFactor, Unit, RegisterOrder }
        public enum SrcAccuParams { EtotalOffset, ObserveEnergy }
        public enum GatewayParams { Factor }

        public const int SOURCE_FIELDS = 8;
        public const int GATEWAY_VALUES = 3;

        /// <summary>
        /// Ports the module itself listens on (TCP config, TCP tunnel, UDP search, UDP config).
        /// </summary>
        public static int[] ServerPorts = { 8000, 8100, 20000, 20200 };

        static EthModuleParamHandler()
        {
            EthDataSourceCount = 50;
            EthHostListMaxHosts = 20;
        }

        public EthModuleParamHandler()
            : base("")
        {
            AddParams(typeof(SystemParams), -1);
            AddParams(typeof(SourceParams), EthDataSourceCount);
            for (int source = 0; source < EthDataSourceCount; source++)
            {
                for (int field = 0; field < SOURCE_FIELDS; field++)
                {
                    foreach (SourceFieldParams param in Enum.GetValues(typeof(SourceFieldParams)))
                    {
                        AddParam(SourceFieldName(param, source, field));
                    }
                }
            }
            AddParams(typeof(SrcAccuParams), -1);
            AddParams(typeof(GatewayParams), GATEWAY_VALUES);
        }

        public static int EthDataSourceCount { get; set; }
        public static int EthHostListMaxHosts { get; set; }

        public XC4Parameter GetSystemParams(SystemParams param)
        {
            return GetParam(param, -1);
        }

        public XC4Parameter GetSourceParam(SourceParams param, int source)
        {
            return GetParam(param, source);
        }

        public XC4Parameter GetSrcAccuParams(SrcAccuParams param)
        {
            return GetParam(param, -1);
        }

        public XC4Parameter GetGatewayParam(GatewayParams param, int index)
        {
            return GetParam(param, index);
        }

        public XC4Parameter GetSourceFieldParam(SourceFieldParams param, int source, int field)
        {
            return GetExistingParam(SourceFieldName(param, source, field));
        }

        private static string SourceFieldName(SourceFieldParams param, int source, int field)
        {
            return "Source" + source + ".Field" + field + "." + param;
        }

        /// <summary>
        /// Register counts of the Modbus data types.
        /// </summary>
        public static class ModbusParamVal
        {
            /// <summary>
            /// 1, 2 or 4 registers for 16, 32 or 64 bits (FLOAT: 2); a SUNSPEC type takes one more
            /// for its scale factor.
            /// </summary>
            public static int RegisterCountOfDataType(string dataType)
            {
                int count = dataType.Contains("64") ? 4 : (dataType.Contains("32") || dataType.StartsWith("FLOAT")) ? 2 : 1;
                return dataType.EndsWith("SUNSPEC") ? count + 1 : count;
            }
        }
    }
}
