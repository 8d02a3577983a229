/*
 * Shared enums: channel selection, combinable configuration mode flags, display types, detection
 * types and inverter interface kinds with fixed numbers.
 */
namespace SolarDisplayConfigurator
{
    public enum ComMode
    {
        Cpu,
        Eth,
    }

    /// <summary>
    /// Each mode is a distinct bit so modes combine, e.g. Display | Brightness is 0x05.
    /// </summary>
    [System.Flags]
    public enum ConfigModeType
    {
        None = 0x00,
        Display = 0x01,
        Gateway = 0x02,
        Brightness = 0x04,
        Expert = 0x08,
        Reflection = 0x10,
    }

    public enum XCDispType { DALNOVAN_1, DALNOVAN_2, DALNOVAN_3, DALNOVAN_4, DALNOVAN_User }

    /// <summary>
    /// Different Detection Types of an XC-Solar-Display.
    /// </summary>
    public enum DispDetectionType { Scanned, Virtual, Manual }

    // Different Interfaces to the Inverter
    public enum InverterInterfaceType
    {
        /// <summary>
        /// Explicit numbers fix each interface's value regardless of member order.
        /// </summary>
        Ethernet = 0,
        RS232 = 1,
        RS485 = 2,
        S0 = 3,
        None = 4,
        SIM = 5,
        Current_Loop = 6
    }
}
