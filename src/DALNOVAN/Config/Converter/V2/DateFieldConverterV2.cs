using System.Collections.Generic;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Converter.V1;
using SolarDisplayConfigurator;

namespace DALNOVAN.Config.Converter.V2
{
    /// <summary>
    /// Reads the "D" numeric cell into a date value and writes it back on the next free E-field;
    /// as DateFieldConverterV1 with the V2 parameters.
    /// </summary>
    internal class DateFieldConverterV2 : SysNumDispConverterV2
    {
        public bool ToDateValue(out DateTimeValue dateValue)
        {
            return ToClockValue("D", DateFieldConverterV1.ParseDateConfig, out dateValue);
        }

        public override List<string> ToXC4UserParameter()
        {
            return ClockValueToXC4UserParameter(wizardData => wizardData.DateValue,
                XC4UserParamHandlerV2.RtcParams.ChDate4, XC4UserParamHandlerV2.RtcParams.ChDate6, "date value");
        }
    }
}
