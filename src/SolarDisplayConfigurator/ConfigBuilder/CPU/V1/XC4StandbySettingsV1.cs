/*
 * Emits the CPU standby window as start and end times in seconds, taken from the wizard's
 * StandbyParameter. StandbyParameter is read without a null check. XC4CpuSettingsGeneratorV1 adds
 * this generator only when the parameter is set and the CPU supports power saving.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    /// <summary>
    /// StandbyParam-Settings
    /// </summary>
    internal class XC4StandbySettingsV1 : IXC4SettingsGenerator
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
        public XC4StandbySettingsV1(WizardData wizardData, XC4UserParamHandlerV1 userParams)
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
            // Cleared first, so a repeated call does not duplicate the standby command.
            _cmdList.Clear();
            List<string> cmdList = new List<string>();
            int startTime = _wizardData.StandbyParameter.StartTimeSec;
            int endTime = _wizardData.StandbyParameter.EndTimeSec;
            // When standby is disabled, both times become 86400 seconds (24 hours), replacing
            // whatever times were entered. An enabled window is passed through unchanged.
            if (!_wizardData.StandbyParameter.Enabled)
            {
                startTime = 86400;
                endTime = 86400;
            }
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.StandbySettings(startTime, endTime).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        #endregion
    }
}
