/*
 * Adapts the parameter request to V1 parameter handlers. GetCpuParamsToReadGen checks that the CPU
 * handlers are the V1 types, keeps them in typed fields and builds the V1 read generator. After a
 * successful read, ProcessReadedParams runs a chain of V1 converters over those typed handlers and
 * stores the results in the overridden display setting properties. GetCpuParamsToReadGen must
 * therefore run before ProcessReadedParams, because it sets the fields the converters read.
 * Virtual display parameters are created for version V1.
 */
using System;
using System.Resources;

using DALNOVAN.Config.Builder;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Converter;
using DALNOVAN.Config.Converter.V1;

using SolarDisplayConfigurator.ConfigBuilder.CPU.V1;
using SolarDisplayConfigurator.AppData;

namespace SolarDisplayConfigurator.Communication
{
    internal class SolarDispRequesterV1 : SolarDispRequester
    {
        #region Property
        /// <summary>
        /// Brightness, Network, DispSize and Standby change only when their converter succeeds.
        /// TimeValue, DateValue and SystemParameter take the converter output even on failure.
        /// VerboseValues and IntensityValues are assigned on every processing run.
        /// </summary>
        public override BrightnessParam Brightness { get; protected set; }
        public override NetworkParam Network { get; protected set; }
        public override DispSizeParam DispSize { get; protected set; }
        public override StandbyParam Standby { get; protected set; }
        public override DateTimeValue TimeValue { get; protected set; }
        public override DateTimeValue DateValue { get; protected set; }
        public override VerboseValue[] VerboseValues { get; protected set; }
        public override IntensityValue[] IntensityValues { get; protected set; }
        public override SystemParameter SystemParameter { get; protected set; }
        #endregion

        /// <summary>
        /// V1-typed views of CpuUserParams and CpuAdminParams; they are null until
        /// GetCpuParamsToReadGen has run with a user handler set.
        /// </summary>
        private XC4UserParamHandlerV1 _cpuUserParamsV1;
        private XC4AdminParamHandlerV1 _cpuAdminParamsV1;


        #region Constructor
        public SolarDispRequesterV1(ResourceManager rmMessage)
            : base(rmMessage)
        {
            // ParamVer.V1 matches the virtual display parameters to this requester's V1 handlers.
            VirtualDispParams = new VirtualSolarParams(ParamVer.V1);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns null without touching the typed fields when no CPU user handler is set.
        /// Otherwise it requires an admin handler and both handlers to be the V1 types, throwing
        /// when either check fails. Standby parameters are read only if ChainDef reports power
        /// saving support for the display's CPU version.
        /// </summary>
        protected override IXC4SettingsGenerator GetCpuParamsToReadGen()
        {
            if (CpuUserParams == null) { return null; }
            if (CpuAdminParams == null) { throw new ArgumentNullException("CpuAdminParams"); }

            _cpuUserParamsV1 = CpuUserParams as XC4UserParamHandlerV1;
            _cpuAdminParamsV1 = CpuAdminParams as XC4AdminParamHandlerV1;
            if (_cpuUserParamsV1 == null) { throw new ArgumentNullException("CpuUserParams not of Type XC4UserParamHandlerV1"); }
            if (_cpuAdminParamsV1 == null) { throw new ArgumentNullException("CpuAdminParams not of Type XC4AdminParamHandlerV1"); }

            ReadCpuParamsGenV1 readCpuParamsGen = new ReadCpuParamsGenV1(_cpuUserParamsV1, _cpuAdminParamsV1);
            readCpuParamsGen.ReadStandbyParams = ChainDef.IsPowerSavingModeSupported(DispDevice.VerCpu);

            return readCpuParamsGen;
        }

        /// <summary>
        /// Ethernet network parameters are requested only when an Ethernet handler is set.
        /// </summary>
        protected override IXC4SettingsGenerator GetEthParamsToReadGen()
        {
            if (EthUserParams == null) { return null; }

            return new ConfigBuilder.ETH.ReadEthNetworkParamsGen(EthUserParams);
        }

        /// <summary>
        /// Runs every conversion even after one fails, so as many properties as possible are
        /// filled, and returns false if any checked conversion failed. The time, date, verbose and
        /// intensity conversions never affect the return value.
        /// </summary>
        protected override bool ProcessReadedParams()
        {
            bool retVal = true;

            if (!CpuParamsToBrightness()) { retVal = false; }

            if (EthUserParams != null)
            {
                if (!EthParamsToNetParams()) { retVal = false; }
            }

            if (!CpuParamsToDisplaySize()) { retVal = false; }

            // Uses the same condition as GetCpuParamsToReadGen, so standby is only evaluated when
            // its parameters were requested.
            if (ChainDef.IsPowerSavingModeSupported(DispDevice.VerCpu))
            {
                if (!CpuParamsToStandby()) { retVal = false; }
            }
            CpuParamsToTimeValue();
            CpuParamsToDateValue();
            CpuParamsToVerboseValues();
            CpuParamsToIntensityValues();
            if (!CpuParamsToSystemParams()) { retVal = false; }

            return retVal;
        }

        /// <summary>
        /// Brightness comes from the user parameters alone; on failure the property keeps its
        /// previous value.
        /// </summary>
        private bool CpuParamsToBrightness()
        {
            BrightnessConverterV1 converter = new BrightnessConverterV1();
            converter.UserParams = _cpuUserParamsV1;

            if (converter.ToBrightness(out BrightnessParam param))
            {
                Brightness = param;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Standby comes from the user parameters alone; on failure the property keeps its previous
        /// value.
        /// </summary>
        private bool CpuParamsToStandby()
        {
            StandbyConverterV1 converter = new StandbyConverterV1();
            converter.UserParams = _cpuUserParamsV1;

            if (converter.ToStandby(out StandbyParam param))
            {
                Standby = param;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Network settings come from the Ethernet user handler; on failure Network keeps its
        /// previous value.
        /// </summary>
        private bool EthParamsToNetParams()
        {
            NetworkConverter converter = new NetworkConverter();
            converter.EthUserParams = EthUserParams;

            if (converter.ToNetwork(out NetworkParam param))
            {
                Network = param;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Display size comes from the admin parameters alone.
        /// </summary>
        private bool CpuParamsToDisplaySize()
        {
            DisplaySizeConverterV1 converter = new DisplaySizeConverterV1(_cpuAdminParamsV1);

            if (converter.ToDisplaySize(out DispSizeParam param))
            {
                DispSize = param;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Time is taken from the admin parameters only; user parameters and wizard data are set to
        /// null so they play no part.
        /// </summary>
        private bool CpuParamsToTimeValue()
        {
            TimeFieldConverterV1 converter = new TimeFieldConverterV1();
            converter.AdminParams = _cpuAdminParamsV1;
            converter.UserParams = null;
            converter.WizardData = null;

            if (converter.ToTimeValue(out DateTimeValue param))
            {
                TimeValue = param;
                return true;
            }
            else
            {
                TimeValue = param;  // invalid DefaultValue
                return false;
            }
        }

        /// <summary>
        /// Mirrors CpuParamsToTimeValue for the date, again using only the admin parameters.
        /// </summary>
        private bool CpuParamsToDateValue()
        {
            DateFieldConverterV1 converter = new DateFieldConverterV1();
            converter.AdminParams = _cpuAdminParamsV1;
            converter.UserParams = null;
            converter.WizardData = null;

            if (converter.ToDateValue(out DateTimeValue param))
            {
                DateValue = param;
                return true;
            }
            else
            {
                DateValue = param;  // invalid DefaultValue
                return false;
            }
        }

        /// <summary>
        /// The converter's outcome is not checked; whatever array it yields becomes VerboseValues.
        /// </summary>
        private void CpuParamsToVerboseValues()
        {
            VerboseFieldConverterV1 converter = new VerboseFieldConverterV1();
            converter.AdminParams = _cpuAdminParamsV1;
            converter.UserParams = null;
            converter.WizardData = null;

            converter.ToVerboseValue(out VerboseValue[] values);
            VerboseValues = values;
        }

        /// <summary>
        /// As with the verbose values, the converter's output is stored without checking its
        /// outcome.
        /// </summary>
        private void CpuParamsToIntensityValues()
        {
            IntensityConverterV1 converter = new IntensityConverterV1();
            converter.AdminParams = _cpuAdminParamsV1;
            converter.UserParams = null;
            converter.WizardData = null;

            converter.ToIntensity(out IntensityValue[] values);
            IntensityValues = values;
        }

        /// <summary>
        /// SystemParameter receives whatever the converter produced, success or not; only the
        /// return value reports a failure.
        /// </summary>
        private bool CpuParamsToSystemParams()
        {
            bool retVal = true;
            SysParamsConverterV1 converter = new SysParamsConverterV1();
            converter.AdminParams = _cpuAdminParamsV1;

            if (!converter.ToSystemParameter(out SystemParameter param))
            {
                retVal = false;
            }

            SystemParameter = param;
            return retVal;
        }
        #endregion
    }
}
