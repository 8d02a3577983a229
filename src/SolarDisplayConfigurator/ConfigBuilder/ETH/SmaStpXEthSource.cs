using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Class to create the EthSource for SMA-STP-X-Inverters (Modbus).
    /// 
    /// Use the Features of a DALNOVAN.
    /// </summary>
    class SmaStpXEthSource : ModbusEthSource
    {
        #region Constructor

        /// <summary>
        /// Class to create the EthSource for SMA-STP-X-Inverters (Modbus).
        /// </summary>
        public SmaStpXEthSource(EthModuleParamHandler ethModuleParams)
          : base(ethModuleParams)
        {
        }
#endregion

        #region public Methods

        /// <summary>
        /// Add the parameters of an Inverter to use the SmaStpXSource protocol.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The protocol check runs only after the base call. It tests the Data Manager protocol
            // type, not one named after the class.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SmaDataManagerMModbus)
                throw new ArgumentException("invParam.SolarProtocol");
        }

        /// <summary>
        /// Always false for this source, so the energy observer is never enabled.
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Accepts only the Data Manager protocol with MODBUS. Any other network protocol throws
        /// NotImplementedException.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.SmaDataManagerMModbus)
                throw new ArgumentException("invParam.SolarProtocol");
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            throw new NotImplementedException("SmaDataManagerMModbus NetProtocol");
        }

        protected override string SourceName
        {
            //NOTE: this name must be the same as in the datalogger xml file
            get { return "SmaStpX"; }
        }

        /// <summary>
        /// SINT32 takes 2 registers (2 x 16 bits = 32 bits) and is signed, so a negative power
        /// reading is kept rather than wrapping.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return new ModbusValue
                {
                    Name = "POWER",
                    RegAdr = "30775",
                    RegCount = "2",
                    DataType = "SINT32",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// UINT64 needs 4 registers (4 x 16 bits = 64 bits). Changing RegCount without changing
        /// DataType would truncate the value.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                //NOTE: return null means disabled
                return new ModbusValue
                {
                    Name = "E_LIFE",
                    RegAdr = "30513",
                    RegCount = "4",
                    DataType = "UINT64",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Null disables daily energy for this source.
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
