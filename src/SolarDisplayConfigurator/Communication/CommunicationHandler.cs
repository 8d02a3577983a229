/*
 * Reads a display's parameters, or only its CPU version, through the device requesters and stores
 * the results in the shared WizardData. DoRequestDisplay gets a requester from the factory and
 * copies what it read into the wizard data. It then collects all non-null system display values
 * and passes them to an error reporter. DoRequestVersion only checks the connection and records
 * the CPU version. Both return false on a failed request, and neither writes to the wizard data in
 * that case.
 */
using System.Collections.Generic;
using System.Resources;
using DALNOVAN.Config.Builder;
using DALNOVAN.Config.Converter;


namespace SolarDisplayConfigurator.Communication
{
    /// <summary>
    /// Kommunikationsinterface der Anwendung.
    /// </summary>
    class CommunicationHandler
    {
        public static bool DoRequestDisplay(WizardData wizardData)
        {
            // The factory receives the wizard data and returns a concrete requester; its
            // properties are only read after DoRequest has succeeded.
            SolarDispRequester requester = Factory.createSolarDispRequester(wizardData);

            if (requester.DoRequest())
            {
                // DALNOVAN NUMMERISCHE WERTE
                wizardData.BrightnessParameter = requester.Brightness;   // Anzeigehelligkeit
                wizardData.NetworkParameter = requester.Network;
                wizardData.Display.DispSize = requester.DispSize;

                // Standby is only overwritten when the device returned one, so null keeps the
                // value already in the wizard data; the other assignments copy null through
                // unchanged.
                if (requester.Standby != null)  // Bildschirmautoabschaltung
                {
                    wizardData.StandbyParameter = requester.Standby;
                }

                wizardData.TimeValue = requester.TimeValue;              // Systemzeit
                wizardData.DateValue = requester.DateValue;              // Systemdatum

                wizardData.VerboseValues = requester.VerboseValues;      // System Namensvergabe
                wizardData.IntensityValues = requester.IntensityValues;  // System Intensitäten

                wizardData.SystemParameter = requester.SystemParameter;  // Systemparameter (Einheiten)

                wizardData.TempValuesExt = requester.TempValuesExt;
                wizardData.HumidityValuesExt = requester.HumidityValuesExt;


                // Gathers every system value that was read into one list, skipping null single
                // values and null groups, so the list can be empty. Example: time and date read,
                // empty extension arrays, two intensity values gives four entries.
                List<SysNumDispConfig> sysVars = new List<SysNumDispConfig>();
                if (wizardData.TimeValue != null)
                {
                    sysVars.Add(wizardData.TimeValue);
                }
                if (wizardData.DateValue != null)
                {
                    sysVars.Add(wizardData.DateValue);
                }

                if (wizardData.TempValuesExt != null)
                {
                    sysVars.AddRange(wizardData.TempValuesExt);
                }
                if (wizardData.HumidityValuesExt != null)
                {
                    sysVars.AddRange(wizardData.HumidityValuesExt);
                }

                if (wizardData.IntensityValues != null)  // Intensitäten gibt es nicht bei XC4Win2
                {
                    sysVars.AddRange(wizardData.IntensityValues);
                }



                if (wizardData.VerboseValues != null)  // Sonderzeichen bzw. userParams
                {
                    sysVars.AddRange(wizardData.VerboseValues);
                }


                // The reporter gets the same objects now held by the wizard data, after all
                // copying is done.
                SysNumDispConfigErrReporter sysNumDispErRep = new SysNumDispConfigErrReporter(sysVars);
                sysNumDispErRep.ReportError();

                return true;
            }
            else
            {
                return false;
            }
        }


        public static bool DoRequestVersion(WizardData wizardData)
        {
            VersionRequester requester = new VersionRequester(Program.RmMessage);

            requester.DispDevice = wizardData.Display;
            // No parameter sets are passed; only the display device is set for this request.
            requester.CpuUserParams = null;
            requester.CpuAdminParams = null;
            requester.EthUserParams = null;

            requester.RxTimeoutMSec = 10000; // wegen DSO

            // The dialog title is the localized string looked up in the application's message
            // resources.
            requester.DlgTitle = Program.RmMessage.GetString("strDlgTitleCheckConnection");

            if (requester.DoRequest())
            {
                // Only the CPU version is taken from the answer; the rest of the wizard data is
                // left as it was.
                wizardData.Display.VerCpu = requester.CpuVersion;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
