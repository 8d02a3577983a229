/*
 * Describes a Modbus TCP data source for inverters on the ElumAccumulatedModbusTCP protocol. It
 * gives the ModbusEthSource base a source name and the register definitions to read. Only power
 * and lifetime energy are mapped, the other measured values return null, and the energy observer
 * is switched off.
 */
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using DALNOVAN.CmdInterface.ETH;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    class ElumAccumulatedModbusTcpEthSource : ModbusEthSource
    {
        public ElumAccumulatedModbusTcpEthSource(EthModuleParamHandler ethModuleParams) : base(ethModuleParams)
        {
        }

        /// <summary>
        /// Throws ArgumentException for any inverter whose SolarProtocol is not
        /// ElumAccumulatedModbusTCP. The factory groups inverters by builder type, so inverters it
        /// routes here pass this check.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.ElumAccumulatedModbusTCP)
                throw new System.ArgumentException("invParam.SolarProtocol");
        }

        public override bool EnableEnergyObserver
        {
            get { return false; }
        }

        /// <summary>
        /// Maps the network protocol to a source name, and only MODBUS yields "solar_modbus_tcp". A
        /// null parameter, another solar protocol or any other network protocol throws.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null) throw new System.ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.ElumAccumulatedModbusTCP)
                throw new System.ArgumentException("invParam.SolarProtocol");
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            throw new System.NotImplementedException("Elum Accumaulated EPowerLogDL NetProtocol");
        }

        protected override string SourceName
        {
            get { return "ElumEPowerLogDL_Accumulated"; }
        }

        /// <summary>
        /// Each read builds a new ModbusValue, so a caller that changes the returned object does
        /// not affect later reads. Power is a two-register FLOAT at 6000 in watts, read with
        /// function code 3.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return new ModbusValue
                {
                    Name = "POWER",
                    RegAdr = "6000",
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
        /// Differs from the non-accumulated source in both address and type. Lifetime energy is a
        /// signed 32-bit value over registers 6152–6153 in kWh, not a FLOAT in Wh.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                return new ModbusValue
                {
                    Name = "E_LIFE",
                    RegAdr = "6152",
                    RegCount = "2",
                    DataType = "SINT32",
                    DecimalFactor = "0",
                    Unit = "kWh",
                    FunctionCode = "3",
                    RegisterOrder = "low",
                };
            }
        }

        /// <summary>
        /// This getter and the four below return null, so this source defines no register for daily
        /// energy, irradiance, ambient or module temperature, or wind speed.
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
