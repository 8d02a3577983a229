using System.Collections.Generic;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Converter.V1;
using SolarDisplayConfigurator;

namespace DALNOVAN.Config.Converter.V2
{
    /// <summary>
    /// Reads the "T" numeric cell into a time value and writes it back on the next free E-field;
    /// as TimeFieldConverterV1 with the V2 parameters.
    /// </summary>
    internal class TimeFieldConverterV2 : SysNumDispConverterV2
    {
        public bool ToTimeValue(out DateTimeValue timeValue)
        {
            return ToClockValue("T", TimeFieldConverterV1.ParseTimeConfig, out timeValue);
        }

        public override List<string> ToXC4UserParameter()
        {
            return ClockValueToXC4UserParameter(wizardData => wizardData.TimeValue,
                XC4UserParamHandlerV2.RtcParams.ChTime4, XC4UserParamHandlerV2.RtcParams.ChTime6, "time value");
        }
    }
}
