/*
 * Adapts the parameter request to V2 parameter handlers and adds external temperature and humidity
 * readings to the V1 set of results. GetCpuParamsToReadGen checks that the CPU handlers are the V2
 * types, keeps them in typed fields and builds the V2 read generator. After a successful read,
 * ProcessReadedParams runs the V2 converters over those fields and fills the overridden
 * properties. GetCpuParamsToReadGen must therefore run before ProcessReadedParams, since it sets
 * what the converters read. Network parsing uses the shared NetworkConverter, and virtual display
 * parameters are created for version V2.
 */
using System;
using System.Resources;

using DALNOVAN.Config.Builder;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Converter;
using DALNOVAN.Config.Converter.V1;
using DALNOVAN.Config.Converter.V2;

using SolarDisplayConfigurator.ConfigBuilder.CPU.V2;
using SolarDisplayConfigurator.AppData;

namespace SolarDisplayConfigurator.Communication
{
    internal class SolarDispRequesterV2 : SolarDispRequester
    {
        #region Property
        /// <summary>
        /// Brightness, Network, DispSize and Standby change only on a successful conversion.
        /// TimeValue, DateValue and SystemParameter take the converter output even on failure.
        /// VerboseValues, IntensityValues and the external sensor arrays are assigned on every
        /// processing run.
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

        /// <summary>
        /// Backed by an explicit field and filled together with HumidityValuesExt by
        /// CpuParamsToTempSensorExt.
        /// </summary>
        public override Temperature[] TempValuesExt
        {
            get { return _tempValuesExt; }
            protected set { _tempValuesExt = value; }
        }

        public override Humidity[] HumidityValuesExt
        {
            get { return _humidityValuesExt; }
            protected set { _humidityValuesExt = value; }
        }
        #endregion

        /// <summary>
        /// V2-typed views of CpuUserParams and CpuAdminParams; they are null until
        /// GetCpuParamsToReadGen has run with a user handler set.
        /// </summary>
        private XC4UserParamHandlerV2 _cpuUserParamsV2;
        private XC4AdminParamHandlerV2 _cpuAdminParamsV2;
        /// <summary>
        /// Backing arrays for the external temperature and humidity properties.
        /// </summary>
        private Temperature[] _tempValuesExt;
        private Humidity[] _humidityValuesExt;


        #region Constructor
        public SolarDispRequesterV2(ResourceManager rmMessage)
            : base(rmMessage)
        {
            // ParamVer.V2 matches the virtual display parameters to this requester's V2 handlers.
            VirtualDispParams = new VirtualSolarParams(ParamVer.V2);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns null without touching the typed fields when no CPU user handler is set.
        /// Otherwise it requires an admin handler and both handlers to be the V2 types, throwing
        /// when either check fails. Standby parameters are read only if ChainDef reports power
        /// saving support for the display's CPU version.
        /// </summary>
        protected override IXC4SettingsGenerator GetCpuParamsToReadGen()
        {
            if (CpuUserParams == null) { return null; }
            if (CpuAdminParams == null) { throw new ArgumentNullException("CpuAdminParams"); }

            _cpuUserParamsV2 = CpuUserParams as XC4UserParamHandlerV2;
            _cpuAdminParamsV2 = CpuAdminParams as XC4AdminParamHandlerV2;
            if (_cpuUserParamsV2 == null) { throw new ArgumentNullException("CpuUserParams not of Type XC4UserParamHandlerV2"); }
            if (_cpuAdminParamsV2 == null) { throw new ArgumentNullException("CpzAdminParams not of Type XC4AdminParamHandlerV2"); }

            ReadCpuParamsGenV2 readCpuParamsGen = new ReadCpuParamsGenV2(_cpuUserParamsV2, _cpuAdminParamsV2);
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
        /// Runs all conversions even after one fails and returns false if any checked conversion
        /// failed. The time, date, external sensor, verbose and intensity conversions never change
        /// the return value.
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
            CpuParamsToTempSensorExt();
            CpuParamsToVerboseValues();
            CpuParamsToIntensityValues();
            if (!CpuParamsToSystemParams()) { retVal = false; }

            return retVal;
        }

        /// <summary>
        /// Brightness comes from the V2 user parameters; on failure the property keeps its previous
        /// value.
        /// </summary>
        private bool CpuParamsToBrightness()
        {
            BrightnessConverterV2 converter = new BrightnessConverterV2();
            converter.UserParams = _cpuUserParamsV2;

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
        /// Standby comes from the V2 user parameters; on failure the property keeps its previous
        /// value.
        /// </summary>
        private bool CpuParamsToStandby()
        {
            StandbyConverterV2 converter = new StandbyConverterV2();
            converter.UserParams = _cpuUserParamsV2;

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
        /// Display size comes from the V2 admin parameters alone.
        /// </summary>
        private bool CpuParamsToDisplaySize()
        {
            DisplaySizeConverterV2 converter = new DisplaySizeConverterV2(_cpuAdminParamsV2);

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
        /// Time uses only the admin parameters; user parameters and wizard data are set to null so
        /// they play no part.
        /// </summary>
        private bool CpuParamsToTimeValue()
        {
            TimeFieldConverterV2 converter = new TimeFieldConverterV2();
            converter.AdminParams = _cpuAdminParamsV2;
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
        /// Mirrors CpuParamsToTimeValue for the date.
        /// </summary>
        private bool CpuParamsToDateValue()
        {
            DateFieldConverterV2 converter = new DateFieldConverterV2();
            converter.AdminParams = _cpuAdminParamsV2;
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
        /// The converter's outcome is not checked; its array always becomes VerboseValues.
        /// </summary>
        private void CpuParamsToVerboseValues()
        {
            VerboseFieldConverterV2 converter = new VerboseFieldConverterV2();
            converter.AdminParams = _cpuAdminParamsV2;
            converter.UserParams = null;
            converter.WizardData = null;

            converter.ToVerboseValue(out VerboseValue[] values);
            VerboseValues = values;
        }

        /// <summary>
        /// The intensity array is stored without checking the converter's outcome.
        /// </summary>
        private void CpuParamsToIntensityValues()
        {
            IntensityConverterV2 converter = new IntensityConverterV2();
            converter.AdminParams = _cpuAdminParamsV2;
            converter.UserParams = null;
            converter.WizardData = null;

            converter.ToIntensity(out IntensityValue[] values);
            IntensityValues = values;
        }

        /// <summary>
        /// This is the only conversion here that uses both the admin and the user handler.
        /// Temperatures and humidities come from the same converter, and both arrays are stored
        /// without checking any result.
        /// </summary>
        private void CpuParamsToTempSensorExt()
        {
            TempSensorConverterExt converter = new TempSensorConverterExt();
            converter.AdminParams = _cpuAdminParamsV2;
            converter.UserParams = _cpuUserParamsV2;
            converter.WizardData = null;

            converter.ToTemperature(out Temperature[] tempValues);
            converter.ToHumidity(out Humidity[] humValues);

            TempValuesExt = tempValues;
            HumidityValuesExt = humValues;
        }

        /// <summary>
        /// SystemParameter receives the converter output in every case; only the return value
        /// reports a failure.
        /// </summary>
        private bool CpuParamsToSystemParams()
        {
            bool retVal = true;
            SysParamsConverterV2 converter = new SysParamsConverterV2();
            converter.AdminParams = _cpuAdminParamsV2;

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
