/*
 * Checks the pure rules the display jobs depend on: energy and scaling calculations, display-size
 * checks, the dot mask, unit factors, the S0 pulse limit, version and device-type checks, and the
 * choice of parameter handlers by CPU version. Each test builds its own objects; only
 * EfieldIndexKeepsTheLastFieldBack reaches a private constructor, so it does not touch the shared
 * parameter set.
 */
using System;
using System.Reflection;
using DALNOVAN.Calc;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Evaluation;
using DALNOVAN.Measurement;
using SolarDisplayConfigurator.ConfigBuilder.Calc;
using Xunit;

namespace SolarDisplayConfigurator.Tests
{
    /// <summary>
    /// The rules of the calculators, unit conversions, checkers and parameter sets the display jobs
    /// rest on.
    /// </summary>
    public class ModelTests
    {
        // 10 kW gives a 20-year yield of 240000 kWh; the larger of that and the energy so far counts.
        [Theory]
        [InlineData(10, UnitPower.kW, 0, UnitEnergy.kWh, 7, 1)]
        [InlineData(10, UnitPower.kW, 0, UnitEnergy.MWh, 7, 4)]
        [InlineData(10000, UnitPower.W, 0, UnitEnergy.kWh, 7, 1)]
        [InlineData(10, UnitPower.kW, 5000000, UnitEnergy.kWh, 7, 0)]
        [InlineData(100, UnitPower.kW, 0, UnitEnergy.kWh, 6, -1)]
        [InlineData(0, UnitPower.kW, 0, UnitEnergy.kWh, 6, 5)]
        public void EnergyDecimalDigits(double peak, UnitPower powerUnit, double energyKWh, UnitEnergy unit, int digits, int expected)
        {
            // Traces: 240000 kWh needs 6 of 7 digits, leaving 1 decimal. 240 MWh needs 3, leaving
            // 4. 10000 W equals 10 kW. 5000000 kWh exceeds the yield, so all 7 digits are used,
            // giving 0. 100 kW gives 2400000, which overflows 6 digits by one, giving -1. A zero
            // yield still takes one digit, leaving 5 of 6.
            Assert.Equal(expected, GeneralCalculator.EnergyDecimalDigits(peak, powerUnit, energyKWh, unit, digits));
        }

        [Theory]
        [InlineData(0.125, true)]
        [InlineData(1.0 / 3, true)]
        [InlineData(1.0 / 3, false)]
        public void CalcScalingRoundsTowardsItsDirection(double factor, bool upscale)
        {
            XC4ScaleParam scale = new XC4ScaleParam();
            GeneralCalculator.CalcScaling(factor, upscale, ref scale);
            // The effective factor is ScaleFactor / 2^ShiftNum. Upscaling must not fall below the
            // wanted factor and downscaling must not exceed it, and both must stay within one part
            // in a million. 0.125 is exact, while 1/3 tests both rounding directions.
            double real = scale.ScaleFactor / Math.Pow(2, scale.ShiftNum);
            Assert.True(upscale ? real >= factor : real <= factor, real.ToString());
            Assert.InRange(real, factor * 0.999999, factor * 1.000001);
        }

        // A 10 kW plant: power 10 kW, 20-year yield 240000 kWh, daily yield 100 kWh.
        [Theory]
        [InlineData(MeasuredVariableType.Power, UnitPower.kW, 3, 0, true)]
        [InlineData(MeasuredVariableType.Power, UnitPower.W, 4, 0, false)]
        [InlineData(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh, 6, 0, true)]
        [InlineData(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh, 5, 0, false)]
        [InlineData(MeasuredVariableType.EnergyTotal, UnitEnergy.MWh, 5, 3, false)]
        [InlineData(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, 3, 0, true)]
        [InlineData(MeasuredVariableType.EnergyDay, UnitEnergy.Wh, 5, 0, false)]
        public void DisplaySizeCheck(MeasuredVariableType type, Enum unit, int digits, int decimals, bool fits)
        {
            DisplayTypeEx display = new DisplayTypeEx(1, XCDispType.DALNOVAN_1);
            display.AddMeasuredVariable(type, unit, digits, decimals, 0);
            WizardData wd = new WizardData { DisplayType = display };
            wd.PlantParameter = new PlantParam(10, UnitPower.kW, 0, UnitEnergy.kWh, 0, UnitEnergy.kWh);
            // The checker is chosen by measured type. With 10 kW, power needs 2 digits in kW but 5
            // in W. Total energy is 240000 kWh (6 digits) or 240 MWh plus 3 decimals (6 digits).
            // Daily energy is 100 kWh (3 digits) or 100000 Wh (6 digits).
            bool result = type == MeasuredVariableType.Power ? DisplaySizeChecker.PowerDigits(wd, false)
                : type == MeasuredVariableType.EnergyTotal ? DisplaySizeChecker.EnergyTotDigits(wd, false)
                : DisplaySizeChecker.EnergyDayDigits(wd, false);
            Assert.Equal(fits, result);
        }

        [Theory]
        [InlineData(6, 2, 8)]
        [InlineData(6, 0, 0)]
        public void XC4DotPosMask(int digits, int decPlace, int expected)
        {
            // With 6 digits and 2 decimals the result is 8, a single set bit (bit 3); with no
            // decimals the mask is empty.
            Assert.Equal(expected, GeneralCalculator.XC4DotPos(digits, decPlace));
        }

        [Theory]
        [InlineData(UnitPower.W, UnitPower.kW, 0.001)]
        [InlineData(UnitEnergy.MWh, UnitEnergy.Wh, 1000000)]
        [InlineData(UnitMass.t, UnitMass.kg, 1000)]
        [InlineData(UnitVelocity.m_per_s, UnitVelocity.km_per_h, 3.6)]
        public void UnitConversionFactor(Enum src, Enum dest, double expected)
        {
            // Compared to 9 decimal places, which is tight enough to tell 3.6 for m/s to km/h from
            // an off-by-rounding value.
            Assert.Equal(expected, UnitConverter.Factor(src, dest), 9);
        }

        [Fact]
        public void UnitConversionRefusesUnitsOfDifferentKinds()
        {
            // Power and energy are different kinds of unit, so Factor throws rather than return a
            // number.
            Assert.Throws<ArgumentException>(() => UnitConverter.Factor(UnitPower.kW, UnitEnergy.kWh));
        }

        // At most 60000 pulses at peak power: 12 kW allows 5000 pulses per kWh.
        [Theory]
        [InlineData(12, 5000)]
        [InlineData(7, 8571)]
        public void S0MaxPulseRate(double peakKW, int expected)
        {
            // 60000 / 12 = 5000 exactly; 60000 / 7 = 8571.43, which comes out as 8571, so the rate
            // is rounded down and stays under the limit.
            Assert.Equal(expected, S0ParamCalculator.MaxPulseRate(peakKW));
        }

        [Theory]
        [InlineData("2.04.00", "2.00.03", true)]
        [InlineData("2.00.03", "2.00.03", true)]
        [InlineData("2.00.02", "2.00.03", false)]
        [InlineData("1.10", "1.9", true)]
        [InlineData("2.04.00 Mar 3 2019", "2.04.00", true)]
        [InlineData("2.1", "2.1.0", false)]
        [InlineData("2.x.00", "2.00.00", false)]
        public void VersionCheck(string version, string min, bool expected)
        {
            // Parts split at "." are compared as numbers, so 1.10 is at least 1.9. Text after a
            // space is ignored. "2.1" fails against "2.1.0", and a non-numeric part fails.
            Assert.Equal(expected, new XC4VersionChecker(".").Check(version, min));
        }

        [Theory]
        [InlineData(XC4DeviceType.Solar_1, "03", true)]
        [InlineData(XC4DeviceType.Solar_0, "3", false)]
        [InlineData(XC4DeviceType.S0_GTY, "gty_s0", true)]
        [InlineData(XC4DeviceType.Display, "", true)]
        [InlineData(XC4DeviceType.Display, "0", false)]
        [InlineData(XC4DeviceType.All, "7", true)]
        public void DeviceTypeCheck(XC4DeviceType type, string id, bool expected)
        {
            // Solar_1 accepts "03" with a leading zero, while Solar_0 refuses "3". Display accepts
            // only an empty id, and All accepts any id.
            Assert.Equal(expected, new XC4DeviceTypeChecker(type).Check(id));
        }

        [Theory]
        [InlineData("1.99.00", typeof(XC4UserParamHandlerV1), typeof(XC4AdminParamHandlerV1))]
        [InlineData("2.04.00", typeof(XC4UserParamHandlerV2), typeof(XC4AdminParamHandlerV2))]
        [InlineData("", typeof(XC4UserParamHandlerV2), typeof(XC4AdminParamHandlerV2))]
        public void GlobalParamsChooseHandlersByCpuVersion(string cpuVersion, Type user, Type admin)
        {
            // 1.99.00 gets the V1 handlers, 2.04.00 gets V2, and an empty version also gets V2.
            XC4GlobalParams g = XC4GlobalParams.GetGlobalParams(cpuVersion);
            Assert.IsType(user, g.UserParamHandler);
            Assert.IsType(admin, g.AdminParamHandler);
        }

        // The last E-field is kept back for the module disablers. A set of its own, so that
        // generator tests using the shared one are not disturbed.
        [Fact]
        public void EfieldIndexKeepsTheLastFieldBack()
        {
            XC4UserParamHandlerV2 user = new XC4UserParamHandlerV2();
            // A private constructor takes the user handler, the admin handler and the E-field
            // count, giving this test an index of its own.
            XC4GlobalParams g = (XC4GlobalParams)Activator.CreateInstance(typeof(XC4GlobalParams),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { user, new XC4AdminParamHandlerV2(), user.EFields }, null);
            // Reading NextEfieldIndex advances it. With N fields, N-2 is handed out once, and the
            // next read gives -1 because N-1 is kept back.
            g.SetEfieldIndex(user.EFields - 2);
            Assert.Equal(user.EFields - 2, g.NextEfieldIndex);
            Assert.Equal(-1, g.NextEfieldIndex);
            // After a reset, the index starts again at 0.
            g.ResetEfieldIndex();
            Assert.Equal(0, g.NextEfieldIndex);
        }
    }
}
