/*
 * Supplies the device-specific parts of a Modbus TCP Ethernet source for the HuaweiModbusTcp solar
 * protocol, which ModbusEthSource combines into parameters. AddInverter and EthSourceName enforce
 * that protocol, and EthSourceName maps MODBUS to solar_modbus_tcp. Power, E_LIFE and E_DAY are
 * described, so ModbusToSource fills fields 0 to 2 and writes the empty closing Name at field 3.
 */
using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    ///   Builds XC4Parameters for Modbus over TCP
    /// </summary>
    class HuaweiModbusEthSource : ModbusEthSource
    {
        public HuaweiModbusEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        { }

        
        public override void AddInverter(EthInverterParam invParam)
        {
            // The base call first rejects objects that are not a ModbusTcpInverterParam.
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.HuaweiModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }


        /// <summary>
        ///   Returns true if last used source port is connected to energy observer
        /// </summary>
        public override bool EnableEnergyObserver
        {
            // Always false for this source.
            get { return false; }
        }


        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }

            if (invParam.SolarProtocol != SolarProtocolType.HuaweiModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            // MODBUS is the only network protocol accepted; others reach the
            // NotImplementedException.
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
            {
                return "solar_modbus_tcp";
            }

            throw new NotImplementedException("SmaModbus NetProtocol");
        }


        protected override string SourceName
        {
            get { return "Huawei SmartLogger"; }
        }


        protected override ModbusValue PowerVal
        {
            // Unlike the sources reporting W and Wh, this one uses kW and kWh with non-zero
            // DecimalFactor strings: 3 for power and 1 for both energies. ModbusEthSource passes
            // these on without any conversion.
            get
            {
                return new ModbusValue()
                {
                    Name = "POWER",
                    RegAdr = "40525",
                    RegCount = "2",
                    DataType = "SINT32",
                    DecimalFactor = "3",
                    Unit = "kW",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue EnergyVal
        {
            // E_LIFE and E_DAY occupy adjacent two-register blocks: 40560 plus RegCount 2 gives
            // 40562, where E_DAY starts.
            get
            {
                return new ModbusValue()
                {
                    Name = "E_LIFE",
                    RegAdr = "40560",
                    RegCount = "2",
                    DataType = "UINT32",
                    DecimalFactor = "1",
                    Unit = "kWh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue EDayVal
        {
            // Read by ModbusToSource after EnergyVal, so E_DAY ends up at field 2.
            get
            {
                return new ModbusValue()
                {
                    Name = "E_DAY",
                    RegAdr = "40562",
                    RegCount = "2",
                    DataType = "UINT32",
                    DecimalFactor = "1",
                    Unit = "kWh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }


        /// <summary>
        /// The remaining getters return null and contribute no fields.
        /// </summary>
        protected override ModbusValue IntSolarVal
        {
            get { return null; }
        }

        protected override ModbusValue TmpAmbientVal
        {
            get { return null; }
        }

        protected override ModbusValue TmpModuleVal
        {
            get { return null; }
        }

        protected override ModbusValue WindVelocityVal
        {
            get { return null; }
        }
    }
}
