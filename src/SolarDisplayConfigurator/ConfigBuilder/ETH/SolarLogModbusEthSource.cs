using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Class to create the EthSource for Solarlog-Inverters (Modbus).
    /// 
    /// Use the Features of a DALNOVAN.
    /// </summary>
    class SolarLogModbusEthSource : ModbusEthSource
    {
        #region Constructor

        /// <summary>
        /// Class to create the EthSource for Solarlog-Inverters (Modbus).
        /// </summary>
        public SolarLogModbusEthSource(EthModuleParamHandler ethModuleParams)
          : base(ethModuleParams)
        {
        }
        #endregion

        #region public Methods

        /// <summary>
        /// Add the parameters of an Inverter to use the SolarLog protocol.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The protocol check runs only after the base call, so the base call has already run
            // when a param with the wrong protocol is rejected.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SolarLogModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
        }

        /// <summary>
        /// Always false for Solar-Log, so the energy observer is never enabled.
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Accepts only the Solar-Log protocol with MODBUS. Any other network protocol throws
        /// NotImplementedException.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.SolarLogModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            throw new NotImplementedException("Modbus NetProtocol");
        }

        /// <summary>
        /// The hyphen is part of the name and must match the datalogger file exactly.
        /// </summary>
        protected override string SourceName
        {
            //NOTE: this name must be the same as in the datalogger xml file
            get { return "Solar-Log"; }
        }

        /// <summary>
        /// UINT32 takes 2 registers and is unsigned. Function code 4 reads input registers, in
        /// "low" register order.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                return new ModbusValue
                {
                    Name = "POWER",
                    RegAdr = "3502",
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
        /// Lifetime energy at 3516 lies past daily energy at 3508, so the three values are not in
        /// declaration order in the register map.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                //NOTE: return null means disabled
                return new ModbusValue
                {
                    Name = "E_LIFE",
                    RegAdr = "3516",
                    RegCount = "2",
                    DataType = "UINT32",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "4",
                    RegisterOrder = "low",
                };
            }
        }

        /// <summary>
        /// Daily energy uses the same UINT32, 2-register, input-register layout as power and
        /// lifetime energy.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            get
            {
                //NOTE: return null means disabled
                return new ModbusValue
                {
                    Name = "E_DAY",
                    RegAdr = "3508",
                    RegCount = "2",
                    DataType = "UINT32",
                    DecimalFactor = "0",
                    Unit = "Wh",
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
