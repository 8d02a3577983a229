/*
 * Turns a peak power, a pulse rate and two shares into the high and low phase lengths, in 100 µs
 * units, of a simulated pulse signal. Callers set the properties, call Calc, and then read
 * HighPhase100us and LowPhase100us, which stay 0 until Calc runs.
 */
namespace SolarDisplayConfigurator.ConfigBuilder.Calc
{
    using System;

    internal class S0SimFreqCalc
    {
        /// <summary>
        /// The -1.0 defaults mark unset values; the setters reject any negative input, and Calc
        /// rejects values still unset, while PeakPowerRate starts at 1.0.
        /// </summary>
        private Double _peakPowerkW = -1.0;
        private Double _pulseRate = -1.0;
        private Double _signalHighRate = -1.0;
        private Double _peakPowerRate = 1.0;

        public S0SimFreqCalc() { }

        public Double PeakPowerkW
        {
            get { return this._peakPowerkW; }
            set
            {
                if (value < 0.0) { throw new ArgumentOutOfRangeException("PeakPowerkW"); }
                this._peakPowerkW = value;
            }
        }

        public Double PulseRate
        {
            get { return this._pulseRate; }
            set
            {
                if (value < 0.0) { throw new ArgumentOutOfRangeException("PulseRate"); }
                this._pulseRate = value;
            }
        }

        public Double SignalHighRate
        {
            get { return this._signalHighRate; }
            set
            {
                // The high share must lie in [0, 1), so some part of every period is low.
                if (value < 0.0 || value >= 1.0) { throw new ArgumentOutOfRangeException("SignalHighRate"); }
                this._signalHighRate = value;
            }
        }

        public Double PeakPowerRate
        {
            get { return this._peakPowerRate; }
            set
            {
                // PeakPowerRate may range from 0 to 1 inclusive.
                if (value < 0.0 || value > 1.0) { throw new ArgumentOutOfRangeException("PeakPowerRate"); }
                this._peakPowerRate = value;
            }
        }

        public Int32 HighPhase100us { get; private set; }
        public Int32 LowPhase100us { get; private set; }

        public void Calc()
        {
            const Double BASE_JOULE = 3600;
            const Double DIV_FACTOR = 100;
            const MidpointRounding ROUNDING_MODE = MidpointRounding.ToEven;

            if ((this.PeakPowerkW < 0.0) || (this.PulseRate < 0.0) || (this.SignalHighRate < 0.0))
            {
                throw new ArgumentOutOfRangeException();
            }

            // The frequency is peak power times pulse rate divided by 3600, scaled by
            // PeakPowerRate; period100us is its reciprocal in microseconds divided by 100.
            // Example: 10 kW, rate 1000 and PeakPowerRate 1 give about 2.78 Hz and a period of
            // 3600, and SignalHighRate 0.5 then gives a high phase of 1800 and a low phase of
            // 1800.
            Double peakFrequency = (this.PeakPowerkW * this.PulseRate) / BASE_JOULE * this.PeakPowerRate;
            Double period100us = 1 / peakFrequency * Math.Pow(10, 6) / DIV_FACTOR;
            // Rounding to even sends an exact half to the nearest even value, so 1800.5 becomes
            // 1800.
            Double timeHighPhase100us = Math.Round(period100us * this.SignalHighRate, ROUNDING_MODE);
            Double timeLowPhase100us = Math.Round(period100us * (1.0 - this.SignalHighRate), ROUNDING_MODE);
            // A zero peak power, pulse rate or PeakPowerRate makes the period infinite, and a very
            // long period exceeds Int32; in either case Convert.ToInt32 throws OverflowException,
            // which is rethrown as InvalidOperationException.
            try
            {
                this.HighPhase100us = Convert.ToInt32(timeHighPhase100us);
                this.LowPhase100us = Convert.ToInt32(timeLowPhase100us);
            }
            catch (OverflowException ex)
            {
                throw new InvalidOperationException("Conversion to int failed", ex);
            }
        }
    }
}
