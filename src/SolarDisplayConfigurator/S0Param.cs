/*
 * Holds the S0 pulse input settings and derives PulseRate from the two rate inputs at
 * construction.
 */
namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Parameter für Pulsneingang S0-Schnittstelle.
    /// Berechnete Pulsrate in Imp/kWh
    /// </summary>
    public class S0Param
    {
        public double PulseRateImp { get; private set; }
        public int PulseRatekWh { get; private set; }
        public double PulseRate { get; private set; }

        public int UpdateCycleMS { get; private set; }

        public bool EnableSimulation { get; private set; }

        public S0Param(double pulseRateImp, int pulseRatekWh, int updateCycleMS, bool enableSimulation)
        {
            PulseRateImp = pulseRateImp;
            PulseRatekWh = pulseRatekWh;
            // Floating-point division: 1000 impulses per 2 kWh gives 500. A pulseRatekWh of 0
            // gives Infinity, or NaN when pulseRateImp is 0, and does not throw.
            PulseRate = pulseRateImp / pulseRatekWh;
            UpdateCycleMS = updateCycleMS;
            EnableSimulation = enableSimulation;
        }
    }
}
