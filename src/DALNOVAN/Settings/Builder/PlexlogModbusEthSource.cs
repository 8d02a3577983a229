/*
 * Gives the Modbus-based ETH source base class the fixed settings for a PlexLog device. It accepts
 * only inverters whose SolarProtocol is PlexlogModbusTcp, and for the MODBUS network protocol it
 * names the source "solar_modbus_tcp". Unlike several sibling sources, it describes three values:
 * power, daily energy and lifetime energy. All are read from input registers near address 0, and
 * the remaining measurement getters return null.
 */
namespace DALNOVAN.Settings.Builder
{
    using System;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.Solar.Inverter;
    using DALNOVAN.Solar.Protocol;

    /// <summary>
    /// Converts the ETH source parameters (inverter "master") related to PLEXLOG Modbus TCP wizard page to a list of device commands.
    /// </summary>
    internal class PlexlogModbusEthSource : ModbusEthSource
    {
        public PlexlogModbusEthSource(EthModuleParamHandler ethModuleParams) : base(ethModuleParams)
        {
        }

        /// <summary>
        /// The base class handles invParam first; an inverter with any protocol other than
        /// PlexlogModbusTcp then causes an ArgumentException.
        /// </summary>
        public override void AddInverter(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.PlexlogModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }

        /// <summary>
        /// A null invParam, a foreign protocol and a NetProtocol other than MODBUS each end in a
        /// different exception, checked in that order. Only MODBUS returns a name.
        /// </summary>
        protected override string EthSourceName(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            if (invParam.SolarProtocol != SolarProtocolType.PlexlogModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
            {
                return "solar_modbus_tcp";
            }

            throw new NotImplementedException("PlexlogModbusEthSource NetProtocol");

        }

        protected override string SourceName
        {
            get
            {
                return "PlexLog";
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
        /// Each read builds a new instance. Power sits at register 0 as a signed 32-bit value over
        /// two registers, in W, read with function code 4 (Modbus input registers).
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return
                    new ModbusValue()
                    {
                        Name = "POWER",
                        RegAdr = "0",
                        RegCount = "2",
                        DataType = "SINT32",
                        DecimalFactor = "0",
                        Unit = "W",
                        FunctionCode = "4"
                    };

            }
        }

        /// <summary>
        /// Lifetime energy at register 8 spans three registers, one more than a 32-bit value needs,
        /// and uses the SUNSPEC variant of the signed type.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                return
                    new ModbusValue()
                    {
                        Name = "E_LIFE",
                        RegAdr = "8",
                        RegCount = "3",
                        DataType = "SINT32SUNSPEC",
                        DecimalFactor = "0",
                        Unit = "Wh",
                        FunctionCode = "4"
                    };
            }
        }

        /// <summary>
        /// Daily energy at register 4 lies between power at 0 and lifetime energy at 8, with two
        /// registers for its 32 bits.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            get
            {
                return
                    new ModbusValue()
                    {
                        Name = "E_DAY",
                        RegAdr = "4",
                        RegCount = "2",
                        DataType = "SINT32",
                        DecimalFactor = "0",
                        Unit = "Wh",
                        FunctionCode = "4"
                    };
            }
        }

        /// <summary>
        /// Irradiance and the remaining getters below return null; no such values are defined for
        /// this device.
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
