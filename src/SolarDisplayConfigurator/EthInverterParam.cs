/*
 * Holds the connection settings of an inverter reached over the network. The network and solar
 * protocols are taken from the inverter object at construction. Entries are ordered by IP address,
 * then port. The FTP subclass adds user, password and path, accepts only inverters whose selected
 * network protocol is FTP, and extends the ordering by user, then path.
 */
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using System;

namespace SolarDisplayConfigurator
{
    // HTTP or ModbusTCP Wechselrichter 
    public class EthInverterParam : IComparable
    {
        public string IpAdr { get; private set; }

        public string Url { get; private set; }

        public NetworkProtocolType NetProtocol { get; private set; }

        public int Port { get; private set; }

        public int RefreshTime { get; private set; }

        /// <summary>
        /// Settable, while NetProtocol and SolarProtocol are copied once in the constructor;
        /// assigning another inverter later leaves those two unchanged.
        /// </summary>
        public SolarInverter Inverter { get; set; }

        public SolarProtocolType SolarProtocol { get; private set; }

        public bool ExtSensor { get; private set; }

        public EthInverterParam(string ipAdr,
                                string url,
                                int port,
                                int refreshTime,
                                SolarInverter inverter,
                                bool extSensor)

        {
            this.IpAdr = ipAdr;
            this.Url = url;
            // The inverter must be non-null and implement IEthernetInverter; otherwise the as-cast
            // gives null and this line throws NullReferenceException.
            this.NetProtocol = (inverter as IEthernetInverter).SelectedNetProtocol;
            this.Port = port;
            this.RefreshTime = refreshTime;
            this.Inverter = inverter;
            this.SolarProtocol = inverter.SelectedSolarProtocol;
            this.ExtSensor = extSensor;
        }


        /// <summary>
        /// Anything that is not an EthInverterParam, null included, throws instead of sorting
        /// first.
        /// </summary>
        public virtual int CompareTo(object other)
        {
            EthInverterParam otherEthInvParam = other as EthInverterParam;
            if (otherEthInvParam == null)
            {
                throw new ArgumentException("not a EthInverterParam");
            }
            else if (IpAdr == otherEthInvParam.IpAdr)
            {
                // Same address: the ports compare as numbers, so port 80 sorts before 502.
                return Port.CompareTo(otherEthInvParam.Port);
            }
            else
            {
                return IpAdr.CompareTo(otherEthInvParam.IpAdr);
            }
        }
    }

    // FTP Wechselrichter
    public class FtpInverterParam : EthInverterParam, IComparable
    {
        public string User { get; private set; }

        public string Password { get; private set; }

        public string Path { get; private set; }

        public FtpInverterParam(string ipAdr,
                                string url,
                                int port,
                                int refreshTime,
                                SolarInverter inverter,
                                bool extSensor,
                                string user,
                                string password,
                                string path)
            : base(ipAdr, url, port, refreshTime, inverter, extSensor)
        {
            // Runs after the base constructor, so the protocol checked here is the one read from
            // the inverter there.
            if (NetProtocol != NetworkProtocolType.FTP)
            {
                throw new ArgumentException("netProtocol != FTP");
            }
            this.User = user;
            this.Password = password;
            this.Path = path;
        }

        /// <summary>
        /// Orders by IP address and port as the base class does, then by user, then by path.
        /// Equal paths compare as 0.
        /// </summary>
        public override int CompareTo(object other)
        {
            // A plain EthInverterParam passed in throws here, even where the base comparison would
            // have worked.
            FtpInverterParam otherFtpInvParam = other as FtpInverterParam;
            if (otherFtpInvParam == null)
            {
                throw new ArgumentException("not a FtpInverterParam");
            }
            else if (base.CompareTo(otherFtpInvParam) != 0)
            {
                // A differing address or port decides the order before user and path are looked
                // at.
                return base.CompareTo(otherFtpInvParam);
            }
            else if (User == otherFtpInvParam.User)
            {
                if (Path != otherFtpInvParam.Path)
                {
                    return Path.CompareTo(otherFtpInvParam.Path);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                // string.Compare accepts null, ordering a null user before any string.
                return string.Compare(User, otherFtpInvParam.User);
            }
        }
    }
}
