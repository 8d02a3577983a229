using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using DALNOVAN.Calc;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.Exceptions;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.Calc.V2
{
    /// <summary>
    /// Rechnet Displaydaten in Gerätedaten um und erstellt alle Displayparameter.
    /// </summary>
    class DFieldSettingsCalculatorV2
    {
        /// <summary>
        /// Inverter protocol definition that every display value is looked up in.
        /// ConfigPowerDisplay rewrites the EField of its power variable, so the definition is
        /// changed by this class.
        /// </summary>
        private ISolarProt _protocolDef;

        private WizardData _wizardData;

        private XC4UserParamHandlerV2 _userParams;

        private DisplayTypeEx _dispType;


        private bool _initialized = false;


        /// <summary>
        /// Initialisiert eine neue Instanz der DFieldSettingsCalculatorV2-Klasse.
        /// </summary>
        /// <param name="wizardData"></param>
        public DFieldSettingsCalculatorV2(ISolarProt protocolDef, WizardData wizardData, XC4UserParamHandlerV2 userParams)
        {
            if (protocolDef == null)
            {
                throw new ArgumentNullException("protocolDef");
            }

            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }

            if (userParams == null)
            {
                throw new ArgumentNullException("userParams");
            }

            this._protocolDef = protocolDef;
            this._wizardData = wizardData;
            this._userParams = userParams;

            // The display type is read only once, here. If WizardData.DisplayType is changed
            // later, this instance keeps using the old one.
            this._dispType = this._wizardData.DisplayType;

            // This sets a static member, so it affects every user of XC4UserParamBuilderV2.
            // Creating a second calculator switches all builder calls over to that calculator's
            // parameter handler.
            XC4UserParamBuilderV2.UserParams = this._userParams;
        }


        /// <summary>
        /// Initialisiert den <see cref="DFieldSettingsCalculatorV2"/>
        /// </summary>
        public void Init()
        {
            // Every Config* method appends one entry per display line to this list. Calling Init
            // again starts a fresh list, which drops any entries made before.
            this._wizardData.ReflNumDispParams = new List<ReflectionNumDispParam>();

            // All public Config* methods throw InvalidOperationException until this flag is set.
            // Init therefore has to run first, because it creates the list they append to.
            this._initialized = true;
        }

        /// <summary>
        /// Konfiguriert den Displaywert des elektrischen Gesamtertrags in kWh bzw. Wh.
        /// <para>Das E-Feld, an dem der Gesamtertrag erwartet wird, muss/musste über den globalen Parameter wizardData.XC4GlobalParams.NextEfieldIndex angefordert werden!</para>
        /// </summary>
        /// <returns>Parameterdefinitionen.</returns>
        public List<XC4Parameter> ConfigEtotDisplay()
        {
            if (!this._initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            // Protokollvariable aus der Anzeige und dem Wechselrichter holen
            DisplayVariable dispVar = this._dispType.GetVariable(MeasuredVariableType.EnergyTotal);
            SolarProtocolVariable protVar = this._protocolDef.GetVariable(MeasuredVariableType.EnergyTotal) as SolarProtocolVariable;

            // Verzweigung für den Fall, dass der Wechselrichter den Wert nicht unterstützt
            if (dispVar == null || protVar == null)
            {
                return new List<XC4Parameter>(0);
            }

            UnitEnergy displayUnit = (UnitEnergy)dispVar.Unit;
            // Despite the variable name, the energy is scaled by EnergyTokWhFactor. The value is
            // only used to choose decimal places.
            double displayEnergyInWh = this._wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(this._wizardData.PlantParameter.ProducedEnergyUnit);

            // Ermitteln der Nachkommastellen für die Konfiguration der Energieanzeige
            int dispDecDigits = GeneralCalculator.EnergyDecimalDigits(
                        this._wizardData.PlantParameter.PeakPower,
                        this._wizardData.PlantParameter.PeakPowerUnit,
                        displayEnergyInWh,
                        displayUnit,
                        dispVar.Digits);

            // Unlike ConfigPowerDisplay, this adds no calc step. The display reads the protocol
            // E-field directly.
            return this.ConfigDisplay(
                dispVar,
                protVar,
                dispDecDigits);
        }


        /// <summary>
        /// Konfiguriert die E-Feld Einstellungen der Jahresergebnis Anzeige in kWh bzw. Wh.
        /// <para>Das E-Feld, an dem der Jahresertrag erwartet wird, muss/musste über den globalen Parameter wizardData.XC4GlobalParams.NextEfieldIndex angefordert werden!</para>
        /// </summary>
        /// <returns>Parameterdefinitionen.</returns>
        public List<XC4Parameter> ConfigEyearDisplay()
        {
            if (!this._initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            // Protokollvariable aus der Anzeige und dem Wechselrichter holen
            DisplayVariable dispVar = this._dispType.GetVariable(MeasuredVariableType.EnergyYear);
            SolarProtocolVariable protVar = this._protocolDef.GetVariable(MeasuredVariableType.EnergyYear) as SolarProtocolVariable;

            // Verzweigung für den Fall, dass der Wechselrichter den Wert nicht unterstützt
            if (dispVar == null || protVar == null)
            {
                return new List<XC4Parameter>(0);
            }

            UnitEnergy displayUnit = (UnitEnergy)dispVar.Unit;
            double displayEnergyInWh = this._wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(this._wizardData.PlantParameter.ProducedEnergyUnit);

            // Ermitteln der Nachkommastellen für die Konfiguration der Energieanzeige
            int dispDecDigits = GeneralCalculator.EnergyDecimalDigits(
                        this._wizardData.PlantParameter.PeakPower,
                        this._wizardData.PlantParameter.PeakPowerUnit,
                        displayEnergyInWh,
                        displayUnit,
                        dispVar.Digits);

            return this.ConfigDisplay(
                dispVar,
                protVar,
                dispDecDigits);
        }


        /// <summary>
        /// Konfiguriert die E-Feld Einstellungen der Tagesergebnis Anzeige in kWh bzw. Wh.
        /// <para>Das E-Feld, an dem der Tagesertrag erwartet wird, muss/musste über den globalen Parameter wizardData.XC4GlobalParams.NextEfieldIndex angefordert werden!</para>
        /// </summary>
        /// <returns>Parameterdefinitionen.</returns>
        public List<XC4Parameter> ConfigEdayDisplay()
        {
            if (!this._initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            // Protokollvariable aus der Anzeige und dem Wechselrichter holen
            DisplayVariable dispVar = this._dispType.GetVariable(MeasuredVariableType.EnergyDay);
            SolarProtocolVariable protVar = this._protocolDef.GetVariable(MeasuredVariableType.EnergyDay) as SolarProtocolVariable;

            // Verzweigung für den Fall, dass der Wechselrichter den Wert nicht unterstützt
            if (dispVar == null || protVar == null)
            {
                return new List<XC4Parameter>(0);
            }

            // Daily yield picks its decimals from peak power alone. Total produced energy plays no
            // part here.
            UnitEnergy displayUnit = (UnitEnergy)dispVar.Unit;

            // Ermitteln der Nachkommastellen für die Konfiguration der Energieanzeige
            int dispDecDigits = GeneralCalculator.EdayDecimalDigits(
                        this._wizardData.PlantParameter.PeakPower,
                        this._wizardData.PlantParameter.PeakPowerUnit,
                        displayUnit,
                        dispVar.Digits);

            return this.ConfigDisplay(
                dispVar,
                protVar,
                dispDecDigits);
        }

        /// <summary>
        /// Konfiguriert den Displaywert der aktuellen Leistung in W bzw. kW.
        /// <para>Das E-Feld, an dem die aktuelle Leistung erwartet wird, muss/musste über den globalen Parameter wizardData.XC4GlobalParams.NextEfieldIndex angefordert werden!</para>
        /// </summary>
        /// <returns>Parameterdefinitionen.</returns>
        public List<XC4Parameter> ConfigPowerDisplay()
        {
            if (!this._initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            // Each read of NextEfieldIndex reserves a new index, so these two lines return
            // different fields. Reordering them swaps which field holds the result and which holds
            // the fixed value.
            int efieldIndexPower = this._wizardData.XC4GlobalParams.NextEfieldIndex;
            int efieldIndexFix100 = this._wizardData.XC4GlobalParams.NextEfieldIndex;

            // A negative index means no E-field was left to reserve. Both checks run before the
            // protocol lookup, so two fields are used up even when the method later returns an
            // empty list.
            if (efieldIndexPower < 0)
            {
                throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for calc result.");
            }
            if (efieldIndexFix100 < 0)
            {
                throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for fix value.");
            }

            // Protokollvariable aus der Anzeige und dem Wechselrichter holen
            DisplayVariable dispVar = this._dispType.GetVariable(MeasuredVariableType.Power);
            SolarProtocolVariable protVar = this._protocolDef.GetVariable(MeasuredVariableType.Power) as SolarProtocolVariable;

            // Verzweigung für den Fall, dass der Wechselrichter den Wert nicht unterstützt
            if (dispVar == null || protVar == null)
            {
                return new List<XC4Parameter>(0);
            }

            UnitPower displayUnit = (UnitPower)dispVar.Unit;

            // Peak power is converted to kW and then to the display unit, so the decimal count
            // matches the unit shown. Example: 50 kWp shown in W gives 50000 as the base value.
            int dispDecDigits = GeneralCalculator.PowerDecimalDigits(this._wizardData.PlantParameter.PeakPower * GeneralCalculator.PowerTokWFactor(this._wizardData.PlantParameter.PeakPowerUnit) * GeneralCalculator.PowerkWToPowerUnitFactor(displayUnit), dispVar.Digits);

            List<XC4Parameter> configParams = new List<XC4Parameter>();

            List<XC4Parameter> tempConfigParams;

            // Puts a fixed value into efieldIndexFix100, which serves as the reference value for
            // the multiplication that follows.
            tempConfigParams = XC4UserParamBuilderV2.CalcFixSettings(
                1,
                efieldIndexFix100,
                0,
                5);

            configParams.AddRange(tempConfigParams);

            // Line index 2 is the third calc line, and 7 selects multiplication. The power reading
            // is multiplied against the fixed field, and the result goes to efieldIndexPower.
            tempConfigParams = XC4UserParamBuilderV2.CalcArithmeticSettings(
                2,  // 3. Zeile
                true,   // überschreiben
                7,   // Multiplikation
                efieldIndexPower,  // Calc Ergebnis in diesem E-Field
                protVar.EField, // Quell-E-Field
                efieldIndexFix100    // 100% Bezugswert
                );

            configParams.AddRange(tempConfigParams);

            // This changes the shared protocol variable, so the display reads the calc result
            // instead of the raw reading. Any later use of this protocol definition will see the
            // new field.
            protVar.EField = efieldIndexPower;  // E-Field wird geändert, der Rest der Konvertierung gilt aber weiter wie im Protokoll definiert.

            configParams.AddRange(this.ConfigDisplay(
                    dispVar,
                    protVar,
                    dispDecDigits));

            return configParams;
        }

        /// <summary>
        /// Konfiguriert alle Anzeige-/E-Feld Einstellungen der Messwerte, die im WR-Protokoll als unabhängige Sekundärvariable deklariert sind. <para>Das benötigte E-Feld wird bei jeder Konfiguration angefordert.</para>
        /// <para>Hinweis: Diese Methode kann nach einem .XC4GlobalParams.Reset() wiederholt aufgerufen werden.</para>
        /// </summary>
        /// <returns>Parameterdefinitionen.</returns>
        public List<XC4Parameter> ConfigIndependentSecondaryVariableDisplay()
        {
            if (!this._initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            List<XC4Parameter> configParams = new List<XC4Parameter>();

            // Loops over every value of the enum. Variables that are missing from either the
            // display or the protocol are skipped, as are the dependent ones.
            foreach (MeasuredVariableType var in Enum.GetValues(typeof(MeasuredVariableType)))
            {
                // Protokollvariable aus der Anzeige und dem Wechselrichter holen
                DisplayVariable dispVar = this._dispType.GetVariable(var);
                SolarProtocolVariable protVar = this._protocolDef.GetVariable(var) as SolarProtocolVariable;

                // Verzweigung für den Fall, dass unterschiedliche Mengen in Anzeige und der WR-Protokolldefinition definiert sind.
                if (dispVar == null || protVar == null)
                {
                    continue;
                }

                // Nur sekundäre Mengen, die unabhängig von Leistung/Energie sind, werden hier konfiguriert
                if (!this._protocolDef.IsIndependentSecondaryVariable(var))
                {
                    continue;
                }

                // Independent variables keep the protocol's own decimal places as their suggested
                // digits. No plant-based rounding is applied to them.
                List<XC4Parameter> subConfigParams = this.ConfigDisplay(
                    dispVar,
                    protVar,
                    protVar.DecPlace);

                configParams.AddRange(subConfigParams);
            }

            return configParams;
        }

        /// <summary>
        /// Konfiguriert die Anzeige-/E-Feld Einstellungen der abgeleiteten CO2-Ersparnis.
        /// <para>Das verwendete E-Feld ist das der Quellvariable.</para>
        /// </summary>
        /// <returns>Parameterdefinitionen.</returns>
        public List<XC4Parameter> ConfigCO2DerivedDisplay()
        {
            if (!this._initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            DisplayVariable dispVar = this._dispType.GetVariable(MeasuredVariableType.CO2);
            // The CO2 value is taken from its source variable's E-field and scaled there. No
            // E-field of its own is reserved for it.
            DerivedVariable protVar = this._protocolDef.GetVariable(MeasuredVariableType.CO2) as DerivedVariable;

            if (dispVar == null || protVar == null)
            {
                return new List<XC4Parameter>(0);
            }

            UnitMass displayUnit = (UnitMass)dispVar.Unit;

            double displayCO2Factor = (double)this._wizardData.GeneralParameter.CO2Factor;


            double displayEnergyInWh = this._wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(this._wizardData.PlantParameter.ProducedEnergyUnit);

            // Ermitteln der Nachkommastellen für die Konfiguration der CO2-Ersparnisanzeige
            int dispDecDigits = GeneralCalculator.CO2DecimalDigits(
                        this._wizardData.PlantParameter.PeakPower,
                        this._wizardData.PlantParameter.PeakPowerUnit,
                        displayEnergyInWh,
                        displayUnit,
                        displayCO2Factor,
                        dispVar.Digits);

            // The source must be a SolarProtocolVariable. If it is some other type, the cast gives
            // null and this line throws NullReferenceException.
            int protVarDecPlace = (protVar.Source as SolarProtocolVariable).DecPlace;
            int protVarEField = (protVar.Source as SolarProtocolVariable).EField;
            double unitFactor = protVar.UnitFactor(dispVar.Unit);

            int validDispDecDigitsCO2 = 0;

            // A DecimalDigits value of -1 means the display leaves the choice open. Any other
            // value is used as given, and the computed digits are ignored.
            if (dispVar.DecimalDigits != -1)
            {
                dispDecDigits = dispVar.DecimalDigits;

                validDispDecDigitsCO2 = dispDecDigits;
            }
            else
            {
                validDispDecDigitsCO2 = GeneralCalculator.ValidDecimalPlace(
                    protVarDecPlace,    // muss bereits gültig sein im Sinne der Anzeigeskalierung
                    dispDecDigits,
                    unitFactor);
            }


            #region DALNOVAN DotPos + MinDigits für EUser-Referenzierung < Achtung Referenzierung in Verwendung mit Calc-Funktion, da es temporäre Berechnungen gibt deren Genauigkeit von der Skalierung abhängt

            int xc4DotPosReflCO2 = GeneralCalculator.XC4DotPos(dispVar.Digits, validDispDecDigitsCO2);
            // MinDigits is one more than the decimal places, so a leading 0 stays in front of the
            // point. Example: 2 decimals gives MinDigits 3, which shows 0.05.
            int xc4MinDigitsReflCO2 = validDispDecDigitsCO2 + 1;

            #endregion

            // The overall factor from raw value to displayed integer. Example: unitFactor 1, valid
            // decimals 2, DecPlace 0 and CO2 factor 0.5 give 1·10²·0.5 = 50 per raw unit.
            double calcCO2 = unitFactor *
                                Math.Pow(10.0d, validDispDecDigitsCO2 - protVarDecPlace) *
                                displayCO2Factor *
                                protVar.Factor;


            // ScaleParam für E-Feld bestimmen
            XC4ScaleParam calcScaleParam = new XC4ScaleParam();

            // Turns the floating factor into the device's integer scaling: scale factor, shift and
            // offset.
            GeneralCalculator.CalcScaling(calcCO2, true, ref calcScaleParam);

            // Anzeigeparameter bestimmen
            List<XC4Parameter> configParams = XC4UserParamBuilderV2.DFieldSettings(
                dispVar.Line,
                calcScaleParam.ScaleFactor,
                calcScaleParam.ShiftNum,
                calcScaleParam.Offset,
                xc4DotPosReflCO2,    // Skalierung aus validDispDecDigits ist technisch als DotPos mit MinDigits, die beiden Parameter müssen in der Anzeigedefinition aufeinander abgestimmt sein
                xc4MinDigitsReflCO2,
                protVarEField,
                "0");

            // Records DotPos and MinDigits per line, so that later references to this line use the
            // same fixed-point format.
            this._wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam
            {
                LineIndex = dispVar.Line,
                DotPosition = xc4DotPosReflCO2,
                MinDigits = xc4MinDigitsReflCO2
            });


            return configParams;
        }

        /// <summary>
        /// Konfiguriert die Anzeige-/E-Feld Einstellungen einer Menge, die im WR-Protokoll als abgeleitete, vom Gesamtertrag abhängige Menge verwendet wird. Die dabei zu verwendende Konvertierung wird als Faktor pro kWh angegeben.
        /// <para>Das verwendete E-Feld ist das der Quellvariable.</para>
        /// </summary>
        /// <returns>Parameterdefinitionen.</returns>
        public List<XC4Parameter> ConfigValDerivedFromETotDisplay(MeasuredVariableType variable, double valFactorPerKWh)
        {
            if (!this._initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            DisplayVariable dispVar = this._dispType.GetVariable(variable);
            DerivedVariable protVar = this._protocolDef.GetVariable(variable) as DerivedVariable;

            if (dispVar == null || protVar == null)
            {
                return new List<XC4Parameter>(0);
            }

            double displayEnergyInWh = this._wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(this._wizardData.PlantParameter.ProducedEnergyUnit);

            // Ermitteln der Nachkommastellen für die Konfiguration der Anzeige
            int dispDecDigits = GeneralCalculator.ValDerivedFromEtotDigits(
                        this._wizardData.PlantParameter.PeakPower,
                        this._wizardData.PlantParameter.PeakPowerUnit,
                        displayEnergyInWh,
                        valFactorPerKWh,
                        dispVar.Digits);

            int protVarDecPlace = (protVar.Source as SolarProtocolVariable).DecPlace;
            int protVarEField = (protVar.Source as SolarProtocolVariable).EField;
            double unitFactor = protVar.UnitFactor(dispVar.Unit);

            // Negative suggestions are clamped to 0 here. The other methods pass their computed
            // digits on without clamping.
            dispDecDigits = dispDecDigits < 0 ? 0 : dispDecDigits;

            int validDispDecDigitsCO2 = 0;

            if (dispVar.DecimalDigits != -1)
            {
                dispDecDigits = dispVar.DecimalDigits;

                validDispDecDigitsCO2 = dispDecDigits;
            }
            else
            {
                validDispDecDigitsCO2 = GeneralCalculator.ValidDecimalPlace(
                    protVarDecPlace,    // muss bereits gültig sein im Sinne der Anzeigeskalierung
                    dispDecDigits,
                    unitFactor);
            }


            #region DALNOVAN DotPos + MinDigits für EUser-Referenzierung < Achtung Referenzierung in Verwendung mit Calc-Funktion, da es temporäre Berechnungen gibt deren Genauigkeit von der Skalierung abhängt

            int xc4DotPosReflCO2 = GeneralCalculator.XC4DotPos(dispVar.Digits, validDispDecDigitsCO2);
            int xc4MinDigitsReflCO2 = validDispDecDigitsCO2 + 1;

            #endregion

            // Same scaling as for CO2, but it uses the caller's per-kWh factor in place of the CO2
            // factor from the general parameters.
            double calcCO2 = unitFactor *
                                Math.Pow(10.0d, validDispDecDigitsCO2 - protVarDecPlace) *
                                valFactorPerKWh *
                                protVar.Factor;


            // ScaleParam für E-Feld bestimmen
            XC4ScaleParam calcScaleParam = new XC4ScaleParam();

            GeneralCalculator.CalcScaling(calcCO2, true, ref calcScaleParam);

            // Anzeigeparameter bestimmen
            List<XC4Parameter> configParams = XC4UserParamBuilderV2.DFieldSettings(
                dispVar.Line,
                calcScaleParam.ScaleFactor,
                calcScaleParam.ShiftNum,
                calcScaleParam.Offset,
                xc4DotPosReflCO2,    // Skalierung aus validDispDecDigits ist technisch als DotPos mit MinDigits, die beiden Parameter müssen in der Anzeigedefinition aufeinander abgestimmt sein
                xc4MinDigitsReflCO2,
                protVarEField,
                "0");

            this._wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam
            {
                LineIndex = dispVar.Line,
                DotPosition = xc4DotPosReflCO2,
                MinDigits = xc4MinDigitsReflCO2
            });


            return configParams;
        }


        /// <summary>
        /// Konfiguriert die E-Feld Einstellungen für die Tagesergebnis
        /// EOD-Verarbeitung für den Wechselrichter.
        /// </summary>
        /// <returns>Parameterdefinitionen.</returns>
        public List<XC4Parameter> ConfigEdayDerivedDisplay()
        {
            if (!this._initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            List<XC4Parameter> configParams = new List<XC4Parameter>();

            // Anzeige und Protokoll-Objekte für diesen Parameter holen
            DisplayVariable dispVar = this._dispType.GetVariable(MeasuredVariableType.EnergyDay);
            DerivedVariable protVar = this._protocolDef.GetVariable(MeasuredVariableType.EnergyDay) as DerivedVariable;

            // Parameter benötigt man nur, wenn auch in der Anzeige ein Wert dafür konfiguriert ist.
            if (dispVar == null || protVar == null)
            {
                return configParams;
            }

            // E-Felder reservieren
            List<XC4Parameter> tempConfigParams;

            // Three separate fields are reserved: the end-of-day result, its return field and the
            // fixed reference. All three are reserved before any check, so a failure leaves them
            // taken.
            int efieldIndexEODEfeld = this._wizardData.XC4GlobalParams.NextEfieldIndex;
            int efieldIndexEODReturnEfeld = this._wizardData.XC4GlobalParams.NextEfieldIndex;
            int efieldIndexFix100 = this._wizardData.XC4GlobalParams.NextEfieldIndex;

            if (efieldIndexEODEfeld < 0)
            {
                throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for eod result.");
            }
            if (efieldIndexEODReturnEfeld < 0)
            {
                throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for calc result.");
            }
            if (efieldIndexFix100 < 0)
            {
                throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for fix value.");
            }


            // E-Feld-Einstellungen der reservierten E-Felder festlegen
            tempConfigParams = XC4UserParamBuilderV2.EFieldSettings(
                                efieldIndexEODEfeld,
                                1,
                                0,
                                0,
                                0,
                                0,
                                0);

            configParams.AddRange(tempConfigParams);

            tempConfigParams = XC4UserParamBuilderV2.EFieldSettings(
                                efieldIndexEODReturnEfeld,
                                1,
                                0,
                                0,
                                0,
                                0,
                                0);

            configParams.AddRange(tempConfigParams);

            tempConfigParams = XC4UserParamBuilderV2.EFieldSettings(
                                efieldIndexFix100,
                                1,
                                0,
                                0,
                                0,
                                0,
                                0);

            configParams.AddRange(tempConfigParams);

            UnitEnergy dispDecDispVarUnit = (UnitEnergy)dispVar.Unit;
            int dispDecDigits = GeneralCalculator.EdayDecimalDigits(
                        this._wizardData.PlantParameter.PeakPower,
                        this._wizardData.PlantParameter.PeakPowerUnit,
                        dispDecDispVarUnit,
                        dispVar.Digits);

            // Nachkommastellen für die Skalierung in E-Feld EODEfeld
            int dispVarErgVarDecPlace = (protVar.Source as FixedPosVariable).DecPlace;
            int dispVarErgVarEField = (protVar.Source as FixedPosVariable).EField;
            double unitFactor = protVar.UnitFactor(dispDecDispVarUnit);

            int validDecDigits = 0;

            if (dispVar.DecimalDigits != -1)
            {
                validDecDigits = dispVar.DecimalDigits;
            }
            else
            {
                validDecDigits = GeneralCalculator.ValidDecimalPlace(
                        dispVarErgVarDecPlace,    // muss bereits gültig sein im Sinne der Anzeigeskalierung
                        dispDecDigits,
                        unitFactor);
            }


            #region DALNOVAN DotPos + MinDigits für EUser-Referenzierung < Achtung Referenzierung in Verwendung mit Calc-Funktion, da es temporäre Berechnungen gibt deren Genauigkeit von der Skalierung abhängt

            int xc4DotPos = GeneralCalculator.XC4DotPos(dispVar.Digits, validDecDigits);
            int xc4MinDigits = validDecDigits + 1;

            #endregion

            double calcErgVar = unitFactor *
                                Math.Pow(10.0d, validDecDigits - dispVarErgVarDecPlace) *
                                protVar.Factor;

            // ScaleParam für E-Feld bestimmen
            XC4ScaleParam calcScaleParam = new XC4ScaleParam();

            GeneralCalculator.CalcScaling(calcErgVar, true, ref calcScaleParam);

            // Anzeigeparameter bestimmen
            tempConfigParams = XC4UserParamBuilderV2.DFieldSettings(
                                dispVar.Line,
                                calcScaleParam.ScaleFactor,
                                calcScaleParam.ShiftNum,
                                calcScaleParam.Offset,
                                xc4DotPos,    // Skalierung aus validDispDecDigits ist technisch als DotPos mit MinDigits, die beiden Parameter müssen in der Anzeigedefinition aufeinander abgestimmt sein
                                xc4MinDigits,
                                efieldIndexEODEfeld,
                                "0");
            configParams.AddRange(tempConfigParams);

            this._wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam
            {
                LineIndex = dispVar.Line,
                DotPosition = xc4DotPos,
                MinDigits = xc4MinDigits
            });


            // End-of-day handling is tied to the DAY_OF_MONTH event and works between the EOD
            // field and its return field.
            tempConfigParams = XC4UserParamBuilderV2.EodParamSettings(
                    true,
                    efieldIndexEODEfeld,
                    efieldIndexEODReturnEfeld,
                    XC4UserParamHandlerV2.XC4Event.DAY_OF_MONTH
                    );


            configParams.AddRange(tempConfigParams);

            // Calc line 0 with operation 0 (addition) combines the source E-field with the fixed
            // field and writes to the return field.
            tempConfigParams = XC4UserParamBuilderV2.CalcArithmeticSettings(
                                    0, // 1. Zeile 
                                    true,   // überschreiben
                                    0,   // Addition
                                    efieldIndexEODReturnEfeld,  // Calc Ergebnis im E-Feld efieldIndexEODReturnEfeld
                                    dispVarErgVarEField, // Quell-E-Field
                                    efieldIndexFix100    // 100% Bezugswert
                                    );
            configParams.AddRange(tempConfigParams);


            // Sets the reference field used by the addition above to the fixed value 100.
            tempConfigParams = XC4UserParamBuilderV2.CalcFixSettings(
                0,
                efieldIndexFix100,
                0,
                100
                );

            configParams.AddRange(tempConfigParams);

            return configParams;
        }


        #region Interne Methoden


        /// <summary>
        /// Shared display setup for plain protocol variables. It reads the variable's current
        /// EField, so any change made to it beforehand (as in the power display) takes effect here.
        /// </summary>
        private List<XC4Parameter> ConfigDisplay(DisplayVariable dispVar, SolarProtocolVariable protVar, int dispDecDigits)
        {
            if (dispVar == null)
            {
                throw new ArgumentNullException("dispVar");
            }
            if (protVar == null)
            {
                throw new ArgumentNullException("protVar");
            }

            double unitFactor = protVar.UnitFactor(dispVar.Unit);

            int validDispDecDigits = 0;

            if (dispVar.DecimalDigits != -1)
            {
                dispDecDigits = dispVar.DecimalDigits;

                validDispDecDigits = dispDecDigits;
            }
            else
            {

                validDispDecDigits = GeneralCalculator.ValidDecimalPlace(
                    protVar.DecPlace,
                    dispDecDigits,
                    unitFactor);
            }

            #region DALNOVAN DotPos + MinDigits für EUser-Referenzierung < Achtung Referenzierung in Verwendung mit Calc-Funktion, da es temporäre Berechnungen gibt deren Genauigkeit von der Skalierung abhängt

            int xc4DotPos = GeneralCalculator.XC4DotPos(dispVar.Digits, validDispDecDigits);
            int xc4MinDigits = validDispDecDigits + 1;

            #endregion

            // Example: unitFactor 0.001, 1 valid decimal and DecPlace 0 give 0.001·10 = 0.01 per
            // raw unit.
            double calcResult = unitFactor * Math.Pow(10.0d, (validDispDecDigits - protVar.DecPlace));


            // ScaleParam für E-Feld bestimmen
            XC4ScaleParam calcScaleParam = new XC4ScaleParam();

            GeneralCalculator.CalcScaling(calcResult, true, ref calcScaleParam);

            // Anzeigeparameter bestimmen
            List<XC4Parameter> configParams = XC4UserParamBuilderV2.DFieldSettings(
                dispVar.Line,
                calcScaleParam.ScaleFactor,
                calcScaleParam.ShiftNum,
                calcScaleParam.Offset,
                xc4DotPos,    // Skalierung aus validDispDecDigits ist technisch als DotPos mit MinDigits, die beiden Parameter müssen in der Anzeigedefinition aufeinander abgestimmt sein
                xc4MinDigits,
                protVar.EField,
                "0");

            this._wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam
            {
                LineIndex = dispVar.Line,
                DotPosition = xc4DotPos,
                MinDigits = xc4MinDigits
            });


            return configParams;
        }


        #endregion
    }
}
