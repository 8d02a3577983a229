/*
 * Holds the V1 parameter set as a flat list of empty-valued parameters, one per enum member and
 * index, which the base class looks up by name. XC4GlobalParams builds this handler for CPU
 * versions whose major number is below 2. It sizes its E-field allocation from EFields. The
 * constructor sets the counts before adding parameters, because AddParams reads them to fix each
 * group's index range. Changing a count later adds or removes nothing.
 */
namespace DALNOVAN.CmdInterface.CPU
{
    /// <summary>
    /// User parameters of a CPU with V1 firmware (before 2.x). The member order of each enum is
    /// the argument order of the matching XC4UserParamBuilderV1 method.
    /// </summary>
    public class XC4UserParamHandlerV1 : XC4ParamHandler
    {
        public enum BrightnessParams { AutoMode, DefIntensity, MaxIntensity, MinIntensity }
        public enum DFieldParams { Scale, Shift, Offset, DotPos, MinDigits, InputChannel, Text }
        public enum EFieldParams { Use, Reader, Offset, Digits, Position, DecPlace }
        public enum CalcArithmeticParams { Enable, Operation, Result, Input1, Input2 }
        public enum CalcFixParams { Output, Shift, Value }
        public enum EodParams { Enable, Result, Source, Event }
        public enum S0Params { UpdateCycle, SimEnable, SimDelay, SimLowPhase, SimHighPhase }
        public enum S0ChParams { Enable, PowerChannel, EnergyChannel, Scale, Shift, EnergyMult, CountEvent, ClearEvent, ClearValue, SimEnable }
        public enum RtcParams { Enable, TimeCycle, DateCycle, ChTime4, ChTime6, ChDate4, ChDate6, ChSecond, ChMinute, ChHour, ChDay, ChMonth, ChYear }
        public enum RtcTimeSpanParams { Start, End, ChSeconds, ChMinutes, ChHours, ChDays, ChWeeks, ChMonths, ChYears, ChTotalHours, ChTotalDays, ChTotalWeeks }
        public enum StandbyParams { StartTime, EndTime }
        public enum ReaderParams { Port, Rs232Baud, Rs485Baud, ReflRs485Baud }
        public enum FixReaderParams { Use, CheckStartChar, StartString, EndChar, DecPoint, Ignore }
        public enum ModbusParams { Protocol, Address, StartTimeout, FrameTimeout, CharTimeout, IdRegister, AsciiMode }
        public enum ModbusRegParams { Mode, Register, Output }
        public enum ReflectionParams { Enable, Port, Text, Cycle }

        /// <summary>
        /// Three register slots: ModbusReg0 to ModbusReg2, each with Mode, Register and Output.
        /// </summary>
        public const int MODBUS_REGISTERS = 3;

        public XC4UserParamHandlerV1()
            : base("")
        {
            DFields = 10;
            EFields = 32;
            CalcArithmeticModules = 4;
            CalcFixModules = 4;
            S0Channels = 2;

            // A count of -1 adds the group once without an index ("Brightness.AutoMode"). The
            // order of these calls is the order of GetAllParameter.
            AddParams(typeof(BrightnessParams), -1);
            AddParams(typeof(DFieldParams), DFields);
            // 32 E-fields of six members give 192 parameters. XC4GlobalParams hands out E-fields 0
            // to 30 and keeps 31 back.
            AddParams(typeof(EFieldParams), EFields);
            AddParams(typeof(CalcArithmeticParams), CalcArithmeticModules);
            AddParams(typeof(CalcFixParams), CalcFixModules);
            AddParams(typeof(EodParams), -1);
            AddParams(typeof(S0Params), -1);
            AddParams(typeof(S0ChParams), S0Channels);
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

        public XC4Parameter GetBrightnessParam(BrightnessParams param)
        {
            return GetParam(param, -1);
        }

        /// <summary>
        /// index must lie in 0..DFields-1 as counted at construction. Any other index, -1 included,
        /// has no stored name and throws ArgumentOutOfRangeException.
        /// </summary>
        public XC4Parameter GetDFieldParam(DFieldParams param, int index)
        {
            return GetParam(param, index);
        }

        public XC4Parameter GetS0Param(S0Params param)
        {
            return GetParam(param, -1);
        }

        /// <summary>
        /// Returns per-channel members, e.g. "S0Ch1.Enable". The overload above reads the unindexed
        /// S0 group.
        /// </summary>
        public XC4Parameter GetS0Param(S0ChParams param, int index)
        {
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
