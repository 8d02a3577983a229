/*
 * Declares one read-only member, the default unit ID, for Modbus TCP devices.
 */
namespace SolarDisplayConfigurator.Inverter
{
    interface IModbusTcpInverter
    {
        int DefUnitID { get; }
    }
}
