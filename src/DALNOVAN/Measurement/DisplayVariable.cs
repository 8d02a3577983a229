using System;

namespace DALNOVAN.Measurement
{
    /// <summary>
    /// A measured variable as shown on one line of the display.
    /// </summary>
    public class DisplayVariable : MeasuredVariable
    {
        /// <param name="digits">digits of the display line</param>
        /// <param name="decimalDigits">digits after the decimal point, -1 for automatic</param>
        /// <param name="line">display line, 0 is the first</param>
        public DisplayVariable(MeasuredVariableType varType, Enum unit, int digits, int decimalDigits, int line)
            : base(varType, unit)
        {
            this.Digits = digits;
            this.DecimalDigits = decimalDigits;
            this.Line = line;
        }

        public int Digits { get; private set; }

        public int DecimalDigits { get; private set; }

        public int Line { get; private set; }
    }
}
