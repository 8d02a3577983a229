/*
 * Configures up to two modules in turn, the CPU first and then the Ethernet module. StartConfig
 * replaces the result lists, calls Generate on each generator to total their commands into
 * SequCount, and calls StartNext. StartNext moves _currentTarget from None to Cpu to Eth and
 * starts an XC4CpuConfigurator for the first module with a non-empty command list. When that
 * module finishes, Module_ConfigFinished copies its errors and read parameters and calls StartNext
 * again. ConfigFinished is raised once, either when the walk has passed Eth or when a start fails.
 * CurSequ adds the commands of finished modules to the running index of the active one to report
 * progress.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.Config.Builder;
using DALNOVAN.Evaluation;

namespace DALNOVAN.IO
{
    public delegate void XC4ConfigFinishedEventHandler(object sender, EventArgs e);

    interface IXC4Configurator
    {
        event XC4ConfigFinishedEventHandler ConfigFinished;

        int RxTimeout { get; set; }

        IXC4SettingsGenerator CmdListGenerator { get; set; }

        List<XC4ConfigError> ErrList { get; }

        bool ConfigSuccess { get; }

        int SequCount { get; }
        int CurSequIndex { get; }

        List<XC4ReadParam> ParamList { get; }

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
    /// With Flags, both modules together give Cpu | Eth = 0x03.
    /// </summary>
    [Flags]
    public enum XC4ConfigTarget
    {
        None = 0x00,
        Cpu = 0x01,
        Eth = 0x02,
    }

    /// <summary>
    /// Configures the CPU module through its channel, then the Ethernet module through its own;
    /// a module whose generator is null or gives no commands is skipped. StartFailed means the
    /// first module could not be reached; ConfigFailed means an error list is not empty. The lists
    /// are filled when a module has finished; ConfigFinished is raised once at the end.
    /// </summary>
    public class XC4Configurator : IDisposable
    {
        private readonly IComChannel _comChannelCpu;
        private readonly IComChannel _comChannelEth;
        private XC4CpuConfigurator _current;
        private XC4ConfigTarget _currentTarget;
        private int _sequDone;

        public XC4Configurator(IComChannel comChannelCpu, IComChannel comChannelEth)
        {
            _comChannelCpu = comChannelCpu;
            _comChannelEth = comChannelEth;
            // Defaults are permanent storage and an RxTimeout of 10000. The timeout is copied into
            // each module configurator when StartNext creates it.
            ConfigMode = XC4ConfigMode.Permanent;
            RxTimeout = 10000;
            CpuErrList = new List<XC4ConfigError>();
            EthErrList = new List<XC4ConfigError>();
            CpuParamList = new List<XC4ReadParam>();
            EthParamList = new List<XC4ReadParam>();
        }

        public event XC4ConfigFinishedEventHandler ConfigFinished;

        public XC4ConfigMode ConfigMode { get; set; }
        public XC4ConfigResult ConfigResult { get; private set; }
        /// <summary>
        /// The modules the last configuration was started on.
        /// </summary>
        public XC4ConfigTarget ConfigTarget { get; private set; }
        public IXC4SettingsGenerator CpuCmdListGen { get; set; }
        public IXC4SettingsGenerator EthCmdListGen { get; set; }
        public XC4ParamReader CpuParamReader { get; set; }
        public XC4ParamReader EthParamReader { get; set; }
        public int RxTimeout { get; set; }
        public List<XC4ConfigError> CpuErrList { get; private set; }
        public List<XC4ConfigError> EthErrList { get; private set; }
        public List<XC4ReadParam> CpuParamList { get; private set; }
        public List<XC4ReadParam> EthParamList { get; private set; }
        public int SequCount { get; private set; }

        public int CurSequ
        {
            get
            {
                // Reads _current once, so the null check and the CurSequIndex read use the same
                // object even if the field is cleared between them.
                XC4CpuConfigurator current = _current;
                // Example: the CPU module finished 12 commands and the Ethernet module is at index
                // 3, so CurSequ is 12 + 3 = 15.
                return _sequDone + (current != null ? current.CurSequIndex : 0);
            }
        }

        public void StartConfig()
        {
            // New lists are created instead of clearing the old ones, so lists a caller got from
            // an earlier run keep that run's content.
            CpuErrList = new List<XC4ConfigError>();
            EthErrList = new List<XC4ConfigError>();
            CpuParamList = new List<XC4ReadParam>();
            EthParamList = new List<XC4ReadParam>();
            ConfigResult = XC4ConfigResult.Success;
            ConfigTarget = XC4ConfigTarget.None;
            _currentTarget = XC4ConfigTarget.None;
            _sequDone = 0;
            // CmdCount calls Generate. StartNext later reads CmdList without calling Generate
            // again, so it relies on this call. Example: 12 CPU commands and a null Ethernet
            // generator give SequCount 12.
            SequCount = CmdCount(CpuCmdListGen) + CmdCount(EthCmdListGen);

            StartNext();
        }

        /// <summary>
        /// Disposes only the module configurator still running; the two channels are not disposed
        /// here.
        /// </summary>
        public void Dispose()
        {
            if (_current != null)
            {
                _current.Dispose();
                _current = null;
            }
        }

        private static int CmdCount(IXC4SettingsGenerator generator)
        {
            if (generator == null)
            {
                return 0;
            }

            generator.Generate();
            return generator.CmdList.Count;
        }

        private void StartNext()
        {
            // The loop stops once _currentTarget reaches Eth. When called again after the Ethernet
            // module finishes, it skips straight to raising the event.
            while (_currentTarget != XC4ConfigTarget.Eth)
            {
                _currentTarget = _currentTarget == XC4ConfigTarget.None ? XC4ConfigTarget.Cpu : XC4ConfigTarget.Eth;
                bool cpu = _currentTarget == XC4ConfigTarget.Cpu;
                IXC4SettingsGenerator generator = cpu ? CpuCmdListGen : EthCmdListGen;
                // A module with a null generator or an empty command list is skipped without
                // starting anything.
                if (generator == null || generator.CmdList.Count == 0)
                {
                    continue;
                }

                XC4CpuConfigurator configurator = new XC4CpuConfigurator(cpu ? _comChannelCpu : _comChannelEth,
                                                                         cpu ? CpuParamReader : EthParamReader);
                configurator.RxTimeout = RxTimeout;
                configurator.CmdListGenerator = generator;
                // The handler is attached before StartGenerated, so the module's completion comes
                // back to Module_ConfigFinished and continues the sequence.
                configurator.ConfigFinished += Module_ConfigFinished;
                _current = configurator;
                if (configurator.StartGenerated(ConfigMode))
                {
                    // Only modules that actually started are recorded in ConfigTarget.
                    ConfigTarget |= _currentTarget;
                    return;
                }

                _current = null;
                (cpu ? CpuErrList : EthErrList).AddRange(configurator.ErrList);
                // If no module has started yet, the result is StartFailed; if the CPU module ran
                // and the Ethernet start fails, it is ConfigFailed. The break leaves any later
                // module unstarted.
                ConfigResult = ConfigTarget == XC4ConfigTarget.None ? XC4ConfigResult.StartFailed : XC4ConfigResult.ConfigFailed;
                break;
            }

            var handler = ConfigFinished;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void Module_ConfigFinished(object sender, EventArgs e)
        {
            XC4CpuConfigurator configurator = (XC4CpuConfigurator)sender;
            // The target list is chosen from _currentTarget, not from the sender; this works
            // because only one module runs at a time.
            bool cpu = _currentTarget == XC4ConfigTarget.Cpu;
            (cpu ? CpuErrList : EthErrList).AddRange(configurator.ErrList);
            (cpu ? CpuParamList : EthParamList).AddRange(configurator.ParamList);
            if (!configurator.ConfigSuccess)
            {
                ConfigResult = XC4ConfigResult.ConfigFailed;
            }

            // Adds the finished module's command count, so CurSequ keeps counting from there when
            // the next module starts.
            _sequDone += configurator.SequCount;
            _current = null;
            StartNext();
        }
    }
}
