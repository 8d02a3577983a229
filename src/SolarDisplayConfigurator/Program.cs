/*
 * Starts the WinForms wizard. It sets up static UI resources, writes the user settings file,
 * registers every wizard page, picks the first page chain from the file named on the command line,
 * applies a settings file if one was given, and then runs the message loop. A splash screen runs
 * alongside. Its close event and the context's first-page event can arrive in either order, so
 * _startPage and _splashClosedWithoutStartPage let whichever comes second activate the start page.
 * All step names and messages come from RmMessage.
 */
using SolarDisplayConfigurator.Properties;
using SolarDisplayConfiguratorBase;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SolarDisplayConfigurator
{
    static class Program
    {
        /// <summary>
        /// Null until the context reports its first visible page.
        /// </summary>
        private static WizardPageBase _startPage = null;    // initial first page of application
        /// <summary>
        /// Set when the splash closes before any start page exists, so the first-page handler
        /// activates the page itself.
        /// </summary>
        public static bool _splashClosedWithoutStartPage = false;

        /// <summary>
        /// Message strings resolved from the assembly that contains WizPageInverterInterface.
        /// </summary>
        public static System.Resources.ResourceManager RmMessage = new System.Resources.ResourceManager("SolarDisplayConfigurator.MessageResource", typeof(WizPageInverterInterface).Assembly);

        private static WizardApplicationContext _wizAppContext;
        /// <summary>
        /// Null until Main creates the context; ShowFirstPage relies on it being set by then.
        /// </summary>
        public static WizardApplicationContext WizAppContext { get { return _wizAppContext; } }

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Set Thread.CurrentUICulture to be the same as Thread.CurrentCulture (which determines
            // the format provider to use when applying numeric formats):
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            // Initialisierungen, die von Visual Studio erzeugt wurden:
            Application.EnableVisualStyles();
            // WinForms requires this before the first window is created, so it comes ahead of the
            // splash screen.
            Application.SetCompatibleTextRenderingDefault(false);

            // Init Chain parts for wizard
            ChainDef.InitChainParts();

            // Register handler for splash screen callbacks
            SplashScreen.SplashClosed += SplashScreen_SplashClosed;
            // Both handlers are registered before ShowSplash so that no splash event is missed.
            SplashScreen.SplashShowed += SplashScreen_SplashShowed;

            // Show splash screen
            SplashScreen.ShowSplash();

            // Statische Objekte intialisieren:
            DisplaySizeChecker.MsgResource = RmMessage;
            // These statics are set before InitWizPages constructs any page. The version part has
            // the form built by getVersion, such as V1.02.034.
            WizardPageBase.Title = "Pelmeto " + RmMessage.GetString("strAppName") + " " + getVersion();
            WizardPageBase.Logo = global::SolarDisplayConfigurator.Properties.Resources.PelmetoSolarLogo;
            WizardPageBase.AboutDialog = new AboutDialog();
            WizardPageBase.ResManagerMessage = RmMessage;

            // Daten-Objekt für WizardPages erzeugen
            WizardData wizardData = new WizardData();

            // Set user settings
            WriteUserSettingsFile();

            // Applikationscontext erzeugen
            _wizAppContext = new WizardApplicationContext();
            // Subscribed before ShowFirstPage, which is what raises the first-page event.
            _wizAppContext.FirstPageVisible += wizAppContext_FirstPageVisible;

            // Füge Wizard-Seiten hinzu:
            InitWizPages(_wizAppContext, wizardData, RmMessage);

            // Optional first page of application according startup parameters
            ShowFirstPage(_wizAppContext, wizardData);

            // Execute settings from file falls command line option gesetzt
            ReadCmdLineUserSettingsFile(RmMessage);

            // Eth Datenquellen aus Settings
            global::DALNOVAN.CmdInterface.ETH.EthModuleParamHandler.EthDataSourceCount = (int)Settings.Default.ethSrcCountXC4P;
            // Setting values are cast to int and stored in static handler settings before the
            // message loop starts.
            global::DALNOVAN.CmdInterface.ETH.EthModuleParamHandler.EthHostListMaxHosts = (int)Settings.Default.ethHostListMaxHosts;
            // Force initialisation of ParamHandlers
            global::DALNOVAN.CmdInterface.XC4GlobalParams g = global::DALNOVAN.CmdInterface.XC4GlobalParams.GetGlobalParams("2.04");
            global::DALNOVAN.CmdInterface.XC4ParamHandler handler1 = g.UserParamHandler;
            global::DALNOVAN.CmdInterface.XC4ParamHandler handler2 = g.AdminParamHandler;


            // Applikationscontext ausführen:
            Application.Run(_wizAppContext);
        }

        /// <summary>
        /// Erstellt Steuerelement für Wizard-Seiten
        /// </summary>
        /// <param name="wizAppContext"></param>
        /// <param name="wizardData"></param>
        /// <param name="rmMessage"></param>
        private static void InitWizPages(WizardApplicationContext wizAppContext, WizardData wizardData, System.Resources.ResourceManager rmMessage)
        {
            // Pages are registered by type; later lookups such as FindPage, and the Type arrays
            // given to ShowFirstPage, refer to them that way. Two pages share the search-display
            // step name, and ShowFirstPage may rename WizPageSearchEth.
            wizAppContext.Add(new WizPageConfigMode(wizardData, rmMessage.GetString("strStepConfigMode")));
            wizAppContext.Add(new WizPageInverterInterface(wizardData, rmMessage.GetString("strStepInverterInterface")));
            wizAppContext.Add(new WizPageSearchCom(wizardData, rmMessage.GetString("strStepSearchDisplay")));
            wizAppContext.Add(new WizPageSearchEth(wizardData, rmMessage.GetString("strStepSearchDisplay")));
            wizAppContext.Add(new WizPageSelectInverter(wizardData, rmMessage.GetString("strStepSelectInverter")));
            wizAppContext.Add(new WizPageS0Parameter(wizardData, rmMessage.GetString("strStepS0Param")));
            wizAppContext.Add(new WizPageDefineDisplay(wizardData, rmMessage.GetString("strStepDefineDisplay")));
            wizAppContext.Add(new WizPageEtotEquivalentSettings(wizardData, rmMessage.GetString("strStepEtotEquivalentSettings")));
            wizAppContext.Add(new WizPageGeneralSettings(wizardData, rmMessage.GetString("strStepGeneralSettings")));
            wizAppContext.Add(new WizPageConfiguration(wizardData, rmMessage.GetString("strStepConfig")));

            // Gateway Seiten
            wizAppContext.Add(new WizPageDisplayEthParam(wizardData, rmMessage.GetString("strStepDisplayEthParam")));
            wizAppContext.Add(new WizPageEthInverterSettings(wizardData, rmMessage.GetString("strStepEthInverterSettings")));
            wizAppContext.Add(new WizPageEthServerSettings(wizardData, rmMessage.GetString("strStepDisplayServer")));
            wizAppContext.Add(new WizPageModbusSettings(wizardData, rmMessage.GetString("strStepModbusSettings")));

            // Expert Gateway
            wizAppContext.Add(new WizPageGatewayInverterInterface(wizardData, rmMessage.GetString("strStepInverterInterface")));
            wizAppContext.Add(new WizPagePlantData(wizardData, rmMessage.GetString("strStepPlantData")));
            wizAppContext.Add(new WizPageSelectEthInverter(wizardData, rmMessage.GetString("strStepSelectInverter")));
            wizAppContext.Add(new WizPageEthInverterSettingsEx(wizardData, rmMessage.GetString("strStepEthInverterSettings")));
            wizAppContext.Add(new WizPageEthInverterOverview(wizardData, rmMessage.GetString("strStepEthInverterOverview")));


            // Expert Display
            wizAppContext.Add(new WizPageBrightness(wizardData, rmMessage.GetString("strStepBrightness")));
            wizAppContext.Add(new WizPagePowerSavingMode(wizardData, rmMessage.GetString("strStepPowerSaving")));
            wizAppContext.Add(new WizPageXCBoardConfigFile(wizardData, rmMessage.GetString("strStepXCBoardConfigFile")));
            wizAppContext.Add(new WizPageXCBoardParameter(wizardData, rmMessage.GetString("strStepXCBoardParam")));

            // Expert General
            wizAppContext.Add(new WizPageExpertMode(wizardData, rmMessage.GetString("strStepExpertMode")));

            // Expert Modbus
            wizAppContext.Add(new WizPageModbusTcpPower(wizardData, rmMessage.GetString("strStepModbusTcpPower")));
            wizAppContext.Add(new WizPageModbusTcpEnergy(wizardData, rmMessage.GetString("strStepModbusTcpEnergy")));
            wizAppContext.Add(new WizPageModbusTcpEnergyDay(wizardData, rmMessage.GetString("strStepModbusTcpEnergyDay")));
        }

        private static void ShowFirstPage(WizardApplicationContext wizAppContext, WizardData wizardData)
        {
            // With no file on the command line, the initial chain starts at its first page.
            if (CmdLineParser.GetOpenFile() == "")
            {
                // normal, start first page
                Type[] pages = ChainDef.ChainPartInitial;
                wizAppContext.ShowFirstPage(pages, 0);
            }
            else 
            {
                // Suche nach der angegebenen Datei und bestimme entsprechend dem Dateityp
                // die erste anzuzeigende Seite des Dialogs. Bei Erfolg wird hier eine Datenstruktur
                // in den WizardData "nachgeladen". Aus der angegebenen Datei brauchen dann im Falle einer
                // Konfigurationsdatei (.soc) nicht alle Daten gelesen zu werden. Aus einer Logdatei (.log)
                // werden ohnehin alle Konfigurationsdaten für Erstellung fehlender WizardData-Member
                // benötigt.

                if (CmdLineParser.GetOpenFileExtension().ToLower() == "soc".ToLower())
                {
                    // config file -- starte hier mit Gerätesuche
                    WizAppContext.FindPage(typeof(WizPageSearchEth)).StepName = WizardPageBase.ResManagerMessage.GetString("strStepSearchDisplay");
                    wizardData.ConfigMode = ConfigModeType.Display | ConfigModeType.Expert;
                    Type[] pages = WizardApplicationContext.AppendPageChain(ChainDef.ChainPartExpDispInit, ChainDef.ChainPartXCBoard);
                    wizAppContext.ShowFirstPage(pages, 2);  // start at page index 2 (search hardware)
                }
                else if (CmdLineParser.GetOpenFileExtension().ToLower() == "sog".ToLower())
                {
                    // A gateway file forces the Ethernet inverter interface and expert gateway
                    // mode; the search step is named for a gateway.
                    WizAppContext.FindPage(typeof(WizPageSearchEth)).StepName = WizardPageBase.ResManagerMessage.GetString("strStepSearchGateway");
                    wizardData.InverterInterface = InverterInterfaceType.Ethernet;
                    wizardData.ConfigMode = ConfigModeType.Gateway | ConfigModeType.Expert;
                    Type[] pages = WizardApplicationContext.AppendPageChain(ChainDef.ChainPartExpGtyInit, ChainDef.ChainPartXCBoard);
                    wizAppContext.ShowFirstPage(pages, 2);  // start at page index 2 (search hardware)
                }
                else
                {
                    // Any other extension loads no configuration data and falls back to the
                    // initial chain.
                    WizAppContext.FindPage(typeof(WizPageSearchEth)).StepName = WizardPageBase.ResManagerMessage.GetString("strStepSearchDisplay");  // Kann keine Config-Daten laden
                    // normal, start first page
                    Type[] pages = ChainDef.ChainPartInitial;
                    wizAppContext.ShowFirstPage(pages, 0);
                }
            }
        }

        #region Aux methods
        public static string getVersion()
        {
            Version mainAssembly = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // Minor is padded to two digits and Build to three: version 1.2.34 gives "V1.02.034".
            return string.Format("V{0}.{1:d2}.{2:d3}", mainAssembly.Major, mainAssembly.Minor, mainAssembly.Build);
        }

        #endregion

        #region Prodecures for _startPage, SplashScreen event handling and ConfigurationXml data files

        private static void wizAppContext_FirstPageVisible(object sender, FirstPageVisibleEventArgs e)
        {
            // If the splash has already closed, nothing else will activate this page, so it
            // happens here.
            _startPage = e.Page;
            if (_splashClosedWithoutStartPage)
            {
                SetStartPageActive();
            }
        }

        private delegate void SetActiveCallback();
        /// <summary>
        /// May run on the splash screen's thread, so activation is marshalled to the page's thread
        /// when needed.
        /// </summary>
        private static void SplashScreen_SplashClosed(object source, EventArgs e)
        {
            if(_startPage != null)
            {
                if (_startPage.InvokeRequired)
                {
                    SetActiveCallback d = new SetActiveCallback(SetStartPageActive);
                    _startPage.Invoke(d);
                }
                else
                {
                    SetStartPageActive();
                }
            }
            else
            {
                // No page yet: the flag tells wizAppContext_FirstPageVisible to activate it on
                // arrival.
                _splashClosedWithoutStartPage = true;
            }
        }

        private static void SplashScreen_SplashShowed(object source, EventArgs e)
        {
            // The splash is closed as soon as it reports being shown.
            SplashScreen.CloseSplash();
        }


        private static void SetStartPageActive()
        {
            // Both handlers are removed after activation, so later splash events cannot activate
            // the page again.
            _startPage.Activate();
            SplashScreen.SplashClosed -= SplashScreen_SplashClosed;
            SplashScreen.SplashShowed -= SplashScreen_SplashShowed;
        }

        /// <summary>
        /// Serializes a default SolarUserSettings to the fixed path; any exception is swallowed and
        /// only turns the result false, which Main ignores.
        /// </summary>
        private static bool WriteUserSettingsFile()
        {
            SolarUserSettings userSettings = new SolarUserSettings();

            // Serialisierung
            try
            {
                SolarUserSettings.Serialize(userSettings, WizardData.USER_SETTINGS_FILE_PATH);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private static void ReadCmdLineUserSettingsFile(System.Resources.ResourceManager rmMessage)
        {
            // Runs after the first page is chosen; only a file with a "sos" extension in any
            // letter case is read. Success and failure are both reported in a message box, and
            // nothing is rethrown.
            string path = CmdLineParser.GetSettingsFile();

            if (CmdLineParser.GetSettingsFileExtension().ToLower() == "sos".ToLower())
            {
                // File read and sync with settings
                try
                {
                    SolarUserSettings.Desirialize(path).SyncUserSettings();
                    MessageBox.Show(rmMessage.GetString("strUserSettingsAssumed"), rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion
    }
}
