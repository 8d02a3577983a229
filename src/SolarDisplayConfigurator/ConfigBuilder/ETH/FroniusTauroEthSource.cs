using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Class to create the EthSource for Fronius Tauro-Inverters (Modbus).
    /// 
    /// Use the Features of a DALNOVAN.
    /// </summary>
    class FroniusTauroEthSource : ModbusEthSource
    {
        #region Constructor

        /// <summary>
        /// Class to create the EthSource for Fronius Tauro-Inverters (Modbus).
        /// </summary>
        public FroniusTauroEthSource(EthModuleParamHandler ethModuleParams)
          : base(ethModuleParams)
        {
        }
#endregion

        #region public Methods

        /// <summary>
        /// Add the parameters of an Inverter to use the SunSpec protocol.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The protocol check runs only after the base call, so the base call has already run
            // when a non-SunSpec param is rejected.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SunSpecModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
        }

        /// <summary>
        /// Always false for Fronius Tauro, so the energy observer is never enabled.
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Accepts only SunSpec with MODBUS. Any other network protocol throws
        /// NotImplementedException.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.SunSpecModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            throw new NotImplementedException("FroniusTauroEthSource NetProtocol");
        }

        protected override string SourceName
        {
            //NOTE: this name must be the same as in the datalogger xml file
            get { return "FroniusTauro"; }
        }

        /// <summary>
        /// Function code 3 reads holding registers, and the "high" register order is used. The
        /// SunSpec data types read 2 or 3 registers, more than their base width needs, so RegCount
        /// must stay in step with DataType.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return new ModbusValue
                {
                    Name = "POWER",
                    RegAdr = "40083",
                    RegCount = "2",
                    DataType = "SINT16SUNSPEC",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy reads 3 registers for a 32-bit SunSpec value. Keep RegCount paired with this
        /// DataType when changing either one.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                //NOTE: return null means disabled
                return new ModbusValue
                {
                    Name = "E_LIFE",
                    RegAdr = "40093",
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
