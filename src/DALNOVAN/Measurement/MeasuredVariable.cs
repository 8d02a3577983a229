using System;

namespace DALNOVAN.Measurement
{
    /// <summary>
    /// A measured variable: what is measured and in which unit (one of the Unit* enums).
    /// </summary>
    public class MeasuredVariable
    {
        public MeasuredVariable(MeasuredVariableType varType, Enum unit)
        {
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }
            this.VarType = varType;
            this.Unit = unit;
        }

        public MeasuredVariableType VarType { get; private set; }

        public Enum Unit { get; private set; }
    }
}
