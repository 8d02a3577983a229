/*
 * Plain holder for the standby enable flag and its start and end times in seconds.
 */
namespace SolarDisplayConfigurator
{
    public class StandbyParam
    {
        #region Properties

        public bool Enabled { get; set; }
        public int StartTimeSec { get; set; }
        public int EndTimeSec { get; set; }
        #endregion //*** Properties ***

        #region Methods
        #endregion //*** Methods ***
    }
}
