/*
 * Gives the Modbus-based ETH source base class the fixed settings for an SMA Cluster Controller.
 * It accepts only inverters whose SolarProtocol is SmaClusterContollerModbus. It defines power,
 * lifetime energy and daily energy, all read from holding registers in the 30000 range at unit ID
 * 1. The remaining measurement getters return null. SmaDataManagerMEthSource uses the same power
 * and lifetime energy registers, but unit ID 2 and no daily energy.
 */
namespace DALNOVAN.Settings.Builder
{
    using System;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.Solar.Inverter;
    using DALNOVAN.Solar.Protocol;

    /// <summary>
    /// Converts the ETH source parameters (inverter "master") related to SMA Cluster Controller to a list of device commands.
    /// </summary>
    internal class SmaClusterContollerEthSource : ModbusEthSource
    {
        public SmaClusterContollerEthSource(EthModuleParamHandler ethModuleParams) : base(ethModuleParams)
        {
        }

        /// <summary>
        /// The protocol is checked only after the base class has handled invParam; any other
        /// protocol raises ArgumentException.
        /// </summary>
        public override void AddInverter(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.SmaClusterContollerModbus)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }

        /// <summary>
        /// A null invParam, a protocol other than SmaClusterContollerModbus, and a NetProtocol
        /// other than MODBUS each throw, checked in that order. MODBUS yields "solar_modbus_tcp".
        /// </summary>
        protected override string EthSourceName(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            if (invParam.SolarProtocol != SolarProtocolType.SmaClusterContollerModbus)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
            {
                return "solar_modbus_tcp";
            }

            throw new NotImplementedException("SmaClusterControllerModbus NetProtocol");
        }

        protected override string SourceName
        {
            get
            {
                return "ClusterController";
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
        /// Each read builds a new instance. Power is a signed 32-bit value in W over two registers,
        /// read with function code 3, the standard Modbus code for reading holding registers.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return
                    new ModbusValue()
                    {
                        Name = "POWER",
                        RegAdr = "30775",
                        RegCount = "2",
                        DataType = "SINT32",
                        DecimalFactor = "0",
                        Unit = "W",
                        FunctionCode = "3"
                    };

            }
        }

        /// <summary>
        /// Lifetime energy is a UINT64 in Wh, so it takes four 16-bit registers, 30513 through
        /// 30516.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                return
                    new ModbusValue()
                    {
                        Name = "E_LIFE",
                        RegAdr = "30513",
                        RegCount = "4",
                        DataType = "UINT64",
                        DecimalFactor = "0",
                        Unit = "Wh",
                        FunctionCode = "3"
                    };

            }
        }

        /// <summary>
        /// Daily energy starts at 30517, directly after the four lifetime registers, and has the
        /// same 64-bit layout.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            get
            {
                return
                    new ModbusValue()
                    {
                        Name = "E_DAY",
                        RegAdr = "30517",
                        RegCount = "4",
                        DataType = "UINT64",
                        DecimalFactor = "0",
                        Unit = "Wh",
                        FunctionCode = "3"
                    };

            }
        }

        /// <summary>
        /// Irradiance, temperatures and wind speed are not defined for this device; these getters
        /// return null.
        /// </summary>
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
