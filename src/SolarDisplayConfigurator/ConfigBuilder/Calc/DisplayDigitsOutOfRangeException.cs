/*
 * Exception that carries the DisplayedValue whose digits did not fit, so a handler can read it
 * through DispValue.
 */
namespace SolarDisplayConfigurator.ConfigBuilder.Calc
{
    using System;

    internal class DisplayDigitsOutOfRangeException : Exception
    {
        private readonly DisplayedValue _dispValue;

        public DisplayDigitsOutOfRangeException(DisplayedValue dispValue)
        {
            this._dispValue = dispValue;
        }

        public DisplayedValue DispValue
        {
            get { return this._dispValue; }
        }
    }
}
