/*
 * Orders strings such as port names character by character. When the first differing characters
 * are both digits and each string ends in a digit run starting at that spot, the two trailing
 * numbers are compared as integers. So "COM2" sorts before "COM12" even though '2' > '1'. A string
 * that is a prefix of the other sorts first, and two empty strings are equal.
 */
using System;
using System.Collections.Generic;

namespace SolarDisplayConfigurator
{
    internal class ComPortComparer : System.Collections.Generic.IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (x == null) { throw new ArgumentNullException("x"); }
            if (y == null) { throw new ArgumentNullException("y"); }

            //**  x == y  *************************************
            if (x.Length == 0 && y.Length == 0)
            {
                return 0;
            }
            //****************************************************

            int endValueX = NumberDigits(x);
            int endValueY = NumberDigits(y);

            int i = 0;
            for (; i < x.Length; i++)
            {
                // **  x > y  ***************************
                if (i >= y.Length)
                {
                    return 1;
                }
                //*************************************************
                char charX = x[i];
                char charY = y[i];

                // compare character
                int compareValue = charX.CompareTo(charY);

                // *****  x != y  **************************
                if (compareValue != 0)
                {
                    // compare numerical information (COM12 > COM1)
                    // digit to number
                    int numX, numY;
                    bool isNum = Int32.TryParse(new string(charX, 1), out numX) &&
                        Int32.TryParse(new string(charY, 1), out numY);

                    if (isNum == true)
                    {
                        //** target are equal *********************
                        if (i + endValueX == x.Length && i + endValueY == y.Length)
                        {
                            Int32.TryParse(x.Substring(i, endValueX), out numX);
                            Int32.TryParse(y.Substring(i, endValueY), out numY);

                            return numX - numY;
                        }
                        //*********************************************
                        else
                        {
                            return compareValue;
                        }
                    }
                    else
                    {
                        return compareValue;
                    }
                }
                //********************************************************************
            }
            // ** x < y  ************************
            if (i < y.Length)
            {
                return -1;
            }
            //*******************************************

            //** x == y *************************
            return 0;
            //****************************
        }

        /// <summary>
        /// Counts digits backwards from the end and stops at the first non-digit, so digits earlier
        /// in the string are not counted.
        /// </summary>
        private int NumberDigits(string value)
        {
            if (value == null) { throw new ArgumentOutOfRangeException("value"); }
            int numDigits = 0;
            for (int i = value.Length - 1; i >= 0; i--)
            {
                int numValue;
                if (Int32.TryParse(value.Substring(i, 1), out numValue) == false)
                {
                    break;
                }
                numDigits++;
            }
            return numDigits;
        }
	}
}
