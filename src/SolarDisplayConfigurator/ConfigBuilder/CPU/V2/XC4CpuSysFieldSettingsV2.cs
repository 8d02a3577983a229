/*
 * Builds the commands for the system fields: time, date, temperature sensor, verbose field and
 * intensity, appended in that order to one list. Time and date are skipped when their wizard value
 * is null or not valid; the other three steps always run. Each step creates its converter, gives
 * it the user parameters and wizard data with AdminParams set to null, and wraps the returned
 * string commands as ComSourceItems.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.IO;
using DALNOVAN.Config.Converter.V2;
using DALNOVAN.Config.Builder;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    /// <summary>
    /// Erzeugt die Systemfeld-Einstellungen V2.
    /// </summary>
    /// <remarks>
    /// Für das Erzeugen der Aufrufdaten für den XC-Control V2 sind <see cref="WizardData"/> und 
    /// <see cref="DALNOVAN.CmdInterface.CPU.XC4UserParamHandlerV2"/> notwendig.
    /// </remarks>
    internal class XC4CpuSysFieldSettingsV2 : IXC4SettingsGenerator
    {
		#region       - Felder -

        private WizardData _wizardData;
        private DALNOVAN.CmdInterface.CPU.XC4UserParamHandlerV2 _userParams;

        /// <summary>
        /// Cleared at the start of each Generate call; CmdList returns this same instance rather
        /// than a copy.
        /// </summary>
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        #endregion

		#region       - Konstruktor -

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="wizardData">Einstellungen aus dem Assistenten.</param>
        /// <param name="userParams">Userparameter der CPU.</param>
        /// <exception cref="ArgumentNullException">Fehlender Übergabeparameter.</exception>
        public XC4CpuSysFieldSettingsV2(WizardData wizardData, DALNOVAN.CmdInterface.CPU.XC4UserParamHandlerV2 userParams)
		{
            // Validierung der Übergabeparameter
            //
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }

            if (userParams == null)
            {
                throw new ArgumentNullException("userParams");
            }

            _wizardData = wizardData;
            // Unlike the solar display settings class, no static helper properties are set here,
            // so instances do not affect each other.
            _userParams = userParams;
		}

        #endregion

		#region       - öffentliche Eigenschaften / Indexer -

		/// <summary>
		/// Gibt die Liste mit den zu sendenden Kommandos zurück.
		/// </summary>
		public List<ComSourceItem> CmdList
		{
			get { return _cmdList; }
		}

		#endregion
		
		#region       - öffentliche Methoden -

        /// <summary>
        /// Generiert die notwendigen Aufrufdaten für den XC-Control V2.
        /// </summary>
        public void Generate()
        {
            // initialisieren der Kommandoliste
            //
            _cmdList.Clear();

            // Datum / Uhrzeit
            TimeValueSettings();
            // The date commands always follow the time commands in the list.
            DateValueSettings();

            // Temperatursensor
            TempSensorSettings();

            // VERBOSE-Feld
            VerboseValueSettings();

            // Intensität
            IntensityValueSettings();

        }

		#endregion

        #region       - private Methoden - 

        private void TimeValueSettings()
        {
            if (_wizardData.TimeValue == null)
            {
                // A missing or invalid time adds no commands and leaves the rest of Generate
                // unaffected.
                return; // Uhrzeit nicht gesetzt
            }

            if (_wizardData.TimeValue.Valid == false)
            {
                return; // Uhrzeit nicht gültig
            }

            // V2
            TimeFieldConverterV2 converter = new TimeFieldConverterV2();
            converter.UserParams = this._userParams;
            converter.WizardData = this._wizardData;
            // No admin parameters are given to any converter in this class; only user parameters
            // and wizard data are supplied.
            converter.AdminParams = null;

            // The converter returns plain command strings, which are wrapped below in their
            // original order.
            List<string> cmdList = converter.ToXC4UserParameter();

            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void DateValueSettings()
        {
            if (_wizardData.DateValue == null)
            {
                return; // Datum nicht gesetzt
            }

            if (_wizardData.DateValue.Valid == false)
            {
                return; // Datum nicht gültig
            }

            // V2
            DateFieldConverterV2 converter = new DateFieldConverterV2();
            converter.UserParams = this._userParams;
            converter.WizardData = this._wizardData;
            converter.AdminParams = null;

            List<string> cmdList = converter.ToXC4UserParameter();

            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void TempSensorSettings()
        {
            // V2
            TempSensorConverterExt converter = new TempSensorConverterExt();
            converter.UserParams = this._userParams;
            converter.WizardData = this._wizardData;
            converter.AdminParams = null;

            List<string> cmdList = converter.ToXC4UserParameter();

            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void VerboseValueSettings()
        {
            // V2
            VerboseFieldConverterV2 converter = new VerboseFieldConverterV2();
            converter.UserParams = this._userParams;
            converter.WizardData = this._wizardData;
            converter.AdminParams = null;

            List<string> cmdList = converter.ToXC4UserParameter();

            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void IntensityValueSettings()
        {
            // V2
            IntensityConverterV2 converter = new IntensityConverterV2();
            // Intensity is the last step, so its commands end the list.
            converter.UserParams = this._userParams;
            converter.WizardData = this._wizardData;
            converter.AdminParams = null;

            List<string> cmdList = converter.ToXC4UserParameter();

            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        #endregion
    }
}
