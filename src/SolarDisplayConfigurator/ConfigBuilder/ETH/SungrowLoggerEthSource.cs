using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Class to create the EthSource for SungrowLogger-Inverters (Modbus).
    /// 
    /// Use the Features of a DALNOVAN.
    /// </summary>
    class SungrowLoggerEthSource : ModbusEthSource
    {
        #region Constructor

        /// <summary>
        /// Class to create the EthSource for SungrowLogger-Inverters (Modbus).
        /// </summary>
        public SungrowLoggerEthSource(EthModuleParamHandler ethModuleParams)
          : base(ethModuleParams)
        {
        }
        #endregion

        #region public Methods

        /// <summary>
        /// Add the parameters of an Inverter to use the SungrowLogger protocol.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The protocol check runs only after the base call, so the base call has already run
            // when a param with the wrong protocol is rejected.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SungrowLoggerModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
        }

        /// <summary>
        /// Always false for the Sungrow logger, so the energy observer is never enabled.
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Accepts only the logger protocol with MODBUS. Any other network protocol throws
        /// NotImplementedException.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.SungrowLoggerModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            throw new NotImplementedException("SungrowLoggerEthSource NetProtocol");
        }

        protected override string SourceName
        {
            //NOTE: this name must be the same as in the datalogger xml file
            get { return "SungrowLogger"; }
        }

        /// <summary>
        /// Power is read as UINT64, so it needs 4 registers (4 x 16 bits = 64 bits). Function code
        /// 4 reads input registers, in "high" register order.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return new ModbusValue
                {
                    Name = "POWER",
                    RegAdr = "8069",
                    RegCount = "4",
                    DataType = "UINT64",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "4",
                    RegisterOrder = "high",
                };
            }
        }

        /// <summary>
        /// Lifetime energy is also UINT64 over 4 registers, but it is in kWh with DecimalFactor
        /// "1", unlike power's "0".
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                //NOTE: return null means disabled
                return new ModbusValue
                {
                    Name = "E_LIFE",
                    RegAdr = "8079",
                    RegCount = "4",
                    DataType = "UINT64",
                    DecimalFactor = "1",
                    Unit = "kWh",
                    FunctionCode = "4",
                    RegisterOrder = "high",
                };
            }
        }

        /// <summary>
        /// Daily energy switches to UINT32 over 2 registers and "low" register order. Do not copy
        /// the lifetime settings onto it.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            get
            {
                //NOTE: return null means disabled
                return new ModbusValue
                {
                    Name = "E_DAY",
                    RegAdr = "8073",
                    RegCount = "2",
                    DataType = "UINT32",
                    DecimalFactor = "1",
                    Unit = "kWh",
                    FunctionCode = "4",
                    RegisterOrder = "low",
                };
            }
        }

        protected override ModbusValue IntSolarVal
        {
            get
            {
                //NOTE: return null means disabled
                return null;
            }
        }

        protected override ModbusValue TmpAmbientVal
        {
            get
            {
                //NOTE: return null means disabled
                return null;
            }
        }

        protected override ModbusValue TmpModuleVal
        {
            get
            {
                //NOTE: return null means disabled
                return null;
            }
        }

        protected override ModbusValue WindVelocityVal
        {
            get
            {
                //NOTE: return null means disabled
                return null;
            }
        }

        #endregion
    }
}
