/*
 * Extends an Ethernet inverter entry with a Modbus unit ID and a total ordering for Modbus TCP
 * entries. Construction fails with ArgumentException unless the inherited NetProtocol is MODBUS
 * after the base constructor has run.
 */
using SolarDisplayConfigurator.Inverter;
using System;

namespace SolarDisplayConfigurator
{
    public class ModbusTcpInverterParam : EthInverterParam, IComparable
    {
        public int UnitID { get; private set; }

        public ModbusTcpInverterParam(string ipAdr, string url, int port, int refreshTime, SolarInverter inverter, bool extSensor, int unitID) :
            base(ipAdr, url, port, refreshTime, inverter, extSensor)
        {
            if (NetProtocol != NetworkProtocolType.MODBUS)
            {
                throw new ArgumentException("netProtocol != MODBUS");
            }

            this.UnitID = unitID;
        }

        /// <summary>
        /// Orders Modbus entries by IP address string, then port, then unit ID, so two entries with
        /// equal address and port and unit IDs 1 and 3 give a negative result. Anything else, null
        /// included, goes to the base comparison.
        /// </summary>
        public override int CompareTo(object other)
        {            
            ModbusTcpInverterParam m = other as ModbusTcpInverterParam;            
            if (m == null)
            {
                return base.CompareTo(other);                
            }
            
            if (this.IpAdr == m.IpAdr)
            {
                if (this.Port == m.Port)
                {
                    return this.UnitID.CompareTo(m.UnitID);
                }
                else
                {
                    return this.Port.CompareTo(m.Port);
                }
            }
            else
            {
                return this.IpAdr.CompareTo(m.IpAdr);
            }            
        }        
    }
}
