/*
 * Supplies the device-specific parts of a Modbus TCP Ethernet source for the JanitzaModbusTcp
 * solar protocol, which ModbusEthSource assembles into parameters. AddInverter and EthSourceName
 * enforce that protocol, and EthSourceName maps MODBUS to solar_modbus_tcp. Only power and E_LIFE
 * are described, both as FLOAT over two registers. ModbusToSource therefore writes fields 0 and 1
 * and the empty closing Name at field 2.
 */
using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    class JanitzaModbusTcpEthSource : ModbusEthSource
    {
        public JanitzaModbusTcpEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        { }


        public override void AddInverter(EthInverterParam invParam)
        {
            // The base call rejects objects that are not a ModbusTcpInverterParam before this
            // protocol check.
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.JanitzaModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }


        /// <summary>
        /// Always false for this source.
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }


        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }

            if (invParam.SolarProtocol != SolarProtocolType.JanitzaModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            // Any network protocol other than MODBUS reaches the NotImplementedException.
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
            {
                return "solar_modbus_tcp";
            }

            throw new NotImplementedException("JanitzaEthSource NetProtocol");
        }


        protected override string SourceName
        {
            get { return "Janitza-UMG-509"; }
        }


        protected override ModbusValue PowerVal
        {
            // A new instance is built on each get; ModbusEthSource copies its strings verbatim,
            // without validation.
            get
            {
                return new ModbusValue()
                {
                    Name = "POWER",
                    RegAdr = "19026",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue EnergyVal
        {
            // Same FLOAT layout as POWER; ModbusToSource places it at field 1.
            get
            {
                return new ModbusValue()
                {
                    Name = "E_LIFE",
                    RegAdr = "19060",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue EDayVal
        {
            // Null getters here and below add no fields and leave fieldIndex unchanged, so no
            // numbering gap appears.
            get { return null; }
        }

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
