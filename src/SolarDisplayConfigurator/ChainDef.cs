/*
 * Defines the wizard's page chains as ordered arrays of page types. Fixed chains live in
 * properties that stay null until InitChainParts fills them. The methods that take a CPU version
 * build fresh chains that end in WizPageConfiguration, inserting WizPagePowerSavingMode just
 * before it when IsPowerSavingModeSupported accepts the version. PageChainInverterInterface picks
 * a chain from the inverter interface and the exact config-mode flag combination, and throws
 * NotImplementedException for any combination it does not handle.
 */
using System;
using DALNOVAN.Evaluation;
using SolarDisplayConfiguratorBase;

namespace SolarDisplayConfigurator
{
    internal static class ChainDef
  {
    #region Fields

    /// <summary>
    /// IsPowerSavingModeSupported repeats this value as a literal, so the two must be changed
    /// together.
    /// </summary>
    public const string MIN_VER_CPU_POWER_SAVING = "2.00.03";

    /// <summary>
    /// CPU version passed while the chain is first built on the inverter interface page, before
    /// a display is found: null means unknown, so the chain includes the power saving page.
    /// </summary>
    public const string strPageChainFirstEntryInverterTrigger = null;

    #endregion Fields

    #region Properties

    /// <summary>
    /// All these properties are null until InitChainParts runs; afterwards each one returns the
    /// same array instance until the next call.
    /// </summary>
    public static Type[] ChainPartInitial { get; private set; }
    public static Type[] ChainPartInitialDisp { get; private set; }
    public static Type[] ChainPartXCBoard { get; private set; }
    public static Type[] ChainPartXCBoardManualParam { get; private set; }
    public static Type[] ChainPartGateway { get; private set; }
    public static Type[] ChainPartS0Gateway { get; private set; }
    public static Type[] ChainPartSerGateway { get; private set; }
    public static Type[] ChainPartSerModbusGateway { get; private set; }
    public static Type[] ChainPartExpDispInit { get; private set; }
    public static Type[] ChainPartExpGtyInit { get; private set; }
    public static Type[] ChainPartReflectionDisp { get; private set; }

    #endregion Properties

    #region Construction

    /// <summary>
    /// Replaces every fixed chain with new arrays; it must run before any of the properties above,
    /// or PageChainInverterInterface, is used.
    /// </summary>
    public static void InitChainParts()
    {
      // Display setup begins with the mode page alone; ChainPartInitialDisp adds the inverter
      // interface page after it.
      ChainPartInitial = new Type[1]
      {
        typeof (WizPageConfigMode)
      };
      ChainPartInitialDisp = new Type[2]
      {
        typeof (WizPageConfigMode),
        typeof (WizPageInverterInterface)
      };
      ChainPartXCBoard = new Type[2]
      {
        typeof (WizPageXCBoardConfigFile),
        typeof (WizPageConfiguration)
      };
      ChainPartXCBoardManualParam = new Type[2]
      {
        typeof (WizPageXCBoardParameter),
        typeof (WizPageConfiguration)
      };
      // Gateway setup goes from mode selection through Ethernet search and display Ethernet
      // parameters to the gateway inverter interface page.
      ChainPartGateway = new Type[4]
      {
        typeof (WizPageConfigMode),
        typeof (WizPageSearchEth),
        typeof (WizPageDisplayEthParam),
        typeof (WizPageGatewayInverterInterface)
      };
      ChainPartS0Gateway = new Type[2]
      {
        typeof (WizPageS0Parameter),
        typeof (WizPageConfiguration)
      };
      ChainPartSerGateway = new Type[2]
      {
        typeof (WizPageSelectInverter),
        typeof (WizPageConfiguration)
      };
      ChainPartSerModbusGateway = new Type[3]
      {
        typeof (WizPageSelectInverter),
        typeof (WizPageModbusSettings),
        typeof (WizPageConfiguration)
      };
      // Expert entry chains insert WizPageExpertMode after mode selection, then search either COM
      // (display) or Ethernet (gateway).
      ChainPartExpDispInit = new Type[4]
      {
        typeof (WizPageConfigMode),
        typeof (WizPageExpertMode),
        typeof (WizPageInverterInterface),
        typeof (WizPageSearchCom)
      };
      ChainPartExpGtyInit = new Type[3]
      {
        typeof (WizPageConfigMode),
        typeof (WizPageExpertMode),
        typeof (WizPageSearchEth)
      };
      // Reflection chain: COM search followed directly by configuration.
      ChainPartReflectionDisp = new Type[2]
      {
        typeof (WizPageSearchCom),
        typeof (WizPageConfiguration)
      };
    }

    /// <summary>
    /// With a null version the chain is S0Parameter, DefineDisplay, GeneralSettings,
    /// PowerSavingMode and Configuration (five pages); if the version check fails, PowerSavingMode
    /// is left out, giving four.
    /// </summary>
    public static Type[] ChainPartS0(string cpuVersion)
    {
      Type[] pageChain = new Type[3]
      {
        typeof (WizPageS0Parameter),
        typeof (WizPageDefineDisplay),
        typeof (WizPageGeneralSettings)
      };
      // The result of AppendPageChain replaces pageChain, so Configuration is appended after the
      // optional power-saving page.
      if (ChainDef.IsPowerSavingModeSupported(cpuVersion))
        pageChain = WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
        {
          typeof (WizPagePowerSavingMode)
        });
      return WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
      {
        typeof (WizPageConfiguration)
      });
    }

    /// <summary>
    /// Serial display chain: inverter selection, display definition and general settings, then
    /// optional power saving and configuration.
    /// </summary>
    public static Type[] ChainPartSelectInverterSer(string cpuVersion)
    {
      Type[] pageChain = new Type[3]
      {
        typeof (WizPageSelectInverter),
        typeof (WizPageDefineDisplay),
        typeof (WizPageGeneralSettings)
      };
      if (ChainDef.IsPowerSavingModeSupported(cpuVersion))
        pageChain = WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
        {
          typeof (WizPagePowerSavingMode)
        });
      return WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
      {
        typeof (WizPageConfiguration)
      });
    }

    /// <summary>
    /// Same as the serial chain, with Modbus settings placed between display definition and general
    /// settings.
    /// </summary>
    public static Type[] ChainPartSelectInverterSerModbus(string cpuVersion)
    {
      Type[] pageChain = new Type[4]
      {
        typeof (WizPageSelectInverter),
        typeof (WizPageDefineDisplay),
        typeof (WizPageModbusSettings),
        typeof (WizPageGeneralSettings)
      };
      if (ChainDef.IsPowerSavingModeSupported(cpuVersion))
        pageChain = WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
        {
          typeof (WizPagePowerSavingMode)
        });
      return WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
      {
        typeof (WizPageConfiguration)
      });
    }

    /// <summary>
    /// Ethernet chain: adds Ethernet inverter settings after inverter selection.
    /// </summary>
    public static Type[] ChainPartSelectInverterEth(string cpuVersion)
    {
      Type[] pageChain = new Type[4]
      {
        typeof (WizPageSelectInverter),
        typeof (WizPageEthInverterSettings),
        typeof (WizPageDefineDisplay),
        typeof (WizPageGeneralSettings)
      };
      if (ChainDef.IsPowerSavingModeSupported(cpuVersion))
        pageChain = WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
        {
          typeof (WizPagePowerSavingMode)
        });
      return WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
      {
        typeof (WizPageConfiguration)
      });
    }

    /// <summary>
    /// Extended Ethernet chain begins with plant data and an inverter overview; with a null version
    /// it has eight pages.
    /// </summary>
    public static Type[] ChainPartSelectInverterEthEx(string cpuVersion)
    {
      Type[] pageChain = new Type[6]
      {
        typeof (WizPagePlantData),
        typeof (WizPageSelectEthInverter),
        typeof (WizPageEthInverterSettingsEx),
        typeof (WizPageEthInverterOverview),
        typeof (WizPageDefineDisplay),
        typeof (WizPageGeneralSettings)
      };
      if (ChainDef.IsPowerSavingModeSupported(cpuVersion))
        pageChain = WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
        {
          typeof (WizPagePowerSavingMode)
        });
      return WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
      {
        typeof (WizPageConfiguration)
      });
    }

    /// <summary>
    /// Modbus TCP chain: three Modbus TCP pages for power, energy and daily energy follow inverter
    /// selection.
    /// </summary>
    public static Type[] ChainPartSelectInverterModbusTcpSettings(string cpuVersion)
    {
      Type[] pageChain = new Type[7]
      {
        typeof (WizPageSelectInverter),
        typeof (WizPageModbusTcpPower),
        typeof (WizPageModbusTcpEnergy),
        typeof (WizPageModbusTcpEnergyDay),
        typeof (WizPageEthInverterSettings),
        typeof (WizPageDefineDisplay),
        typeof (WizPageGeneralSettings)
      };
      if (ChainDef.IsPowerSavingModeSupported(cpuVersion))
        pageChain = WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
        {
          typeof (WizPagePowerSavingMode)
        });
      return WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
      {
        typeof (WizPageConfiguration)
      });
    }

    /// <summary>
    /// Extended Modbus TCP chain: uses the Ethernet inverter selection page and adds the inverter
    /// overview.
    /// </summary>
    public static Type[] ChainPartSelectInverterModbusTcpSettingsEx(string cpuVersion)
    {
      Type[] pageChain = new Type[8]
      {
        typeof (WizPageSelectEthInverter),
        typeof (WizPageModbusTcpPower),
        typeof (WizPageModbusTcpEnergy),
        typeof (WizPageModbusTcpEnergyDay),
        typeof (WizPageEthInverterSettingsEx),
        typeof (WizPageEthInverterOverview),
        typeof (WizPageDefineDisplay),
        typeof (WizPageGeneralSettings)
      };
      if (ChainDef.IsPowerSavingModeSupported(cpuVersion))
        pageChain = WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
        {
          typeof (WizPagePowerSavingMode)
        });
      return WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
      {
        typeof (WizPageConfiguration)
      });
    }

    /// <summary>
    /// Produces the same pages as ChainPartSelectInverterSer.
    /// </summary>
    public static Type[] ChainPartSelectInverterEthSim(string cpuVersion)
    {
      Type[] pageChain = new Type[3]
      {
        typeof (WizPageSelectInverter),
        typeof (WizPageDefineDisplay),
        typeof (WizPageGeneralSettings)
      };
      if (ChainDef.IsPowerSavingModeSupported(cpuVersion))
        pageChain = WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
        {
          typeof (WizPagePowerSavingMode)
        });
      return WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
      {
        typeof (WizPageConfiguration)
      });
    }

    /// <summary>
    /// Like ChainPartSelectInverterEthSim, but uses the Ethernet inverter selection page.
    /// </summary>
    public static Type[] ChainPartSelectInverterEthSimEx(string cpuVersion)
    {
      Type[] pageChain = new Type[3]
      {
        typeof (WizPageSelectEthInverter),
        typeof (WizPageDefineDisplay),
        typeof (WizPageGeneralSettings)
      };
      if (ChainDef.IsPowerSavingModeSupported(cpuVersion))
        pageChain = WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
        {
          typeof (WizPagePowerSavingMode)
        });
      return WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
      {
        typeof (WizPageConfiguration)
      });
    }

    /// <summary>
    /// Ethernet server chain: server settings come before the display definition.
    /// </summary>
    public static Type[] ChainPartEthServerDisp(string cpuVersion)
    {
      Type[] pageChain = new Type[3]
      {
        typeof (WizPageEthServerSettings),
        typeof (WizPageDefineDisplay),
        typeof (WizPageGeneralSettings)
      };
      if (ChainDef.IsPowerSavingModeSupported(cpuVersion))
        pageChain = WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
        {
          typeof (WizPagePowerSavingMode)
        });
      return WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
      {
        typeof (WizPageConfiguration)
      });
    }

    /// <summary>
    /// Brightness-only chain: WizPageBrightness, optional power saving, then configuration; a null
    /// version gives three pages.
    /// </summary>
    public static Type[] ChainPartBrightness(string cpuVersion)
    {
      Type[] pageChain = new Type[1]
      {
        typeof (WizPageBrightness)
      };
      if (ChainDef.IsPowerSavingModeSupported(cpuVersion))
        pageChain = WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
        {
          typeof (WizPagePowerSavingMode)
        });
      return WizardApplicationContext.AppendPageChain(pageChain, new Type[1]
      {
        typeof (WizPageConfiguration)
      });
    }

    #endregion Construction

    #region Operations

    /// <summary>
    /// configMode is compared by exact equality against flag combinations, so any extra flag falls
    /// through to a throw. For example, Ethernet with Display yields DisplayEthParam followed by
    /// the extended Ethernet chain: nine pages for a null version.
    /// </summary>
    public static Type[] PageChainInverterInterface(
      InverterInterfaceType inverterInterface,
      ConfigModeType configMode,
      string cpuVer)
    {
      if (inverterInterface == InverterInterfaceType.Ethernet)
      {
        if (configMode == ConfigModeType.Display)
        {
          Type[] pageChain = new Type[1]
          {
            typeof (WizPageDisplayEthParam)
          };
          return WizardApplicationContext.AppendPageChain(pageChain, ChainDef.ChainPartSelectInverterEthEx(cpuVer));
        }
        if (configMode == (ConfigModeType.Display | ConfigModeType.Brightness))
          return ChainDef.ChainPartBrightness(cpuVer);
        // Returns the shared ChainPartXCBoard array itself rather than a copy, and it is null if
        // InitChainParts has not run.
        if (configMode == (ConfigModeType.Display | ConfigModeType.Expert))
          return ChainDef.ChainPartXCBoard;
        // The Gateway chain does not depend on the CPU version, so no power-saving page is
        // considered.
        if (configMode == ConfigModeType.Gateway)
          return new Type[2]
          {
            typeof (WizPageDisplayEthParam),
            typeof (WizPageGatewayInverterInterface)
          };
        // For Ethernet, Gateway combined with Expert is the only remaining accepted mode.
        if (configMode != (ConfigModeType.Gateway | ConfigModeType.Expert))
          throw new NotImplementedException("configMode not implemented for InverterInterfaceType.Ethernet");
        return ChainDef.ChainPartXCBoard;
      }
      // Outside the serial interfaces, only S0 is handled; any other interface throws.
      if (inverterInterface != InverterInterfaceType.RS232 && inverterInterface != InverterInterfaceType.RS485)
      {
        if (inverterInterface != InverterInterfaceType.S0)
          throw new NotImplementedException("inverterInterface not implemented");
        if (configMode == ConfigModeType.Display)
          return ChainDef.ChainPartS0(cpuVer);
        if (configMode == (ConfigModeType.Display | ConfigModeType.Brightness))
          return ChainDef.ChainPartBrightness(cpuVer);
        if (configMode == (ConfigModeType.Display | ConfigModeType.Expert))
          return ChainDef.ChainPartXCBoard;
        throw new NotImplementedException("configMode not implemented for InverterInterfaceType.S0");
      }
      // RS232 and RS485 share the same chains.
      if (configMode == ConfigModeType.Display)
        return ChainDef.ChainPartSelectInverterSer(cpuVer);
      if (configMode == (ConfigModeType.Display | ConfigModeType.Brightness))
        return ChainDef.ChainPartBrightness(cpuVer);
      if (configMode == (ConfigModeType.Display | ConfigModeType.Expert))
        return ChainDef.ChainPartXCBoard;
      // Reflection maps to the configuration page alone; any other mode throws.
      return configMode != ConfigModeType.Reflection ? throw new NotImplementedException("configMode not implemented for InverterInterfaceType.RS232 and InverterInterfaceType.RS485") : new Type[1]
      {
        typeof (WizPageConfiguration)
      };
    }

    /// <summary>
    /// A null version counts as supported; a non-null version is checked by XC4VersionChecker
    /// against 2.00.03.
    /// </summary>
    public static bool IsPowerSavingModeSupported(string cpuVersion)
    {
      if (cpuVersion == null)
        return true;
      return new XC4VersionChecker(".").Check(cpuVersion, "2.00.03");
    }

    #endregion Operations
  }
}
