/*
 * Supplies the device-specific parts of a Modbus TCP Ethernet source for the UnipoinModbusTcp
 * solar protocol, which ModbusEthSource combines into parameters. AddInverter and EthSourceName
 * enforce that protocol, and EthSourceName maps MODBUS to solar_modbus_tcp. Power, E_LIFE and
 * E_DAY are FLOAT values over two registers each, with function code 4. ModbusToSource writes them
 * to fields 0, 1 and 2 and the empty closing Name to field 3.
 */
using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    ///   Builds XC4Parameters for unipoin eth for Modbus over TCP
    /// </summary>
    class UnipoinEthSource : ModbusEthSource
    {
        public UnipoinEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        { }


        public override void AddInverter(EthInverterParam invParam)
        {
            // The base call rejects objects that are not a ModbusTcpInverterParam before the
            // protocol test here.
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.UnipoinModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }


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

            if (invParam.SolarProtocol != SolarProtocolType.UnipoinModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            // Any network protocol other than MODBUS reaches the NotImplementedException.
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
            {
                return "solar_modbus_tcp";
            }

            throw new NotImplementedException("UnipoinEthSource NetProtocol");
        }


        protected override string SourceName
        {
            get { return "Unipoin"; }
        }


        protected override ModbusValue PowerVal
        {
            // The three values sit in consecutive two-register blocks: POWER at 10000, E_DAY at
            // 10002 and E_LIFE at 10004.
            get
            {
                return new ModbusValue()
                {
                    Name = "POWER",
                    RegAdr = "10000",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "4",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue EnergyVal
        {
            // E_LIFE has the highest address but still becomes field 1, because ModbusToSource
            // reads EnergyVal before EDayVal.
            get
            {
                return new ModbusValue()
                {
                    Name = "E_LIFE",
                    RegAdr = "10004",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "4",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue EDayVal
        {
            // Ends up at field index 2.
            get
            {
                return new ModbusValue()
                {
                    Name = "E_DAY",
                    RegAdr = "10002",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "4",
                    RegisterOrder = "high"
                };
            }
        }

        protected override ModbusValue IntSolarVal
        {
            // Null getters here and below contribute no fields and leave fieldIndex unchanged.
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
