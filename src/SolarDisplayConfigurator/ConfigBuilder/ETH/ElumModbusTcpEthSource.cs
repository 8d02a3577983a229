/*
 * Describes a Modbus TCP data source for inverters on the ElumModbusTCP protocol. It gives the
 * ModbusEthSource base a source name and the register layout to read. Instantaneous power and
 * lifetime energy are mapped as FLOAT register pairs, every other measured value is null, and the
 * energy observer is disabled.
 */
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using DALNOVAN.CmdInterface.ETH;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    class ElumModbusTcpEthSource : ModbusEthSource
    {
        public ElumModbusTcpEthSource(EthModuleParamHandler ethModuleParams) : base(ethModuleParams)
        {
        }

        /// <summary>
        /// Throws ArgumentException for any inverter whose SolarProtocol is not ElumModbusTCP.
        /// Inverters grouped here by EthSourceFactory already carry that protocol.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.ElumModbusTCP)
                throw new System.ArgumentException("invParam.SolarProtocol");
        }

        public override bool EnableEnergyObserver
        {
            get { return false; }
        }

        /// <summary>
        /// Accepts only ElumModbusTCP over MODBUS and returns "solar_modbus_tcp". A null parameter,
        /// another solar protocol or another network protocol ends in an exception.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null) throw new System.ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.ElumModbusTCP)
                throw new System.ArgumentException("invParam.SolarProtocol");
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            throw new System.NotImplementedException("ElumEPowerLogDL NetProtocol");
        }

        protected override string SourceName
        {
            get { return "ElumEPowerLogDL"; }
        }

        /// <summary>
        /// Power comes from two registers starting at 106, read with function code 3, as a FLOAT in
        /// watts with word order "low". A fresh object is built on every read.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return new ModbusValue
                {
                    Name = "POWER",
                    RegAdr = "106",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "low",
                };
            }
        }

        /// <summary>
        /// Lifetime energy sits directly after power at registers 108–109, also as a FLOAT but in
        /// Wh. The accumulated variant reads a signed 32-bit kWh count instead.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                return new ModbusValue
                {
                    Name = "E_LIFE",
                    RegAdr = "108",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "low",
                };
            }
        }

        /// <summary>
        /// This getter and the four below return null, so no register is defined for daily energy,
        /// irradiance, temperatures or wind speed.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            get
            {
                return null;
            }
        }

        protected override ModbusValue IntSolarVal
        {
            get
            {
                return null;
            }
        }

        protected override ModbusValue TmpAmbientVal
        {
            get
            {
                return null;
            }
        }

        protected override ModbusValue TmpModuleVal
        {
            get
            {
                return null;
            }
        }

        protected override ModbusValue WindVelocityVal
        {
            get
            {
                return null;
            }
        }
    }
}
