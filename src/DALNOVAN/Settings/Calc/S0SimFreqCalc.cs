/*
 * Turns a peak power, a pulse rate and a duty cycle into the high and low durations, in 100 µs
 * units, of a pulse train for that power. Callers set the three inputs that start at -1 and
 * optionally PeakPowerRate, then call Calc and read HighPhase100us and LowPhase100us.
 */
using System;

namespace DALNOVAN.Settings.Calc
{
    class S0SimFreqCalc
    {
        public double PeakPowerkW
        {
            get { return _peakPowerkW; }
            set 
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("PeakPowerkW");
                _peakPowerkW = value;
            }
        }
        /// <summary>
        /// -1 marks an unset value; the setter accepts only non-negative numbers, so the check in
        /// Calc catches a field never assigned.
        /// </summary>
        private double _peakPowerkW = -1;

        public double PulseRate
        {
            get { return _pulseRate; }
            set 
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("PulseRate");
                _pulseRate = value;
            }
        }
        private double _pulseRate = -1;

        public double SignalHighRate
        {
            get { return _signalHighRate; }
            set 
            {
                // The upper bound is exclusive, so the low phase keeps a share of the period.
                if (value < 0 || value >= 1)
                    throw new ArgumentOutOfRangeException("SignalHighRate");
                _signalHighRate = value;
            }
        }
        private double _signalHighRate = -1;


        public double PeakPowerRate
        {
            get { return _peakPowerRate; }
            set
            {
                if (value < 0 || value > 1)
                    throw new ArgumentOutOfRangeException("PeakPowerRate");
                _peakPowerRate = value;
            }
        }
        /// <summary>
        /// Defaults to full power and is not checked again in Calc.
        /// </summary>
        private double _peakPowerRate = 1;

        public int HighPhase100us
        {
            get;
            private set;
        }


        public int LowPhase100us
        {
            get;
            private set;
        }

        public S0SimFreqCalc()
        {
        }

        public void Calc()
        {
            if (PeakPowerkW < 0 || PulseRate < 0 || SignalHighRate < 0)
                throw new ArgumentOutOfRangeException();
            
            // calc pulse frequency f=powerkW*pulse/3600 [1/s]
            double frequency = PeakPowerkW * PulseRate / 3600 * PeakPowerRate;
            
            // calc period=1/f [s]
            double period = 1 / frequency;

            // calc pulse high and low phase in 100us
            double pulseredPeriod = (period * Math.Pow(10, 6) / 100);
            // Example: 3.6 kW, PulseRate 1000 and PeakPowerRate 1 give 1 pulse per second, a 1 s
            // period, 10000 units; SignalHighRate 0.1 gives 1000 high and 9000 low. Ties round to
            // even, so 2.5 becomes 2.
            double highPhase = Math.Round(pulseredPeriod * SignalHighRate, MidpointRounding.ToEven);
            double lowPhase = Math.Round(pulseredPeriod * (1 - SignalHighRate), MidpointRounding.ToEven);
            // A zero power, pulse rate or PeakPowerRate gives an infinite period, which
            // Convert.ToInt32 rejects with OverflowException; that is raised again as
            // InvalidOperationException.
            try
            {
                HighPhase100us = Convert.ToInt32(highPhase);
                LowPhase100us = Convert.ToInt32(lowPhase);
            }
            catch (OverflowException ex)
            {
                throw new InvalidOperationException("Conversion to int failed", ex);
            }
        }
    }
}
