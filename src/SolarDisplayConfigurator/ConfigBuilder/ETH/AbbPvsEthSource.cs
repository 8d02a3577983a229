/*
 * Supplies the device-specific parts of a Modbus TCP Ethernet source, which ModbusEthSource
 * assembles into parameters. AddInverter and EthSourceName both require the SunSpecModbusTcp solar
 * protocol, and EthSourceName maps the MODBUS network protocol to the source type string
 * solar_modbus_tcp. Only PowerVal and EnergyVal return register descriptions, and the other value
 * getters return null. ModbusToSource therefore writes POWER to field 0, E_LIFE to field 1 and the
 * empty closing Name to field 2.
 */
using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    class AbbPvsEthSource : ModbusEthSource
    {
        public AbbPvsEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        { }


        public override void AddInverter(EthInverterParam invParam)
        {
            // The base call rejects any object that is not a ModbusTcpInverterParam with an
            // ArgumentException, before the solar protocol is tested here.
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.SunSpecModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }


        /// <summary>
        /// Always false for this source, whatever inverters were added.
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

            if (invParam.SolarProtocol != SolarProtocolType.SunSpecModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            // MODBUS is the only accepted network protocol; every other value falls through to the
            // NotImplementedException.
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
            {
                return "solar_modbus_tcp";
            }

            throw new NotImplementedException("SmaInverterManager NetProtocol");
        }


        protected override string SourceName
        {
            get { return "AbbPvs"; }
        }


        protected override ModbusValue PowerVal
        {
            // Each get builds a new ModbusValue, so a caller changing the returned object does not
            // affect later reads. ModbusValueToSource copies all its strings unchanged into field
            // parameters.
            get
            {
                return new ModbusValue()
                {
                    Name = "POWER",
                    RegAdr = "40084",
                    RegCount = "2",
                    DataType = "SINT16SUNSPEC",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue EnergyVal
        {
            get
            {
                return new ModbusValue()
                {
                    Name = "E_LIFE",
                    RegAdr = "40094",
                    RegCount = "3",
                    DataType = "UINT32SUNSPEC",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }


        /// <summary>
        /// A null value yields no parameters in ModbusValueToSource, so fieldIndex is not advanced
        /// and the following fields keep contiguous numbers.
        /// </summary>
        protected override ModbusValue EDayVal
        {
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
