/*
 * Immutable Modbus settings: a device address and three register numbers for power, total energy
 * and daily energy. The constructor takes total before daily energy and applies no range checks,
 * so any int is stored.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;
using SolarDisplayConfigurator.Inverter;
using DALNOVAN;
using DALNOVAN.CmdInterface;
using DALNOVAN.Config.Converter;
using DALNOVAN.Evaluation;

namespace SolarDisplayConfigurator
{
    public class ModbusParam
    {
        public int Adr { get; private set; }

        public int RegisterPower { get; private set; }

        public int RegisterEnergyTot { get; private set; }

        public int RegisterEnergyDay { get; private set; }

        public ModbusParam(int adr, int regPower, int regEnergyTot, int regEnergyDay)
        {
            this.Adr = adr;
            this.RegisterPower = regPower;
            this.RegisterEnergyTot = regEnergyTot;
            this.RegisterEnergyDay = regEnergyDay;
        }
    }
}
