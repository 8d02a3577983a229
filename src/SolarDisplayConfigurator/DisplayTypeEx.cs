using System;
using System.Collections.Generic;
using DALNOVAN.IO;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Eigene DisplayType-Datenstruktur für den Rekonfigurator
    /// 
    /// Enthält zusätzlich zur DALNOVAN-Datenstruktur die Angabe aller unterstützten Anzeigeelemente
    /// der Analogteil-Version.
    /// </summary>
    public class DisplayTypeEx
    {
        /// <summary>
        /// Sentinel passed as decimalDigits by the overloads that take no decimal-digit argument.
        /// </summary>
        public const int AUTO_DEC_DIGITS = -1;     // deafult -> digits / 2
        public const int MAX_DIGITS = 255;          // deafult -> digits max

        #region Properties

        public int Lines { get; private set; }
        public XCDispType XCDispType { get; private set; }
        #endregion

        #region Fields

        /// <summary>
        /// Keyed by variable type, so each type appears at most once; a lookup by line has to scan
        /// the values.
        /// </summary>
        private Dictionary<MeasuredVariableType, DisplayVariable> _variables = new Dictionary<MeasuredVariableType, DisplayVariable>();

        #endregion

        #region Constructor

        /// <summary>
        /// Zero lines is accepted, but then no line passes the range check in AddMeasuredVariable
        /// and every add throws.
        /// </summary>
        public DisplayTypeEx(int lines, XCDispType xcDispType)
        {
            if (lines < 0)
            {
                throw new ArgumentOutOfRangeException("lines");
            }
            this.Lines = lines;
            this.XCDispType = xcDispType;
        }

        #endregion

        #region Methods

        #region Add and Remove MeasuredVariable

        /// <summary>
        /// Adds the variable on the first line.
        /// </summary>
        public void AddMeasuredVariable(MeasuredVariableType varType, Enum unit, int digits)
        {
            AddMeasuredVariable(varType, unit, digits, 0);
        }

        public void AddMeasuredVariable(MeasuredVariableType varType, Enum unit, int digits, int line)
        {
            AddMeasuredVariable(varType, unit, digits, AUTO_DEC_DIGITS, line);
        }

        public void AddMeasuredVariable(MeasuredVariableType varType, Enum unit, int digits, int decimalDigits, int line)
        {
            // Valid lines are 0 to Lines-1; with Lines = 3 that is 0, 1 or 2.
            if (line < 0 || line >= Lines)
            {
                throw new ArgumentException("line");
            }
            // Entries of the same type are skipped, so a variable can move to a free line or be
            // re-added on its own line. Taking a line held by another type throws before anything
            // changes.
            foreach (var item in _variables)
            {
                 if (item.Value.Line == line && item.Key != varType)
                {
                    throw new ArgumentException("line already exists");
                }
            }
            // if exists, remove it
            if (_variables.ContainsKey(varType))
            {
                // Dictionary.Add throws on a duplicate key, so the old entry must go first.
                _variables.Remove(varType);
            }
            // new
            _variables.Add(varType, new DisplayVariable(varType, unit, digits, decimalDigits, line));
        }

        public void DelMeasuredVariable(MeasuredVariableType varType)
        {
            // Removing an absent variable returns false without throwing, so the call does
            // nothing.
            _variables.Remove(varType);
        }

        #endregion

        #region GetVariable

        public DisplayVariable GetVariable(MeasuredVariableType varType)
        {
            DisplayVariable variable = null;
            // TryGetValue leaves null for a missing type, which is what callers get.
            _variables.TryGetValue(varType, out variable);
            return variable;
        }

        public DisplayVariable GetVariable(int line)
        {
            // A negative line throws, while a line at or past Lines only returns null.
            if (line < 0)
            {
                throw new ArgumentOutOfRangeException("line");
            }
            if (line >= Lines)
            {
                return null;
            }
            // The add checks keep one variable per line, so the first match is the only one.
            foreach (var item in _variables)
            {
                if (item.Value.Line == line)
                {
                    return item.Value;
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Gibt Anzahl Zeilen zurück, die in der Basisklasse DisplayType aufgrund von OC/CDISP
        /// auf 3 Zeilen fest angesetzt wurden
        /// </summary>
        /// <returns></returns>
        public int GetUsedLines()
        {
            int lineCount = 0;
            for (int i = 0; i < Lines; i++)
            {
                DisplayVariable disVar = GetVariable(i);
                if(disVar == null || disVar.VarType == MeasuredVariableType.None)
                {
                    break;
                }
                lineCount++;
            }
            return lineCount;
        }

        public void SetUnit(MeasuredVariableType varType, Enum unit)
        {
            DisplayVariable curVariable = null;
            _variables.TryGetValue(varType, out curVariable);
            if (curVariable != null)
            {
                // Re-adding on the entry's own line passes the line check, because the only entry
                // there is this type; the result is a new DisplayVariable with only the unit
                // changed.
                AddMeasuredVariable(varType, unit, curVariable.Digits, curVariable.DecimalDigits,
                                    curVariable.Line);
            }
        }

        public void SetDigits(MeasuredVariableType varType, int digits)
        {
            DisplayVariable curVariable = null;
            _variables.TryGetValue(varType, out curVariable);
            if (curVariable != null)
            {
                // Same rebuild as SetUnit, with only the digit count changed.
                AddMeasuredVariable(varType, curVariable.Unit, digits, curVariable.DecimalDigits,
                                    curVariable.Line);
            }
        }

        public void SetDecimalDigits(MeasuredVariableType varType, int decimalDigits)
        {
            DisplayVariable curVariable = null;
            _variables.TryGetValue(varType, out curVariable);
            if (curVariable != null)
            {
                // Same rebuild, with only the decimal digits changed; an absent variable is
                // ignored.
                AddMeasuredVariable(varType, curVariable.Unit, curVariable.Digits, decimalDigits,
                                    curVariable.Line);
            }
        }

        #endregion
    }


    /// <summary>
    /// Class for additional parameter of reflection number display
    /// </summary>
    public class ReflectionNumDispParam
    {
        public int LineIndex { get; set; }
        public int DotPosition { get; set; }
        public int MinDigits { get; set; }
    }
}
