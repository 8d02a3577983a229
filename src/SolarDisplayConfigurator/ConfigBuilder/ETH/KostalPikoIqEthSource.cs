using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Class to create the EthSource for KostalPikoIQ-Inverters (Modbus).
    /// 
    /// Use the Features of a DALNOVAN.
    /// </summary>
    class KostalPikoIqEthSource : ModbusEthSource
    {
        #region Constructor

        /// <summary>
        /// Class to create the EthSource for KostalPikoIQ-Inverters (Modbus).
        /// </summary>
        public KostalPikoIqEthSource(EthModuleParamHandler ethModuleParams)
          : base(ethModuleParams)
        {
        }
        #endregion

        #region public Methods

        /// <summary>
        /// Add the parameters of an Inverter to use the KostalPikoIQ protocol.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The protocol check runs only after the base call, so the base call has already run
            // when a param with the wrong protocol is rejected.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.KostalPikoIqModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
        }

        /// <summary>
        /// Always false for Kostal Piko IQ, so the energy observer is never enabled.
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Only a Piko IQ param using MODBUS gets a name. The exception text names a different
        /// source, so do not rely on it when searching logs.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.KostalPikoIqModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            throw new NotImplementedException("SolarEdgeEthSource NetProtocol");
        }

        protected override string SourceName
        {
            //NOTE: this name must be the same as in the datalogger xml file
            get { return "KostalPikoIq"; }
        }

        /// <summary>
        /// Uses "low" register order, unlike the Piko CI source, which reads the same FLOAT layout
        /// in "high" order.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return new ModbusValue
                {
                    Name = "POWER",
                    RegAdr = "100",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "low",
                };
            }
        }

        /// <summary>
        /// Lifetime energy is read from address 320, the same as Piko CI, but in "low" register
        /// order.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                //NOTE: return null means disabled
                return new ModbusValue
                {
                    Name = "E_LIFE",
                    RegAdr = "320",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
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
