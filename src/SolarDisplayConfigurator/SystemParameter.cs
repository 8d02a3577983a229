/*
 * Plain holder for device id, board type and brightness correction factor.
 */
namespace SolarDisplayConfigurator
{
    public class SystemParameter
    {
        public int DeviceID { get; set; }
        public string XCBoardType { get; set; }
        public double BrightnessCorrection { get; set; }
    }
}
