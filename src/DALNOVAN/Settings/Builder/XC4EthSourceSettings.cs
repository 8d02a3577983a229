/*
 * Turns the wizard's IP-inverter data into set commands for the XC-4E ethernet source module.
 * Generate clears the previous result, collects per-source parameters from a builder chosen by the
 * inverter's selected solar protocol, adds data timeouts and a closing empty type, then appends
 * the energy offset parameter. Each name/value pair is formatted with XC4EthCmdList.cmdSet and
 * wrapped into ComSourceItems exposed through CmdList. Source indexes start at 0 and end at the
 * inverter count minus one, capped at ETH_DATA_SOURCE_COUNT - 1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DALNOVAN.CmdInterface;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Inverter;
using DALNOVAN.Solar.Protocol;
using DALNOVAN.IO;
using DALNOVAN.Settings.Calc;

namespace DALNOVAN.Settings.Builder
{
  /// <summary>
  /// Creates settings for IP-connected inverters.
  /// </summary>
  internal class XC4EthSourceSettings : IXC4SettingsGenerator
  {
    #region Private Attributes

    private WizardData _wizardData;
    private List<ComSourceItem> _cmdList = new List<ComSourceItem>();
    private EthModuleParamHandler _ethModuleParams;

    #endregion

    /// <summary>
    /// Initial the class for generating XC-4E, ethernet source module settings.
    /// </summary>
    /// <param name="wizardData"></param>
    public XC4EthSourceSettings(WizardData wizardData, EthModuleParamHandler ethModuleParams)
    {
      if (wizardData == null)
      {
        throw new ArgumentNullException("wizardData");
      }
      if (ethModuleParams == null)
      {
        throw new ArgumentNullException("ethModuleParams");
      }

      _wizardData = wizardData;
      _ethModuleParams = ethModuleParams;
    }

    #region IXC4SettingsGenerator Members

    /// <summary>
    /// Contains all builded settings
    /// </summary>
    public List<ComSourceItem> CmdList
    {
      get
      {
        return _cmdList;
      }
    }

    /// <summary>
    /// Generate all XC-4E, ethernet source module settings.
    /// </summary>
    public void Generate()
    {
      // Clearing first makes a repeated Generate replace the earlier result instead of appending
      // to it.
      _cmdList.Clear();
      List<string> cmdList = new List<string>();

      // Source parameters come first and the accumulator offset last, which fixes the order of the
      // generated commands.
      List<XC4Parameter> paramList = SourceParams();
      paramList.AddRange(SourceAccuParams());

      XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), cmdList,
        XC4EthCmdList.cmdSet);
      _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
    }

    #endregion

    #region Private Methods

    private List<XC4Parameter> SourceParams()
    {
      List<XC4Parameter> paramList = new List<XC4Parameter>();

      // SourceParams requires an inverter implementing IEthernetInverter; any other inverter type
      // raises an ArgumentException before a builder is created.
      if (!(_wizardData.Inverter is IEthernetInverter))
      {
        throw new ArgumentException("ethInv");
      }

      XC4EthSourceBuilder ethSrcBuilder = CreateEthSourceBuilder(_wizardData.Inverter);

      // All inverters are added before MinSource and MaxSource are set, and both must be set
      // before GetParams and SourceToutParams, because SourceToutParams loops over that range.
      foreach (SolarDisplayConfigurator.EthInverterParam ethInverter in _wizardData.EthInverterList)
      {
        ethSrcBuilder.AddInverter(ethInverter);
      }
      ethSrcBuilder.MinSource = 0;
      // Example: 3 inverters give max 2; more inverters than ETH_DATA_SOURCE_COUNT give
      // ETH_DATA_SOURCE_COUNT - 1; an empty list gives -1.
      int max = _wizardData.EthInverterList.Count - 1 > XC4GlobalParams.ETH_DATA_SOURCE_COUNT - 1 ?
        XC4GlobalParams.ETH_DATA_SOURCE_COUNT - 1 : _wizardData.EthInverterList.Count - 1;
      // The -1 of an empty list is clamped to 0 because MaxSource rejects negative values, so
      // source 0 still gets a data timeout.
      ethSrcBuilder.MaxSource = max < 0 ? 0 : max;

      paramList.AddRange(ethSrcBuilder.GetParams());

      // OutputTimeout
      paramList.AddRange(SourceToutParams(ethSrcBuilder));

      // type= quits the ethernet source
      XC4Parameter p = _ethModuleParams.GetSourceParam(
        EthModuleParamHandler.SourceParams.Type,
        ethSrcBuilder.LastUsedSource() + 1);
      // The slot index is LastUsedSource() + 1; with the base implementation, 3 inverters give
      // MaxSource 2, so the type of source 3 is written empty.
      p.Value = "";
      paramList.Add(p);

      return paramList;
    }

    private List<XC4Parameter> SourceAccuParams()
    {
      List<XC4Parameter> paramList = new List<XC4Parameter>();

      // The configured correction is multiplied by the factor that EnergyTokWhFactor returns for
      // the chosen unit before it is written as the E-Total offset.
      double energyCorrection = _wizardData.PlantParameter.EnergyCorrection;
      energyCorrection *= GeneralCalculator.EnergyTokWhFactor(
         _wizardData.PlantParameter.EnergyCorrectionUnit);

      XC4Parameter p = _ethModuleParams.GetSrcAccuParams(
        EthModuleParamHandler.SrcAccuParams.EtotalOffset);
      // ToString uses the invariant culture, so the decimal separator does not depend on the PC's
      // regional settings.
      p.Value = energyCorrection.ToString(CultureInfo.InvariantCulture);
      paramList.Add(p);
      return paramList;
    }

    private List<XC4Parameter> SourceToutParams(XC4EthSourceBuilder srcBuilder)
    {
      List<XC4Parameter> paramList = new List<XC4Parameter>();
      // The loop is inclusive at both ends, so MinSource 0 and MaxSource 2 write three DataTout
      // parameters, all with the same value from the application settings.
      for (int i = srcBuilder.MinSource; i <= srcBuilder.MaxSource; i++)
      {
        XC4Parameter p = _ethModuleParams.GetSourceParam(
          EthModuleParamHandler.SourceParams.DataTout, i);
        p.Value = SolarDisplayConfigurator.Properties.Settings.Default.ethSrcDataTout.ToString();
        paramList.Add(p);
      }
      return paramList;
    }

    /// <summary>
    /// Each handled protocol maps to one builder; SunSpecModbusTcp is further split by the
    /// inverter's concrete type. An unhandled protocol, or SunSpecModbusTcp with an inverter type
    /// not listed, leaves the builder null and raises NotImplementedException. The SiemensUss and
    /// MaxComm builders also receive the wizard data.
    /// </summary>
    private XC4EthSourceBuilder CreateEthSourceBuilder(SolarInverter solarInverter)
    {
      SolarProtocolType solarProtocol = solarInverter.SelectedSolarProtocol;

      XC4EthSourceBuilder ethSrcBuilder = null;
      if (solarProtocol == SolarProtocolType.SmaRpc)
      {
        ethSrcBuilder = new SmaRpcEthSource(_ethModuleParams);
      }
      else if (solarProtocol == SolarProtocolType.PelmetoEthV1)
      {
        ethSrcBuilder = new PelmetoEthV1Source(_ethModuleParams);
      }
      else if (solarProtocol == SolarProtocolType.FroniusWeb)
      {
        ethSrcBuilder = new FroniusWebEthSource(_ethModuleParams);
      }
      else if (solarProtocol == SolarProtocolType.SiemensUss)
      {
        ethSrcBuilder = new SiemensUssEthSource(_ethModuleParams, _wizardData);
      }
      else if (solarProtocol == SolarProtocolType.EdfCsv)
      {
        ethSrcBuilder = new EdfCsvEthSource(_ethModuleParams);
      }
      else if (solarProtocol == SolarProtocolType.MaxComm)
      {
        ethSrcBuilder = new MaxCommEthSource(_ethModuleParams, _wizardData);
      }
      else if (solarProtocol == SolarProtocolType.PelmetoMeteoControl)
      {
        ethSrcBuilder = new MeteoControlEthSource(_ethModuleParams);
      }
      else if (solarProtocol == SolarProtocolType.SmaClusterContollerModbus)
      {
        ethSrcBuilder = new SmaClusterContollerEthSource(_ethModuleParams);
      }
      else if (solarProtocol == SolarProtocolType.SunSpecModbusTcp)
      {
        if (solarInverter is SmaInverterManagerInv)
        {
          ethSrcBuilder = new SmaInverterManagerEthSource(_ethModuleParams);
        }
        else if (solarInverter is SolarEdgeInv)
        {
          ethSrcBuilder = new SolarEdgeEthSource(_ethModuleParams);
        }
        else if (solarInverter is SmaStpInv)
        {
          ethSrcBuilder = new SmaStpEthSource(_ethModuleParams);
        }
        else if (solarInverter is AbbPvsInv)
        {
          ethSrcBuilder = new AbbPvsEthSource(_ethModuleParams);
        }
      }
      else if (solarProtocol == SolarProtocolType.HuaweiModbusTcp)
      {
        ethSrcBuilder = new HuaweiModbusEthSource(_ethModuleParams);
      }
      else if (solarProtocol == SolarProtocolType.PlexlogModbusTcp)
      {
        ethSrcBuilder = new PlexlogModbusEthSource(_ethModuleParams);
      }
      else if (solarProtocol == SolarProtocolType.RilhevaEpiModbusTcpV4)
      {
        ethSrcBuilder = new CavazzoniEthSource(_ethModuleParams);
      }
      else if (solarProtocol == SolarProtocolType.SmaDataManagerMModbus)
      {
        ethSrcBuilder = new SmaDataManagerMEthSource(_ethModuleParams);
      }
      else if (solarProtocol == SolarProtocolType.FroniusModbusTCP)
      {
        ethSrcBuilder = new FroniusModbusTcpEthSource(_ethModuleParams);
      }
      else if (solarProtocol == SolarProtocolType.JanitzaModbusTcp)
      {
        ethSrcBuilder = new JanitzaModbusTcpEthSource(_ethModuleParams);
      }
      if (ethSrcBuilder == null)
      {
        throw new NotImplementedException("solarProtocol or solarInverter");
      }
      return ethSrcBuilder;
    }
    #endregion
  }
}
