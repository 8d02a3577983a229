/*
 * Works out how many decimal places a display field can show for power, energy, CO2 and derived
 * values, and supplies unit factors, dot position masks and scaling values. Each per-quantity
 * method converts its value to the shown unit and passes it to DecimalDigits, which counts
 * integral digits through IntegralDigits and gives the rest of the field to decimals. For lifetime
 * quantities the value sized is the larger of the produced energy and the 20 year estimate from
 * Etot20akWh. The methods keep no state between calls.
 */
using System;

using DALNOVAN.Measurement;

namespace DALNOVAN.Calc
{
    static class GeneralCalculator
    {
        /// <summary>
        /// Yearly yield per peak watt; multiplied by peak power in kW it gives kWh, e.g. 1200 × 5
        /// kW = 6000 kWh a year.
        /// </summary>
        public const int SPEC_ETOTAL_YEAR = 1200; //[Wh/Wp]
        /// <summary>
        /// Daily yield per peak watt. IntegralDigits also divides by this constant, so it has to
        /// stay 10 for digit counting to work.
        /// </summary>
        public const int SPEC_EDAY = 10;    //[Wh/Wp]

        public static int PowerDecimalDigits(double peakPower, int availableDigits)
        {
            // The peak power itself is the largest value a power field must hold, so it is sized
            // without unit conversion.
            return DecimalDigits(peakPower, availableDigits);
        }

        public static int EnergyDecimalDigits(double peakPower, UnitPower powerUnit, double energyKWh, UnitEnergy energyUnit, int availableDigits)
        {
            var etot20a = Etot20akWh(peakPower, powerUnit);
            // Sizes the field for the larger of the 20 year estimate and the energy already
            // produced: 5 kW peak gives 120000 kWh, so 50000 kWh produced is still sized as
            // 120000.
            return EnergyDecimalDigits(etot20a >= energyKWh? etot20a : energyKWh, energyUnit, availableDigits);
        }

        /// <summary>
        ///     calculates the digits after decimal separator
        /// </summary>
        /// <param name="energyKWh">energy in [kWh]</param>
        /// <param name="energyUnit">unit of energykWh</param>
        /// <param name="availableDigits">maximum digits that can be used for display</param>
        /// <returns></returns>
        public static int EnergyDecimalDigits(double energyKWh, UnitEnergy energyUnit, int availableDigits)
        {
            // Converts kWh to the shown unit first: 120000 kWh in MWh is 120, three integral
            // digits, so 6 available digits give 3 decimals.
            int res = DecimalDigits(energyKWh * EnergykWhToEnergyUnitFactor(energyUnit), availableDigits);
            return res;
        }

        public static int CO2DecimalDigits(double peakPower, UnitPower powerUnit, double producedEnergyKWh, UnitMass co2Unit, double co2FactorKgPerKWh, int availableDigits)
        {
            var etot20a = Etot20akWh(peakPower, powerUnit);
            // The same choice as for energy: the larger of the estimate and the produced energy is
            // sized.
            return CO2DecimalDigits(etot20a >= producedEnergyKWh ? etot20a : producedEnergyKWh, co2Unit, co2FactorKgPerKWh, availableDigits);
        }

        /// <summary>
        ///     calculates the digits after decimal separator
        /// </summary>
        /// <param name="energyKWh">energy in [kWh]</param>
        /// <param name="co2Unit">unit of Co2</param>
        /// <param name="co2FactorKgPerKWh">factor in [kg/kWh] to calculate from energyKWh to C02 (typical 0.56)</param>
        /// <param name="availableDigits">maximum digits that can be used for display</param>
        /// <returns></returns>
        public static int CO2DecimalDigits(double energyKWh, UnitMass co2Unit, double co2FactorKgPerKWh, int availableDigits)
        {
            
            // kWh times kg/kWh gives kg, then the mass unit factor applies: 120000 kWh × 0.56 =
            // 67200 kg = 67.2 t, which rounds to 67 and has two integral digits, so 5 available
            // digits give 3.
            int res = DecimalDigits(co2FactorKgPerKWh * energyKWh * MasskgToMassUnitFactor(co2Unit), availableDigits);
            return res;
        }

        public static int EdayDecimalDigits(double peakPower, UnitPower powerUnit, UnitEnergy eDayUnit, int availableDigits)
        {
            // 5 kW peak gives 50 kWh a day, which is 50000 in Wh, five integral digits, so 6
            // available digits give 1.
            return DecimalDigits(EdaykWh(peakPower, powerUnit) * EnergykWhToEnergyUnitFactor(eDayUnit), availableDigits);
        }

        public static int ValDerivedFromEtotDigits(double peakPower, UnitPower powerUnit, double producedEnergyKWh, double valFactorPerKWh, int availableDigits)
        {
            var etot20a = Etot20akWh(peakPower, powerUnit);
            // The factor applies per kWh with no unit conversion.
            return DecimalDigits(valFactorPerKWh * (etot20a >= producedEnergyKWh ? etot20a : producedEnergyKWh), availableDigits);
        }


        public static double Etot20akWh(double peakPower, UnitPower powerUnit)
        {
            double pwr = peakPower * PowerTokWFactor(powerUnit);
            // Twenty years of yearly yield: 5000 W is 5 kW, and 1200 × 5 × 20 = 120000 kWh.
            return SPEC_ETOTAL_YEAR * pwr * 20;
        }


        public static double EdaykWh(double peakPower, UnitPower powerUnit)
        {
            double pwr = peakPower * PowerTokWFactor(powerUnit);
            return SPEC_EDAY * pwr;
        }

        //give at least one digit before dec. point
        public static int DecimalDigits(double value, int availableDigits)
        {
            if (availableDigits < 0)
                throw new ArgumentOutOfRangeException("fieldDigits");
            // Rounds half away from zero before counting, so 9.5 counts as 10 with two digits, and
            // anything below 0.5 becomes 0, which has no integral digits.
            long valInt = (long)Math.Round(value, 0, MidpointRounding.AwayFromZero);
            // The result goes negative when the integral part needs more digits than the field
            // has, e.g. 123456789 in 8 digits gives -1.
            int decDigits = availableDigits - IntegralDigits(valInt);

            // calculate decDigits in order to give at least one integral digit
            if ((decDigits == availableDigits) && (decDigits > 0))
                decDigits--; 
            
            // When the value rounded to 0, no integral digit was counted, so one digit was taken
            // back from the decimals for the leading 0: 0.4 in 8 digits gives 7. A zero-width
            // field stays at 0.
            return decDigits;
        }

        private static int IntegralDigits(long value)
        {
            // The sign takes a digit of its own, and the digits are counted on the absolute value.
            bool neg = value < 0;
            value = Math.Abs(value);
            int len = 0;
            // Divides by 10 until nothing is left: 120000 gives 6, and 0 gives 0.
            while (value > 0)
            {
                len++;
                value /= SPEC_EDAY;
            }
            if (neg)
                len++; //add one for minus sign

            return len;
        }











        #region unit factor methods
        /// <summary>
        /// Multiplying by these four To-factors converts to the base unit (kW, kWh, kg, m/s). Each
        /// has a reciprocal further down that converts from the base unit. Any other enum value
        /// throws.
        /// </summary>
        public static double PowerTokWFactor(UnitPower powerUnit)
        {
            double factor;
            switch (powerUnit)
            {
                case UnitPower.W:
                    factor = 0.001;
                    break;
                case UnitPower.kW:
                    factor = 1;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("powerUnit");
            }
            return factor;
        }

        public static double EnergyTokWhFactor(UnitEnergy energyUnit)
        {
            double factor;
            switch (energyUnit)
            {
                case UnitEnergy.kWh:
                    factor = 1;
                    break;
                case UnitEnergy.MWh:
                    factor = 1000;
                    break;
                case UnitEnergy.Wh:
                    factor = 0.001;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("energyUnit");
            }
            return factor;
        }

        public static double MassTokgFactor(UnitMass massUnit)
        {
            double factor;
            switch (massUnit)
            {
                case UnitMass.kg:
                    factor = 1.0;
                    break;
                case UnitMass.t:
                    factor = 1000.0;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("massUnit");
            }
            return factor;
        }

        public static double EnergykWhToEnergyUnitFactor(UnitEnergy energyUnit)
        {
            double factor;
            switch (energyUnit)
            {
                case UnitEnergy.MWh:
                    factor = 0.001;
                    break;
                case UnitEnergy.kWh:
                    factor = 1.0;
                    break;
                case UnitEnergy.Wh:
                    factor = 1000.0;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("energyUnit");
            }
            return factor;
        }

        public static double PowerkWToPowerUnitFactor(UnitPower powerUnit)
        {
            double factor;
            switch (powerUnit)
            {
                case UnitPower.W:
                    factor = 1000.0;
                    break;
                case UnitPower.kW:
                    factor = 1.0;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("powerUnit");
            }
            return factor;
        }

        public static double MasskgToMassUnitFactor(UnitMass massUnit)
        {
            double factor;
            switch (massUnit)
            {
                case UnitMass.kg:
                    factor = 1.0;
                    break;
                case UnitMass.t:
                    factor = 0.001;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("massUnit");
            }
            return factor;
        }

        public static double VelocityTomsFactor(UnitVelocity velUnit)
        {
            double factor;
            switch(velUnit)
            {
                case UnitVelocity.m_per_s:
                    factor = 1.0;
                    break;
                case UnitVelocity.km_per_h:
                    factor = 1 / 3.6;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("velUnit");
            }
            return factor;
        }

        public static double VelocitymsToVelocityUnitFactor(UnitVelocity velUnit)
        {
            double factor;
            switch (velUnit)
            {
                case UnitVelocity.m_per_s:
                    factor = 1.0;
                    break;
                case UnitVelocity.km_per_h:
                    factor = 3.6;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("velUnit");
            }
            return factor;
        }
        #endregion







        /// <summary>
        /// Calculates the valid decimal place regarding the dalnovan int calculation capability. \n
        /// If e.g unitFactor is 1000(kW) and realDecPlace is 1, the value will be rounded to 1 dec place \n
        /// in the case that realDecPlace is 2 the least significant place is 99 \n
        /// If the value does not fit into 32bit signed int number, only 0 dec place will be handled. \n
        /// Applicable if the egf-equation contains a division (not "optimized" egf). 
        /// </summary>
        /// <param name="realDecPlace">desired decimal place</param>
        /// <param name="availableDecPlace">available dec place to display</param>
        /// <param name="unitFactor">factor to convert to displayed unit</param>
        /// <returns></returns>
        public static int ValidDecimalPlace(int realDecPlace, int availableDecPlace, double unitFactor)
        {
            if (realDecPlace < 0)
                throw new ArgumentOutOfRangeException("realDecPlace");
            if (availableDecPlace < 0)
                throw new ArgumentOutOfRangeException("availableDecPlace");
            // A factor such as 3.6 is not a power of ten, so its step cannot be counted in whole
            // places, and the available places are used as they are.
            int validDecPlace;
            // if unitFactor can not be described as power of 10, use the available decPlace
            if (!IsPow10(unitFactor))
                validDecPlace = availableDecPlace;
            else
            {
                // dec is the step of the last desired decimal after scaling. With unitFactor 1000
                // and realDecPlace 1 it is 0.1 × 1000 = 100; being at least 1, it needs no places.
                double dec = Math.Pow(10, -realDecPlace) *  unitFactor;
                if (dec >= 1)//no decimal place needed
                    validDecPlace = 0;
                else
                {
                    // Counts the places of the step, truncated, and caps them at the available
                    // places. unitFactor 1 with realDecPlace 2 gives a step of 0.01 and log10(100)
                    // = 2, so 2 places if 2 are available.
                    validDecPlace = (int)Math.Log10(1 / dec);
                    validDecPlace = (validDecPlace <= availableDecPlace) ? validDecPlace : availableDecPlace;
                }
            }
            return validDecPlace;
        }

        public static bool IsPow10(double value)
        {
            // Truncates log10 to a whole exponent and compares 10 to that power, rounded to 12
            // decimals, with the value. 1000 gives exponent 3 and matches; 3.6 gives exponent 0,
            // and 1 ≠ 3.6.
            int exp = (int)Math.Log10(value);
            double pow = Math.Pow(10, exp);
            pow = Math.Round(pow, 12);
            return (value == pow);
        }

        #region clauculate scale related methods
        public static void CalcScaling(double factor, bool upscale, ref XC4ScaleParam scaleParam)
        {
            if (scaleParam == null)
                throw new ArgumentNullException("scaleParam");

            // ScalingParamCalculator works out the factor and shift. Only ScaleFactor and ShiftNum
            // are copied, so Offset keeps its value.
            var calc = new ScalingParamCalculator();
            calc.AutoScale(factor, upscale);
            scaleParam.ScaleFactor = calc.ScaleFactor;
            scaleParam.ShiftNum = calc.ShiftNum;
        }
        #endregion



        /// <summary>
        /// Calculate dec point e.g for Jelly lcd control command
        /// </summary>
        /// <param name="digits">number of digits</param>
        /// <param name="decPlace">position for (only) one dec point</param>
        /// <returns></returns>
        public static int XC4DotPos(int digits, int decPlace)
        {
            if (digits < 0)
                throw new ArgumentOutOfRangeException("digits");
            if (decPlace < 0)
                throw new ArgumentOutOfRangeException("decPlace");
            // At least one integral digit must remain, which also keeps pos at 0 or above.
            if (decPlace >= digits)
                throw new ArgumentException("decPlace >= digits");
            // pos is the bit of the last integral digit, counting from 0 at the left. With 6
            // digits and 2 decimals it is 3, giving mask 8; no decimals means no dot and a mask of
            // 0.
            int pos = decPlace > 0 ? (digits - decPlace - 1) : 255;
            int retVal = 0;
            if (pos != 255)
                retVal = (int)Math.Pow(2, pos);
            return retVal;
        }

        public static int XC4DotPos(int[] dotDigits)
        {
            if (dotDigits == null)
                throw new ArgumentNullException("dotDigits");
            if (dotDigits.Length == 0)
                return 0;
            int retVal = 0;
            foreach (var decPlaceDigit in dotDigits)
            {
                // Sets one bit per listed digit index: {0, 3} gives 1 + 8 = 9. A repeated index
                // adds its value again, so {1, 1} gives 4.
                retVal += (int)Math.Pow(2, decPlaceDigit);
            }
            return retVal;
        }
    }
}
