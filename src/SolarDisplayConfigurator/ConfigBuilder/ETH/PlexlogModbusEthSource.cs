/*
 * Supplies the device-specific parts of a Modbus TCP Ethernet source for the PlexlogModbusTcp
 * solar protocol, which ModbusEthSource turns into parameters. AddInverter and EthSourceName
 * enforce that protocol, and EthSourceName maps MODBUS to solar_modbus_tcp. All three described
 * values use function code 4. ModbusToSource writes POWER, E_LIFE and E_DAY to fields 0, 1 and 2
 * and the empty closing Name to field 3.
 */
using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    class PlexlogModbusEthSource : ModbusEthSource
    {
        public PlexlogModbusEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        { }


        /// <summary>
        ///   Returns true if last used source port is connected to energy observer
        /// </summary>
        public override bool EnableEnergyObserver
        {
            // Always false for this source.
            get { return false; }
        }


        public override void AddInverter(EthInverterParam invParam)
        {
            // The base call rejects objects that are not a ModbusTcpInverterParam before the
            // protocol test.
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.PlexlogModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }


        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }

            if (invParam.SolarProtocol != SolarProtocolType.PlexlogModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            // MODBUS is the only network protocol accepted.
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
            {
                return "solar_modbus_tcp";
            }

            throw new NotImplementedException("PlexlogModbusEthSource NetProtocol");
        }


        protected override string SourceName
        {
            get { return "PlexLog"; }
        }


        protected override ModbusValue PowerVal
        {
            // The function code 4 is copied as text into the FuncCode field, like every other
            // string of this object.
            get
            {
                return new ModbusValue()
                {
                    Name = "POWER",
                    RegAdr = "0",
                    RegCount = "2",
                    DataType = "SINT32",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "4",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue EnergyVal
        {
            // E_LIFE spans three registers and uses the SINT32SUNSPEC type string. It still lands
            // at field 1, although its address 8 is above E_DAY's 4, because ModbusToSource reads
            // EnergyVal before EDayVal.
            get
            {
                return new ModbusValue()
                {
                    Name = "E_LIFE",
                    RegAdr = "8",
                    RegCount = "3",
                    DataType = "SINT32SUNSPEC",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "4",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue EDayVal
        {
            // Two registers from address 4, typed SINT32; this value becomes field 2.
            get
            {
                return new ModbusValue()
                {
                    Name = "E_DAY",
                    RegAdr = "4",
                    RegCount = "2",
                    DataType = "SINT32",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "4",
                    RegisterOrder = "high"
                };
            }
        }


        protected override ModbusValue IntSolarVal
        {
            // The null getters here and below add no fields.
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
