/*
 * Base class for turning configured inverters into indexed data-source parameters of the Ethernet
 * module. Callers add inverters with AddInverter, set the source index range through MinSource and
 * MaxSource, then call GetParams. A derived class implements GetParams and reports the highest
 * index it filled through LastUsedSource. The protected EthInverterToSource overloads build the
 * parameters either for one inverter in one source slot or for several TCP inverters sharing one
 * slot through a host list. Both write ReadSensor, Interval and Type, then the protocol-specific
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;


using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;

using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using System.Linq;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    #region XC4EthSourceBuilder

    /// <summary>
    /// abstract base class of the EthSourceBuilder
    /// </summary>
    internal abstract class XC4EthSourceBuilder
    {
        #region member variables
        protected EthModuleParamHandler _ethModuleParams;
        /// <summary>
        /// Holds the inverters in the order they were added; InverterCount reports its size.
        /// </summary>
        protected List<EthInverterParam> _invParamList = new List<EthInverterParam>();
        #endregion

        #region construction

        public XC4EthSourceBuilder(EthModuleParamHandler ethModuleParams)
        {
            if (ethModuleParams == null)
            {
                throw new ArgumentNullException("ethModuleParams");
            }
            _ethModuleParams = ethModuleParams;
        }

        #endregion
        #region properties

        /// <summary>
        /// Derived classes return the parameters for the sources between MinSource and MaxSource
        /// and must set LastUsedSource, because XC4EthSourceSettings reads it right after this call
        /// to place the next builder.
        /// </summary>
        public abstract List<XC4Parameter> GetParams();

        /// <summary>
        /// The first source index this builder may fill. Only negative values are rejected; nothing
        /// keeps it at or below MaxSource.
        /// </summary>
        public int MinSource
        {
            get { return _minSource; }
            set
            {
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException("MinSource <0");
                }
                _minSource = value;
            }

        }
        int _minSource;

        /// <summary>
        /// The last source index this builder may fill, inclusive; only negative values are
        /// rejected.
        /// </summary>
        public int MaxSource
        {
            get { return _maxSource; }
            set
            {
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException("MaxSource <0");
                }
                _maxSource = value;
            }
        }
        int _maxSource;

        /// <summary>
        /// Each derived class decides whether the energy observer is switched on for this builder's
        /// sources.
        /// </summary>
        public abstract bool EnableEnergyObserver { get; }

        public abstract int LastUsedSource { get; protected set; }

        #endregion
        #region XC4EthSourceBuilder public methods

        /// <summary>
        /// Null is rejected; duplicates are kept, so adding the same inverter twice counts it
        /// twice.
        /// </summary>
        public virtual void AddInverter(EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            _invParamList.Add(invParam);
        }

        /// <summary>
        /// Returns the maximum number of inverters, that can be pasted.
        /// If there is no limit, -1 will be returned.
        /// </summary>
        public virtual int MaxInverterCount()
        {
            // MaxSource below MinSource, as when a range of zero sources is assigned, is reported
            // as -1.
            if (MaxSource - MinSource < 0) // MaxSource counts from 0
            {
                return -1;
            }

            // The range is inclusive: MinSource 3 and MaxSource 5 give 3 inverters, and equal
            // values give 1.
            return MaxSource - MinSource + 1;
        }

        /// <summary>
        /// returns the number of inverters files in this builder
        /// </summary>
        public virtual int InverterCount()
        {
            return _invParamList.Count;
        }

        /// <summary>
        /// False means one inverter per source index. Builders returning true put several inverters
        /// into a source through the host list and get their range from the remaining free sources
        /// in XC4EthSourceSettings.
        /// </summary>
        public virtual bool IsHostListSupported
        {
            get { return false; }
        }

        #endregion
        #region XC4EthSourceBuilder protected methods

        /// <summary>
        /// Creates the CommandList for one single inverter
        /// The NetProtocol of the inverter has to be UDP or HTTP or TCP or FTP
        /// </summary>
        protected List<XC4Parameter> EthInverterToSource(EthInverterParam invParam, int sourceIndex)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            List<XC4Parameter> sourceList = new List<XC4Parameter>();

            // common DALNOVAN parameters
            //EthModuleParamHandler.SourceParams.ReadSensor
            XC4Parameter readSensorParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.ReadSensor, sourceIndex);
            readSensorParam.Value = EthModuleParamHandler.EncodeBool(invParam.ExtSensor);
            sourceList.Add(readSensorParam);

            //EthModuleParamHandler.SourceParams.Interval
            XC4Parameter intervalParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Interval, sourceIndex);
            intervalParam.Value = invParam.RefreshTime.ToString();
            sourceList.Add(intervalParam);

            //EthModuleParamHandler.SourceParams.Type
            XC4Parameter typeParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Type, sourceIndex);
            // The source type string comes from the derived EthSourceName.
            typeParam.Value = EthSourceName(invParam);
            sourceList.Add(typeParam);

            // special part for UDP
            if (invParam.NetProtocol == NetworkProtocolType.UDP)
            {
                // Protocol-specific entries follow the common three. MODBUS is handled like TCP,
                // and any protocol other than UDP, HTTP, TCP, MODBUS or FTP throws
                // ArgumentOutOfRangeException.
                sourceList.AddRange(UdpToSource(invParam, sourceIndex));
            }
            else if (invParam.NetProtocol == NetworkProtocolType.HTTP)
            {
                sourceList.AddRange(HttpToSource(invParam, sourceIndex));
            }
            else if (invParam.NetProtocol == NetworkProtocolType.TCP || invParam.NetProtocol == NetworkProtocolType.MODBUS)
            {
                sourceList.AddRange(TcpToSource(invParam, sourceIndex));
            }
            else if (invParam.NetProtocol == NetworkProtocolType.FTP)
            {
                sourceList.AddRange(FtpToSource(invParam, sourceIndex));
            }
            else
            {
                throw new ArgumentOutOfRangeException("invParam.NetProtocol");
            }

            return sourceList;
        }

        /// <summary>
        /// Creates the CommandList for a list of inverters
        /// The NetProtocol of the inverter has to be TCP
        /// </summary>
        protected List<XC4Parameter> EthInverterToSource(List<EthInverterParam> invParamList, int sourceIndex)
        {
            List<XC4Parameter> sourceList = new List<XC4Parameter>();

            // An empty list returns no parameters and touches no source slot.
            if (invParamList.Count == 0)
            {
                // nothing to do
                return sourceList;
            }

            // common DALNOVAN parameters
            //EthModuleParamHandler.SourceParams.ReadSensor
            XC4Parameter readSensorParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.ReadSensor, sourceIndex);
            // ReadSensor, Interval and Type come from the first inverter only. The other inverters
            // must match its solar protocol, but their own sensor and refresh-time values are not
            // used.
            readSensorParam.Value = EthModuleParamHandler.EncodeBool(invParamList[0].ExtSensor);
            sourceList.Add(readSensorParam);

            //EthModuleParamHandler.SourceParams.Interval
            XC4Parameter intervalParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Interval, sourceIndex);
            intervalParam.Value = invParamList[0].RefreshTime.ToString();
            sourceList.Add(intervalParam);

            //EthModuleParamHandler.SourceParams.Type
            XC4Parameter typeParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Type, sourceIndex);
            typeParam.Value = EthSourceName(invParamList[0]);
            sourceList.Add(typeParam);

            //EthModuleParamHandler.SourceParams.HostList
            SolarProtocolType solarProtocol = invParamList[0].SolarProtocol;
            StringBuilder hostList = new StringBuilder();
            // Every entry must be plain TCP and share the first entry's solar protocol, or
            // InvalidOperationException is thrown. MODBUS is rejected here, unlike in the
            // single-inverter overload.
            foreach (EthInverterParam invParam in invParamList)
            {
                if (invParam.NetProtocol != NetworkProtocolType.TCP)
                {
                    throw new System.InvalidOperationException("invParam.NetProtocol");
                }

                if (invParam.SolarProtocol != solarProtocol)
                {
                    throw new System.InvalidOperationException("invParam.SolarProtocol");
                }

                // Entries are joined as address:port separated by semicolons, so IpAdr "a" with
                // port 1 followed by "b" with port 2 gives "a:1;b:2".
                if (hostList.Length != 0)
                {
                    hostList.Append(";");
                }
                hostList.Append(invParam.IpAdr);
                hostList.Append(":");
                hostList.Append(invParam.Port);
            }
            XC4Parameter hostParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.HostList, sourceIndex);
            hostParam.Value = hostList.ToString();
            sourceList.Add(hostParam);

            return sourceList;
        }

        #endregion
        #region private methods

        /// <summary>
        /// Supplies the Type value written for each source by both EthInverterToSource overloads.
        /// </summary>
        protected abstract string EthSourceName(EthInverterParam invParam);

        /// <summary>
        /// Creates the CommandList for an UDP source
        /// </summary>
        private List<XC4Parameter> UdpToSource(EthInverterParam invParam, int sourceIndex)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            List<XC4Parameter> udpList = new List<XC4Parameter>();

            //EthModuleParamHandler.SourceParams.Host
            XC4Parameter hostParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Host, sourceIndex);
            hostParam.Value = invParam.IpAdr;
            udpList.Add(hostParam);

            //EthModuleParamHandler.SourceParams.LocalPort
            XC4Parameter localPortParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.LocalPort, sourceIndex);
            // The local and remote port both take the inverter's single Port value.
            localPortParam.Value = invParam.Port.ToString();
            udpList.Add(localPortParam);

            //EthModuleParamHandler.SourceParams.RemotePort
            XC4Parameter remotePortParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.RemotePort, sourceIndex);
            remotePortParam.Value = invParam.Port.ToString();
            udpList.Add(remotePortParam);

            return udpList;
        }

        /// <summary>
        /// Creates the CommandList for an HTTP source
        /// </summary>
        private List<XC4Parameter> HttpToSource(EthInverterParam invParam, int sourceIndex)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            List<XC4Parameter> udpList = new List<XC4Parameter>();
            // HTTP sources need only the Url entry.
            XC4Parameter urlParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Url, sourceIndex);
            urlParam.Value = invParam.Url;
            udpList.Add(urlParam);

            return udpList;
        }

        /// <summary>
        /// Creates the CommandList for a TCP source
        /// </summary>
        private List<XC4Parameter> TcpToSource(EthInverterParam invParam, int sourceIndex)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            List<XC4Parameter> udpList = new List<XC4Parameter>();

            //EthModuleParamHandler.SourceParams.Host
            XC4Parameter hostParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Host, sourceIndex);
            hostParam.Value = invParam.IpAdr;
            udpList.Add(hostParam);

            //EthModuleParamHandler.SourceParams.Port
            XC4Parameter localPortParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Port, sourceIndex);
            // TCP and MODBUS use the single Port parameter instead of the UDP local and remote
            // pair.
            localPortParam.Value = invParam.Port.ToString();
            udpList.Add(localPortParam);

            return udpList;
        }

        /// <summary>
        /// Creates the CommandList for a FTP source
        /// </summary>
		private List<XC4Parameter> FtpToSource(EthInverterParam invParam, int sourceIndex)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            // FTP data lives on the derived FtpInverterParam; an EthInverterParam of any other
            // runtime type throws ArgumentException.
            FtpInverterParam ftpParam = invParam as FtpInverterParam;
            if (ftpParam == null)
            {
                throw new ArgumentException("Not a FtpInverterParam");
            }

            List<XC4Parameter> ftpInverterList = new List<XC4Parameter>();

            //EthModuleParamHandler.SourceParams.Url
            XC4Parameter urlParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Url, sourceIndex);
            urlParam.Value = ftpParam.Url;
            ftpInverterList.Add(urlParam);

            //EthModuleParamHandler.SourceParams.UrlSuffix
            XC4Parameter suffixParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.UrlSuffix, sourceIndex);
            // The FTP Path goes into the UrlSuffix parameter, next to the Url entry.
            suffixParam.Value = ftpParam.Path;
            ftpInverterList.Add(suffixParam);

            //EthModuleParamHandler.SourceParams.User
            XC4Parameter userParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.User, sourceIndex);
            userParam.Value = ftpParam.User;
            ftpInverterList.Add(userParam);

            //EthModuleParamHandler.SourceParams.Password
            XC4Parameter passwordParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Password, sourceIndex);
            passwordParam.Value = ftpParam.Password;
            ftpInverterList.Add(passwordParam);

            return ftpInverterList;
        }

        #endregion
    } // XC4EthSourceBuilder

    #endregion

} // namespace
