/*
 * Turns typed settings into lists of name/value parameters for the V2 CPU parameter set. These
 * lists are new objects and leave the stored handler parameters alone. Each method passes
 * XC4ParamHandler.CreateParams the first enum member of a group, an index and its values. The
 * index is -1 for a group without one, otherwise a field, module, channel or register number.
 * CreateParams pairs value i with the member i places after the first one. Bools become "1"/"0",
 * XC4Event values their number, and other values invariant text. A null value leaves its member
 * out, and later values still go to their own members.
 */
using System.Collections.Generic;
using SolarDisplayConfigurator;
using H = DALNOVAN.CmdInterface.CPU.XC4UserParamHandlerV2;

namespace DALNOVAN.CmdInterface.CPU
{
    /// <summary>
    /// Builds the V2 user parameters of one CPU module; each argument sets the handler's enum
    /// member at the same position. A negative port or baud rate and a null text are left unset.
    /// </summary>
    public static class XC4UserParamBuilderV2
    {
        public static XC4UserParamHandlerV2 UserParams { get; set; }

        public static List<XC4Parameter> BrightnessSettings(BrightnessParam brightness)
        {
            // The mode goes by name; a manual mode read from the board (rc5, rc) is kept.
            CmdInterface.BrightnessAutoMode mode = brightness.AutoBrightness ? CmdInterface.BrightnessAutoMode.True : CmdInterface.BrightnessAutoMode.False;
            // The read mode replaces the computed False only when auto brightness is off and the
            // board reported a mode other than True. With auto on, the read value is ignored.
            if (!brightness.AutoBrightness && brightness.ReadedAutoBrightness.HasValue && brightness.ReadedAutoBrightness != CmdInterface.BrightnessAutoMode.True)
            {
                mode = brightness.ReadedAutoBrightness.Value;
            }
            // The mode text is a string, so it is stored as is under "Brightness.AutoMode". The
            // three brightness values follow into DefIntensity, MaxIntensity and MinIntensity.
            return XC4ParamHandler.CreateParams(H.BrightnessParams.AutoMode, -1, mode.ToString().ToLower(),
                brightness.DefBrightness, brightness.MaxBrightness, brightness.MinBrightness);
        }

        /// <summary>
        /// module becomes the index: (2, true, 1, 5, 3, 4) gives "CalcArithmetic2.Enable"="1", then
        /// Operation=1, Result=5, Input1=3, Input2=4.
        /// </summary>
        public static List<XC4Parameter> CalcArithmeticSettings(int module, bool enable, int operation, int result, int input1, int input2)
        {
            return XC4ParamHandler.CreateParams(H.CalcArithmeticParams.Enable, module, enable, operation, result, input1, input2);
        }

        public static List<XC4Parameter> CalcFixSettings(int module, int output, int shift)
        {
            return XC4ParamHandler.CreateParams(H.CalcFixParams.Output, module, output, shift);
        }

        public static List<XC4Parameter> CalcFixSettings(int module, int output, int shift, int value)
        {
            return XC4ParamHandler.CreateParams(H.CalcFixParams.Output, module, output, shift, value);
        }

        /// <summary>
        /// Seven values fill Scale through Text of DField&lt;field&gt;, so IntensityMode is never
        /// set here. A null text drops only the Text entry.
        /// </summary>
        public static List<XC4Parameter> DFieldSettings(int field, int scale, int shift, int offset, int dotPos, int minDigits, int inputChannel, string text)
        {
            return XC4ParamHandler.CreateParams(H.DFieldParams.Scale, field, scale, shift, offset, dotPos, minDigits, inputChannel, text);
        }

        public static List<XC4Parameter> EFieldSettings(int efield, int use)
        {
            return XC4ParamHandler.CreateParams(H.EFieldParams.Use, efield, use);
        }

        public static List<XC4Parameter> EFieldSettings(int efield, int use, int reader, int offset, int digits, int position, int decPlace)
        {
            return XC4ParamHandler.CreateParams(H.EFieldParams.Use, efield, use, reader, offset, digits, position, decPlace);
        }

        /// <summary>
        /// eventId is an enum, so it is written as its number: (true, 5, 2, DAY_OF_MONTH) gives
        /// Eod.Enable=1, Result=5, Source=2, Event=6.
        /// </summary>
        public static List<XC4Parameter> EodParamSettings(bool enable, int result, int source, H.XC4Event eventId)
        {
            return XC4ParamHandler.CreateParams(H.EodParams.Enable, -1, enable, result, source, eventId);
        }

        /// <summary>
        /// end is a byte, not an enum, so it is written as its decimal value: 13 gives
        /// "FixReader.EndChar"="13".
        /// </summary>
        public static List<XC4Parameter> InitFixedReader(int bUse, bool checkStartChar, string start, byte end, int decPoint, string bFillIgnore)
        {
            return XC4ParamHandler.CreateParams(H.FixReaderParams.Use, -1, bUse, checkStartChar, start, end, decPoint, bFillIgnore);
        }

        public static List<XC4Parameter> InitModbusReader(int protocol, int address, int startTimeout, int frameTimeout, int charTimeout, int idRegister, int asciiMode)
        {
            return XC4ParamHandler.CreateParams(H.ModbusParams.Protocol, -1, protocol, address, startTimeout, frameTimeout, charTimeout, idRegister, asciiMode);
        }

        public static List<XC4Parameter> InitReaderPort(int iPortIdx, int iRs232Bd, int iRs485Bd, int iRefRs485Bd)
        {
            // A negative value drops its member: (1, -1, 9600, -1) gives only "Reader.Port"="1"
            // and "Reader.Rs485Baud"="9600".
            return XC4ParamHandler.CreateParams(H.ReaderParams.Port, -1, Set(iPortIdx), Set(iRs232Bd), Set(iRs485Bd), Set(iRefRs485Bd));
        }

        public static List<XC4Parameter> ModbusRegisterParamSettings(int index, int mode, int register, int output)
        {
            return XC4ParamHandler.CreateParams(H.ModbusRegParams.Mode, index, mode, register, output);
        }

        public static List<XC4Parameter> ReflectionSettings(bool enable, int port, string text, int cycle)
        {
            // A null text, or a negative port or cycle, drops only that entry. Enable is always
            // written.
            return XC4ParamHandler.CreateParams(H.ReflectionParams.Enable, -1, enable, Set(port), text, Set(cycle));
        }

        public static List<XC4Parameter> RtcSettings(bool enable, int timeCycle, int dateCycle, int chTime4, int chTime6, int chDate4, int chDate6,
            int chSecond, int chMinute, int chHour, int chDay, int chMonth, int chYear)
        {
            return XC4ParamHandler.CreateParams(H.RtcParams.Enable, -1, enable, timeCycle, dateCycle, chTime4, chTime6, chDate4, chDate6,
                chSecond, chMinute, chHour, chDay, chMonth, chYear);
        }

        public static List<XC4Parameter> RtcTimeSpanSettings(int start, int end, int chSeconds, int chMinutes, int chHours, int chDays,
            int chWeeks, int chMonths, int chYears, int chTotalHours, int chTotalDays, int chTotalWeeks)
        {
            return XC4ParamHandler.CreateParams(H.RtcTimeSpanParams.Start, -1, start, end, chSeconds, chMinutes, chHours, chDays,
                chWeeks, chMonths, chYears, chTotalHours, chTotalDays, chTotalWeeks);
        }

        public static List<XC4Parameter> S0ParamSettings(int channel, bool enable, int powerChannel, int energyChannel, int scale, int shift,
            int energyMult, H.XC4Event countEvent, H.XC4Event clearEvent, int clearValue)
        {
            // Nine values fill Enable through ClearValue of S0Pulse<channel>, and SimEnable is
            // left out. The events are written as numbers, e.g. S0_CHANNEL_1 as 2.
            return XC4ParamHandler.CreateParams(H.S0PulseParams.Enable, channel, enable, powerChannel, energyChannel, scale, shift,
                energyMult, countEvent, clearEvent, clearValue);
        }

        public static List<XC4Parameter> S0SimSettings(bool enable, int delay, int lowPhase100us, int highPhase100us)
        {
            // The list starts at SimEnable, so UpdateCycle is never set here.
            return XC4ParamHandler.CreateParams(H.S0Params.SimEnable, -1, enable, delay, lowPhase100us, highPhase100us);
        }

        public static List<XC4Parameter> StandbySettings(int startTime, int endTime)
        {
            return XC4ParamHandler.CreateParams(H.StandbyParams.StartTime, -1, startTime, endTime);
        }

        private static object Set(int value)
        {
            // Negative ints become null so CreateParams skips that member. Zero and positive
            // values are kept.
            return (value < 0) ? null : (object)value;
        }
    }
}
