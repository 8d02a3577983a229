/*
 * Produces the Ethernet module's data-source commands for display mode. SourceParams gets the
 * builders from EthSourceFactory and gives each builder without host-list support exactly one
 * index per inverter. It splits the remaining indexes evenly among host-list builders and packs
 * all ranges from index 0 in factory order. It then adds a DataTout entry for every used index,
 * clears the Type of the first unused index and appends the energy-accumulator settings, which
 * Generate converts to set commands.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.Calc;

using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using SolarDisplayConfigurator.Properties;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    #region XC4EthSourceSettings

    class XC4EthSourceSettings : IXC4SettingsGenerator
    {
        #region member variables

        WizardData _wizardData;
        EthModuleParamHandler _ethModuleParams;
        List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        #endregion

        #region construction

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

        #endregion
        #region properties

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        #endregion
        #region interface IXC4DisplaySettings

        public void Generate()
        {
            // Cleared first, so if SourceParams fails, CmdList stays empty.
            _cmdList.Clear();

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(SourceParams().ToArray(), cmdList, XC4EthCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        #endregion
        #region private Methods

        /// <summary>
        /// Returns
        ///    params for the DALNOVAN measuring source
        /// and
        ///    params for the energy observing source
        /// </summary>
        List<XC4Parameter> SourceParams()
        {
            List<XC4Parameter> sourceList = new List<XC4Parameter>();

            List<XC4EthSourceBuilder> srcBuilderList = EthSourceFactory.CreateEthSourceBuilder(_wizardData, _ethModuleParams);
            // Holds the builders whose IsHostListSupported is false; each of them uses one source
            // index per inverter.
            List<XC4EthSourceBuilder> hostListBuilderList = srcBuilderList.Where((item) => !item.IsHostListSupported).ToList();
            int useCount = 0;
            foreach (XC4EthSourceBuilder builder in hostListBuilderList)
            {
                // The sum of their inverters is the number of indexes they will take.
                useCount += builder.InverterCount();
            }
            // The number of host-list builders that share the remaining indexes.
            int sourceGrpCount = srcBuilderList.Count - hostListBuilderList.Count;

            int toutrest = 0;
            int toutdiff = 0;
            if (sourceGrpCount != 0)
            {
                // An even split with a remainder: if EthDataSourceCount were 10, useCount 3 and
                // there were two host-list builders, each gets 3 indexes (toutdiff) and 1 index
                // (toutrest) stays spare. With no host-list builders both stay 0 and no division
                // happens.
                toutdiff = (EthModuleParamHandler.EthDataSourceCount - useCount) / sourceGrpCount;
                toutrest = (EthModuleParamHandler.EthDataSourceCount - useCount) % sourceGrpCount;
            }

            // The next free source index; each builder starts just after the previous builder's
            // LastUsedSource.
            int hostListSource = 0;
            foreach (XC4EthSourceBuilder srcBuilder in srcBuilderList)
            {
                if (!srcBuilder.IsHostListSupported)
                {
                    // The range is exactly one index per inverter. A builder with no inverters
                    // placed first would get MaxSource -1, which the setter rejects.
                    int maxSource = (srcBuilder.InverterCount() - 1) + hostListSource;
                    if (maxSource > EthModuleParamHandler.EthDataSourceCount)
                    {
                        throw new System.InvalidOperationException("EthDataSourceCount exceeded.");
                    }

                    srcBuilder.MinSource = hostListSource;
                    srcBuilder.MaxSource = maxSource;
                    sourceList.AddRange(srcBuilder.GetParams());
                    // Advances by what GetParams reports rather than by maxSource, so the
                    // builder's own LastUsedSource decides where the next builder starts.
                    hostListSource = srcBuilder.LastUsedSource + 1;
                }
                else
                {
                    srcBuilder.MinSource = hostListSource;
                    // Each host-list builder gets toutdiff indexes starting at the current
                    // position.
                    srcBuilder.MaxSource = (hostListSource + toutdiff) - 1;
                    // It throws on its first pass, so it acts as a single check.
                    while (srcBuilder.MaxSource > EthModuleParamHandler.EthDataSourceCount)
                    {
                        throw new System.InvalidOperationException("EthDataSourceCount exceeded.");
                    }

                    // Widens the range one spare index at a time while the inverters do not fit.
                    // With toutdiff 3 and 4 inverters, the base MaxInverterCount gives 3, so one
                    // spare index is taken and the range grows to 4. Spare indexes go to the
                    // earliest host-list builders that need them.
                    while ((srcBuilder.InverterCount() > srcBuilder.MaxInverterCount()) && (toutrest > 0))
                    {
                        srcBuilder.MaxSource += 1;
                        toutrest -= 1;

                        if (srcBuilder.MaxSource > EthModuleParamHandler.EthDataSourceCount)
                        {
                            throw new System.InvalidOperationException("EthDataSourceCount exceeded.");
                        }
                    }

                    // Thrown when there are still too many inverters after the spare indexes run
                    // out.
                    if (srcBuilder.InverterCount() > srcBuilder.MaxInverterCount())
                    {
                        throw new System.InvalidOperationException("EthDataSourceCount exceeded.");
                    }

                    sourceList.AddRange(srcBuilder.GetParams());
                    hostListSource = srcBuilder.LastUsedSource + 1;
                }
            }

            // reset last toutParam, as the previous measurement source has not been especially set
            sourceList.AddRange(SourceToutParams(0, hostListSource - 1));

            // reset last sourceTypeParam
            XC4Parameter sourceTypeParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.Type, hostListSource);
            // The Type of the first index after the used range is set to an empty string; when no
            // source was used, this is index 0.
            sourceTypeParam.Value = "";
            sourceList.Add(sourceTypeParam);

            // This always uses the overload without a builder, which switches energy observation
            // off and resets the saved energy.
            sourceList.AddRange(SourceAccuParams());

            return sourceList;
        }

        /// <summary>
        /// Returns
        ///    params for the energy observing source
        /// </summary>
        List<XC4Parameter> SourceAccuParams(XC4EthSourceBuilder srcBuilder)
        {
            List<XC4Parameter> sourceList = new List<XC4Parameter>();

            // The offset is the configured correction scaled by the unit's kWh factor, so a
            // correction of 2.5 with a factor of 1000 is sent as "2500".
            double etotalOffset = _wizardData.PlantParameter.EnergyCorrection;
            etotalOffset *= GeneralCalculator.EnergyTokWhFactor(_wizardData.PlantParameter.EnergyCorrectionUnit);
            //EthModuleParamHandler.SrcAccuParams.EtotalOffset
            XC4Parameter etotalOffsetParam = _ethModuleParams.GetSrcAccuParams(EthModuleParamHandler.SrcAccuParams.EtotalOffset);
            // Invariant culture keeps a period as the decimal separator regardless of the PC's
            // locale.
            etotalOffsetParam.Value = etotalOffset.ToString(System.Globalization.CultureInfo.InvariantCulture);
            sourceList.Add(etotalOffsetParam);

            // With the observer enabled, saved energy is kept only when the wizard's KeepEnergy is
            // set. In every other case, including a disabled observer, SavedEnergy is reset to 0.
            if (srcBuilder.EnableEnergyObserver)
            {
                sourceList.AddRange(EnableObserveEnergy(true));

                if (!_wizardData.GeneralParameter.KeepEnergy)
                {
                    sourceList.AddRange(ResetSavedEnergy());
                }
            }
            else
            {
                sourceList.AddRange(EnableObserveEnergy(false));
                sourceList.AddRange(ResetSavedEnergy());
            }

            return sourceList;
        }

        /// <summary>
        /// Returns
        ///    params for the energy observing source
        /// </summary>
        List<XC4Parameter> SourceAccuParams()
        {
            List<XC4Parameter> sourceList = new List<XC4Parameter>();

            double etotalOffset = _wizardData.PlantParameter.EnergyCorrection;
            etotalOffset *= GeneralCalculator.EnergyTokWhFactor(_wizardData.PlantParameter.EnergyCorrectionUnit);
            //EthModuleParamHandler.SrcAccuParams.EtotalOffset
            XC4Parameter etotalOffsetParam = _ethModuleParams.GetSrcAccuParams(EthModuleParamHandler.SrcAccuParams.EtotalOffset);
            etotalOffsetParam.Value = etotalOffset.ToString(System.Globalization.CultureInfo.InvariantCulture);
            sourceList.Add(etotalOffsetParam);

            // Energy observation is always sent as disabled here, together with a saved-energy
            // reset.
            sourceList.AddRange(EnableObserveEnergy(false));
            sourceList.AddRange(ResetSavedEnergy());

            return sourceList;
        }

        protected List<XC4Parameter> EnableObserveEnergy(bool enable)
        {
            List<XC4Parameter> sourceList = new List<XC4Parameter>();

            //EthModuleParamHandler.SrcAccuParams.ObserveEnergy
            XC4Parameter etotalOffsetParam = _ethModuleParams.GetSrcAccuParams(EthModuleParamHandler.SrcAccuParams.ObserveEnergy);
            // Encoded through EthModuleParamHandler.EncodeBool, the same helper used for
            // ReadSensor.
            etotalOffsetParam.Value = EthModuleParamHandler.EncodeBool(enable);
            sourceList.Add(etotalOffsetParam);

            return sourceList;
        }

        private List<XC4Parameter> ResetSavedEnergy()
        {
            List<XC4Parameter> sourceList = new List<XC4Parameter>();

            //EthModuleParamHandler.SystemParams.SavedEnergy
            XC4Parameter savedEnergyParam = _ethModuleParams.GetSystemParams(EthModuleParamHandler.SystemParams.SavedEnergy);
            // SavedEnergy is a system parameter rather than a source-accumulator one, and it is
            // set to "0".
            savedEnergyParam.Value = "0";
            sourceList.Add(savedEnergyParam);

            return sourceList;
        }

        List<XC4Parameter> SourceToutParams(XC4EthSourceBuilder srcBuilder)
        {
            List<XC4Parameter> sourceList = new List<XC4Parameter>();

            // The builder's range is inclusive; an empty range, with MaxSource below MinSource,
            // writes nothing.
            for (int i = srcBuilder.MinSource; i <= srcBuilder.MaxSource; i++)
            {
                // EthModuleParamHandler.SourceParams.DataTout
                XC4Parameter toutParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.DataTout, i);
                toutParam.Value = Settings.Default.ethSrcDataTout.ToString();
                sourceList.Add(toutParam);
            }

            return sourceList;
        }

        List<XC4Parameter> SourceToutParams(int minSource, int maxSource)
        {
            List<XC4Parameter> sourceList = new List<XC4Parameter>();

            // Both bounds are inclusive. SourceParams passes 0 up to the last used index, so with
            // no sources used the list is empty.
            for (int i = minSource; i <= maxSource; i++)
            {
                // EthModuleParamHandler.SourceParams.DataTout
                XC4Parameter toutParam = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.DataTout, i);
                // Every slot gets the same timeout, taken from the application settings.
                toutParam.Value = Settings.Default.ethSrcDataTout.ToString();
                sourceList.Add(toutParam);
            }

            return sourceList;
        }

        /// <summary>
        /// Creates an EthSourceBuilder that will be used for the source configuration
        /// </summary>
        XC4EthSourceBuilder CreateEthSourceBuilder(SolarInverter solarInverter, SolarProtocolType solarProtocol)
        {
            // Delegates to the factory overload that takes a single inverter and protocol, passing
            // along this object's wizard data and parameter handler.
            return EthSourceFactory.CreateEthSourceBuilder(solarInverter, solarProtocol, _wizardData, _ethModuleParams);
        }

        #endregion
    }// XC4EthSourceSettings

    #endregion

} // namespace
