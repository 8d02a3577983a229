/*
 * Gives the Modbus-based ETH source base class the fixed settings for a SolarEdge inverter at unit
 * ID 1. It accepts only inverters whose SolarProtocol is SunSpecModbusTcp, the same protocol the
 * two SMA SunSpec sources accept. Power and lifetime energy come from holding registers in the
 * 40000 range, and all other measurement getters return null.
 */
namespace DALNOVAN.Settings.Builder
{
    using System;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.Solar.Inverter;
    using DALNOVAN.Solar.Protocol;

    /// <summary>
    /// Converts the ETH source parameters (inverter "master") related to SOLAREDGE wizard page to a list of device commands.
    /// </summary>
    internal class SolarEdgeEthSource : ModbusEthSource
    {
        public SolarEdgeEthSource(EthModuleParamHandler ethModuleParams) : base(ethModuleParams)
        {
        }

        /// <summary>
        /// After the base class has handled invParam, any protocol other than SunSpecModbusTcp
        /// raises ArgumentException.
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
        /// The checks run in order: null, then the protocol, then the network protocol. MODBUS is
        /// the only case that returns a name.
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

            throw new NotImplementedException("SolarEdgeEthSource NetProtocol");

        }

        protected override string SourceName
        {
            get
            {
                return "SolarEdge";
            }
        }

        protected override string UnitID
        {
            get
            {
                return "1";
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
        /// Each read builds a new instance. Power sits at 40083, lower than the 40199 used by the
        /// SMA SunSpec sources, and spans two registers for a 16-bit SUNSPEC value, read with
        /// function code 3.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return
                    new ModbusValue()
                    {
                        Name = "POWER",
                        RegAdr = "40083",
                        RegCount = "2",
                        DataType = "SINT16SUNSPEC",
                        DecimalFactor = "0",
                        Unit = "W",
                        FunctionCode = "3"
                    };
            }
        }

        /// <summary>
        /// Lifetime energy at 40093 spans three registers. Its type is unsigned, where the SMA
        /// SunSpec sources use a signed 32-bit type.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                return
                    new ModbusValue()
                    {
                        Name = "E_LIFE",
                        RegAdr = "40093",
                        RegCount = "3",
                        DataType = "UINT32SUNSPEC",
                        DecimalFactor = "0",
                        Unit = "Wh",
                        FunctionCode = "3"
                    };

            }
        }

        /// <summary>
        /// Daily energy and every later getter return null for this device.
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
