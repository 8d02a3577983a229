/*
 * Holds the V2 parameter set, built like V1 but with larger counts and more groups: S0Pulse
 * channels, S0Counter, RdrExt, per-sensor RdrExtSensor and a D-field IntensityMode.
 * XC4GlobalParams builds it for CPU major versions 2 and above, and for null or unparsable
 * versions. It sizes its E-field allocation from EFields. XC4UserParamBuilderV2 passes each enum's
 * first member to CreateParams. Each enum's member order must therefore stay the argument order of
 * that builder method.
 */
namespace DALNOVAN.CmdInterface.CPU
{
    /// <summary>
    /// User parameters of a CPU with V2 firmware (2.x and later). The member order of each enum
    /// is the argument order of the matching XC4UserParamBuilderV2 method.
    /// </summary>
    public class XC4UserParamHandlerV2 : XC4ParamHandler
    {
        public enum BrightnessParams { AutoMode, DefIntensity, MaxIntensity, MinIntensity }
        public enum DFieldParams { Scale, Shift, Offset, DotPos, MinDigits, InputChannel, Text, IntensityMode }
        public enum EFieldParams { Use, Reader, Offset, Digits, Position, DecPlace }
        public enum CalcArithmeticParams { Enable, Operation, Result, Input1, Input2 }
        public enum CalcFixParams { Output, Shift, Value }
        public enum EodParams { Enable, Result, Source, Event }
        public enum S0Params { UpdateCycle, SimEnable, SimDelay, SimLowPhase, SimHighPhase }
        public enum S0PulseParams { Enable, PowerChannel, EnergyChannel, Scale, Shift, EnergyMult, CountEvent, ClearEvent, ClearValue, SimEnable }
        public enum S0CounterParams { Enable }
        public enum RdrExtParams { Enable }
        public enum RdrExtSensorParams { ChTemperature, ChHumidity }
        public enum RtcParams { Enable, TimeCycle, DateCycle, ChTime4, ChTime6, ChDate4, ChDate6, ChSecond, ChMinute, ChHour, ChDay, ChMonth, ChYear }
        public enum RtcTimeSpanParams { Start, End, ChSeconds, ChMinutes, ChHours, ChDays, ChWeeks, ChMonths, ChYears, ChTotalHours, ChTotalDays, ChTotalWeeks }
        public enum StandbyParams { StartTime, EndTime }
        public enum ReaderParams { Port, Rs232Baud, Rs485Baud, ReflRs485Baud }
        public enum FixReaderParams { Use, CheckStartChar, StartString, EndChar, DecPoint, Ignore }
        public enum ModbusParams { Protocol, Address, StartTimeout, FrameTimeout, CharTimeout, IdRegister, AsciiMode }
        public enum ModbusRegParams { Mode, Register, Output }
        public enum ReflectionParams { Enable, Port, Text, Cycle }

        /// <summary>
        /// Events that trigger S0 counting and end-of-period storage; the numbers are the ones the
        /// board takes.
        /// </summary>
        public enum XC4Event
        {
            /// <summary>
            /// CreateParams writes a member as its number, so these values, not the names or
            /// positions, end up in a parameter value.
            /// </summary>
            None = 0,
            S0_CHANNEL_0 = 1,
            S0_CHANNEL_1 = 2,
            /// <summary>
            /// The numbers skip 3 to 5, so DAY_OF_MONTH is 6, not its position 3.
            /// </summary>
            DAY_OF_MONTH = 6,
            MONTH_OF_YEAR = 7,
            YEAR = 8,
        }

        public const int MODBUS_REGISTERS = 3;

        public XC4UserParamHandlerV2()
            : base("")
        {
            DFields = 10;
            // 48 E-fields of six members give 288 parameters. XC4GlobalParams hands out 0 to 46
            // and keeps EField47 back.
            EFields = 48;
            CalcArithmeticModules = 8;
            CalcFixModules = 8;
            S0Channels = 2;
            S0Counters = 2;
            // Four sensors give RdrExtSensor0 to RdrExtSensor3, each with ChTemperature and
            // ChHumidity.
            ExtSensors = 4;

            AddParams(typeof(BrightnessParams), -1);
            // Ten D-fields of eight members give 80 parameters, DField0.Scale to
            // DField9.IntensityMode.
            AddParams(typeof(DFieldParams), DFields);
            AddParams(typeof(EFieldParams), EFields);
            AddParams(typeof(CalcArithmeticParams), CalcArithmeticModules);
            AddParams(typeof(CalcFixParams), CalcFixModules);
            AddParams(typeof(EodParams), -1);
            AddParams(typeof(S0Params), -1);
            AddParams(typeof(S0PulseParams), S0Channels);
            // Adds S0Counter0.Enable and S0Counter1.Enable. RdrExt below has no index and gives
            // only "RdrExt.Enable".
            AddParams(typeof(S0CounterParams), S0Counters);
            AddParams(typeof(RdrExtParams), -1);
            AddParams(typeof(RdrExtSensorParams), ExtSensors);
            AddParams(typeof(RtcParams), -1);
            AddParams(typeof(RtcTimeSpanParams), -1);
            AddParams(typeof(StandbyParams), -1);
            AddParams(typeof(ReaderParams), -1);
            AddParams(typeof(FixReaderParams), -1);
            AddParams(typeof(ModbusParams), -1);
            AddParams(typeof(ModbusRegParams), MODBUS_REGISTERS);
            AddParams(typeof(ReflectionParams), -1);
        }

        public int DFields { get; set; }
        public int EFields { get; set; }
        public int CalcArithmeticModules { get; set; }
        public int CalcFixModules { get; set; }
        public int S0Channels { get; set; }
        public int S0Counters { get; set; }
        public int ExtSensors { get; set; }

        public XC4Parameter GetBrightnessParam(BrightnessParams param)
        {
            return GetParam(param, -1);
        }

        public XC4Parameter GetDFieldParam(DFieldParams param, int index)
        {
            return GetParam(param, index);
        }

        public XC4Parameter GetS0Param(S0Params param)
        {
            return GetParam(param, -1);
        }

        /// <summary>
        /// index must be 0 or 1 with the constructor's count and gives
        /// "S0Pulse&lt;index&gt;.&lt;member&gt;". Any other index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public XC4Parameter GetS0PulseParam(S0PulseParams param, int index)
        {
            return GetParam(param, index);
        }

        public XC4Parameter GetS0CounterParam(S0CounterParams param, int index)
        {
            return GetParam(param, index);
        }

        public XC4Parameter GetRdrExtParam(RdrExtParams param)
        {
            return GetParam(param, -1);
        }

        public XC4Parameter GetRdrExtSensorParam(RdrExtSensorParams param, int index)
        {
            // The sensor index runs 0 to 3. Temperature and humidity of sensor 2 are
            // "RdrExtSensor2.ChTemperature" and "RdrExtSensor2.ChHumidity".
            return GetParam(param, index);
        }

        public XC4Parameter GetRtcParam(RtcParams param)
        {
            return GetParam(param, -1);
        }

        public XC4Parameter GetStandbyParam(StandbyParams param)
        {
            return GetParam(param, -1);
        }
    }
}
