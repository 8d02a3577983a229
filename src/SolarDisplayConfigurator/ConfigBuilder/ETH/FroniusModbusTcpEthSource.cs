/*
 * Supplies the device-specific parts of a Modbus TCP Ethernet source for the FroniusModbusTCP
 * solar protocol, which ModbusEthSource turns into parameters. AddInverter and EthSourceName
 * enforce that protocol, and EthSourceName maps the MODBUS network protocol to solar_modbus_tcp.
 * Three values are described, so ModbusToSource writes POWER, E_LIFE and E_DAY to fields 0, 1 and
 * 2 and the empty closing Name to field 3.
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
    class FroniusModbusTcpEthSource : ModbusEthSource
    {
        public FroniusModbusTcpEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        { }


        public override void AddInverter(EthInverterParam invParam)
        {
            // The base call first rejects anything that is not a ModbusTcpInverterParam.
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.FroniusModbusTCP)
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

            if (invParam.SolarProtocol != SolarProtocolType.FroniusModbusTCP)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            // Only MODBUS is accepted; any other network protocol ends in the
            // NotImplementedException below.
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
            {
                return "solar_modbus_tcp";
            }

            throw new NotImplementedException("SmaDataManagerMModbus NetProtocol");
        }


        protected override string SourceName
        {
            get { return "FroniusModbusTcp"; }
        }


        protected override ModbusValue PowerVal
        {
            // A fresh object is built on each get. RegAdr, RegCount, DataType and the other
            // strings reach the field parameters unchanged, with no validation in ModbusEthSource.
            get
            {
                return new ModbusValue()
                {
                    Name = "POWER",
                    RegAdr = "499",
                    RegCount = "2",
                    DataType = "UINT32",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue EnergyVal
        {
            // ModbusToSource reads EnergyVal before EDayVal, so E_LIFE takes field 1 even though
            // its register address 509 is higher than E_DAY's 501.
            get
            {
                return new ModbusValue()
                {
                    Name = "E_LIFE",
                    RegAdr = "509",
                    RegCount = "4",
                    DataType = "UINT64",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue EDayVal
        {
            // Four registers typed UINT64, like E_LIFE; this value ends up at field index 2.
            get
            {
                return new ModbusValue()
                {
                    Name = "E_DAY",
                    RegAdr = "501",
                    RegCount = "4",
                    DataType = "UINT64",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue IntSolarVal
        {
            // The four null values here and below add no fields and do not advance fieldIndex.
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
