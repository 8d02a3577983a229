/*
 * Exception that carries a DisplayedValue, set once in the constructor and read-only through
 * DispValue; it supplies no message of its own.
 */
using System;

namespace DALNOVAN.Settings.Calc
{
    class DisplayDigitsOutOfRangeException : Exception
    {
        private readonly DisplayedValue _dispValue;
        

        public DisplayedValue DispValue
        {
            get
            {
                return _dispValue;
            }
        }
        public DisplayDigitsOutOfRangeException(DisplayedValue dispValue)
            :base()
        {
            _dispValue = dispValue;
        }

    }
}
