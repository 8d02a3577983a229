using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Class to create the EthSource for SentronPAC-Inverters (Modbus).
    /// 
    /// Use the Features of a DALNOVAN.
    /// </summary>
    class SentronPacEthSource : ModbusEthSource
    {
        #region Constructor

        /// <summary>
        /// Class to create the EthSource for SentronPAC-Inverters (Modbus).
        /// </summary>
        public SentronPacEthSource(EthModuleParamHandler ethModuleParams)
          : base(ethModuleParams)
        {
        }
        #endregion

        #region public Methods

        /// <summary>
        /// Add the parameters of an Inverter to use the SentronPAC protocol.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The protocol check runs only after the base call, so the base call has already run
            // when a param with the wrong protocol is rejected.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SiemensSentronPacModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
        }

        /// <summary>
        /// Always false for Sentron PAC, so the energy observer is never enabled.
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Accepts only the Siemens Sentron PAC protocol with MODBUS. Any other network protocol
        /// throws NotImplementedException.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.SiemensSentronPacModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            throw new NotImplementedException("SentronPacEthSource NetProtocol");
        }

        protected override string SourceName
        {
            //NOTE: this name must be the same as in the datalogger xml file
            get { return "SentronPAC"; }
        }

        /// <summary>
        /// FLOAT takes 2 registers, read from holding registers (function code 3) in "high"
        /// register order. A new object is returned on each access.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return new ModbusValue
                {
                    Name = "POWER",
                    RegAdr = "65",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "high",
                };
            }
        }

        /// <summary>
        /// Lifetime energy uses the same FLOAT layout and register order as power, so both values
        /// decode the same way.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                //NOTE: return null means disabled
                return new ModbusValue
                {
                    Name = "E_LIFE",
                    RegAdr = "2801",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "high",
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
