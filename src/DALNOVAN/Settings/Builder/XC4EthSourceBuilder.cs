using System;
using System.Collections.Generic;
using System.Text;
using DALNOVAN.CmdInterface;
using DALNOVAN.Solar.Inverter;

namespace DALNOVAN.Settings.Builder
{
  /// <summary>
  /// The base class to build ethernet source settings.
  /// </summary>
  internal abstract class XC4EthSourceBuilder
  {
    /// <summary>
    /// Source numbers are inclusive bounds; both setters reject negatives but nothing here checks
    /// that MinSource is not above MaxSource.
    /// </summary>
    private int _minSource;
    private int _maxSource;
    /// <summary>
    /// Collects every inverter passed to AddInverter, in call order; derived builders turn this
    /// list into source parameters.
    /// </summary>
    protected List<SolarDisplayConfigurator.EthInverterParam> _invParamList =
      new List<SolarDisplayConfigurator.EthInverterParam>();
    protected EthModuleParamHandler _ethModuleParams;

    /// <summary>
    /// The handler is required because every parameter this class emits comes from it by name and
    /// source index.
    /// </summary>
    public XC4EthSourceBuilder(EthModuleParamHandler ethModuleParams)
    {
      if (ethModuleParams == null)
      {
        throw new ArgumentNullException("ethModuleParams");
      }
      _ethModuleParams = ethModuleParams;
    }

    /// <summary>
    /// Get the param list for the specific protocol source.
    /// </summary>
    /// <returns></returns>
    public abstract List<XC4Parameter> GetParams();

    /// <summary>
    /// Add an EthInverterParam for usage. This method is called each time a
    /// inverter will be queried using ethernet/IP.
    /// </summary>
    /// <param name="invParam"></param>
    public virtual void AddInverter(SolarDisplayConfigurator.EthInverterParam invParam)
    {
      // A null entry is rejected here so that later lookups into the list never need to check for
      // null.
      if (invParam == null)
      {
        throw new ArgumentNullException("invParam");
      }
      _invParamList.Add(invParam);
    }

    /// <summary>
    /// The last used index of all added source parameters.
    /// </summary>
    /// <returns></returns>
    public virtual int LastUsedSource()
    {
      // By default the last used source is MaxSource; a derived builder that fills fewer or more
      // slots should override this so the terminating empty type lands right after the real
      // sources.
      return MaxSource;
    }

    /// <summary>
    /// %Source parameter name.
    /// </summary>
    /// <param name="invParam"></param>
    /// <returns></returns>
    protected abstract string EthSourceName(SolarDisplayConfigurator.EthInverterParam invParam);

    /// <summary>
    /// Minimal source parameter number to use. Standard value 0.
    /// </summary>
    public int MinSource
    {
      get
      {
        return _minSource;
      }
      set
      {
        if (value < 0)
        {
          throw new ArgumentOutOfRangeException("MinSource <0");
        }
        _minSource = value;
      }
    }

    /// <summary>
    /// Maximal source parameter number to use.
    /// </summary>
    public int MaxSource
    {
      get
      {
        return _maxSource;
      }
      set
      {
        if (value < 0)
        {
          throw new ArgumentOutOfRangeException("MaxSource <0");
        }
        _maxSource = value;
      }
    }

    /// <summary>
    /// Build a source parameter list for a inverter using the protocol type C-IP.
    /// Inverters are connected using a server or a webstream connection, and are
    /// defined by IP-address (or Url) and port.
    /// </summary>
    /// <param name="invParam"></param>
    /// <param name="sourceIndex"></param>
    /// <returns></returns>
    protected List<XC4Parameter> EthInverterToSource(
      SolarDisplayConfigurator.EthInverterParam invParam,
      int sourceIndex)
    {
      if (invParam == null)
      {
        throw new ArgumentNullException("invParam");
      }

      // Common entries come first in the order ReadSensor, Interval, Type, then the
      // protocol-specific entries for the same source index.
      List<XC4Parameter> paramList = new List<XC4Parameter>();

      XC4Parameter p;

      // ReadSensor
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.ReadSensor, sourceIndex);
      p.Value = EthModuleParamHandler.EncodeBool(invParam.ExtSensor);
      paramList.Add(p);

      // Interval
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.Interval, sourceIndex);
      p.Value = invParam.RefreshTime.ToString();
      paramList.Add(p);

      // Type
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.Type, sourceIndex);
      p.Value = EthSourceName(invParam);
      paramList.Add(p);

      // TCP and MODBUS share the host and port entries; any other protocol value is rejected
      // rather than producing a source without an address.
      if (invParam.NetProtocol == NetworkProtocolType.UDP)
      {
        // UDP
        paramList.AddRange(UdpToSource(invParam, sourceIndex));
      }
      else if (invParam.NetProtocol == NetworkProtocolType.HTTP)
      {
        // Http
        paramList.AddRange(HttpToSource(invParam, sourceIndex));
      }
      else if (invParam.NetProtocol == NetworkProtocolType.TCP ||
        invParam.NetProtocol == NetworkProtocolType.MODBUS)
      {
        // Tcp
        paramList.AddRange(TcpToSource(invParam, sourceIndex));
      }
      else if (invParam.NetProtocol == NetworkProtocolType.FTP)
      {
        // Ftp
        paramList.AddRange(FtpToSource(invParam, sourceIndex));
      }
      else
      {
        throw new ArgumentOutOfRangeException("invParam.NetProtocol");
      }
      return paramList;
    }

    /// <summary>
    /// Build a source parameter list for one or more inverters using the protocol type TCP.
    /// Inverters are connected using a server, and are defined by IP-address and port.
    /// </summary>
    /// <param name="invParamList"></param>
    /// <param name="sourceIndex"></param>
    /// <returns></returns>
    protected List<XC4Parameter> EthInverterToSource(
      List<SolarDisplayConfigurator.EthInverterParam> invParamList,
      int sourceIndex)
    {
      // Packs several TCP inverters into one source: shared settings are taken from the first
      // entry and the addresses are joined into a host list.
      List<XC4Parameter> paramList = new List<XC4Parameter>();
      // An empty list yields no parameters at all, not even the Type entry, so the caller's source
      // slot stays unset.
      if (invParamList.Count == 0)
      {
        return paramList;
      }

      XC4Parameter p;

      // ReadSensor
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.ReadSensor, sourceIndex);
      p.Value = EthModuleParamHandler.EncodeBool(invParamList[0].ExtSensor);
      paramList.Add(p);

      // Interval
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.Interval, sourceIndex);
      p.Value = invParamList[0].RefreshTime.ToString();
      paramList.Add(p);

      // Type
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.Type, sourceIndex);
      p.Value = EthSourceName(invParamList[0]);
      paramList.Add(p);

      // Hostlist
      Solar.Protocol.SolarProtocolType solarProtocol = invParamList[0].SolarProtocol;
      StringBuilder hostList = new StringBuilder();

      foreach (SolarDisplayConfigurator.EthInverterParam invParam in invParamList)
      {
        // Only plain TCP is accepted here, not MODBUS, although the single-inverter overload
        // treats both the same.
        if (invParam.NetProtocol != NetworkProtocolType.TCP)
        {
          throw new InvalidOperationException("invParam.NetProtocol");

        }

        if (invParam.SolarProtocol != solarProtocol)
        {
          throw new InvalidOperationException("invParam.SolarProtocol");
        }
        if (hostList.Length != 0)
        {
          hostList.Append(";");
        }
        hostList.Append(invParam.IpAdr);
        hostList.Append(":");
        hostList.Append(invParam.Port);
      }
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.HostList, sourceIndex);
      p.Value = hostList.ToString();
      paramList.Add(p);
      return paramList;
    }

    /// <summary>
    /// Enable the observing of E-Total for energy data value.
    /// </summary>
    /// <param name="enable"></param>
    /// <returns></returns>
    protected List<XC4Parameter> EnableObserveEnergy(bool enable)
    {
      // ObserveEnergy is a module-wide accumulator setting, so no source index is passed.
      List<XC4Parameter> paramList = new List<XC4Parameter>();
      XC4Parameter p = _ethModuleParams.GetSrcAccuParams(
        EthModuleParamHandler.SrcAccuParams.ObserveEnergy);
      p.Value = EthModuleParamHandler.EncodeBool(enable);
      paramList.Add(p);
      return paramList;
    }

    #region Private Methods

    /// <summary>
    /// Build a source parameter list for a inverter using the protocol type UDP.
    /// </summary>
    /// <param name="invParam"></param>
    /// <param name="sourceIndex"></param>
    /// <returns></returns>
    private List<XC4Parameter> UdpToSource(SolarDisplayConfigurator.EthInverterParam invParam,
      int sourceIndex)
    {
      if (invParam == null)
      {
        throw new ArgumentNullException("invParam");
      }

      List<XC4Parameter> paramList = new List<XC4Parameter>();

      XC4Parameter p;

      // Host
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.Host, sourceIndex);
      p.Value = invParam.IpAdr;
      paramList.Add(p);

      // LocalPort
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.LocalPort, sourceIndex);
      // UDP uses the inverter's single port value for both the local and the remote port.
      p.Value = invParam.Port.ToString();
      paramList.Add(p);

      // RemotePort
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.RemotePort, sourceIndex);
      p.Value = invParam.Port.ToString();
      paramList.Add(p);

      return paramList;
    }

    /// <summary>
    /// Build a source parameter list for a inverter using the protocol type Http.
    /// </summary>
    /// <param name="invParam"></param>
    /// <param name="sourceIndex"></param>
    /// <returns></returns>
    private List<XC4Parameter> HttpToSource(SolarDisplayConfigurator.EthInverterParam invParam,
      int sourceIndex)
    {
      if (invParam == null)
      {
        throw new ArgumentNullException("invParam");
      }

      List<XC4Parameter> paramList = new List<XC4Parameter>();

      XC4Parameter p;

      // Url
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.Url, sourceIndex);
      p.Value = invParam.Url;
      paramList.Add(p);

      return paramList;
    }

    /// <summary>
    /// Build a source parameter list for a inverter using the protocol type TCP.
    /// </summary>
    /// <param name="invParam"></param>
    /// <param name="sourceIndex"></param>
    /// <returns></returns>
    private List<XC4Parameter> TcpToSource(SolarDisplayConfigurator.EthInverterParam invParam,
      int sourceIndex)
    {
      if (invParam == null)
      {
        throw new ArgumentNullException("invParam");
      }

      List<XC4Parameter> paramList = new List<XC4Parameter>();

      XC4Parameter p;

      // Host
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.Host, sourceIndex);
      p.Value = invParam.IpAdr;
      paramList.Add(p);

      // Port
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.Port, sourceIndex);
      p.Value = invParam.Port.ToString();
      paramList.Add(p);

      return paramList;
    }

    /// <summary>
    /// Build a source parameter list for a inverter using the protocol type FTP.
    /// </summary>
    /// <param name="invParam"></param>
    /// <param name="sourceIndex"></param>
    /// <returns></returns>
    private List<XC4Parameter> FtpToSource(SolarDisplayConfigurator.EthInverterParam invParam,
      int sourceIndex)
    {
      if (invParam == null)
      {
        throw new ArgumentNullException("invParam");
      }
      // The FTP branch needs the derived FtpInverterParam for path and login; a plain
      // EthInverterParam that claims FTP is rejected here.
      SolarDisplayConfigurator.FtpInverterParam ftpParam =
        invParam as SolarDisplayConfigurator.FtpInverterParam;
      if (ftpParam == null)
      {
        throw new ArgumentException("Not a FtpInverterParam");
      }

      List<XC4Parameter> paramList = new List<XC4Parameter>();

      XC4Parameter p;

      // Url
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.Url, sourceIndex);
      p.Value = ftpParam.Url;
      paramList.Add(p);

      // UrlSuffix
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.UrlSuffix, sourceIndex);
      p.Value = ftpParam.Path;
      paramList.Add(p);

      // User
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.User, sourceIndex);
      p.Value = ftpParam.User;
      paramList.Add(p);

      // Password
      p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.Password, sourceIndex);
      p.Value = ftpParam.Password;
      paramList.Add(p);

      return paramList;
    }

    #endregion
  }
}
