/*
 * Chooses between the V1 and V2 classes for the requester and for each settings generator by the
 * type of the CPU user parameter handler in WizardData. It then hands that handler, cast to the
 * chosen version, to the new object. Every public method calls IsV2 first, so a null WizardData or
 * a missing XC4GlobalParams throws before anything is built. UserParamsV2 is only called after
 * IsV2 has seen a V2 handler, while UserParamsV1 is called for any other handler and casts it to
 * V1.
 */
using System;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using SolarDisplayConfigurator.Communication;
using SolarDisplayConfigurator.ConfigBuilder.CPU.V1;
using SolarDisplayConfigurator.ConfigBuilder.CPU.V2;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Creates the V1 or V2 requester and generators for the display in WizardData. The version
    /// follows the CPU parameter handler that XC4GlobalParams.GetGlobalParams chose for the CPU
    /// version.
    /// </summary>
    internal static class Factory
    {
        public static SolarDispRequester createSolarDispRequester(WizardData wizardData)
        {
            SolarDispRequester requester;
            if (IsV2(wizardData))
            {
                requester = new SolarDispRequesterV2(Program.RmMessage);
            }
            else
            {
                requester = new SolarDispRequesterV1(Program.RmMessage);
            }

            // The requester reads the CPU user and admin handlers of the same XC4GlobalParams that
            // decided its version.
            requester.DispDevice = wizardData.Display;
            requester.CpuUserParams = wizardData.XC4GlobalParams.UserParamHandler;
            requester.CpuAdminParams = wizardData.XC4GlobalParams.AdminParamHandler;
            // Only an Ethernet display has a network module to read.
            requester.EthUserParams = (wizardData.Display is EthDisplay) ? wizardData.XC4GlobalParams.EthModuleParamHandler : null;
            requester.RxTimeoutMSec = (int)Properties.Settings.Default.configRxTout;
            return requester;
        }

        public static IXC4SettingsGenerator createXC4CpuSettings(WizardData wizardData)
        {
            // The CPU settings and reflection display generators take WizardData as well as the
            // handler, while the brightness test generator takes only the handler.
            if (IsV2(wizardData))
            {
                return new XC4CpuSettingsGeneratorV2(wizardData, UserParamsV2(wizardData));
            }
            return new XC4CpuSettingsGeneratorV1(wizardData, UserParamsV1(wizardData));
        }

        public static IXC4SettingsGenerator createReflectionDispSettings(WizardData wizardData)
        {
            if (IsV2(wizardData))
            {
                return new ReflectionDispSettingsV2(wizardData, UserParamsV2(wizardData));
            }
            return new ReflectionDispSettingsV1(wizardData, UserParamsV1(wizardData));
        }

        public static IXC4SettingsGenerator createBrightnessTestParams(WizardData wizardData, int brightness)
        {
            if (IsV2(wizardData))
            {
                // Intensity is set by the object initializer right after construction, so the
                // generator already holds the brightness when it is returned.
                return new BrightnessTestParamsGenV2(UserParamsV2(wizardData)) { Intensity = brightness };
            }
            return new BrightnessTestParamsGenV1(UserParamsV1(wizardData)) { Intensity = brightness };
        }

        private static bool IsV2(WizardData wizardData)
        {
            if (wizardData == null) { throw new ArgumentNullException("wizardData"); }
            if (wizardData.XC4GlobalParams == null) { throw new InvalidOperationException("XC4GlobalParams"); }

            // Only the user parameter handler decides the version; the admin and Ethernet handlers
            // are not inspected.
            return wizardData.XC4GlobalParams.UserParamHandler is XC4UserParamHandlerV2;
        }

        private static XC4UserParamHandlerV1 UserParamsV1(WizardData wizardData)
        {
            return (XC4UserParamHandlerV1)wizardData.XC4GlobalParams.UserParamHandler;
        }

        private static XC4UserParamHandlerV2 UserParamsV2(WizardData wizardData)
        {
            return (XC4UserParamHandlerV2)wizardData.XC4GlobalParams.UserParamHandler;
        }
    }
}
