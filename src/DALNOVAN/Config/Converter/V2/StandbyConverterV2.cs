namespace DALNOVAN.Config.Converter.V2
{
    using System;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.CmdInterface.CPU;

    /// <summary>
    /// Converts the standby parameters to DALNOVAN parameters.
    /// </summary>
    internal class StandbyConverterV2
    {
        public XC4UserParamHandlerV2 UserParams
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the StandbyConverterV2 class.
        /// </summary>
        public StandbyConverterV2()
        {
        }

        /// <summary>
        /// Updates the user data structure "standbyParam" with parameters extracted from DALNOVAN parameter list.
        /// </summary>
        /// <returns>True if success, otherwise false.</returns>
        public bool ToStandby(out SolarDisplayConfigurator.StandbyParam standbyParam)
        {
            // UserParams must be set before calling; a missing handler throws rather than
            // returning false.
            if (UserParams == null)
            {
                throw new ArgumentNullException("_userParams");
            }

            // These defaults are only an initial value; when parsing fails, the method returns
            // false with whatever fields had already been assigned.
            standbyParam = new SolarDisplayConfigurator.StandbyParam
            {
                Enabled = true,
                StartTimeSec = 72900,
                EndTimeSec = 24300
            };
            
            try
            {
                XC4Parameter input;
                input = UserParams.GetStandbyParam(XC4UserParamHandlerV2.StandbyParams.StartTime);
                // int.Parse throws on a non-numeric or null value, and the catch below turns that
                // into a false result.
                standbyParam.StartTimeSec = int.Parse(input.Value);
                input = UserParams.GetStandbyParam(XC4UserParamHandlerV2.StandbyParams.EndTime);
                standbyParam.EndTimeSec = int.Parse(input.Value);
                // Equal start and end times mean standby is off; for example 72900 and 24300
                // differ, so standby would be enabled.
                standbyParam.Enabled = (standbyParam.StartTimeSec != standbyParam.EndTimeSec);

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
