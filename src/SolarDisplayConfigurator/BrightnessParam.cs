/*
 * Holds brightness settings and converts between a 0..100 percent scale and a 0..255 device value.
 * Both conversions pick the correction factor the same way, so they roughly undo each other.
 */
using System;

using DALNOVAN.CmdInterface;

namespace SolarDisplayConfigurator
{
    public class BrightnessParam
    {
        #region Properties

        public bool AutoBrightness { get; set; }
        public int DefBrightness { get; set; }
        public int MaxBrightness { get; set; }
        public int MinBrightness { get; set; }

        /// <summary>
        /// Null after construction, and stays null until a caller sets it.
        /// </summary>
        public BrightnessAutoMode? ReadedAutoBrightness { get; set; }

        #endregion //*** Properties ***

        #region Methods

        public BrightnessParam()
        {
            ReadedAutoBrightness = null;
        }

        /// <summary>
        /// Maps 0..100 percent to 0..255. A positive extCorrection replaces intCorrection; both
        /// are capped at 1.0. Example: 50 percent with correction 0.8 gives
        /// round(40 / 100 * 255) = 102.
        /// </summary>
        public static int PercentToBrightness(double percent, double extCorrection, double intCorrection)
        {
            if (percent < 0 || percent > 100) { throw new ArgumentOutOfRangeException("percent"); }

            double correction = intCorrection;
            correction = (correction <= 1.0) ? correction : 1.0;

            extCorrection = (extCorrection <= 1.0) ? extCorrection : 1.0;
            correction = (extCorrection > 0) ? extCorrection : correction;

            percent = percent * correction;

            return (int)(Math.Round(percent / 100.0 * 255.0));
        }
        /// <summary>
        /// Reverses PercentToBrightness. The correction lowers the 255 ceiling, the result is
        /// rounded, and anything above that ceiling is capped at 100. Example: 102 with correction
        /// 0.8 gives max 204, so 102 / 204 * 100 = 50.
        /// </summary>
        public static decimal BrightnessToPercent(int brightness, double extCorrection, double intCorrection)
        {
            if (brightness < 0) { throw new ArgumentOutOfRangeException("brightness"); }

            double correctionMax = intCorrection;
            correctionMax = (correctionMax <= 1.0) ? correctionMax : 1.0;

            extCorrection = (extCorrection <= 1.0) ? extCorrection : 1.0;
            correctionMax = (extCorrection > 0) ? extCorrection : correctionMax;

            double max = 255.0 * correctionMax;
            double percent = (double)brightness / max * 100.0;
            percent = Math.Round(percent);
            percent = (percent > 100) ? 100 : percent;

            return (decimal)percent;
        }
        #endregion //*** Methods ***	
    }
}
