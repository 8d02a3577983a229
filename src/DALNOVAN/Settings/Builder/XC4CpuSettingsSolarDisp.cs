/*
 * Builds the ordered list of CPU command items that sets up a solar display from wizard data and
 * user parameters. Generate clears the list and then appends, in order: commands that disable the
 * arithmetic and fix calc modules, commands for the inverter interface (S0, serial RS232/RS485 or
 * Ethernet), input channel resets for display lines with no variable, and reflection settings.
 * Each step either builds string arguments and converts them with ComSourceItemBuilder.ItemList,
 * or runs a Calc generator and appends that generator's CmdList to the shared _cmdList. The
 * constructor also sets the static XC4UserParamBuilder.UserParams, so a later instance replaces
 * that value.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace DALNOVAN.Settings.Builder
{
    internal class XC4CpuSettingsSolarDisp : IXC4SettingsGenerator
    {
        /// <summary>
        /// Collects the commands from every step. Generate clears it first, so calling Generate
        /// twice gives one set of commands, not two.
        /// </summary>
        private List<IO.ComSourceItem> _cmdList = new List<IO.ComSourceItem>();

        /// <summary>
        /// Inputs shared by every step. The same objects are passed to each Calc generator this
        /// class creates.
        /// </summary>
        private SolarDisplayConfigurator.WizardData _wizardData;
        private CmdInterface.XC4UserParamHandler _userParams;

        /// <summary>
        /// Both arguments are required. A null argument throws ArgumentNullException before any
        /// field or static is assigned.
        /// </summary>
        public XC4CpuSettingsSolarDisp(SolarDisplayConfigurator.WizardData wizardData,
            CmdInterface.XC4UserParamHandler userParams)
        {
            if (wizardData == null)
                throw new ArgumentNullException("wizardData");

            if (userParams == null)
                throw new ArgumentNullException("userParams");

            _wizardData = wizardData;
            _userParams = userParams;
            // Assigned once here rather than in each Generate call, so it stays set until another
            // instance is constructed.
            XC4UserParamBuilder.UserParams = _userParams;
        }

        /// <summary>
        /// Returns the live list, not a copy. It is empty until Generate runs, and each call to
        /// Generate replaces its contents.
        /// </summary>
        public List<IO.ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        public void Generate()
        {
            // Clearing first lets Generate be called again without duplicating commands.
            _cmdList.Clear();
            List<string> args = new List<string>();

            // disable measure calc modules
            args.AddRange(XC4CpuModuleDisabler.DisableCalcArithmeticModule(0));
            args.AddRange(XC4CpuModuleDisabler.DisableCalcFixModule(0));
            // The calc module disables are converted and added first, so they come before any
            // inverter-specific command.
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(args));

            // inverter interface & protocol
            if (_wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.S0)
            {
                S0InverterSettings();
            }
            else if (_wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS232 ||
                     _wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS485)
            {
                // RS232 and RS485 share one path. The selected protocol, not the physical
                // interface, decides which settings follow.
                SerialInverterSettings();
            }
            else if (_wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.ETH)
            {
                EthInverterSettings();
            }
            else
            {
                // Any other interface value throws, and the calc module disables already appended
                // stay in _cmdList.
                throw new NotImplementedException("InverterInterface");
            }

            // disable unused displays (input channel)
            DisableUnusedDisplays();

            // Runs last, after the display input channel resets.
            ReflectionSettings();
        }

        /// <summary>
        /// S0 path: appends the S0 generator's commands, then either the S0 simulation commands or
        /// a command that disables S0 simulation, so exactly one of the two follows.
        /// </summary>
        private void S0InverterSettings()
        {
            // Checked up front because the simulation branch below reads EnableSimulation from it.
            if (_wizardData.S0Parameter == null)
                throw new InvalidOperationException("_wizardData.S0Parameter");

            // S0
            Calc.XC4S0SettingsEx s0 = new Calc.XC4S0SettingsEx(_wizardData, _userParams);
            s0.Generate();
            _cmdList.AddRange(s0.CmdList);

            // S0 sim
            if (_wizardData.S0Parameter.EnableSimulation)
            {
                Calc.XC4S0SimSettings s0Sim = new Calc.XC4S0SimSettings(_wizardData, _userParams);
                s0Sim.Generate();
                _cmdList.AddRange(s0Sim.CmdList);
            }
            else
            {
                List<string> args = new List<string>();

                // disable s0 sim
                args.AddRange(XC4CpuModuleDisabler.DisableS0Sim());
                _cmdList.AddRange(ComSourceItemBuilder.ItemList(args));
            }
        }

        /// <summary>
        /// Serial path: disables the S0 module and both EOD set and read, then picks settings
        /// according to the interface the selected protocol implements.
        /// </summary>
        private void SerialInverterSettings()
        {
            List<string> args = new List<string>();

            // disable s0
            args.AddRange(XC4CpuModuleDisabler.DisableS0(0));

            // eod (disable set & read)
            args.AddRange(XC4CpuModuleDisabler.DisableEOD());

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(args));

            // inv solar protocol
            Solar.Protocol.ISolarProt solarProt = Solar.Protocol.SolarProtocolHandler.Protocol(_wizardData.Inverter.SelectedSolarProtocol);

            // Fixed-position is tested before Modbus, so a protocol that implements both
            // interfaces gets fixed-position settings.
            if (solarProt is Solar.Protocol.ISolarProtFixedPos)
            {
                this.SolarProtFixedPosSettings(solarProt as Solar.Protocol.ISolarProtFixedPos);
            }
            else if (solarProt is Solar.Protocol.ISolarProtModbus)
            {
                this.SolarProtModbusSettings(solarProt as Solar.Protocol.ISolarProtModbus);
            }
            else
            {
                // A protocol that implements neither interface throws, and the S0 and EOD disables
                // already appended stay in the list.
                throw new NotImplementedException("solarProt");
            }
        }

        /// <summary>
        /// Same as the serial path, but only fixed-position protocols are accepted. A Modbus-only
        /// protocol selected here throws NotImplementedException.
        /// </summary>
        private void EthInverterSettings()
        {
            List<string> args = new List<string>();

            // disable s0
            args.AddRange(XC4CpuModuleDisabler.DisableS0(0));

            // eod (disable set & read)
            args.AddRange(XC4CpuModuleDisabler.DisableEOD());

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(args));

            // inv solar protocol
            Solar.Protocol.ISolarProt solarProt = Solar.Protocol.SolarProtocolHandler.Protocol(_wizardData.Inverter.SelectedSolarProtocol);

            if (solarProt is Solar.Protocol.ISolarProtFixedPos)
            {
                this.SolarProtFixedPosSettings(solarProt as Solar.Protocol.ISolarProtFixedPos);
            }
            else
            {
                throw new NotImplementedException("solarProt");
            }
        }

        /// <summary>
        /// Both callers pass an as-cast that has already passed an is check, so this guard matters
        /// only for other callers.
        /// </summary>
        private void SolarProtFixedPosSettings(Solar.Protocol.ISolarProtFixedPos solarProt)
        {
            if (solarProt == null)
                throw new ArgumentNullException("solarProt");

            // The generator's commands are appended after the S0 and EOD disables added by the
            // caller.
            Calc.SolarProtFixedPos settings = new Calc.SolarProtFixedPos(solarProt, _wizardData, _userParams);
            settings.Generate();
            _cmdList.AddRange(settings.CmdList);
        }

        private void SolarProtModbusSettings(Solar.Protocol.ISolarProtModbus solarProt)
        {
            if (solarProt == null)
                throw new ArgumentNullException("solarProt");

            // Mirrors the fixed-position case but uses the Modbus generator. It is reached only
            // from the serial path.
            Calc.SolarProtModbus settings = new Calc.SolarProtModbus(solarProt, _wizardData, _userParams);
            settings.Generate();
            _cmdList.AddRange(settings.CmdList);
        }

        private void DisableUnusedDisplays()
        {
            List<string> args;
            List<CmdInterface.XC4Parameter> parList= new List<CmdInterface.XC4Parameter>();

            for (int line = 0; line < _wizardData.DisplayType.Lines; line++)
            {
                Measurement.DisplayVariable displayVar = _wizardData.DisplayType.GetVariable(line);
                if (displayVar == null ||
                    displayVar.VarType == Measurement.MeasuredVariableType.None)
                {
                    var par = _userParams.GetNumDisplayParam(CmdInterface.XC4UserParamHandler.NumDisplayParams.InputChannel, line);
                    // The value is a string, and -1 is what this method writes to disable the
                    // line's input channel.
                    par.Value = "-1";
                    parList.Add(par);
                }
            }

            args = new List<string>();
            // The collected parameters go out together, using the set command, in line order.
            XC4ParamConverter.XC4ParamListToSetCmdList(parList.ToArray(), args, CmdInterface.XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(args));
        }

        private void ReflectionSettings()
        {
            Calc.ReflectionSettings settings = new Calc.ReflectionSettings(_wizardData, _userParams);
            settings.Generate();
            _cmdList.AddRange(settings.CmdList);
        }
    }
}
