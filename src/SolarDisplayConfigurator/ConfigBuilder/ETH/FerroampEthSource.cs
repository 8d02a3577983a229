using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Class to create the EthSource for FerroampEDM-Inverters (Modbus).
    /// 
    /// Use the Features of a DALNOVAN.
    /// </summary>
    class FerroampEthSource : ModbusEthSource
    {
        #region Constructor

        /// <summary>
        /// Class to create the EthSource for FerroampEDM-Inverters (Modbus).
        /// </summary>
        public FerroampEthSource(EthModuleParamHandler ethModuleParams)
          : base(ethModuleParams)
        {
        }
#endregion

        #region public Methods

        /// <summary>
        /// Add the parameters of an Inverter to use the Ferroamp protocol.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The protocol check runs only after the base call, so the base call has already run
            // when a param with the wrong protocol is rejected. A null invParam reaches the base
            // call before this line reads SolarProtocol.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.FerroampModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
        }

        /// <summary>
        /// Always false for Ferroamp, so the energy observer is never enabled for this source.
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Only a Ferroamp param using MODBUS gets a name. Any other network protocol throws
        /// NotImplementedException rather than falling back to a default.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.FerroampModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            throw new NotImplementedException("FerroampEthSource NetProtocol");
        }

        protected override string SourceName
        {
            //NOTE: this name must be the same as in the datalogger xml file
            get { return "Ferroamp"; }
        }

        /// <summary>
        /// A new ModbusValue is built on every access, so a caller that changes the returned object
        /// does not affect later reads. FLOAT takes 2 registers (2 x 16 bits = 32 bits). Function
        /// code 4 reads input registers.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return new ModbusValue
                {
                    Name = "POWER",
                    RegAdr = "5100",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "kW",
                    FunctionCode = "4",
                    RegisterOrder = "low"
                };
            }
        }

        /// <summary>
        /// Lifetime energy is read in kWh here, while power is read in kW from a separate register
        /// block.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                //NOTE: return null means disabled
                return new ModbusValue
                {
                    Name = "E_LIFE",
                    RegAdr = "5064",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "0",
                    Unit = "kWh",
                    FunctionCode = "4",
                    RegisterOrder = "low"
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
