/*
 * Gives the Modbus-based ETH source base class the fixed settings for an SMA Data Manager M. It
 * accepts only inverters whose SolarProtocol is SmaDataManagerMModbus. Only power and lifetime
 * energy are described, both read from holding registers at unit ID 2, and every other measurement
 * getter returns null. The register layout matches SmaClusterContollerEthSource apart from the
 * unit ID and the missing daily energy.
 */
namespace DALNOVAN.Settings.Builder
{
    using System;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.Solar.Inverter;
    using DALNOVAN.Solar.Protocol;

    /// <summary>
    /// Converts the ETH source parameters (inverter "master") related to SMA DATAMANAGER M wizard page to a list of device commands.
    /// </summary>
    internal class SmaDataManagerMEthSource : ModbusEthSource
    {
        public SmaDataManagerMEthSource(EthModuleParamHandler ethModuleParams) : base(ethModuleParams)
        {
        }

        /// <summary>
        /// The base class sees invParam first, and only then is a protocol other than
        /// SmaDataManagerMModbus rejected with ArgumentException.
        /// </summary>
        public override void AddInverter(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.SmaDataManagerMModbus)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }

        /// <summary>
        /// The checks run in order: null, then the protocol, then the network protocol. Only MODBUS
        /// returns a name; anything else ends in NotImplementedException.
        /// </summary>
        protected override string EthSourceName(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            if (invParam.SolarProtocol != SolarProtocolType.SmaDataManagerMModbus)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
            {
                return "solar_modbus_tcp";
            }

            throw new NotImplementedException("SmaDataManagerMModbus NetProtocol");

        }

        protected override string SourceName
        {
            get
            {
                return "SMADataManagerM";
            }
        }

        protected override string UnitID
        {
            get
            {
                return "2";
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
        /// Each read builds a new instance. Power is a signed 32-bit value in W at register 30775,
        /// read with function code 3 (Modbus holding registers).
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
        /// Lifetime energy is a UINT64 in Wh spread over four registers starting at 30513.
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
        /// No daily energy register is defined for this source, unlike the Cluster Controller, and
        /// the getters from here on all return null.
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
