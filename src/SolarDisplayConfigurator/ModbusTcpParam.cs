/*
 * Groups the three Modbus TCP readings, power, total energy and daily energy, each with its own
 * enable flag; every ModbusValue is created up front, while the flags start false.
 */
using DALNOVAN;
using DALNOVAN.CmdInterface;
using SolarDisplayConfigurator.ConfigBuilder.ETH;

namespace SolarDisplayConfigurator
{
    internal class ModbusTcpParam
    {
        public ModbusValue PowerVal { get; set; } = new ModbusValue();

        public ModbusValue EnergyVal { get; set; } = new ModbusValue();

        public ModbusValue EnergyDayVal { get; set; } = new ModbusValue();

        public bool PowerEnabled { get; set; }

        public bool EnergyEnabled { get; set; }

        public bool EnergyDayEnabled { get; set; }
    }
}
