namespace SolarDisplayConfigurator.Protocol
{
    /// <summary>
    /// Low level Modbus definitions.
    /// </summary>
    interface ISolarProtModbus : ISolarProt
    {
        /// <summary>
        /// Value that selects ASCII framing; compare against this instead of a literal.
        /// </summary>
        int AsciiMode { get; }

        /// <summary>
        /// Value that selects RTU framing; compare against this instead of a literal.
        /// </summary>
        int RtuMode { get; }

        /// <summary>
        /// start timeout calculation
        /// </summary>
        int GetStartTimeout(int baudrate);
        /// <summary>
        /// frame timeout calculation
        /// </summary>
        int GetFrameTimeout(int baudrate);
        /// <summary>
        /// char timeout calculation
        /// </summary>
        int GetCharTimeout(int baudrate);
    }
}
