namespace SolarDisplayConfigurator.Inverter
{
    /// <summary>
    /// Serial inverter via e.g. USB / RS232
    /// </summary>
    /// <remarks>
    /// Not every inverter device that can be used with DALNOVAN needs to via serial connection.
    /// It is also possible to create an interface (without a real device). 
    /// </remarks>
    interface ISerialInverter
    {
        /// <summary>
        /// Supported baud rates of device
        /// </summary>
        string[] SupportedBaudrates { get; }
        /// <summary>
        /// Default baud rate of device
        /// </summary>
        string DefBaudrate { get; }
        /// <summary>
        /// Selected baud rate of device
        /// </summary>
        string SelectedBaudrate { get; set; }

        /// <summary>
        /// TRUE if device data is read using an external RS485 adapter
        /// </summary>
        bool ExtSensor { get; set; }
    }
}
