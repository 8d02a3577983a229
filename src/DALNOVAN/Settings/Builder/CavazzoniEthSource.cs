/*
 * Gives the Modbus-based ETH source base class everything it needs to read one kind of inverter.
 * It accepts only inverters whose SolarProtocol is RilhevaEpiModbusTcpV4. The base class gets its
 * settings through the overridden members: a source name, unit ID 11, register order "high" and
 * register descriptions for power and lifetime energy. All other measurement getters return null.
 */
namespace DALNOVAN.Settings.Builder
{
    using System;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.Solar.Inverter;
    using DALNOVAN.Solar.Protocol;

    /// <summary>
    /// Converts the ETH source parameters (inverter "master") related to Cavazzoni RILHEVA Version V4 and EPI to a list of device commands.
    /// </summary>
    internal class CavazzoniEthSource : ModbusEthSource
    {
        public CavazzoniEthSource(EthModuleParamHandler ethModuleParams) : base(ethModuleParams)
        {
        }

        /// <summary>
        /// The base call runs before the protocol check, so an inverter with another protocol is
        /// first handed to the base class and then rejected with ArgumentException.
        /// </summary>
        public override void AddInverter(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            base.AddInverter(invParam);

            if (invParam.SolarProtocol != SolarProtocolType.RilhevaEpiModbusTcpV4)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }

        /// <summary>
        /// The checks run in order: a null invParam throws ArgumentNullException, a protocol other
        /// than RilhevaEpiModbusTcpV4 throws ArgumentException, and any NetProtocol other than
        /// MODBUS falls through to NotImplementedException.
        /// </summary>
        protected override string EthSourceName(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            if (invParam.SolarProtocol != SolarProtocolType.RilhevaEpiModbusTcpV4)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
            {
                return "solar_modbus_tcp";
            }

            throw new NotImplementedException("RilhevaEpiV4EthSource NetProtocol");

        }

        protected override string SourceName
        {
            get
            {
                return "Cavazzoni associati";
            }
        }

        /// <summary>
        /// Like every setting here, the unit ID is a string. This source uses 11, while the other
        /// Modbus sources in this folder use 1, 2, 125 or 126.
        /// </summary>
        protected override string UnitID
        {
            get
            {
                return "11";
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
        /// Each read builds a new ModbusValue, so changing the returned object does not affect
        /// later reads. Power is a FLOAT spanning two registers, given in kW and read with function
        /// code 4, the standard Modbus code for reading input registers.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return 
                    new ModbusValue()
                    {
                        Name = "POWER",
                        RegAdr = "276",
                        RegCount = "2",
                        DataType = "FLOAT",
                        DecimalFactor = "3",
                        Unit = "kW",
                        FunctionCode = "4"
                    };
                
            }
        }

        /// <summary>
        /// Lifetime energy is a UINT32 in kWh, and two 16-bit input registers hold exactly its 32
        /// bits.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                return
                    new ModbusValue()
                    {
                        Name = "E_LIFE",
                        RegAdr = "412",
                        RegCount = "2",
                        DataType = "UINT32",
                        DecimalFactor = "1",
                        Unit = "kWh",
                        FunctionCode = "4"
                    };
                
            }
        }

        /// <summary>
        /// This getter and the rest below return null, so this source defines only power and
        /// lifetime energy.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            get {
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
