using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Class to create the EthSource for SungrowSHxRT-Inverters (Modbus).
    /// 
    /// Use the Features of a DALNOVAN.
    /// </summary>
    class SungrowSHxRTEthSource : ModbusEthSource
    {
        #region Constructor

        /// <summary>
        /// Class to create the EthSource for SungrowSHxRT-Inverters (Modbus).
        /// </summary>
        public SungrowSHxRTEthSource(EthModuleParamHandler ethModuleParams)
          : base(ethModuleParams)
        {
        }
#endregion

        #region public Methods

        /// <summary>
        /// Add the parameters of an Inverter to use the SungrowSHxRT protocol.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The protocol check runs only after the base call, so the base call has already run
            // when a param with the wrong protocol is rejected.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SungrowSHxRTModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
        }

        /// <summary>
        /// Always false for SHxRT, so the energy observer is never enabled.
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Accepts only the SHxRT protocol with MODBUS. Any other network protocol throws
        /// NotImplementedException.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.SungrowSHxRTModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            throw new NotImplementedException("SungrowSHxRTEthSource NetProtocol");
        }

        protected override string SourceName
        {
            //NOTE: this name must be the same as in the datalogger xml file
            get { return "SungrowSHxRT"; }
        }

        /// <summary>
        /// UINT32 takes 2 registers, read as input registers (function code 4) in "low" register
        /// order.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return new ModbusValue
                {
                    Name = "POWER",
                    RegAdr = "5016",
                    RegCount = "2",
                    DataType = "UINT32",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "4",
                    RegisterOrder = "low",
                };
            }
        }

        /// <summary>
        /// Lifetime energy is in kWh with DecimalFactor "1", while power is in W with "0". The two
        /// values are not scaled alike.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                //NOTE: return null means disabled
                return new ModbusValue
                {
                    Name = "E_LIFE",
                    RegAdr = "13002",
                    RegCount = "2",
                    DataType = "UINT32",
                    DecimalFactor = "1",
                    Unit = "kWh",
                    FunctionCode = "4",
                    RegisterOrder = "low",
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
                //NOTE: return null means disabled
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
