/*
 * Reads the brightness user parameters into a BrightnessParam: the stored auto mode text is
 * matched against the BrightnessAutoMode names, then the default, maximum and minimum intensities
 * are parsed as hex or decimal. UserParams must be set before ToBrightness, which throws
 * otherwise. A read or parse failure, or an unknown mode, yields false.
 */
using System;
using SolarDisplayConfigurator;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using BrightnessAutoMode = DALNOVAN.CmdInterface.BrightnessAutoMode;

namespace DALNOVAN.Config.Converter.V2
{
    class BrightnessConverterV2
    {
        private XC4UserParamHandlerV2 _userParams;

        public XC4UserParamHandlerV2 UserParams
        {
            set { _userParams = value; }
        }

        public BrightnessConverterV2()
        {
        }

        /// <summary>
        /// On false the caller still gets the all-zero, non-automatic parameter built below,
        /// because an out value must be assigned before any return; ReadedAutoBrightness stays
        /// unset there.
        /// </summary>
        public bool ToBrightness(out BrightnessParam brightnessParam)
        {
            if (_userParams == null)
            {
                throw new ArgumentNullException("_userParams");
            }

            bool autoBrightness = false;
            int defBrightness = 0;
            int maxBrightness = 0;
            int minBrightness = 0;
            BrightnessAutoMode? readedAutoBrightness = null;

            brightnessParam = new BrightnessParam
            {
                AutoBrightness = autoBrightness,
                DefBrightness = defBrightness,
                MaxBrightness = maxBrightness,
                MinBrightness = minBrightness
            };

            try
            {
                XC4Parameter param;

                XC4Parameter p = _userParams.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.AutoMode);
                // Mode names compare case-insensitively through ToLower, so a stored "RC5" matches
                // BrightnessAutoMode.rc5 and leaves automatic brightness off; a null p.Value
                // throws and ends in the catch.
                foreach (BrightnessAutoMode mode in Enum.GetValues(typeof(BrightnessAutoMode)))
                {
                    if (mode.ToString().ToLower() == p.Value.ToLower())
                    {
                        switch (mode)
                        {
                            // False and the two rc modes mean manual brightness; every other mode
                            // turns AutoBrightness on.
                            case BrightnessAutoMode.False:
                            case BrightnessAutoMode.rc5:
                            case BrightnessAutoMode.rc:
                                autoBrightness = false;
                                break;
                            default:
                                autoBrightness = true;
                                break;
                        }
                        readedAutoBrightness = mode;
                    }
                }
                // No mode name matched the stored text, so the whole read counts as failed.
                if (readedAutoBrightness == null)
                {
                    return false;
                }
                param = _userParams.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.DefIntensity);
                // IsHexVal picks the radix for each value on its own, so the three intensities may
                // be stored in different bases.
                int numBase = XC4UserParamValues.IsHexVal(param.Value) ? 16 : 10;
                defBrightness = Convert.ToInt32(param.Value, numBase);

                param = _userParams.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.MaxIntensity);
                numBase = XC4UserParamValues.IsHexVal(param.Value) ? 16 : 10;
                maxBrightness = Convert.ToInt32(param.Value, numBase);

                param = _userParams.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.MinIntensity);
                numBase = XC4UserParamValues.IsHexVal(param.Value) ? 16 : 10;
                minBrightness = Convert.ToInt32(param.Value, numBase);
            }
            catch (Exception)
            {
                return false;
            }

            // Built only after all four values were read, so a partial read never reaches the
            // caller.
            brightnessParam = new BrightnessParam
            {
                AutoBrightness = autoBrightness,
                DefBrightness = defBrightness,
                MaxBrightness = maxBrightness,
                MinBrightness = minBrightness,
                ReadedAutoBrightness = readedAutoBrightness
            };

            return true;
        }
    }
}
