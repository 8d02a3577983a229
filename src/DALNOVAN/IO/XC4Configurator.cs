using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.Config.Builder;

namespace DALNOVAN.IO
{
    public delegate void XC4ConfigFinishedEventHandler(object sender, EventArgs e);

    interface IXC4Configurator
    {
        event XC4ConfigFinishedEventHandler ConfigFinished;

        /// <summary>
        /// How long to wait for a device reply before RxTimeOut is reported.
        /// </summary>
        int RxTimeout { get; set; }

        IXC4SettingsGenerator CmdListGenerator { get; set; }

        List<XC4ConfigError> ErrList { get; }

        bool ConfigSuccess { get; }

        int SequCount { get; }
        int CurSequIndex { get; }

        List<XC4ReadParam> ParamList { get; }

        /// <summary>
        /// Permanent keeps the settings after a reset; Volatile keeps them only until the next
        /// reset.
        /// </summary>
        bool Start(XC4ConfigMode mode);
    }

    public enum XC4ConfigErrCode
    {
        DeviceNotAvailable,
        CmdListErr,
        RxTimeOut,
        CmdErr,
    }

    /// <summary>
    /// Settings are stored permanently or only until the next reset
    /// </summary>
    public enum XC4ConfigMode
    {
        Permanent,
        Volatile,
    }

    public enum XC4ConfigResult
    {
        Success,
        StartFailed,
        ConfigFailed,
    }

    /// <summary>
    /// Flags: Cpu | Eth selects both modules, None selects neither.
    /// </summary>
    [Flags]
    public enum XC4ConfigTarget
    {
        None = 0x00,
        Cpu = 0x01,
        Eth = 0x02,
    }
}
