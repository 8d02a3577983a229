using System;

namespace DALNOVAN.Measurement
{
    /// <summary>
    /// A variable as a solar protocol delivers it: its decimal places and the E-field the display
    /// reads it from (-1 while none is assigned).
    /// </summary>
    public class SolarProtocolVariable : MeasuredVariable
    {
        public SolarProtocolVariable(MeasuredVariableType varType, Enum unit, int decPlace, int eField)
            : base(varType, unit)
        {
            this.DecPlace = decPlace;
            this.EField = eField;
        }

        public int EField { get; set; }

        public int DecPlace { get; private set; }

        /// <summary>
        /// Factor that converts a value in this variable's unit into destUnit.
        /// </summary>
        public double UnitFactor(Enum destUnit)
        {
            return UnitConverter.Factor(this.Unit, destUnit);
        }
    }

    /// <summary>
    /// Energy value of a protocol without fixed positions (e.g. a Modbus register).
    /// </summary>
    public class SolarProtVarEnergy : SolarProtocolVariable
    {
        public SolarProtVarEnergy(MeasuredVariableType varType, UnitEnergy unit, int eField, int decPlace)
            : base(varType, unit, decPlace, eField)
        {
        }
    }

    /// <summary>
    /// Power value of a protocol without fixed positions (e.g. a Modbus register).
    /// </summary>
    public class SolarProtVarPower : SolarProtocolVariable
    {
        public SolarProtVarPower(MeasuredVariableType varType, UnitPower unit, int eField, int decPlace)
            : base(varType, unit, decPlace, eField)
        {
        }
    }
}
