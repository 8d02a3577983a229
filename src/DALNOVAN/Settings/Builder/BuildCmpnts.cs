/*
 * Builds the configuration the display device is sent and the queries that read it back.
 * Generators that implement IXC4SettingsGenerator rebuild their ComSourceItem list on each
 * Generate call, turning converter or parameter-handler output into command strings and wrapping
 * them with ComSourceItemBuilder.ItemList. Builders derived from XC4EthSourceBuilder first collect
 * inverter parameters through AddInverter, and GetParams then maps them onto the Ethernet module's
 * numbered sources, so AddInverter calls must come before GetParams. The time and date generator
 * reads XC4GlobalParams.NextEfieldIndex when no channel was set, and the brightness generator
 * writes XC4UserParamBuilder.UserParams in its constructor, which is state shared with other code.
 */
#region

using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;
using DALNOVAN.MyException;
using DALNOVAN.Settings.Calc;
using DALNOVAN.Solar.EnergyCalc;
using DALNOVAN.Solar.Inverter;
using DALNOVAN.Solar.Protocol;
using DALNOVAN.Translation;
using SolarDisplayConfigurator;

#endregion

namespace DALNOVAN.Settings.Builder
{
    /// <summary>
    /// Erstellt die CommandListe für die Zeit- und Datumsfelddarstellungsparameter des DALNOVAN.
    /// </summary>
    internal class XC4CpuSysFieldSettings : IXC4SettingsGenerator
    {
        #region Fields

        /// <summary>
        /// Generate clears this list and refills it in place, so a reference taken from CmdList
        /// always shows the result of the latest Generate call.
        /// </summary>
        private readonly List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        private WizardData _wizardData;
        private XC4UserParamHandler _userParams;

        #endregion

        #region Constructors

        /// <summary>
        /// Both arguments are required. The channels start at -1, which tells Generate to take the
        /// channel from XC4GlobalParams.NextEfieldIndex instead of a fixed one.
        /// </summary>
        public XC4CpuSysFieldSettings(WizardData wizardData, XC4UserParamHandler userParams)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
            if (userParams == null)
            {
                throw new ArgumentNullException("userParams");
            }

            _wizardData = wizardData;
            _userParams = userParams;

            ChannelTime = -1;
            ChannelDate = -1;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Any negative value means automatic assignment when Generate runs. Set a value of zero or
        /// more before Generate to force a specific display channel.
        /// </summary>
        public int ChannelTime { get; set; }
        public int ChannelDate { get; set; }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Time commands are always appended before date commands. With negative channels, every
        /// call reads NextEfieldIndex again instead of reusing an earlier result.
        /// </summary>
        public void Generate()
        {
            _cmdList.Clear();

            TimeValueSettings();
            DateValueSettings();
        }

        #endregion

        #region Methods

        /// <summary>
        /// When TimeValue is missing or not Valid, nothing is added and NextEfieldIndex is not read
        /// at all.
        /// </summary>
        private void TimeValueSettings()
        {
            if (_wizardData.TimeValue == null)
            {
                return;
            }

            if (!_wizardData.TimeValue.Valid)
            {
                return;
            }

            var conv = new TimeFieldConverter
                           {
                               AdminParams = null,
                               UserParams = _userParams,
                               WizardData = _wizardData
                           };

            // die Displaykanäle werden definiert
            conv.ChannelTime = ChannelTime < 0 ? XC4GlobalParams.NextEfieldIndex : ChannelTime;
            // An explicit ChannelTime is never negative at this point, so this throws only when
            // the automatic index is negative, e.g. ChannelTime -1 with NextEfieldIndex -1.
            if (conv.ChannelTime < 0)
            {
                throw new EfieldResourceException(
                    "XC4CpuSysFieldSettings cant´t get efield for time value!");
            }

            // The converter returns the raw command strings, which are wrapped as ComSourceItems
            // and appended after anything already in the list.
            List<string> cmdList = conv.ToXC4UserParameter();
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// Follows the same rules as TimeValueSettings, applied to DateValue and ChannelDate.
        /// </summary>
        private void DateValueSettings()
        {
            if (_wizardData.DateValue == null)
            {
                return;
            }

            if (!_wizardData.DateValue.Valid)
            {
                return;
            }

            var conv = new DateFieldConverter
                           {
                               AdminParams = null,
                               UserParams = _userParams,
                               WizardData = _wizardData
                           };

            // die Displays werden definiert
            conv.ChannelDate = ChannelDate < 0 ? XC4GlobalParams.NextEfieldIndex : ChannelDate;
            // As with the time field, this throws only when ChannelDate was negative and
            // NextEfieldIndex also returned a negative value.
            if (conv.ChannelDate < 0)
            {
                throw new EfieldResourceException(
                    "XC4CpuSysFieldSettings cant´t get efield for date value!");
            }

            List<string> cmdList = conv.ToXC4UserParameter();
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        #endregion
    }

    /// <summary>
    /// Erstellt die Konfiguration für die Datenquellen zur Kommunikation im MaxComm-Protokoll.
    /// </summary>
    internal class MaxCommEthSource : XC4EthSourceBuilder
    {
        /// <summary>
        /// LastUsedSource returns this value, but GetParams writes to source 0 directly, so both
        /// places must change together.
        /// </summary>
        private const int SOURCE_INDEX = 0;
        private WizardData _wizardData;

        #region Constructors

        public MaxCommEthSource(EthModuleParamHandler ethModuleParams, WizardData wizardData) :
            base(ethModuleParams)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }

            _wizardData = wizardData;
        }

        #endregion

        #region XC4EthSourceBuilder Members

        /// <summary>
        /// No inverter is ever stored: a protocol other than MaxComm throws ArgumentException,
        /// MaxComm throws InvalidOperationException, and the base method is never called.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            if (invParam.SolarProtocol != SolarProtocolType.MaxComm)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
            throw new InvalidOperationException("Protocol for server mode of display, no inverters supported");
        }

        /// <summary>
        /// Writes only source 0: the protocol type, the TCP port from the wizard's
        /// EthServerParameter, and a fixed interval of "5". Unlike the inverter builders, it adds
        /// no EnableObserveEnergy parameters and does not look at MinSource or MaxSource.
        /// </summary>
        public override List<XC4Parameter> GetParams()
        {
            var list = new List<XC4Parameter>();
            XC4Parameter param;

            // Protokoll einstellen
            param = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Type, 0);
            param.Value = "passivetcp_maxcomm";
            list.Add(param);

            // TCP Port
            param = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.PortNum, 0);
            param.Value = _wizardData.EthServerParameter.Port.ToString();
            list.Add(param);

            // Abfrageintervall der Inverter
            param = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Interval, 0);
            param.Value = "5";
            list.Add(param);

            return list;
        }

        public override int LastUsedSource()
        {
            // der WR läuft immer in SOURCE_INDEX
            return SOURCE_INDEX;
        }

        /// <summary>
        /// No source name exists for this passive server mode, so any call throws
        /// NotSupportedException.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    /// <summary>
    /// Erstellt die Konfiguration für die Datenquellen Meteocontrol-Wechselrichter.
    /// </summary>
    internal class MeteoControlEthSource : XC4EthSourceBuilder
    {
        #region Constructors

        public MeteoControlEthSource(EthModuleParamHandler ethModuleParams) :
            base(ethModuleParams)
        {
        }

        #endregion

        #region XC4EthSourceBuilder Members

        /// <summary>
        /// The protocol check runs only after base.AddInverter, so whatever the base call does has
        /// already happened when the ArgumentException is thrown.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.PelmetoMeteoControl)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }

        /// <summary>
        /// Every source in the range gets exactly one inverter, in the order they were added. For
        /// MinSource 2 and MaxSource 4, three inverters are required: inverter 0 goes to source 2,
        /// 1 to source 3, and 2 to source 4. Any other count throws before a parameter is built.
        /// </summary>
        public override List<XC4Parameter> GetParams()
        {
            if (MaxSource - MinSource + 1 != _invParamList.Count)
            {
                throw new InvalidOperationException("Sources != InvCount");
            }

            var list = new List<XC4Parameter>();
            int invCnt = 0;
            for (int i = MinSource; i <= MaxSource; i++)
            {
                if (invCnt >= _invParamList.Count)
                {
                    break;
                }

                list.AddRange(EthInverterToSource(_invParamList[invCnt++], i));
            }

            // Invertermodus liefert keine Zählerwerte,
            // also wird die eigene Zählerberechnung eingeschaltet
            list.AddRange(EnableObserveEnergy(false));

            return list;
        }

        /// <summary>
        /// Null throws ArgumentNullException and a protocol other than PelmetoMeteoControl throws
        /// ArgumentException. HTTP gives "xml_solar"; any other network protocol throws
        /// NotImplementedException.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            if (invParam.SolarProtocol != SolarProtocolType.PelmetoMeteoControl)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            if (invParam.NetProtocol == NetworkProtocolType.HTTP)
            {
                return "xml_solar";
            }

            throw new NotImplementedException("MeteoControl NetProtocol");
        }

        #endregion
    }

    /// <summary>
    /// Generator für die Abfrage aller Parameter der CPU.
    /// </summary>
    internal class ReadAllCpuParamsGen : IXC4SettingsGenerator
    {
        #region Fields

        /// <summary>
        /// Cleared at the start of each Generate, so commands from earlier calls never build up.
        /// </summary>
        private readonly List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="cpuUserParams">CPU-UserParameterContainer für das Einlesen</param>
        /// <param name="cpuAdminParams">CPU-AdministratorParameterContainer für das Einlesen</param>
        public ReadAllCpuParamsGen(XC4UserParamHandler cpuUserParams, XC4AdminParamHandler cpuAdminParams)
        {
            if (cpuUserParams == null)
            {
                throw new ArgumentNullException("cpuUserParams");
            }
            if (cpuAdminParams == null)
            {
                throw new ArgumentNullException("cpuAdminParams");
            }
            CpuUserParams = cpuUserParams;
            CpuAdminParams = cpuAdminParams;

            // Display queries are off by default, so Generate adds them only after the caller sets
            // ReadDispValues to true.
            ReadDispValues = false;
        }

        #endregion

        #region Properties

        public XC4UserParamHandler CpuUserParams { get; private set; }
        public XC4AdminParamHandler CpuAdminParams { get; private set; }

        /// <summary>
        /// gibt an, ob die Displaycontainer auch abgefragt werden sollen.
        /// Das sollte vor allem dann gemacht werden, wenn über den USB
        /// zugriff auf den DALNOVAN gemacht wird.
        /// </summary>
        public bool ReadDispValues { get; set; }

        /// <summary>
        /// Gibt die erstellte Befehlsliste zurück.
        /// </summary>
        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// User-parameter get commands come first, then administrator sys commands, and display
        /// queries, if enabled, last.
        /// </summary>
        public void Generate()
        {
            _cmdList.Clear();

            // get-Befehle für die aktuell eingelesenen User-Parameter
            GenerateUserParamsToRead();
            // get-Befehle für die aktuell eingelesenen Administratorparameter
            GenerateAdminParamsToRead();

            // Displaydaten einlesen?
            if (ReadDispValues)
            {
                GenerateReadDispValues();
            }
        }

        #endregion

        #region Methods

        // die benötigten get-Befehel für die User-Parameter
        private void GenerateUserParamsToRead()
        {
            // Copies whatever the handler currently holds. The converter fills cmdList, its output
            // argument, with one command form based on XC4CpuCmdList.cmdGet.
            var parList = new List<XC4Parameter>(CpuUserParams.GetAllParameter());
            var cmdList = new List<string>();

            XC4ParamConverter.XC4ParamListToGetCmdList(parList, cmdList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        // die benötigten get-Befehel für die Administratorparameter
        private void GenerateAdminParamsToRead()
        {
            var parList = new List<XC4Parameter>(CpuAdminParams.GetAllParameter());
            var cmdList = new List<string>();

            // Administrator parameters are queried with the sys command form (cmdSys) through a
            // separate converter method, not with the user get form.
            XC4ParamConverter.XC4ParamListToSysCmdList(parList, cmdList, XC4CpuCmdList.cmdSys);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// Asks for ten numeric display outputs, indices 0 to 9, each formatted into its command
        /// string.
        /// </summary>
        private void GenerateReadDispValues()
        {
            var list = new List<XC4Command>();

            // numerische Anzeigen
            for (int i = 0; i < 10; i++)
            {
                list.Add(XC4CpuCmdList.GetShowOut(i));
            }

            var cmdStrings = new List<string>();
            foreach (XC4Command obj in list)
            {
                cmdStrings.Add(obj.Format());
            }

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdStrings));
        }

        #endregion
    }

    /// <summary>
    /// Generator für die Abfrage der Ethernet-Konfiguration.
    /// </summary>
    internal class ReadAllEthParamsGen : IXC4SettingsGenerator
    {
        #region Fields

        private readonly List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        /// <summary>
        /// A handler is required. Its current parameter set decides which get commands Generate
        /// produces.
        /// </summary>
        public ReadAllEthParamsGen(EthModuleParamHandler ethUserParams)
        {
            if (ethUserParams == null)
            {
                throw new ArgumentNullException("ethUserParams");
            }
            EthUserParams = ethUserParams;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gibt den EthModuleParamHandler zurück, von dem die
        /// Abfragebefehle abgeleitet werden sollen.
        /// </summary>
        public EthModuleParamHandler EthUserParams { get; private set; }

        /// <summary>
        /// Gibt die erstellte Befehlsliste zurück.
        /// </summary>
        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Every parameter of the Ethernet handler is turned into a get command through
        /// XC4EthCmdList.cmdGet, which replaces the previous contents of the list.
        /// </summary>
        public void Generate()
        {
            _cmdList.Clear();

            var parList = new List<XC4Parameter>(EthUserParams.GetAllParameter());
            var cmdList = new List<string>();

            XC4ParamConverter.XC4ParamListToGetCmdList(parList, cmdList, XC4EthCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        #endregion
    }

    /// <summary>
    /// Generator für die Abfrage der CPU-Konfiguration, die für den Testmodus relevant sind.
    /// </summary>
    internal class ReadTestCpuParamsGen : IXC4SettingsGenerator
    {
        #region Fields

        private readonly List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public ReadTestCpuParamsGen(XC4UserParamHandler cpuUserParams)
        {
            if (cpuUserParams == null)
            {
                throw new ArgumentNullException("cpuUserParams");
            }
            CpuUserParams = cpuUserParams;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gibt den XC4UserParamHandler zurück, von dem die
        /// Abfragebefehle abgeleitet werden sollen.
        /// </summary>
        public XC4UserParamHandler CpuUserParams { get; private set; }

        /// <summary>
        /// Gibt die erstellte Befehlsliste zurück.
        /// </summary>
        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only the reader Type parameter goes into the list, so the query stays limited to what
        /// test mode needs.
        /// </summary>
        public void Generate()
        {
            _cmdList.Clear();

            var parList = new List<XC4Parameter>();
            // benötigte Parameter
            parList.Add(CpuUserParams.GetReaderParam(XC4UserParamHandler.ReaderParams.Type));
            var cmdList = new List<string>();

            XC4ParamConverter.XC4ParamListToGetCmdList(parList, cmdList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        #endregion
    }

    /// <summary>
    /// Erstellt die Konfiguration für die Datenquellen Pelmeto-Protokoll Version 1.
    /// </summary>
    internal class PelmetoEthV1Source : XC4EthSourceBuilder
    {
        #region Constructors

        public PelmetoEthV1Source(EthModuleParamHandler ethModuleParams) :
            base(ethModuleParams)
        {
        }

        #endregion

        #region XC4EthSourceBuilder Members

        /// <summary>
        /// As with the other builders, the protocol check runs after base.AddInverter has already
        /// been called.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.PelmetoEthV1)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }

        /// <summary>
        /// Same one-inverter-per-source rule as the MeteoControl builder. Each source first gets a
        /// Version parameter of "1" and then its inverter's own parameters. With MinSource 1 and
        /// MaxSource 2 the order is: version of source 1, inverter 0, version of source 2, inverter
        /// 1.
        /// </summary>
        public override List<XC4Parameter> GetParams()
        {
            if (MaxSource - MinSource + 1 != _invParamList.Count)
            {
                throw new InvalidOperationException("Sources != InvCount");
            }

            var list = new List<XC4Parameter>();
            XC4Parameter param;
            int invCnt = 0;
            for (int i = MinSource; i <= MaxSource; i++)
            {
                if (invCnt >= _invParamList.Count)
                {
                    break;
                }

                // Version 1 des Protokolls einstellen
                param = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Version, i);
                param.Value = "1";
                list.Add(param);
                // der eigentliche Inverter
                list.AddRange(EthInverterToSource(_invParamList[invCnt++], i));
            }

            // Invertermodus liefert keine Zählerwerte,
            // also wird die eigene Zählerberechnung eingeschaltet
            list.AddRange(EnableObserveEnergy(false));

            return list;
        }

        /// <summary>
        /// Null throws ArgumentNullException and a protocol other than PelmetoEthV1 throws
        /// ArgumentException. HTTP gives "pelmetoxml_http"; other network protocols throw
        /// NotImplementedException.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            if (invParam.SolarProtocol != SolarProtocolType.PelmetoEthV1)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            if (invParam.NetProtocol == NetworkProtocolType.HTTP)
            {
                return "pelmetoxml_http";
            }

            throw new NotImplementedException("PelmetoEthV1 NetProtocol");
        }

        #endregion
    }

    /// <summary>
    /// Erstellt die Konfiguration für die Datenquellen mit dem Siemens-Protokoll.
    /// </summary>
    internal class SiemensUssEthSource : XC4EthSourceBuilder
    {
        /// <summary>
        /// External sensors are kept apart from _invParamList because GetParams gives them their
        /// own source ahead of the normal inverters.
        /// </summary>
        readonly List<EthInverterParam> _invParamExtSensorList = new List<EthInverterParam>();
        /// <summary>
        /// Stays -1 until GetParams assigns it, so LastUsedSource gives -1 before the first
        /// GetParams call.
        /// </summary>
        private int _lastUsedSource = -1;
        private WizardData _wizardData;

        #region Constructors

        public SiemensUssEthSource(EthModuleParamHandler ethModuleParams, WizardData wizardData) :
            base(ethModuleParams)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }

            _wizardData = wizardData;
        }

        #endregion

        #region XC4EthSourceBuilder Members

        /// <summary>
        /// Unlike the other builders, this method does not call base.AddInverter. It sorts each
        /// entry into the sensor list or _invParamList by ExtSensor.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }

            if (invParam.SolarProtocol != SolarProtocolType.SiemensUss)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            // hier wird nach Sensoren und normalen WRs unterschieden,
            // weil Sensoren auf eine eigene Quelle müssen.
            if (!invParam.ExtSensor)
            {
                _invParamList.Add(invParam);
            }
            else
            {
                _invParamExtSensorList.Add(invParam);
            }
        }

        /// <summary>
        /// Diese Methode legt fest, wie die einzelnen
        /// Quellen belegt werden.
        /// </summary>
        public override List<XC4Parameter> GetParams()
        {
            var list = new List<XC4Parameter>();

            int actSrc = MinSource;

            // zuerst die Sensoren
            if (_invParamExtSensorList.Count != 0)
            {
                // Passing actSrc as both the upper and the lower bound gives a range of one
                // source, so every sensor lands in MinSource.
                list.AddRange(InverterToEthSource(_invParamExtSensorList, actSrc, actSrc, out _lastUsedSource));
                actSrc++;
            }

            // alle anderen Wechselrichter
            if (_invParamList.Count != 0)
            {
                // This happens when sensors used the only available source (MinSource equals
                // MaxSource) and normal inverters still need one.
                if (actSrc > MaxSource)
                {
                    throw new InvalidOperationException("minSrc > MaxSource");
                }
                // The arguments go upper bound first. This call overwrites the sensor call's
                // _lastUsedSource. If neither list has entries, _lastUsedSource keeps its earlier
                // value.
                list.AddRange(InverterToEthSource(_invParamList, MaxSource, actSrc, out _lastUsedSource));
            }

            // Invertermodus liefert keine Zählerwerte,
            // also wird die eigene Zählerberechnung eingeschaltet
            // das gilt aber nur, wenn es sich um normale Wechselrichter handelt!
            list.AddRange(EnableObserveEnergy(true));

            // beim Erstellen WRs austauschen, Erzeugung löschen
            if (!_wizardData.GeneralParameter.KeepEnergy)
            {
                list.AddRange(ResetSavedEnergy());
            }

            return list;
        }

        public override int LastUsedSource()
        {
            return _lastUsedSource;
        }

        /// <summary>
        /// Splits the inverters as evenly as possible: each source gets Count/srcCnt, and the first
        /// Count%srcCnt sources get one more. Seven inverters over three sources give 3, 2, 2. Two
        /// inverters over four sources give 1, 1, and then the loop stops at the third source.
        /// maxSrc must not be below minSrc, because a range of zero sources makes the division
        /// throw DivideByZeroException.
        /// </summary>
        private List<XC4Parameter> InverterToEthSource(List<EthInverterParam> inverters, int maxSrc, int minSrc, out int lastSource)
        {
            var list = new List<XC4Parameter>();
            int srcCnt = maxSrc - minSrc + 1;

            int intervall = inverters.Count/srcCnt;
            int rest = inverters.Count%srcCnt;
            int invIndex = 0;
            int actSrc;
            for (actSrc = minSrc; actSrc <= maxSrc; actSrc++)
            {
                // rest drops by one on every pass and goes negative once the extra inverters are
                // used up; only its being above zero matters.
                int currentIntervall = rest > 0 ? intervall + 1 : intervall;
                rest--;
                // A source with nothing to hold ends the loop, so no empty sources are written. An
                // empty inverter list stops on the first pass.
                if (currentIntervall == 0)
                {
                    break;
                }

                var tmpArray = new List<EthInverterParam>();
                for (int i = invIndex; i < invIndex + currentIntervall; i++)
                {
                    tmpArray.Add(inverters[i]);
                }
                invIndex += currentIntervall;

                // This overload writes several inverters into one source, unlike the
                // single-inverter call the other builders use.
                list.AddRange(EthInverterToSource(tmpArray, actSrc));
            }

            // After a full loop actSrc is maxSrc + 1, which gives maxSrc. After a break it gives
            // the last filled source. An empty list gives minSrc - 1.
            lastSource = actSrc - 1;
            return list;
        }

        /// <summary>
        /// es muss die Erzeugung im WR-Austausch-Modus auf Null gesetzt werden
        /// </summary>
        /// <returns></returns>
        private List<XC4Parameter> ResetSavedEnergy()
        {
            // Returns only the SavedEnergy system parameter, set to "0".
            var list = new List<XC4Parameter>();
            var xcpar = _ethModuleParams.GetSystemParams(EthModuleParamHandler.SystemParams.SavedEnergy);
            xcpar.Value = "0";
            list.Add(xcpar);

            return list;
        }

        /// <summary>
        /// Null throws ArgumentNullException and a protocol other than SiemensUss throws
        /// ArgumentException. TCP gives "sinvertpvm_tcp"; other network protocols throw
        /// NotImplementedException.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            if (invParam.SolarProtocol != SolarProtocolType.SiemensUss)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }

            if (invParam.NetProtocol == NetworkProtocolType.TCP)
            {
                return "sinvertpvm_tcp";
            }

            throw new NotImplementedException("SiemensUss NetProtocol");
        }

        #endregion
    }

    /// <summary>
    /// Erstellt die Konfiguration für die Datenquellen im SMA-RPC-Protokoll.
    /// </summary>
    internal class SmaRpcEthSource : XC4EthSourceBuilder
    {
        #region Constructors

        public SmaRpcEthSource(EthModuleParamHandler ethModuleParams) :
            base(ethModuleParams)
        {
        }

        #endregion

        #region XC4EthSourceBuilder Members

        /// <summary>
        /// The protocol is checked after base.AddInverter, as in the other single-inverter
        /// builders.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SmaRpc)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }

        /// <summary>
        /// One inverter per source, in the order added; the size of the source range must equal the
        /// number of inverters or this throws InvalidOperationException.
        /// </summary>
        public override List<XC4Parameter> GetParams()
        {
            if (MaxSource - MinSource + 1 != _invParamList.Count)
            {
                throw new InvalidOperationException("Sources != InvCount");
            }

            var list = new List<XC4Parameter>();
            int invCnt = 0;
            for (int i = MinSource; i <= MaxSource; i++)
            {
                if (invCnt >= _invParamList.Count)
                {
                    break;
                }

                list.AddRange(EthInverterToSource(_invParamList[invCnt++], i));
            }

            // Invertermodus liefert eventuell keine oder fehlerhafte Zählerwerte,
            // also wird die eigene Zählerberechnung eingeschaltet
            list.AddRange(EnableObserveEnergy(false));

            return list;
        }

        /// <summary>
        /// A wrong solar protocol throws InvalidOperationException here, not the ArgumentException
        /// the other builders use. UDP gives "sma_udp" and HTTP gives "sma_http"; anything else
        /// throws NotImplementedException.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            if (invParam.SolarProtocol != SolarProtocolType.SmaRpc)
            {
                throw new InvalidOperationException("Invalid SolarProtocol");
            }

            if (invParam.NetProtocol == NetworkProtocolType.UDP)
            {
                return "sma_udp";
            }
            if (invParam.NetProtocol == NetworkProtocolType.HTTP)
            {
                return "sma_http";
            }

            throw new NotImplementedException("SmaRpc NetProtocol");
        }

        #endregion
    }

    /// <summary>
    /// Erstellen der Befehlsquelle für die Helligkeitseinstellungen.
    /// </summary>
    internal class XC4BrightnessSettings : IXC4SettingsGenerator
    {
        #region Fields

        private readonly List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        private WizardData _wizardData;
        private XC4UserParamHandler _userParams;
        #endregion

        #region Constructors

        /// <summary>
        /// Both arguments are required. The shared XC4UserParamBuilder.UserParams is set here, not
        /// in Generate, so Generate uses whatever value it holds when Generate runs.
        /// </summary>
        public XC4BrightnessSettings(WizardData wizardData, XC4UserParamHandler userParams)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
            if (userParams == null)
            {
                throw new ArgumentNullException("userParams");
            }

            _wizardData = wizardData;
            _userParams = userParams;
            XC4UserParamBuilder.UserParams = _userParams;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gibt die erstellte Befehlsliste zurück.
        /// </summary>
        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the brightness parameters from the wizard's BrightnessParameter, turns them into
        /// set commands with XC4CpuCmdList.cmdSet, and replaces the list contents with them.
        /// </summary>
        public void Generate()
        {
            _cmdList.Clear();

            var cmdStrings = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.BrightnessSettings(_wizardData.BrightnessParameter).ToArray(), cmdStrings,
                XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdStrings));
        }

        #endregion
    }
}
