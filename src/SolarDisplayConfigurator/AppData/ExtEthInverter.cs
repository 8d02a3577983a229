/*
 * Immutable descriptions of external inverters reached over Ethernet. The base class holds the
 * address, port and sensor flag; two subclasses add FTP login data and path, or a Modbus unit id.
 * Every value is set once by the constructors.
 */
namespace SolarDisplayConfigurator.AppData
{
    class ExtEthInverter
    {
        public string IpAdr { get; private set; }
        public int Port { get; private set; }
        public bool ExtSensor { get; private set; }

        public ExtEthInverter(string ipAdr, int port, bool extSensor)
        {
            IpAdr = ipAdr;
            Port = port;
            ExtSensor = extSensor;
        }
    }
    class ExtFtpInverter : ExtEthInverter
    {
        public string User { get; private set; }
        public string Password { get; private set; }
        public string Path { get; private set; }

        /// <summary>
        /// Values are stored as given, with no check on any argument.
        /// </summary>
        public ExtFtpInverter(string ipAdr, int port, bool extSensor, string user, string password, string path) : base(ipAdr, port, extSensor)
        {
            User = user;
            Password = password;
            Path = path;
        }
    }
    class ExtModbusInverter : ExtEthInverter
    {
        public int UnitID { get; private set; }

        public ExtModbusInverter(string ipAdr, int port, bool extSensor, int unitID) : base(ipAdr, port, extSensor)
        {
            UnitID = unitID;
        }
    }
}
