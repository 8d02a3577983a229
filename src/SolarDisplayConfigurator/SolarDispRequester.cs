/*
 * Reads a display's CPU and Ethernet parameters and turns them into typed results: brightness,
 * network, display size, standby, time, date and system parameters. The base DoRequest calls the
 * two generator overrides while requesting, then calls ProcessReadedParams once the handlers hold
 * the read values. Each result is built by a converter over the handlers. Most properties are set
 * only when their converter succeeds, and none is cleared between calls.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using DALNOVAN.Settings.Builder;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;
using DALNOVAN.IO.AppData;
using DALNOVAN.IO.Evaluation;

namespace SolarDisplayConfigurator
{
    internal class SolarDispRequester : XC4ParamRequester
    {
        #region Properties

        public BrightnessParam Brightness            { get; private set; }
        public NetworkParam Network                  { get; private set; }
        public DispSizeParam DispSize                { get; private set; }
        public StandbyParam Standby                  { get; private set; }
        public DateTimeValue TimeValue               { get; private set; }
        public DateTimeValue DateValue               { get; private set; }
        public SystemParameter SystemParameter       { get; private set; }

        #endregion //*** Properties ***

        #region Methods

        public SolarDispRequester(ResourceManager rmMessage)
            : base(rmMessage)
        {
            // Lets the base class fill the handlers from virtual parameters when the device
            // detection is virtual.
            VirtualDispParams = new VirtualSolarParams();
        }

        /// <summary>
        /// Returns null when there are no user parameters, so nothing is read from the CPU. User
        /// parameters without admin parameters throw. Standby parameters are requested only if
        /// ChainDef reports power saving support for the device's CPU version. ProcessReadedParams
        /// applies the same check, so standby is converted only when it was read.
        /// </summary>
        protected override IXC4SettingsGenerator GetCpuParamsToReadGen()
        {
            if (CpuUserParams == null)
            {
                return null;
            }

            if (CpuAdminParams == null)
            {
                throw new ArgumentNullException("CpuAdminParams");
            }

            return new ReadCpuParamsGen(CpuUserParams, CpuAdminParams)
            {
                ReadStandbyParams = ChainDef.IsPowerSavingModeSupported(DispDevice.VerCpu),
            };
        }

        /// <summary>
        /// Without an Ethernet handler no Ethernet list is generated, and ProcessReadedParams then
        /// skips the network conversion too.
        /// </summary>
        protected override IXC4SettingsGenerator GetEthParamsToReadGen()
        {
            if (EthUserParams == null)
            {
                return null;
            }

            return new ReadEthNetworkParamsGen(EthUserParams);
        }

        /// <summary>
        /// Every conversion runs even after an earlier one fails, and the result is false if any
        /// counted one fails. The time and date conversions run but do not affect the result.
        /// </summary>
        protected override bool ProcessReadedParams()
        {
            bool result = true;
            if (!CpuParamsToBrightness()) { result = false; }
            if (EthUserParams != null)
            {
                if (!EthParamsToNetParams()) { result = false; }
            }
            if (!CpuParamsToDisplaySize()) { result = false; }
            if (ChainDef.IsPowerSavingModeSupported(DispDevice.VerCpu))
            {
                if (!CpuParamsToStandby()) { result = false; }
            }
            CpuParamsToTimeValue();
            CpuParamsToDateValue();
            if (!CpuParamsToSystemParams()) { result = false; }

            return result;
        }

        /// <summary>
        /// On failure Brightness keeps its previous value, which is null before the first success.
        /// </summary>
        private bool CpuParamsToBrightness()
        {
            BrightnessConverter conv = new BrightnessConverter() { UserParams = CpuUserParams };
            BrightnessParam brightness;
            if (conv.ToBrightness(out brightness))
            {
                this.Brightness = brightness;
                return true;
            }
            return false;
        }
        private bool CpuParamsToStandby()
        {
            StandbyConverter conv = new StandbyConverter() { UserParams = CpuUserParams };
            StandbyParam standby;
            if (conv.ToStandby(out standby))
            {
                this.Standby = standby;
                return true;
            }
            return false;
        }
        private bool EthParamsToNetParams()
        {
            NetworkConverter conv = new NetworkConverter() { EthUserParams = EthUserParams };
            NetworkParam network;
            if (conv.ToNetwork(out network))
            {
                this.Network = network;
                return true;
            }
            return false;
        }
        private bool CpuParamsToDisplaySize()
        {
            DisplaySizeConverter conv = new DisplaySizeConverter(CpuAdminParams);
            DispSizeParam dispSizeParam;
            if (conv.ToDisplaySize(out dispSizeParam) == true)
            {
                DispSize = dispSizeParam;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike brightness, TimeValue is overwritten with the converter's output even when the
        /// conversion fails.
        /// </summary>
        private bool CpuParamsToTimeValue()
        {
            TimeFieldConverter conv = new TimeFieldConverter()
            {
                AdminParams = CpuAdminParams,
                UserParams = null,
                WizardData = null
            };
            DateTimeValue timeValue;
            if (conv.ToTimeValue(out timeValue) == true)
            {
                TimeValue = timeValue;
                return true;
            }
            TimeValue = timeValue;
            return false;
        }
        /// <summary>
        /// Like the time value, DateValue takes the converter's output on failure too.
        /// </summary>
        private bool CpuParamsToDateValue()
        {
            DateFieldConverter conv = new DateFieldConverter()
            {
                AdminParams = CpuAdminParams,
                UserParams = null,
                WizardData = null
            };
            DateTimeValue dateValue;
            if (conv.ToDateValue(out dateValue) == true)
            {
                DateValue = dateValue;
                return true;
            }
            DateValue = dateValue;
            return false;
        }
        /// <summary>
        /// SystemParameter is always assigned the converter's output; only the return value shows
        /// whether the conversion succeeded.
        /// </summary>
        private bool CpuParamsToSystemParams()
        {
            bool result = true;
            SysParamsConverter conv = new SysParamsConverter() { AdminParams = CpuAdminParams };
            SystemParameter sysParams;
            if (!conv.ToSystemParameter(out sysParams))
            {
                result = false;
            }
            SystemParameter = sysParams;

            return result;
        }




        #endregion //*** Methods ***
       
    }
}
