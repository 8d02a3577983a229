/*
 * Builds the V1 user parameter commands for the CPU's system fields, in the order time, date,
 * verbose and intensity. Each step makes a field converter with the wizard data and user
 * parameters, and appends its command text to CmdList. Time and date are produced only when the
 * wizard holds a valid value. They need a display field channel, either set by the caller or taken
 * from the global next free index. The time and date steps can throw, and commands added before
 * the throw stay in CmdList.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Config.Builder;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;
using DALNOVAN.Config.Converter.V1;
using DALNOVAN.Exceptions;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    class XC4CpuSysFieldSettingsV1 : IXC4SettingsGenerator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wizardData">the wizard data</param>
        /// <param name="userParams">user parameters (not null)</param>
        public XC4CpuSysFieldSettingsV1(WizardData wizardData, XC4UserParamHandlerV1 userParams)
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
            // -1 means no channel is fixed, and a free index is taken from the global parameters
            // at Generate time.
            ChannelTime = -1;
            ChannelDate = -1;
        }

        #region Properties
        public int ChannelTime
        {
            get;
            set;
        }

        public int ChannelDate
        {
            get;
            set;
        }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }
        #endregion

        #region Private
        WizardData _wizardData;
        XC4UserParamHandlerV1 _userParams;

        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        #endregion

        #region IXC4SettingsGenerator Members
        public void Generate()
        {
            _cmdList.Clear();

            TimeValueSettings();
            DateValueSettings();
            VerboseValueSettings();
            IntensityValueSettings();
        }

        private void TimeValueSettings()
        {
            // A missing or invalid time value adds no commands and takes no channel.
            if (_wizardData.TimeValue == null)
            {
                return;
            }
            if (!_wizardData.TimeValue.Valid)
            {
                return;
            }

            // Only user parameters are given, and AdminParams is explicitly null.
            TimeFieldConverterV1 tConverter = new TimeFieldConverterV1()
            {
                AdminParams = null,
                UserParams = _userParams,
                WizardData = _wizardData,
            };

            // With ChannelTime at -1 and NextEfieldIndex at 4, the channel is 4. With ChannelTime
            // set to 2, it is 2 whatever the global index is.
            tConverter.ChannelTime = (ChannelTime < 0) ? _wizardData.XC4GlobalParams.NextEfieldIndex : ChannelTime;
            // A negative result means no field was free. The exception ends Generate at this step.
            if (tConverter.ChannelTime < 0)
            {
                throw new EfieldResourceException("XC4CpuSysFieldSettings cant´t get efield for time value!");
            }

            List<string> buf = tConverter.ToXC4UserParameter();
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(buf));
        }

        private void DateValueSettings()
        {
            if (_wizardData.DateValue == null)
            {
                return;
            }
            if (!_wizardData.DateValue.Valid)
            {
                return;
            }

            DateFieldConverterV1 tConverter = new DateFieldConverterV1()
            {
                AdminParams = null,
                UserParams = _userParams,
                WizardData = _wizardData,
            };

            // As for time: a negative ChannelDate takes the next global index, otherwise the fixed
            // one is used.
            tConverter.ChannelDate = (ChannelDate < 0) ? _wizardData.XC4GlobalParams.NextEfieldIndex : ChannelDate;
            if (tConverter.ChannelDate < 0)
            {
                // Time commands added just before stay in CmdList when this throws.
                throw new EfieldResourceException("XC4CpuSysFieldSettings cant´t get efield for date value!");
            }

            List<string> buf = tConverter.ToXC4UserParameter();
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(buf));
        }

        private void VerboseValueSettings()
        {
            // Verbose and intensity run on every Generate, with no validity check on the wizard
            // data.
            VerboseFieldConverterV1 tConverter = new VerboseFieldConverterV1()
            {
                AdminParams = null,
                UserParams = _userParams,
                WizardData = _wizardData,
            };

            List<string> buf = tConverter.ToXC4UserParameter();
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(buf));
        }

        private void IntensityValueSettings()
        {
            IntensityConverterV1 tConverter = new IntensityConverterV1()
            {
                AdminParams = null,
                UserParams = _userParams,
                WizardData = _wizardData,
            };

            List<string> buf = tConverter.ToXC4UserParameter();
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(buf));
        }
        #endregion
    }
}
