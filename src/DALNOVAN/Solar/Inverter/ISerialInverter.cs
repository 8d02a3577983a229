/*
 * Describes the baud rates of a serial inverter, given as strings, and a settable external sensor
 * flag.
 */
#pragma warning disable 1591

namespace DALNOVAN.Solar.Inverter
{
    internal interface ISerialInverter
    {
        string[] SupportedBaudrates { get; }
        string DefBaudrate { get; }
        string SelectedBaudrate { get; set; }

        bool ExtSensor { get; set; }
    }
}
