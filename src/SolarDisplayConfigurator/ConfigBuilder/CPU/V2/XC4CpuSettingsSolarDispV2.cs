/*
 * Builds the ordered command list that configures the CPU for the solar display. Generate first
 * switches off the arithmetic, fixed calculation and external reader modules. It then adds the
 * inverter settings chosen by the wizard's interface type, then input-channel resets for unused
 * display lines, and finally the reflection settings. Each step either converts string commands or
 * runs a helper generator and appends its CmdList to the shared _cmdList, so the command order
 * matches the call order in Generate. For Ethernet inverters with the S0 protocol, Generate also
 * overwrites S0Parameter and PlantParameter in the WizardData it was given.
 */
using System;
using System.Collections.Generic;

using DALNOVAN.Config.Builder;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.IO;

using SolarDisplayConfigurator.Protocol;
using SolarDisplayConfigurator.ConfigBuilder.Calc;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    /// <summary>
    /// Erzeugt die CPU-Einstellungen für das Solar-Display V2.
    /// </summary>
    /// <remarks>
    /// Für das Erzeugen der Aufrufdaten für das Solar-Display V2 sind <see cref="WizardData"/> und 
    /// <see cref="DALNOVAN.CmdInterface.CPU.XC4UserParamHandlerV2"/> notwendig.
    /// </remarks>
	internal class XC4CpuSettingsSolarDispV2 : IXC4SettingsGenerator
	{
		#region       - Felder -

        /// <summary>
        /// Shared with every helper generator; the Ethernet S0 path writes new values back into
        /// this object, so the caller sees them after Generate.
        /// </summary>
        private WizardData _wizardData;
        private XC4UserParamHandlerV2 _userParams;

        /// <summary>
        /// Filled only by Generate, which clears it first; CmdList returns this same instance, so a
        /// later Generate call also empties a list a caller still holds.
        /// </summary>
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        
        #endregion

		#region       - Konstruktor -

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="wizardData">Einstellungen aus dem Assistenten.</param>
        /// <param name="userParams">Userparameter der CPU.</param>
        /// <exception cref="ArgumentNullException">Fehlender Übergabeparameter.</exception>
        public XC4CpuSettingsSolarDispV2(WizardData wizardData, XC4UserParamHandlerV2 userParams)
		{
            // Validierung der Übergabeparameter
            //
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

            // Userparameter an die Hilfsklassen übergeben
            //
            XC4UserParamBuilderV2.UserParams = _userParams;
            // These are static properties, shared by all instances; constructing a second instance
            // before Generate runs changes the handler these helpers see for the first one.
            XC4CpuModuleDisablerV2.UserParams = _userParams;
		}

        #endregion

		#region       - öffentliche Eigenschaften / Indexer -

		/// <summary>
		/// Gibt die Liste mit den zu sendenden Kommandos zurück.
		/// </summary>
		public List<ComSourceItem> CmdList
		{
			get { return _cmdList; }
		}

		#endregion
		
		#region       - öffentliche Methoden -

        /// <summary>
        /// Generiert die notwendigen Aufrufdaten für das Solar-Display V2.
        /// </summary>
        public void Generate()
        {
            // initialisieren der Kommandoliste
            //
            _cmdList.Clear();

            // Variablenmessung und Zählerstandsberechnung deaktivieren und
            // externen Zählerstand abschalten
            //
            List<string> cmdArithmetics = new List<string>();
            // The disable commands are put at the head of the list, before any interface-specific
            // settings.
            cmdArithmetics.AddRange(XC4CpuModuleDisablerV2.DisableCalcArithmeticModule(0));
            cmdArithmetics.AddRange(XC4CpuModuleDisablerV2.DisableCalcFixModule(0));
            cmdArithmetics.AddRange(XC4CpuModuleDisablerV2.DisableExternalReader());

            // The collected strings are wrapped as ComSourceItems in one batch, keeping their
            // order.
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdArithmetics));

            // S0, serielle Schnittstelle oder Ethernet einstellen
            if (_wizardData.InverterInterface == InverterInterfaceType.S0)
            {
                S0InverterSettings();
            }
            else if (_wizardData.InverterInterface == InverterInterfaceType.RS232 || _wizardData.InverterInterface == InverterInterfaceType.RS485)
            {
                // RS232 and RS485 share one path; the protocol then comes from
                // Inverter.SelectedSolarProtocol.
                SerialInverterSettings();
            }
            else if (_wizardData.InverterInterface == InverterInterfaceType.Ethernet)
            {
                EthInverterSettings();
            }
            else
            {
                // Any other interface value aborts Generate with the module-disable commands
                // already left in _cmdList.
                throw new NotImplementedException("InverterInterface");
            }

            // Messkanäle vom Display deaktivieren die nicht verwendet werden.
            //
            DisableUnusedDisplays();

            // RS485-Reflection erzeugen?
            ReflectionSettings();
        }

		#endregion

        #region       - private Methoden -

        /// <summary>
        /// Requires S0Parameter to be set; for the Ethernet S0 protocol, EthInverterSettings builds
        /// it before calling this method.
        /// </summary>
        private void S0InverterSettings()
        {
            if (_wizardData.S0Parameter == null)
            {
                throw new InvalidOperationException("_wizardData.S0Parameter");
            }

            // S0-Messstelle einstellen
            // ------------------------
            XC4S0SettingsExV2 xc4CfgS0 = new XC4S0SettingsExV2(_wizardData, _userParams);
            // The S0 measuring-point commands are appended before the simulation commands, so they
            // reach the device first.
            xc4CfgS0.Generate();
            _cmdList.AddRange(xc4CfgS0.CmdList);

            // S0-Simulation
            // -------------
            if (_wizardData.S0Parameter.EnableSimulation == true)
            {
                // Either branch adds exactly one group of simulation commands: the simulation
                // settings when enabled, an explicit disable command otherwise.
                XC4S0SimSettingsV2 xc4CfgUsAbaud = new XC4S0SimSettingsV2(_wizardData, _userParams);
                xc4CfgUsAbaud.Generate();
                _cmdList.AddRange(xc4CfgUsAbaud.CmdList);
            }
            else
            {
                // Simulation ausschalten.
                List<string> list = new List<string>();
                list.AddRange(XC4CpuModuleDisablerV2.DisableS0Sim());
                _cmdList.AddRange(ComSourceItemBuilder.ItemList(list));
            }
        }

        /// <summary>
        /// Disables S0 and EOD, then picks a protocol generator by interface type; an unsupported
        /// protocol throws after the disable commands are already in the list.
        /// </summary>
        private void SerialInverterSettings()
        {
            List<string> cmdInterface = new List<string>();

            // S0 und EOD deaktivieren
            cmdInterface.AddRange(XC4CpuModuleDisablerV2.DisableS0(0));
            cmdInterface.AddRange(XC4CpuModuleDisablerV2.DisableEOD());
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdInterface));

            // Felderfassung
            // -------------
            ISolarProt solarProt = SolarProtocolHandler.Protocol(_wizardData.Inverter.SelectedSolarProtocol);

            // The fixed-position check runs first, so a protocol implementing both interfaces is
            // handled as fixed-position.
            if (solarProt is ISolarProtFixedPos)
            {
                this.SolarProtFixedPosSettings(solarProt as ISolarProtFixedPos);
            }
            else if (solarProt is ISolarProtModbus)
            {
                this.SolarProtModbusSettings(solarProt as ISolarProtModbus);
            }
            else
            {
                throw new NotImplementedException("solarProt");
            }

        }

        /// <summary>
        /// Only the first entry of EthInverterList is used, and an empty list makes the index
        /// throw; unlike the serial path, a Modbus protocol is not handled here and ends in
        /// NotImplementedException.
        /// </summary>
        private void EthInverterSettings()
        {
            List<string> cmdInterface = new List<string>();

            // S0 und EOD deaktivieren
            cmdInterface.AddRange(XC4CpuModuleDisablerV2.DisableS0(0));
            cmdInterface.AddRange(XC4CpuModuleDisablerV2.DisableEOD());
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdInterface));

            // Felderfassung
            // -------------
            ISolarProt solarProt = SolarProtocolHandler.Protocol(_wizardData.EthInverterList[0].SolarProtocol);

            // Beim S0-Protokoll wird die S0-Nachbildung für die Messung der Momentanleistung verwendet.

            if (solarProt is ISolarProtFixedPos) 
            {
                this.SolarProtFixedPosSettings(solarProt as ISolarProtFixedPos);
            }
            else if (solarProt is S0SolarProt)
            {
                // S0 Nachbilden
                int pulseWidth = 1000;
                // Pulse width and measurement period are fixed for the S0 emulation; only the
                // pulse rate depends on the plant.
                int msmPeriod = 1;
                // Peak power is scaled by the unit factor before MaxPulseRate; for example a peak
                // power of 5000 with a factor of 0.001 passes 5 to it.
                S0Param s0Param = new S0Param(S0ParamCalculator.MaxPulseRate(_wizardData.PlantParameter.PeakPower * DALNOVAN.Calc.GeneralCalculator.PowerTokWFactor(_wizardData.PlantParameter.PeakPowerUnit)), msmPeriod, pulseWidth, true);
                // Writing this back lets the null check in S0InverterSettings pass, and the S0
                // generators read these values from WizardData.
                _wizardData.S0Parameter = s0Param;

                // Energiekorrektur auch für die Nachbildung übernehmen
                PlantParam plantPar = _wizardData.PlantParameter;
                // PlantParam is rebuilt rather than edited; the energy correction and its unit are
                // passed in both correction positions of the constructor, so both hold the same
                // values.
                PlantParam newPlantPar = new PlantParam(plantPar.PeakPower, plantPar.PeakPowerUnit
                    , plantPar.EnergyCorrection, plantPar.EnergyCorrectionUnit, plantPar.EnergyCorrection, plantPar.EnergyCorrectionUnit);
                _wizardData.PlantParameter = newPlantPar;

                // S0-Nachbildung einstellen, wie bei S0-Messung
                S0InverterSettings();
            }
            else
            {
                throw new NotImplementedException("solarProt");
            }
        }

        /// <summary>
        /// Callers pass the result of an 'as' cast after a matching 'is' check, so the null guard
        /// only matters for other callers.
        /// </summary>
        private void SolarProtFixedPosSettings(ISolarProtFixedPos solarProt)
        {
            if (solarProt == null)
            {
                throw new ArgumentNullException("solarProt");
            }

            SolarProtFixedPosV2 xc4SolarProt = new SolarProtFixedPosV2(solarProt, _wizardData, _userParams);
            xc4SolarProt.Generate();
            _cmdList.AddRange(xc4SolarProt.CmdList);
        }

        private void SolarProtModbusSettings(ISolarProtModbus solarProt)
        {
            if (solarProt == null)
            {
                throw new ArgumentNullException("solarProt");
            }
            SolarProtModbusV2 xc4SolarProt = new SolarProtModbusV2(solarProt, _wizardData, _userParams);
            xc4SolarProt.Generate();
            _cmdList.AddRange(xc4SolarProt.CmdList);
        }

        /// <remarks>
        /// Die Liste wird in 2 Etappen aufgebaut. In der 1. Etappe werden die notwendigen Parameter
        /// definiert, in der zweiten werden die <see cref="DALNOVAN.CmdInterface.XC4Parameter"/> in Set-Kommandos umgewandelt.
        /// </remarks>
        private void DisableUnusedDisplays()
        {
            List<XC4Parameter> listParams = new List<XC4Parameter>();
            // Gewählten Messkanal erfassen.
            for (int i = 0; i < _wizardData.DisplayType.Lines; i++)
            {
                DALNOVAN.Measurement.DisplayVariable dispVar = _wizardData.DisplayType.GetVariable(i);

                if (dispVar == null || dispVar.VarType == DALNOVAN.Measurement.MeasuredVariableType.None)
                {
                    XC4Parameter param = _userParams.GetDFieldParam(XC4UserParamHandlerV2.DFieldParams.InputChannel, i);
                    // Lines with a measured variable get no command; only empty or None lines have
                    // their input channel set to "-1".
                    param.Value = "-1";
                    listParams.Add(param);
                }
            }

			List<string> cmdList = new List<string>();
			// Fills cmdList with one set command per collected parameter; if every line is in use
			// the array is empty.
			XC4ParamConverter.XC4ParamListToSetCmdList(listParams.ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void ReflectionSettings()
        {
            // RS485-Reflection erzeugen?
            ReflectionSettingsV2 xc4Reflection = new ReflectionSettingsV2(_wizardData, _userParams);
            // Always runs last in Generate; whether it adds any commands is decided by
            // ReflectionSettingsV2 from the wizard data.
            xc4Reflection.Generate();
            _cmdList.AddRange(xc4Reflection.CmdList);
        }
        #endregion
    }
}
