/*
 * Gives the Modbus-based ETH source base class the fixed settings for an SMA Inverter Manager
 * addressed at unit ID 125. It accepts only inverters whose SolarProtocol is SunSpecModbusTcp.
 * SmaStpEthSource and SolarEdgeEthSource accept the same protocol, so the protocol alone does not
 * decide which of these classes is used. Only power and lifetime energy are described; the other
 * measurement getters return null.
 */
namespace DALNOVAN.Settings.Builder
{
    using System;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.Solar.Inverter;
    using DALNOVAN.Solar.Protocol;

    /// <summary>
    /// Converts the ETH source parameters (inverter "master") related to SMA Inverter Manager wizard page to a list of device commands.
    /// </summary>
    internal class SmaInverterManagerEthSource : ModbusEthSource
    {
        public SmaInverterManagerEthSource(EthModuleParamHandler ethModuleParams) : base(ethModuleParams)
        {
        }

        /// <summary>
        /// The base class handles invParam before the check, and any protocol other than
        /// SunSpecModbusTcp then causes an ArgumentException.
        /// </summary>
        public override void AddInverter(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.SunSpecModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }

        /// <summary>
        /// A null argument, a foreign protocol and a NetProtocol other than MODBUS each throw, in
        /// that order. MODBUS maps to "solar_modbus_tcp".
        /// </summary>
        protected override string EthSourceName(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            if (invParam.SolarProtocol != SolarProtocolType.SunSpecModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
            {
                return "solar_modbus_tcp";
            }

            throw new NotImplementedException("SmaInverterManager NetProtocol");

        }

        protected override string SourceName
        {
            get
            {
                return "InverterManager";
            }
        }

        /// <summary>
        /// SmaStpEthSource uses the same registers with unit ID 126, so this value is what tells
        /// the two devices apart.
        /// </summary>
        protected override string UnitID
        {
            get
            {
                return "125";
            }
        }

        protected override string RegisterOrder
        {
            get
            {
                return "high";
            }
        }
        
        /// <summary>
        /// Each read builds a new instance, read with function code 3 (holding registers). The
        /// SINT16SUNSPEC type spans two registers, one more than its 16-bit value.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return
                    new ModbusValue()
                    {
                        Name = "POWER",
                        RegAdr = "40199",
                        RegCount = "2",
                        DataType = "SINT16SUNSPEC",
                        DecimalFactor = "0",
                        Unit = "W",
                        FunctionCode = "3"
                    };
            }
        }

        /// <summary>
        /// Lifetime energy at 40209 spans three registers: two for a 32-bit value and one more.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                return
                    new ModbusValue()
                    {
                        Name = "E_LIFE",
                        RegAdr = "40209",
                        RegCount = "3",
                        DataType = "SINT32SUNSPEC",
                        DecimalFactor = "0",
                        Unit = "Wh",
                        FunctionCode = "3"
                    };

            }
        }

        /// <summary>
        /// Daily energy and the remaining measurement getters return null for this source.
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
