/*
 * Describes protocol variables that are read from a fixed position of a telegram. The base class
 * adds the character count and start position to the decimal places and E-field of
 * SolarProtocolVariable. Each subclass only narrows the unit parameter to one unit enum, so a
 * variable cannot be built with a unit of another kind. eField defaults to -1, which means no
 * E-field is assigned yet.
 */
using System;

namespace DALNOVAN.Measurement
{
    /// <summary>
    /// A protocol variable read from a fixed position of the telegram.
    /// </summary>
    public class FixedPosVariable : SolarProtocolVariable
    {
        /// <param name="decPlace">decimal places of the value in the telegram</param>
        /// <param name="digits">number of characters of the value</param>
        /// <param name="position">position of the first character in the telegram</param>
        public FixedPosVariable(MeasuredVariableType varType, Enum unit, int decPlace, int digits, int position, int eField = -1)
            : base(varType, unit, decPlace, eField)
        {
            // With digits 5 and position 10, the value spans characters 10 to 14 of the telegram.
            this.Digits = digits;
            this.Position = position;
        }

        public int Digits { get; private set; }

        public int Position { get; private set; }
    }

    /// <summary>
    /// Each typed subclass passes all its arguments unchanged to FixedPosVariable; only the
    /// accepted unit type differs.
    /// </summary>
    public class FixedPosVariableEnergy : FixedPosVariable
    {
        public FixedPosVariableEnergy(MeasuredVariableType varType, UnitEnergy unit, int decPlace, int digits, int position, int eField = -1)
            : base(varType, unit, decPlace, digits, position, eField)
        {
        }
    }

    public class FixedPosVariablePower : FixedPosVariable
    {
        public FixedPosVariablePower(MeasuredVariableType varType, UnitPower unit, int decPlace, int digits, int position, int eField = -1)
            : base(varType, unit, decPlace, digits, position, eField)
        {
        }
    }

    /// <summary>
    /// For a destination of the same enum, UnitConverter.Factor returns 1.0 for UnitPowerDensity
    /// and UnitTmp, so UnitFactor never rescales these variables.
    /// </summary>
    public class FixedPosVariablePowerDensity : FixedPosVariable
    {
        public FixedPosVariablePowerDensity(MeasuredVariableType varType, UnitPowerDensity unit, int decPlace, int digits, int position, int eField = -1)
            : base(varType, unit, decPlace, digits, position, eField)
        {
        }
    }

    public class FixedPosVariableTmp : FixedPosVariable
    {
        public FixedPosVariableTmp(MeasuredVariableType varType, UnitTmp unit, int decPlace, int digits, int position, int eField = -1)
            : base(varType, unit, decPlace, digits, position, eField)
        {
        }
    }

    public class FixedPosVariableVelocity : FixedPosVariable
    {
        public FixedPosVariableVelocity(MeasuredVariableType varType, UnitVelocity unit, int decPlace, int digits, int position, int eField = -1)
            : base(varType, unit, decPlace, digits, position, eField)
        {
        }
    }

    public class FixedPosVariableMass : FixedPosVariable
    {
        public FixedPosVariableMass(MeasuredVariableType varType, UnitMass unit, int decPlace, int digits, int position, int eField = -1)
            : base(varType, unit, decPlace, digits, position, eField)
        {
        }
    }
}
