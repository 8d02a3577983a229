/*
 * Maps each measured variable type to the unit enum its values are given in, so callers can find
 * the units that fit a variable.
 */
using System;

namespace DALNOVAN.Measurement
{
    /// <summary>
    /// Which unit enum belongs to which measured variable.
    /// </summary>
    public static class UnitTable
    {
        public static Type UnitType(MeasuredVariableType varType)
        {
            switch (varType)
            {
                case MeasuredVariableType.Power:
                case MeasuredVariableType.PowerConsumed:
                    return typeof(UnitPower);
                case MeasuredVariableType.EnergyTotal:
                case MeasuredVariableType.EnergyDay:
                case MeasuredVariableType.EnergyMonth:
                case MeasuredVariableType.EnergyYear:
                    return typeof(UnitEnergy);
                // CO2 is given as a mass.
                case MeasuredVariableType.CO2:
                    return typeof(UnitMass);
                case MeasuredVariableType.IntSol:
                    return typeof(UnitPowerDensity);
                case MeasuredVariableType.TmpMdul:
                case MeasuredVariableType.TmpAmb:
                    return typeof(UnitTmp);
                case MeasuredVariableType.WindVel:
                    return typeof(UnitVelocity);
                // The energy equivalents and None have no physical unit, so they share UnitNone.
                case MeasuredVariableType.EtotEquivalent_1:
                case MeasuredVariableType.EtotEquivalent_2:
                case MeasuredVariableType.None:
                    return typeof(UnitNone);
                default:
                    // Any type not listed, including a number cast to the enum that it does not
                    // define, throws instead of falling back to a unit.
                    throw new ArgumentOutOfRangeException("varType");
            }
        }
    }
}
