/*
 * Computes the S0 pulse-input parts of a display parameter set for six readings: power, total
 * energy, CO2, daily energy and two equivalents of total energy. The caller first sets the
 * read/write properties (peak power, pulse rate, produced energy, units, digit counts and factors)
 * and then calls the public Calc method for each reading it needs. Each Calc method picks the
 * decimal digits (automatically when its argument is negative) and rejects counts that do not fit.
 * It then has a private Params method fill the dot position, minimum digits, factor and offset.
 * Finally it passes that factor to GeneralCalculator.CalcScaling, and the results are read back
 * through the read-only properties. Every public Calc method also rescales the shared
 * _s0ScaleParam from the constant S0_FACTOR.
 */
using System;
using DALNOVAN.Calc;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.Calc
{
    /// <summary>
    /// This class calculates the S0 device specific parts of the parameter set for an UniPico solar display (UniPico+, DALNOVAN and fPico).
    /// </summary>
    internal class S0ParamCalculator
    {
        /// <summary>
        /// The S0 implementation of CS3-S0 can handle up to 50 pulses/s.
        /// The average value is limited to 60000 since some devices implement lower pulse
        /// rates, sometimes even less than 50 pulses per second.
        /// On fPico this value is limited to 30000 for the same reason.
        /// </summary>
        public const int MAX_FREQ_PULSE = 60000;

        /// <summary>
        /// Fix value multiplicator to get some resolution.
        /// </summary>
        private const int S0_ENERGY_MULT_POW10 = 10000;
        /// <summary>
        /// Used only by S0EnergyMult, where 3.2 * 10000 gives 32000.
        /// </summary>
        private const double S0_ENERGY_MULT_FACTOR = 3.2;

        /// <summary>
        /// Evaluates to 0.125, so each later step that divides by S0_FACTOR multiplies the factor
        /// by 8.
        /// </summary>
        private readonly double S0_FACTOR = 1.0 / Math.Pow(2, 3); // 3 times 2:1 voltage devider, doesn't handle rounding!!

        /// <summary>
        /// Shared by all readings and refilled by every public Calc method from the constant
        /// S0Factor, so calling the methods in any order gives it the same values.
        /// </summary>
        private XC4ScaleParam _s0ScaleParam = new XC4ScaleParam();
        /// <summary>
        /// The energy group: the dot position, minimum digits and factor below are set by
        /// CalcEnergyParams, and this scale param is then filled from that factor by CalcScaling.
        /// </summary>
        private XC4ScaleParam _s0EnergyScaleParam = new XC4ScaleParam();
        private int           _s0EnergyDotPos;
        private int           _s0EnergyMinDigits;
        private double        _s0EnergyFactor;
        /// <summary>
        /// The power group, filled by CalcPowerParams and CalcScaling in CalcPower.
        /// </summary>
        private XC4ScaleParam _s0PowerScaleParam = new XC4ScaleParam();
        private int           _s0PowerDotPos;
        private int           _s0PowerMinDigits;
        private double        _s0PowerFactor;
        /// <summary>
        /// The CO2 group, filled by CalcCO2Params and CalcScaling in CalcCO2.
        /// </summary>
        private XC4ScaleParam _s0CO2ScaleParam = new XC4ScaleParam();
        private int           _s0CO2DotPos;
        private int           _s0CO2MinDigits;
        private double        _s0CO2Factor;
        /// <summary>
        /// The daily energy group, filled by CalcEdayParams and CalcScaling in CalcEday.
        /// </summary>
        private XC4ScaleParam _s0EdayScaleParam = new XC4ScaleParam();
        private int           _s0EdayDotPos;
        private int           _s0EdayMinDigits;
        private double        _s0EdayFactor;
        /// <summary>
        /// The two equivalent groups share one algorithm and differ only in which factor and digit
        /// properties they read.
        /// </summary>
        private XC4ScaleParam _s0EtotEquivalentScaleParam1 = new XC4ScaleParam ();
        private int           _s0EtotEquivalentDotPos1;
        private int           _s0EtotEquivalentMinDigits1;
        private double        _s0EtotEquivalentFactor1;
        private XC4ScaleParam _s0EtotEquivalentScaleParam2 = new XC4ScaleParam ();
        private int           _s0EtotEquivalentDotPos2;
        private int           _s0EtotEquivalentMinDigits2;
        private double        _s0EtotEquivalentFactor2;

        /// <summary>
        /// Peak power expressed in PowerUnit, used only to choose the automatic power decimal
        /// digits.
        /// </summary>
        private double        _peakPowerPowerUnit;
        private double        _eTot20akWh;
        /// <summary>
        /// Decimal digit counts chosen by the public Calc methods and read by the matching private
        /// Params methods, so each public method must set its count before calling its Params
        /// method.
        /// </summary>
        private int           _decimalDigitsPower;
        private int           _decimalDigitsEnergy;
        private int           _decimalDigitsCO2;
        private int           _decimalDigitsEday;
        private double        _eDaykWhMax;
        private int           _decimalDigitsEtotEquivalent1;
        private int           _decimalDigitsEtotEquivalent2;

        /// <summary>
        /// Read only public properties
        /// </summary>

        public double S0Factor
        {
            get { return  S0_FACTOR; }
        }

        public XC4ScaleParam S0ScaleParam
        {
            get { return  _s0ScaleParam; }
        }

        public int S0EnergyMult
        {
            get
            {
                // Convert.ToInt32 rounds to the nearest integer, so a product such as
                // 32000.000000000004 still yields 32000.
                return Convert.ToInt32 ( S0_ENERGY_MULT_FACTOR * 10000 );
            }
        }

        public int S0EnergyDotPos
        {
            get { return  _s0EnergyDotPos; }
        }

        public int S0EnergyMinDigits
        {
            get { return  _s0EnergyMinDigits; }
        }

        public double S0EnergyFactor
        {
            get { return  _s0EnergyFactor; }
        }

        public XC4ScaleParam S0EnergyScaleParam
        {
            get { return  _s0EnergyScaleParam; }
        }

        public int S0PowerDotPos
        {
            get { return  _s0PowerDotPos; }
        }

        public int S0PowerMinDigits
        {
            get { return  _s0PowerMinDigits; }
        }

        public double S0PowerFactor
        {
            get { return  _s0PowerFactor; }
        }

        public XC4ScaleParam S0PowerScaleParam
        {
            get { return  _s0PowerScaleParam; }
        }

        public int S0CO2DotPos
        {
            get { return  _s0CO2DotPos; }
        }

        public int S0CO2MinDigits
        {
            get { return  _s0CO2MinDigits; }
        }

        public double S0CO2Factor
        {
            get { return  _s0CO2Factor; }
        }

        public XC4ScaleParam S0CO2ScaleParam
        {
            get { return  _s0CO2ScaleParam; }
        }

        public int S0EdayDotPos
        {
            get { return  _s0EdayDotPos; }
        }

        public int S0EdayMinDigits
        {
            get { return  _s0EdayMinDigits; }
        }

        public double S0EdayFactor
        {
            get { return  _s0EdayFactor; }
        }

        public XC4ScaleParam S0EdayScaleParam
        {
            get { return  _s0EdayScaleParam; }
        }

        public int S0EtotEquivalentDotPos1
        {
            get { return  _s0EtotEquivalentDotPos1; }
        }

        public int S0EtotEquivalentMinDigits1
        {
            get { return  _s0EtotEquivalentMinDigits1; }
        }

        public double S0EtotEquivalentFactor1
        {
            get { return  _s0EtotEquivalentFactor1; }
        }

        public XC4ScaleParam S0EtotEquivalentScaleParam1
        {
            get { return  _s0EtotEquivalentScaleParam1; }
        }

        public int S0EtotEquivalentDotPos2
        {
            get { return  _s0EtotEquivalentDotPos2; }
        }

        public int S0EtotEquivalentMinDigits2
        {
            get { return  _s0EtotEquivalentMinDigits2; }
        }

        public double S0EtotEquivalentFactor2
        {
            get { return  _s0EtotEquivalentFactor2; }
        }

        public XC4ScaleParam S0EtotEquivalentScaleParam2
        {
            get { return  _s0EtotEquivalentScaleParam2; }
        }

        /// <summary>
        /// Public read/write properties
        /// </summary>

        public double PeakPowerkW
        {
            set;
            get;
        }

        /// <summary>
        /// Divisor of every S0 factor; CalcEnergyParams, CalcCO2Params, the equivalent methods and
        /// CalcEdayParams throw DivideByZeroException when it is zero.
        /// </summary>
        public double PulseRate
        {
            set;
            get;
        }

        public double ProducedEnergykWh
        {
            set;
            get;
        }

        /// <summary>
        /// Total number of display digits for power; an explicit decimal digit count above it is
        /// rejected by CalcPower.
        /// </summary>
        public int PowerDigits
        {
            set;
            get;
        }

        public int EnergyDigits
        {
            set;
            get;
        }

        public UnitPower PowerUnit
        {
            set;
            get;
        }

        public UnitEnergy EnergyUnit
        {
            set;
            get;
        }

        public double CO2Factor
        {
            set;
            get;
        }

        public UnitMass CO2Unit
        {
            set;
            get;
        }

        public int CO2Digits
        {
            set;
            get;
        }

        public int EdayDigits
        {
            set;
            get;
        }

        public UnitEnergy EdayUnit
        {
            set;
            get;
        }

        public double EtotEquivalentFactor1
        {
            set;
            get;
        }

        public int EtotEquivalentDigits1
        {
            set;
            get;
        }

        public double EtotEquivalentFactor2
        {
            set;
            get;
        }

        public int EtotEquivalentDigits2
        {
            set;
            get;
        }

        public S0ParamCalculator()
        {
            // Fails construction with ArgumentException if GeneralCalculator.IsPow10 rejects the
            // constant multiplier.
            if ( ! GeneralCalculator.IsPow10(S0_ENERGY_MULT_POW10) )
            {
                throw new System.ArgumentException("S0_ENERGY_MULT_POW10");
            }
        }

        public static double CalcFreqPulse ( double peakPowerkW, double pulseRate )
        {
            // Example: 5 kW peak at a pulse rate of 1000 gives 5000.
            return ( peakPowerkW * pulseRate );
        }

        public static int MaxPulseRate ( double peakPowerkW )
        {
            // The int cast truncates toward zero, so 60000 / 7 kW = 8571.43 gives 8571, and 5 kW
            // gives 12000.
            return (int) ( MAX_FREQ_PULSE / peakPowerkW );
        }

        /// <summary>
        /// Public functions
        /// </summary>

        public void CalcPower(int decDigitsPower)
        {
            // A negative argument requests the automatic choice, and anything above PowerDigits
            // throws.
            if(decDigitsPower > PowerDigits)
            {
                throw new ArgumentOutOfRangeException("decDigitsPower");
            }

            // Converts the peak power to the display unit so the automatic digit count fits the
            // largest reading expected in that unit.
            _peakPowerPowerUnit = PeakPowerkW * GeneralCalculator.PowerkWToPowerUnitFactor(PowerUnit);

            if(decDigitsPower < 0)
            {
                _decimalDigitsPower = GeneralCalculator.PowerDecimalDigits(_peakPowerPowerUnit, PowerDigits);
            }
            else
            {
                _decimalDigitsPower = decDigitsPower;
            }

            // Only the automatic path can reach this check with a negative count, meaning the peak
            // reading does not fit in PowerDigits.
            if(_decimalDigitsPower < 0)
            {
                throw new DisplayDigitsOutOfRangeException(DisplayedValue.Power);
            }

            // Must run before the scaling below, because CalcScaling reads the S0PowerFactor that
            // CalcPowerParams sets.
            CalcPowerParams();

            GeneralCalculator.CalcScaling(S0PowerFactor, true, ref _s0PowerScaleParam);
            GeneralCalculator.CalcScaling(S0Factor, true, ref _s0ScaleParam);
        }

        public void CalcEnergy(int decDigitsEnergy)
        {
            // Same contract as CalcPower: negative means automatic, and above EnergyDigits throws.
            if ( decDigitsEnergy > EnergyDigits )
            {
                throw new ArgumentOutOfRangeException("decDigitsEnergy");
            }

            if ( decDigitsEnergy < 0)
            {
                _decimalDigitsEnergy = GeneralCalculator.EnergyDecimalDigits(PeakPowerkW, UnitPower.kW, ProducedEnergykWh, EnergyUnit, EnergyDigits);
                // Also consider highest possible energy reading
                int helpMax = GeneralCalculator.EnergyDecimalDigits(ProducedEnergykWh, EnergyUnit, EnergyDigits);
                // Keeps the smaller of the two automatic counts so both fit; for example, 3 from
                // peak power plus produced energy and 2 from produced energy alone gives 2.
                if ( helpMax < _decimalDigitsEnergy )
                {
                    _decimalDigitsEnergy = helpMax;
                }
            }
            else
            {
                _decimalDigitsEnergy = decDigitsEnergy;
            }

            if(_decimalDigitsEnergy < 0)
            {
                throw new DisplayDigitsOutOfRangeException(DisplayedValue.EnergyTotal);
            }

            _eTot20akWh = GeneralCalculator.Etot20akWh(PeakPowerkW, UnitPower.kW);

            // Sets the factor and the offset from ProducedEnergykWh before CalcScaling reads the
            // factor.
            CalcEnergyParams();

            GeneralCalculator.CalcScaling( S0EnergyFactor, true, ref _s0EnergyScaleParam);
            GeneralCalculator.CalcScaling( S0Factor, true, ref _s0ScaleParam);
        }

        public void CalcCO2(int decDigitsCO2)
        {
            if ( decDigitsCO2 > CO2Digits )
            {
                throw new ArgumentOutOfRangeException("decDigitsCO2");
            }

            if ( decDigitsCO2 < 0 )
            {
                // Same two-candidate rule as energy, computed with the CO2 factor and unit.
                _decimalDigitsCO2 = GeneralCalculator.CO2DecimalDigits(PeakPowerkW, UnitPower.kW, ProducedEnergykWh, CO2Unit, CO2Factor, CO2Digits);
                // Also consider highest possible CO2 reading
                int helpMax = GeneralCalculator.CO2DecimalDigits(ProducedEnergykWh, CO2Unit, CO2Factor, CO2Digits);
                // Example: candidates 2 and 1 give 1 decimal digit for the CO2 reading.
                if ( helpMax < _decimalDigitsCO2 )
                {
                    _decimalDigitsCO2 = helpMax;
                }
            }
            else
            {
                _decimalDigitsCO2 = decDigitsCO2;
            }

            if(_decimalDigitsCO2 < 0)
            {
                throw new DisplayDigitsOutOfRangeException(DisplayedValue.CO2);
            }

            CalcCO2Params();

            GeneralCalculator.CalcScaling( S0CO2Factor, true, ref _s0CO2ScaleParam);
            GeneralCalculator.CalcScaling( S0Factor, true, ref _s0ScaleParam);
        }

        public void CalcEtotEquivalent1(int decDigitsEtotEquivalent)
        {
            if ( decDigitsEtotEquivalent > EtotEquivalentDigits1 )
            {
                throw new ArgumentOutOfRangeException("decDigitsEtotEquivalent1");
            }

            if ( decDigitsEtotEquivalent < 0 )
            {
                // Unlike the other readings, the automatic choice here is a fixed 0 decimal
                // digits.
                _decimalDigitsEtotEquivalent1 = 0;
            }
            else
            {
                _decimalDigitsEtotEquivalent1 = decDigitsEtotEquivalent;
            }

            if(_decimalDigitsEtotEquivalent1 < 0)
            {
                throw new DisplayDigitsOutOfRangeException(DisplayedValue.Other);
            }

            // Fills dot position, minimum digits, factor and offset for the first equivalent
            // before its scaling.
            CalcEtotEquivalentParams1();

            GeneralCalculator.CalcScaling( S0EtotEquivalentFactor1, true, ref _s0EtotEquivalentScaleParam1);
            GeneralCalculator.CalcScaling( S0Factor, true, ref _s0ScaleParam);
        }

        public void CalcEtotEquivalent2(int decDigitsEtotEquivalent)
        {
            if ( decDigitsEtotEquivalent > EtotEquivalentDigits2 )
            {
                throw new ArgumentOutOfRangeException("decDigitsEtotEquivalent2");
            }

            if ( decDigitsEtotEquivalent < 0 )
            {
                // Same fixed 0-digit automatic choice as the first equivalent.
                _decimalDigitsEtotEquivalent2 = 0;
            }
            else
            {
                _decimalDigitsEtotEquivalent2 = decDigitsEtotEquivalent;
            }

            if(_decimalDigitsEtotEquivalent2 < 0)
            {
                throw new DisplayDigitsOutOfRangeException(DisplayedValue.Other);
            }

            // Same order as the first equivalent: the Params method first, then the two scalings.
            CalcEtotEquivalentParams2();

            GeneralCalculator.CalcScaling( S0EtotEquivalentFactor2, true, ref _s0EtotEquivalentScaleParam2);
            GeneralCalculator.CalcScaling( S0Factor, true, ref _s0ScaleParam);
        }

        public void CalcEday(int decDigitsEday)
        {
            if(decDigitsEday > EdayDigits)
            {
                throw new ArgumentOutOfRangeException("decDigitsEday");
            }

            if(decDigitsEday < 0)
            {
                // The automatic daily digits depend only on peak power, unit and digit count, not
                // on the produced energy.
                _decimalDigitsEday = GeneralCalculator.EdayDecimalDigits(PeakPowerkW, UnitPower.kW, EdayUnit, EdayDigits);
            }
            else
            {
                _decimalDigitsEday = decDigitsEday;
            }

            if(_decimalDigitsEday < 0)
            {
                throw new DisplayDigitsOutOfRangeException(DisplayedValue.EnergyDay);
            }

            _eDaykWhMax = GeneralCalculator.EdaykWh(PeakPowerkW, UnitPower.kW);

            // Must precede the scaling, because CalcScaling reads S0EdayFactor; the offset it sets
            // is always 0.
            CalcEdayParams();
            GeneralCalculator.CalcScaling( S0EdayFactor, true, ref _s0EdayScaleParam);
            GeneralCalculator.CalcScaling( S0Factor, true, ref _s0ScaleParam);
        }

        /// <summary>
        /// Private functions
        /// </summary>

        private bool CalcEnergyParams()
        {
            // The dot position follows from the total and decimal digits; the minimum is one more
            // than the decimals, so 2 decimals require at least 3 shown digits.
            _s0EnergyDotPos = GeneralCalculator.XC4DotPos(EnergyDigits, _decimalDigitsEnergy);
            _s0EnergyMinDigits = _decimalDigitsEnergy + 1;

            // Complete meaning:
            // Measured over 3 pulses !!
            // See CONFIGGUIDELINES for freq. and transformation from factor to param. value.
            if ( PulseRate == 0 )
            {
                throw new DivideByZeroException("PulseRate");
            }

            // The full factor is (1 / PulseRate) * unit factor * 10^d * 8; for example, PulseRate
            // 1000, unit factor 1 and d = 2 give 0.001 * 100 * 8 = 0.8.
            _s0EnergyFactor = 1.0 / PulseRate;

            // From here on it is the same algorythm like the eTot calc function! (see comment there too)
            double help = GeneralCalculator.EnergykWhToEnergyUnitFactor(EnergyUnit);

            // Set digit precision
            double help2 = help * Math.Pow(10, _decimalDigitsEnergy);

            // Drag the s0 factor in
            help2 /= S0_FACTOR;

            _s0EnergyFactor *= help2;

            // Starting reading in display counts, rounded half away from zero; for example,
            // 1234.567 kWh with unit factor 1 and d = 2 gives 123456.7, which becomes 123457.
            _s0EnergyScaleParam.Offset = (int)Math.Round(ProducedEnergykWh * help * Math.Pow(10, _decimalDigitsEnergy), 0, MidpointRounding.AwayFromZero);

            return true;
        }

        private bool CalcPowerParams()
        {
            // In W no decimals are used, which overrides even an explicit count that CalcPower
            // accepted; the dot position and minimum digits below use the corrected value.
            if (_decimalDigitsPower > 0 &&
                PowerUnit == UnitPower.W)
            {
                _decimalDigitsPower = 0;
            }
            _s0PowerDotPos = GeneralCalculator.XC4DotPos(PowerDigits, _decimalDigitsPower);
            _s0PowerMinDigits = _decimalDigitsPower + 1;

            // Complete meaning: 
            // Measured = 3600/freq.pulse s.(1 period) compensated by the 2:1 voltage divider
            // freq. = pulserate * maxpower[kw]

            _s0PowerFactor = 3600.0 / PulseRate;

            // Simulate a transformation to Wh/kWh only (also needed for transformation in parameter set build)
            double help = 10000 * GeneralCalculator.PowerTokWFactor(PowerUnit);

            // Set a tenth to one if not already higher than one
            // Actually the param set calc only scales up to 999999
            if ( help < 1 && help != 0 )
            {
                // Any factor below one is inverted into _s0PowerFactor and help is reset to 1.
                // Together with the next two blocks, this multiplies the factor by 10^d / (10000 *
                // PowerTokWFactor(PowerUnit)) whenever that product is nonzero, so help ends at 1.
                help = 1/(help);
                _s0PowerFactor *= help;
                help = 1;
            }

            // Add the effect of the S0 calc function without digits
            help /= Math.Pow (10, _decimalDigitsPower);

            // Set a tenth to one if not already higher than one
            // Actually the param set calc only scales up to 999999
            if (help < 1 && help != 0)
            {
                // Example: help 10 with d = 2 becomes 0.1, so the factor is multiplied by 10 and
                // help returns to 1.
                help = 1 / (help);
                _s0PowerFactor *= help;
                help = 1;
            }

            // "Mathmematically" it is the same (of course the reduced resolution gives the graphical gaps)
            // only 1 MANT can be handed over to "CalcScaling"
            if (help > 1)
            {
                // Folds a remaining help above one into the factor, so only the factor goes to
                // CalcScaling; the following step then multiplies by 8 * 0.3125 = 2.5. For
                // example, PulseRate 1000 with a combined help of 1 gives 3.6 * 2.5 = 9.
                _s0PowerFactor = _s0PowerFactor * 1 / help;
            }

            // Drag the s0 factor in, plus an additional factor for the digital display
            _s0PowerFactor = _s0PowerFactor * (1 / S0_FACTOR) * 0.3125;

            // Power is instantaneous, so no starting value from ProducedEnergykWh is carried,
            // unlike total energy, CO2 and the equivalents.
            _s0PowerScaleParam.Offset = 0;

            return true;
        }

        private bool CalcCO2Params()
        {
            // Same dot position and minimum digits rule as energy, using the CO2 digit counts.
            _s0CO2DotPos = GeneralCalculator.XC4DotPos(CO2Digits, _decimalDigitsCO2);
            _s0CO2MinDigits = _decimalDigitsCO2 + 1;

            // See CONFIGGUIDELINES for freq. and transformation from factor to param. value.
            if ( PulseRate == 0 )
            {
                throw new DivideByZeroException("PulseRate");
            }

            _s0CO2Factor = 1.0 / PulseRate;

            // Factor for co2/kWh
            _s0CO2Factor *= CO2Factor;

            // The factor becomes CO2Factor / PulseRate * mass unit factor * 10^d * 8.
            double help = GeneralCalculator.MasskgToMassUnitFactor(CO2Unit);

            // Set digit precision
            double help2 = help * Math.Pow(10, _decimalDigitsCO2);

            // Drag S0/pulse factor in
            help2 /= S0_FACTOR;

            _s0CO2Factor *= help2;

            // Example: 1000 kWh, CO2Factor 0.5, mass factor 1 and d = 1 give 5000.
            _s0CO2ScaleParam.Offset = (int)Math.Round(ProducedEnergykWh * CO2Factor * help * Math.Pow(10, _decimalDigitsCO2), 0, MidpointRounding.AwayFromZero);

            return true;
        }

        private bool CalcEtotEquivalentParams1()
        {
            _s0EtotEquivalentDotPos1 = GeneralCalculator.XC4DotPos(EtotEquivalentDigits1, _decimalDigitsEtotEquivalent1);
            _s0EtotEquivalentMinDigits1 = _decimalDigitsEtotEquivalent1 + 1;

            // Complete meaning:
            // Measured over 3 pulses !!
            // See CONFIGGUIDELINES for freq. and transformation from factor to param. value.
            if ( PulseRate == 0 )
            {
                throw new DivideByZeroException("PulseRate");
            }

            // No unit conversion applies here, so only EtotEquivalentFactor1 scales the pulses;
            // for example, factor 2, PulseRate 500 and d = 0 give 2 / 500 * 8 = 0.032.
            _s0EtotEquivalentFactor1 = 1.0 / PulseRate;

            _s0EtotEquivalentFactor1 *= EtotEquivalentFactor1;

            // From here on it is the same algorythm like the eTot calc function! (see comment there too)
            double help = 1.0;

            // Set digit precision
            double help2 = help * Math.Pow(10, _decimalDigitsEtotEquivalent1);

            // Drag the s0 factor in
            help2 /= S0_FACTOR;

            _s0EtotEquivalentFactor1 *= help2;

            // Example: 1000 kWh with factor 2 and d = 0 gives an offset of 2000.
            _s0EtotEquivalentScaleParam1.Offset = (int)Math.Round(ProducedEnergykWh * EtotEquivalentFactor1 * help * Math.Pow(10, _decimalDigitsEtotEquivalent1), 0, MidpointRounding.AwayFromZero);

            return true;
        }

        private bool CalcEtotEquivalentParams2()
        {
            _s0EtotEquivalentDotPos2 = GeneralCalculator.XC4DotPos(EtotEquivalentDigits2, _decimalDigitsEtotEquivalent2);
            _s0EtotEquivalentMinDigits2 = _decimalDigitsEtotEquivalent2 + 1;

            // Complete meaning:
            // Measured over 3 pulses !!
            // See CONFIGGUIDELINES for freq. and transformation from factor to param. value.
            if ( PulseRate == 0 )
            {
                throw new DivideByZeroException("PulseRate");
            }

            // Same algorithm as the first equivalent, using EtotEquivalentFactor2 and its digits.
            _s0EtotEquivalentFactor2 = 1.0 / PulseRate;

            _s0EtotEquivalentFactor2 *= EtotEquivalentFactor2;

            // From here on it is the same algorythm like the eTot calc function! (see comment there too)
            double help = 1.0;

            // Set digit precision
            double help2 = help * Math.Pow(10, _decimalDigitsEtotEquivalent2);

            // Drag the s0 factor in
            help2 /= S0_FACTOR;

            _s0EtotEquivalentFactor2 *= help2;

            _s0EtotEquivalentScaleParam2.Offset = (int)Math.Round(ProducedEnergykWh * EtotEquivalentFactor2 * help * Math.Pow(10, _decimalDigitsEtotEquivalent2), 0, MidpointRounding.AwayFromZero);

            return true;
        }

        private bool CalcEdayParams()
        {
            _s0EdayDotPos = GeneralCalculator.XC4DotPos(EdayDigits, _decimalDigitsEday);
            _s0EdayMinDigits = _decimalDigitsEday + 1;

            // Complete meaning:
            // Measured over 3 pulses !!
            // See CONFIGGUIDELINES for freq. and transformation from factor to param. value.
            if ( PulseRate == 0 )
            {
                throw new DivideByZeroException("PulseRate");
            }

            _s0EdayFactor = 1.0 / PulseRate;

            // Combines unit conversion and digit precision in one step; the result is the same
            // formula as total energy, but uses EdayUnit.
            double help = GeneralCalculator.EnergykWhToEnergyUnitFactor(EdayUnit) * Math.Pow(10, _decimalDigitsEday);

            // Drag the s0 factor in
            help /= S0_FACTOR;

            _s0EdayFactor *= help;

            // No produced-energy starting value is applied to the daily reading.
            _s0EdayScaleParam.Offset = 0;

            return true;
        }

        private double PowerResolutionkW()
        {
            // Returns the size of one last-digit step in kW; for example, kW with 2 decimals gives
            // 0.01 and W with 0 decimals gives 0.001.
            double help = 1.0;

            if ( PowerUnit == UnitPower.kW )
            {
                help = Math.Pow(10, -_decimalDigitsPower);
            }
            else if ( PowerUnit == UnitPower.W )
            {
                help = Math.Pow(10, -(3+_decimalDigitsPower));
            }
            else
            {
                // Only kW and W are handled, and any other unit throws.
                throw new ArgumentOutOfRangeException("PowerUnit");
            }

            return help;
        }

        public void Trace()
        {

        }
    }
}
