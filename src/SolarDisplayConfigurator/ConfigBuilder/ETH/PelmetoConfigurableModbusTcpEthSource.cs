using System;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Class to create the EthSource for configurable Modbus TCP sources (Modbus).
    /// 
    /// Use the Features of a DALNOVAN.
    /// </summary>
    class PelmetoConfigurableModbusTcpEthSource : ModbusEthSource
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards, so the value getters below can
        /// read it without a check.
        /// </summary>
        private WizardData _wizardData;

        #region Constructor

        /// <summary>
        /// Class to create the EthSource for configurable Modbus TCP sources (Modbus).
        /// </summary>
        public PelmetoConfigurableModbusTcpEthSource(EthModuleParamHandler ethModuleParams, WizardData wizardData)
            : base(ethModuleParams)
        {
            // The null check comes before the assignment, so a failed construction never leaves
            // the getters with a null field.
            if (wizardData == null)
                throw new ArgumentNullException("wizardData");

            _wizardData = wizardData;

        }
        #endregion

        #region public Methods

        /// <summary>
        /// Add the parameters of an Inverter to use the configurable Modbus TCP protocol.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The protocol check runs only after the base call, so the base call has already run
            // when a param with the wrong protocol is rejected.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.PelmetoConfigurableModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
        }

        /// <summary>
        /// Always false for the configurable source, so the energy observer is never enabled.
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Accepts only the configurable protocol with MODBUS. Any other network protocol throws
        /// NotImplementedException.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.PelmetoConfigurableModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            throw new NotImplementedException("PelmetoConfigurableModbusTcp NetProtocol");
        }

        protected override string SourceName
        {
            //NOTE: this name must be the same as in the datalogger xml file
            get { return "PelmetoConfigurableModbusTcp"; }
        }

        /// <summary>
        /// The wizard data is read on every access, so changes made after construction show up
        /// here. When the Enabled flag is off, null is returned even if a value is stored.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                if (_wizardData.ModbusTcpParameter.PowerEnabled)
                    return _wizardData.ModbusTcpParameter.PowerVal;
                else
                    return null;
            }
        }

        /// <summary>
        /// Lifetime energy follows the same rule: the stored value is returned only while
        /// EnergyEnabled is set.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                //NOTE: return null means disabled
                if (_wizardData.ModbusTcpParameter.EnergyEnabled)
                    return _wizardData.ModbusTcpParameter.EnergyVal;
                else
                    return null;
            }
        }

        /// <summary>
        /// Daily energy is returned only while EnergyDayEnabled is set. This is the one source here
        /// where daily energy is user-controlled.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            get
            {
                //NOTE: return null means disabled
                if (_wizardData.ModbusTcpParameter.EnergyDayEnabled)
                    return _wizardData.ModbusTcpParameter.EnergyDayVal;
                else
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
