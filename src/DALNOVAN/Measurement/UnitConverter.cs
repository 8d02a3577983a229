using System;
using DALNOVAN.Calc;

namespace DALNOVAN.Measurement
{
    /// <summary>
    /// Converts unit names (as the unit combo boxes list them) into units, and values between
    /// units of the same kind.
    /// </summary>
    public static class UnitConverter
    {
        public static UnitPower ToUnitPower(string unit)
        {
            return (UnitPower)Enum.Parse(typeof(UnitPower), unit);
        }

        public static UnitEnergy ToUnitEnergy(string unit)
        {
            return (UnitEnergy)Enum.Parse(typeof(UnitEnergy), unit);
        }

        /// <summary>
        /// Factor that converts a value in srcUnit into destUnit; both must be of the same unit enum.
        /// </summary>
        internal static double Factor(Enum srcUnit, Enum destUnit)
        {
            if (srcUnit.GetType() != destUnit.GetType())
            {
                throw new ArgumentException("destUnit " + destUnit.GetType().Name + " does not match " + srcUnit.GetType().Name);
            }
            if (srcUnit is UnitPower)
            {
                return GeneralCalculator.PowerTokWFactor((UnitPower)srcUnit) * GeneralCalculator.PowerkWToPowerUnitFactor((UnitPower)destUnit);
            }
            if (srcUnit is UnitEnergy)
            {
                return GeneralCalculator.EnergyTokWhFactor((UnitEnergy)srcUnit) * GeneralCalculator.EnergykWhToEnergyUnitFactor((UnitEnergy)destUnit);
            }
            if (srcUnit is UnitMass)
            {
                return GeneralCalculator.MassTokgFactor((UnitMass)srcUnit) * GeneralCalculator.MasskgToMassUnitFactor((UnitMass)destUnit);
            }
            if (srcUnit is UnitVelocity)
            {
                return GeneralCalculator.VelocityTomsFactor((UnitVelocity)srcUnit) * GeneralCalculator.VelocitymsToVelocityUnitFactor((UnitVelocity)destUnit);
            }
            // UnitPowerDensity, UnitTmp and UnitNone have one unit each.
            return 1.0;
        }
    }
}
