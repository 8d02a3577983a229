/*
 * Describes a numeric display field configuration: cell index, digit count, config text, validity
 * and error text. DateTimeValue adds a format and dot options, and works out where dots go.
 */
using System;


namespace SolarDisplayConfigurator
{
    public abstract class SysNumDispConfig
    {
        public virtual int NumCellIndex { get; set; }
        public virtual int Digits { get; set; }

        public virtual string Config { get; set; }
        public virtual bool Valid { get; set; }
        public virtual string ErrMsg { get; set; }
    }

    public class DateTimeValue : SysNumDispConfig
    {
        public int Format { get; set; }
        public bool Dots { get; set; }
        public bool PreZero { get; set; }

        /// <summary>
        /// Returns no positions when dots are off or there are fewer digits than the format needs.
        /// Positions shift right by the number of extra digits. Example: format 6 with 8 digits has
        /// 2 extra, giving {3, 5}. Format 4 with 4 digits gives {1}. Formats other than 4 and 6
        /// throw, but only when dots are on.
        /// </summary>
        public static int[] DotMask(DateTimeValue value)
        {
            if (value == null) { throw new ArgumentNullException(); }

            if (!value.Dots)
            {
                return new int[0];
            }

            int minDigits;
            if (value.Format == 4)
            {
                minDigits = 4;
                if (value.Digits < minDigits) { return new int[0]; }
                int tempVar0 = value.Digits - minDigits;

                return new int[] { 1 + tempVar0 };
            }
            else if (value.Format == 6)
            {
                minDigits = 6;
                if (value.Digits < minDigits) { return new int[0]; }
                int tempVar = value.Digits - minDigits;

                return new int[] { 1 + tempVar, 3 + tempVar };
            }
            else
            {
                throw new ArgumentOutOfRangeException("value.Format");
            }
        }
    }
}
