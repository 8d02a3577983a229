/*
 * Provides one shared, configurable PelmetoInternalProt whose variables are chosen at run time by
 * Init rather than fixed in a constructor. GetInstance creates the object on first use. On later
 * calls it runs ResetEFields and returns the same object, so every caller shares one
 * configuration.
 */
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
    /// <summary>
    /// Implementation of the PelmetoInternal Pelmeto Configurable Protocol
    /// </summary>
    internal class PelmetoConfigurableModbusTcpProt : PelmetoInternalProt
    {
        #region Constructor/Destructor
        /// <summary>
        /// Private, so the only instance comes from GetInstance. The constructor registers no
        /// variables itself.
        /// </summary>
        private PelmetoConfigurableModbusTcpProt()
        {
        }
        private static PelmetoConfigurableModbusTcpProt _instance;

        /// <summary>
        /// Lazily creates the single instance; each later call resets it before handing it out
        /// again.
        /// </summary>
        public static PelmetoConfigurableModbusTcpProt GetInstance()
        {
            if (_instance == null)
            {
                _instance = new PelmetoConfigurableModbusTcpProt();
            }
            else
            {
              _instance.ResetEFields();  
            }
            return _instance;
        }
        #endregion Constructor/Destructor

        #region ISolarProt Members
        public override MeasuredVariable GetVariable(MeasuredVariableType varType)
        {
            return base.GetVariable(varType);
        }

        public override bool IsExtVariable(MeasuredVariableType varType)
        {
            return false;
        }

        public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
        {
            return base.IsIndependentSecondaryVariable(varType);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Completion of forbidden request combinations
        /// </summary>
        public void Init(bool enablePower, bool enableEnergyTotal, bool enableEnergyDay)
        {
            // Rebuilds the variable set from scratch on each call. CO2 and both equivalents are
            // added only together with the energy total. Example: Init(false, true, false) yields
            // the energy total, CO2, the two equivalents and derived daily energy, while
            // Init(true, false, true) yields only power and daily energy.
            ClearVariables();
            if (enablePower)
            {
                AddPower();
            }

            if (enableEnergyTotal)
            {
                AddEnergyTotal();
                AddCO2DerivedFromEnergyTotal();
                AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_1);
                AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_2);
            }

            // Daily energy is read directly when enabled, otherwise derived from the total when
            // that is enabled, and left out when neither flag is set.
            if (enableEnergyDay)
            {
                AddEnergyDay();
            }
            else if (enableEnergyTotal)
            {
                AddEnergyDayDerivedFromEnergyTotal();
            }
        }
        #endregion Public Methods
    }
}
