/*
 * Records how many digits each display line has, keyed by line number.
 */
using System;
using System.Collections.Generic;


namespace SolarDisplayConfigurator
{
    public class DispSizeParam
    {
        #region Properties
        public int Lines
        {
            get { return _lineDigits.Count; }
        }
        #endregion //*** Properties ***

        #region Vars
        private Dictionary<int, int> _lineDigits = new Dictionary<int, int>();
        #endregion //*** Vars ***

        #region Methods
        
        public DispSizeParam() { }

        public void AddLine(int line, int digits)
        {
            if (line < 0) { throw new ArgumentOutOfRangeException("line < 0"); }
            if (digits < 0) { throw new ArgumentOutOfRangeException("digits < 0"); }
            // Dictionary.Add throws ArgumentException if the same line is added twice.
            _lineDigits.Add(line, digits);
        }
        public int GetDigits(int line)
        {
            int numDigits;
            if (_lineDigits.TryGetValue(line, out numDigits))
            {
                return numDigits;
            }
            // -1 marks a line that was never added.
            return -1;    // no digits for line found
        }
        #endregion //*** Methods ***
    }
}
