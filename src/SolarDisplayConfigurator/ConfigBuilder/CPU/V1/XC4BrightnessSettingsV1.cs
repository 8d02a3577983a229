/*
 * Emits the CPU commands for brightness control, built in one step from the wizard's
 * BrightnessParameter. The constructor rejects null inputs and sets the static
 * XC4UserParamBuilderV1.UserParams. The builder call in Generate therefore uses this handler,
 * unless a generator constructed later has replaced it.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    /// <summary>
    /// CPU-Konfiguration für Helligkeitsregelung erzeugen.
    /// </summary>
    internal class XC4BrightnessSettingsV1 : IXC4SettingsGenerator
    {
        #region Felder

        WizardData _wizardData;
        XC4UserParamHandlerV1 _userParams;

        List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="wizardData">The general user settings.</param>
        /// <param name="userParams">Encapsulation of the dalnovan module availability.</param>
        public XC4BrightnessSettingsV1(WizardData wizardData, XC4UserParamHandlerV1 userParams)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
            if (userParams == null)
            {
                throw new ArgumentNullException("userParams");
            }
            _wizardData = wizardData;
            _userParams = userParams;
            XC4UserParamBuilderV1.UserParams = _userParams;
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// List with source items.
        /// </summary>
        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        #endregion

        #region Öffentliche Methoden

        public void Generate()
        {
            // Clearing first means that repeated Generate calls replace CmdList instead of
            // appending to it.
            _cmdList.Clear();
            List<string> cmdList = new List<string>();
            // The whole parameter list from BrightnessSettings is converted into cmdSet strings
            // and then into source items.
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.BrightnessSettings(_wizardData.BrightnessParameter).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        #endregion
    }
}
