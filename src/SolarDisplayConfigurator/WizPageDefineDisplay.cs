/*
 * Lets the user assign a measured variable, unit and number of decimal places to each line of a
 * user-defined display with up to ten lines, while each line's digit count comes from the display
 * size in the shared wizard data and is shown read-only. Each time the page becomes visible it
 * rebuilds the variable list from the active protocol, resets all rows, and restores a stored
 * display type unless the Ethernet combined protocol has changed since the last visit. Choosing a
 * variable refills that row's unit list with a default unit and adds or removes the
 * equivalent-settings page at the head of the page chain. DoNext rejects duplicate variables and,
 * for one protocol, more than one day, month or year energy line, then runs the display size
 * checks. UpdateWizardData turns the visible rows into a new DisplayTypeEx, and rows are reached
 * through index-to-control helpers for indexes 0 to 9.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using SolarDisplayConfiguratorBase;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator
{
    public partial class WizPageDefineDisplay : WizardPageBase
    {
        /// <summary>
        /// Number of control rows built in the designer; the Get* helpers only map indexes 0 to
        /// MAX_LINES - 1, so raising this without adding rows makes them throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private const int MAX_LINES = 10;

        /// <summary>
        /// Shared wizard state: read for display size, inverter, protocols and Ethernet inverters;
        /// DisplayType is written by UpdateWizardData and set to null when the combined protocol
        /// changes.
        /// </summary>
        private WizardData m_wizardData;

        /// <summary>
        /// Visible line count: the display's line count capped at MAX_LINES, set on each show; only
        /// these rows are written by UpdateDisplay.
        /// </summary>
        private int m_dispLines;

        /// <summary>
        /// Combined protocol seen on the previous visit, kept so a later visit can tell whether it
        /// changed; stays null until the page is shown on the Ethernet interface.
        /// </summary>
        private PelmetoEthCombinedProt m_ethCombinedProt;

        /// <summary>
        /// Items for every measured-variable combo, rebuilt on each show because the protocol and
        /// external sensor settings may differ between visits.
        /// </summary>
        private List<LocalizedMeasuredVariableType> m_localizedMeasuredVarType = new List<LocalizedMeasuredVariableType>();
        /// <summary>
        /// One list per unit enum, in the order energy, power, mass, none, power density,
        /// temperature, velocity; lookups pick the list whose first item's enum type matches.
        /// </summary>
        private List<List<LocalizedUnit>> m_localizedUnit = new List<List<LocalizedUnit>>();

        public WizPageDefineDisplay(WizardData data, string stepName)
            : base(stepName)
        {
            // Must run first: the tooltip loop and every later helper use the controls it creates.
            this.InitializeComponent();

            this.InitializeToolTip();

            // Units depend only on enums and message resources, so they are built once here rather
            // than on each show.
            this.InitLocalizedUnit();

            this.m_wizardData = data;
        }

        private void InitializeToolTip()
        {
            // All ten decimal-place controls get the same tooltip text, including rows that may
            // later be hidden.
            for (int i = 0; i < MAX_LINES; i++)
            {
                this.toolTip.SetToolTip(this.GetNumUDDecPlaces(i), _rmMessage.GetString("strToolTipUserDispDecPlace"));
            }
        }

        /// <summary>
        /// Runs on hide as well as show; only the show case does work, and the order matters: the
        /// variable list must exist before InitControls fills the combos, and m_dispLines must be
        /// set before InitControls decides visibility and digits.
        /// </summary>
        private void WizPageDefineDisplay_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.InitLocalizedMeasuredVarType();

                this.m_dispLines = this.m_wizardData.Display.DispSize.Lines <= MAX_LINES ? this.m_wizardData.Display.DispSize.Lines : MAX_LINES;
                // Selecting None in each combo can raise SelectedIndexChanged, so this step also
                // refills unit lists and recomputes the page chain.
                this.InitControls();

                this.UpdateLayout();

                // On Ethernet, a stored display is discarded on the first visit (no protocol
                // recorded yet) or when the combined protocol compares unequal to the recorded
                // one; the current protocol is then recorded for the next visit.
                if (this.m_wizardData.Inverter.SelectedInterface == InverterInterfaceType.Ethernet)
                {
                    if (this.m_ethCombinedProt != null)
                    {
                        if (this.m_ethCombinedProt.CompareTo(this.m_wizardData.EthCombinedProt) != 0)
                        {
                            this.m_wizardData.DisplayType = null;
                        }
                    }
                    else
                    {
                        this.m_wizardData.DisplayType = null;
                    }

                    this.m_ethCombinedProt = this.m_wizardData.EthCombinedProt;
                }

                // A surviving stored display overwrites the None defaults just set by
                // InitControls.
                if (this.m_wizardData.DisplayType != null)
                {
                    this.UpdateCtrls(this.m_wizardData.DisplayType);
                }
            }
        }

        /// <summary>
        /// The size checks run only when the layout check passes; false means one check failed, and
        /// CheckDisplayLayout has already shown its message box.
        /// </summary>
        public override bool DoNext()
        {
            if (!this.CheckDisplayLayout())
            {
                return false;
            }

            if (!this.CheckDisplaySize())
            {
                return false;
            }

            return true;
        }

        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        public override void UpdateWizardData()
        {
            // Replaces any stored display with one built from the current controls; see
            // UpdateDisplay for which rows are included.
            this.m_wizardData.DisplayType = this.UpdateDisplay();
        }

        private void InitLocalizedMeasuredVarType()
        {
            // The variable list comes from this protocol; on Ethernet only the first entry of
            // EthInverterList decides, so that list must hold at least one entry.
            ISolarProt prot;
            if (this.m_wizardData.Inverter.SelectedInterface == InverterInterfaceType.Ethernet)
            {
                // A simulator inverter, or one that does not need requests, uses its own selected
                // protocol; other Ethernet inverters use the combined protocol.
                if ((this.m_wizardData.EthInverterList[0].Inverter is PelmetoEthSimulatorInv) ||
                    !(this.m_wizardData.EthInverterList[0].Inverter as IEthernetInverter).RequestRequired)
                {
                    prot = SolarProtocolHandler.Protocol(this.m_wizardData.EthInverterList[0].Inverter.SelectedSolarProtocol);
                }
                else
                {
                    prot = this.m_wizardData.EthCombinedProt;
                }
            }
            else
            {
                prot = SolarProtocolHandler.Protocol(this.m_wizardData.Inverter.SelectedSolarProtocol);
            }

            bool isExtVarSupported = this.ExtVarSupported();

            this.m_localizedMeasuredVarType.Clear();
            // Enum order is kept, so the combos list variables in enum declaration order.
            foreach (MeasuredVariableType sensorData in Enum.GetValues(typeof(MeasuredVariableType)))
            {
                // A variable the protocol does not define is skipped, except None, which passes
                // this test so every line can stay empty.
                if ((prot.GetVariable(sensorData) == null) && (sensorData != MeasuredVariableType.None))
                {
                    continue;
                }
                // External-sensor variables are offered only when ExtVarSupported finds an
                // external sensor configured.
                if (prot.IsExtVariable(sensorData) && !isExtVarSupported)
                {
                    continue;
                }

                var locType = new LocalizedMeasuredVariableType(sensorData, _rmMessage);
                this.m_localizedMeasuredVarType.Add(locType);
            }
        }

        private void InitLocalizedUnit()
        {
            this.m_localizedUnit.Clear();

            var itemList = new List<LocalizedUnit>();
            // Each unit enum becomes one list with all its values in enum order; UpdateCBUnit
            // shows a whole list at a time.
            foreach (UnitEnergy unit in Enum.GetValues(typeof(UnitEnergy)))
            {
                var locUnit = new LocalizedUnit(unit, _rmMessage);
                itemList.Add(locUnit);
            }
            this.m_localizedUnit.Add(itemList);

            itemList = new List<LocalizedUnit>();
            foreach (UnitPower unit in Enum.GetValues(typeof(UnitPower)))
            {
                var locUnit = new LocalizedUnit(unit, _rmMessage);
                itemList.Add(locUnit);
            }
            this.m_localizedUnit.Add(itemList);

            itemList = new List<LocalizedUnit>();
            foreach (UnitMass unit in Enum.GetValues(typeof(UnitMass)))
            {
                var locUnit = new LocalizedUnit(unit, _rmMessage);
                itemList.Add(locUnit);
            }
            this.m_localizedUnit.Add(itemList);

            itemList = new List<LocalizedUnit>();
            foreach (UnitNone unit in Enum.GetValues(typeof(UnitNone)))
            {
                var locUnit = new LocalizedUnit(unit, _rmMessage);
                itemList.Add(locUnit);
            }
            this.m_localizedUnit.Add(itemList);

            itemList = new List<LocalizedUnit>();
            foreach (UnitPowerDensity unit in Enum.GetValues(typeof(UnitPowerDensity)))
            {
                var locUnit = new LocalizedUnit(unit, _rmMessage);
                itemList.Add(locUnit);
            }
            this.m_localizedUnit.Add(itemList);

            itemList = new List<LocalizedUnit>();
            foreach (UnitTmp unit in Enum.GetValues(typeof(UnitTmp)))
            {
                var locUnit = new LocalizedUnit(unit, _rmMessage);
                itemList.Add(locUnit);
            }
            this.m_localizedUnit.Add(itemList);

            itemList = new List<LocalizedUnit>();
            foreach (UnitVelocity unit in Enum.GetValues(typeof(UnitVelocity)))
            {
                var locUnit = new LocalizedUnit(unit, _rmMessage);
                itemList.Add(locUnit);
            }
            this.m_localizedUnit.Add(itemList);
        }

        private bool ExtVarSupported()
        {
            // Serial interfaces need both inverter support and the sensor switched on; Ethernet
            // needs any entry with ExtSensor set; S0 and None never allow it.
            switch (this.m_wizardData.Inverter.SelectedInterface)
            {
                case InverterInterfaceType.RS232:
                case InverterInterfaceType.RS485:
                    ISerialInverter serialInv = this.m_wizardData.Inverter as ISerialInverter;
                    return this.m_wizardData.Inverter.ExtSensorSupported() && serialInv.ExtSensor;

                case InverterInterfaceType.Ethernet:
                    foreach (EthInverterParam param in this.m_wizardData.EthInverterList)
                    {
                        if (param.ExtSensor)
                        {
                            return true;
                        }
                    }
                    return false;

                case InverterInterfaceType.S0:
                case InverterInterfaceType.None:
                    return false;
            }

            // Reached only for an interface value none of the cases handle.
            throw new ArgumentOutOfRangeException("InverterInterfaceType");
        }

        private void InitControls()
        {
            // All ten rows are reset, hidden ones too, so rows left from a larger display start
            // from None again.
            for (int line = 0; line < MAX_LINES; line++)
            {
                ComboBox cb = this.GetCBMeasuredVar(line);
                cb.Items.Clear();
                cb.Items.AddRange(this.m_localizedMeasuredVarType.ToArray());
                cb.DisplayMember = "Name";
                cb.SelectedItem = this.GetLocalizedMeasuredVariableType(MeasuredVariableType.None);

                // Digits are fixed by the display size, so the text box is disabled and only
                // decimal places stay editable.
                this.GetNumUDDigits(line).Enabled = false;
                this.GetNumUDDecPlaces(line).Enabled = true;

                bool visible = (line < this.m_dispLines);

                this.GetCBMeasuredVar(line).Visible = visible;
                this.GetNumUDDigits(line).Visible = visible;
                this.GetCBUnit(line).Visible = visible;
                this.GetNumUDDecPlaces(line).Visible = visible;

                if (line < this.m_dispLines)
                {
                    int digits = this.m_wizardData.Display.DispSize.GetDigits(line);
                    if (digits < 0)
                    {
                        // A negative count would make the decimal-place maximum below -1, so it is
                        // rejected here.
                        throw new NotSupportedException("digits < 0 for display line");
                    }

                    this.GetNumUDDigits(line).Text = digits.ToString();
                    // One digit is kept out of the decimal places: 6 digits gives a maximum of 5;
                    // 0 digits gives -1, which equals the minimum and allows only -1. Lowering
                    // Maximum also pulls a larger current value down to it.
                    this.GetNumUDDecPlaces(line).Maximum = digits - 1;
                }
            }
        }

        private void UpdateLayout()
        {
            // Right padding the width of a vertical scroll bar keeps the last column from being
            // covered when the scroll bar appears.
            int scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            this.tableLayoutPanelDisp.Padding = new Padding(0, 0, scrollBarWidth, 0);
            // Switching AutoScroll off and on again makes the panel apply the new padding and row
            // visibility to its scroll area.
            this.tableLayoutPanelDisp.AutoScroll = false;
            this.tableLayoutPanelDisp.AutoScroll = true;
        }

        /// <summary>
        /// Wired to all ten variable combos in the designer, and also runs when code sets
        /// SelectedItem there, as InitControls and SetCtrls do.
        /// </summary>
        private void cbMeasuredVar_SelectedIndexChanged(object sender, EventArgs e)
        {
            MeasuredVariableType varType;
            int line;
            varType = this.GetMeasuredVariableType(sender as ComboBox);
            line = this.GetMeasuredVariableDispLine(sender as ComboBox);
            // The unit combo is refilled with the default unit for the new variable, so any unit
            // chosen earlier on this line is lost.
            this.UpdateCBUnit(this.GetCBUnit(line), varType);
            // The equivalent-settings page depends on all lines, so the chain is recomputed after
            // every change.
            this.SetNextPage();
        }

        private void UpdateCBUnit(ComboBox cbUnit, MeasuredVariableType varType)
        {
            // Clearing also drops the selection, so the combo is empty until a matching list is
            // added.
            cbUnit.Items.Clear();

            foreach (var locUnitItem in this.m_localizedUnit)
            {
                // The list is chosen by comparing the enum type of its first item with the type
                // UnitTable gives for the variable; empty lists are skipped.
                if ((locUnitItem.Count <= 0) || !(locUnitItem[0].Unit.GetType() == UnitTable.UnitType(varType)))
                {
                    continue;
                }

                cbUnit.Items.AddRange(locUnitItem.ToArray());
                cbUnit.DisplayMember = "Name";

                if (cbUnit.Items.Count > 0)
                {
                    // The default index is valid for the combo because the combo holds exactly
                    // this list in the same order.
                    cbUnit.SelectedIndex = this.DefaultUnitIndexByMeasuredVariable(varType, locUnitItem);
                }

                return;
            }

            // Reached when no unit list has the enum type that UnitTable returns for this
            // variable.
            throw new ArgumentException("varType: " + varType.ToString());
        }

        private void UpdateCtrls(DisplayTypeEx display)
        {
            // All ten rows are set, hidden ones too; lines without a stored variable get the None
            // defaults.
            for (int line = 0; line < MAX_LINES; line++)
            {
                DisplayVariable variable = display.GetVariable(line);
                if (variable != null)
                {
                    this.SetCtrls(this.GetCBMeasuredVar(line), this.GetNumUDDigits(line), this.GetCBUnit(line), this.GetNumUDDecPlaces(line), variable);
                }
                else
                {
                    this.SetCtrlsDefaults(this.GetCBMeasuredVar(line), this.GetNumUDDigits(line), this.GetNumUDDecPlaces(line), this.GetCBUnit(line));
                }
            }
        }

        private void SetCtrls(ComboBox cbMeasuredVar, TextBox numDigits, ComboBox cbUnit, NumericUpDown numDecPlaces, DisplayVariable dispVar)
        {
            // Selecting the variable may already refill the unit combo through
            // SelectedIndexChanged; the explicit UpdateCBUnit also covers the case where the
            // selection did not change and no event fires, and the stored unit then replaces the
            // default.
            cbMeasuredVar.SelectedItem = this.GetLocalizedMeasuredVariableType(dispVar.VarType);
            numDigits.Text = dispVar.Digits.ToString();
            this.UpdateCBUnit(cbUnit, dispVar.VarType);
            cbUnit.SelectedItem = this.GetLocalizedUnit(dispVar.Unit);
            // The maximum is set before the value, so a stored DecimalDigits above the old maximum
            // is taken.
            numDecPlaces.Maximum = dispVar.Digits - 1;
            numDecPlaces.Value = dispVar.DecimalDigits;
        }

        private void SetCtrlsDefaults(ComboBox cbMeasuredVar, TextBox numDigits, NumericUpDown numDecPlaces, ComboBox cbUnit)
        {
            // Selecting None may raise SelectedIndexChanged, which also refills the unit list; the
            // next call refills it again in any case.
            cbMeasuredVar.SelectedItem = this.GetLocalizedMeasuredVariableType(MeasuredVariableType.None);
            this.UpdateCBUnit(cbUnit, MeasuredVariableType.None);
            cbUnit.SelectedItem = this.GetLocalizedUnit(UnitNone.None);
            // -1 is the designer minimum of every decimal-place control and is what a None line
            // holds.
            numDecPlaces.Value = -1;
            // An empty digits box counts as 0 digits, so the parse below gets a number; any other
            // non-numeric text makes int.Parse throw.
            if (numDigits.Text == "")
            {
                numDigits.Text = "0";
            }

            // Here the maximum equals the digit count, for example "6" gives 6, unlike
            // InitControls and SetCtrls, which use digits - 1.
            numDecPlaces.Maximum = int.Parse(numDigits.Text);
        }

        /// <summary>
        /// Maps a row index 0 to 9 to that row's variable combo; any other index throws. The next
        /// three helpers do the same for unit, digits and decimal places.
        /// </summary>
        private ComboBox GetCBMeasuredVar(int line)
        {
            ComboBox comboBox;
            switch (line)
            {
                case 0:
                    comboBox = this.cBMeasuredVarLine1;
                    break;
                case 1:
                    comboBox = this.cBMeasuredVarLine2;
                    break;
                case 2:
                    comboBox = this.cBMeasuredVarLine3;
                    break;
                case 3:
                    comboBox = this.cBMeasuredVarLine4;
                    break;
                case 4:
                    comboBox = this.cBMeasuredVarLine5;
                    break;
                case 5:
                    comboBox = this.cBMeasuredVarLine6;
                    break;
                case 6:
                    comboBox = this.cBMeasuredVarLine7;
                    break;
                case 7:
                    comboBox = this.cBMeasuredVarLine8;
                    break;
                case 8:
                    comboBox = this.cBMeasuredVarLine9;
                    break;
                case 9:
                    comboBox = this.cBMeasuredVarLine10;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("line");
            }

            return comboBox;
        }

        private ComboBox GetCBUnit(int line)
        {
            ComboBox comboBox;
            switch (line)
            {
                case 0:
                    comboBox = this.cbUnitLine1;
                    break;
                case 1:
                    comboBox = this.cbUnitLine2;
                    break;
                case 2:
                    comboBox = this.cbUnitLine3;
                    break;
                case 3:
                    comboBox = this.cbUnitLine4;
                    break;
                case 4:
                    comboBox = this.cbUnitLine5;
                    break;
                case 5:
                    comboBox = this.cbUnitLine6;
                    break;
                case 6:
                    comboBox = this.cbUnitLine7;
                    break;
                case 7:
                    comboBox = this.cbUnitLine8;
                    break;
                case 8:
                    comboBox = this.cbUnitLine9;
                    break;
                case 9:
                    comboBox = this.cbUnitLine10;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("line");
            }

            return comboBox;
        }

        /// <summary>
        /// Returns the read-only text box holding the row's digit count; callers parse its Text.
        /// </summary>
        private TextBox GetNumUDDigits(int line)
        {
            TextBox comboBox;
            switch (line)
            {
                case 0:
                    comboBox = this.numDigitsLine1;
                    break;
                case 1:
                    comboBox = this.numDigitsLine2;
                    break;
                case 2:
                    comboBox = this.numDigitsLine3;
                    break;
                case 3:
                    comboBox = this.numDigitsLine4;
                    break;
                case 4:
                    comboBox = this.numDigitsLine5;
                    break;
                case 5:
                    comboBox = this.numDigitsLine6;
                    break;
                case 6:
                    comboBox = this.numDigitsLine7;
                    break;
                case 7:
                    comboBox = this.numDigitsLine8;
                    break;
                case 8:
                    comboBox = this.numDigitsLine9;
                    break;
                case 9:
                    comboBox = this.numDigitsLine10;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("line");
            }

            return comboBox;
        }

        private NumericUpDown GetNumUDDecPlaces(int line)
        {
            NumericUpDown comboBox;
            switch (line)
            {
                case 0:
                    comboBox = this.numDecPlacesLine1;
                    break;
                case 1:
                    comboBox = this.numDecPlacesLine2;
                    break;
                case 2:
                    comboBox = this.numDecPlacesLine3;
                    break;
                case 3:
                    comboBox = this.numDecPlacesLine4;
                    break;
                case 4:
                    comboBox = this.numDecPlacesLine5;
                    break;
                case 5:
                    comboBox = this.numDecPlacesLine6;
                    break;
                case 6:
                    comboBox = this.numDecPlacesLine7;
                    break;
                case 7:
                    comboBox = this.numDecPlacesLine8;
                    break;
                case 8:
                    comboBox = this.numDecPlacesLine9;
                    break;
                case 9:
                    comboBox = this.numDecPlacesLine10;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("line");
            }

            return comboBox;
        }

        /// <summary>
        /// Inverse of GetCBMeasuredVar, found by reference comparison; any other control throws.
        /// </summary>
        private int GetMeasuredVariableDispLine(ComboBox cb)
        {
            if (cb == this.cBMeasuredVarLine1)
            {
                return 0;
            }
            else if (cb == this.cBMeasuredVarLine2)
            {
                return 1;
            }
            else if (cb == this.cBMeasuredVarLine3)
            {
                return 2;
            }
            else if (cb == this.cBMeasuredVarLine4)
            {
                return 3;
            }
            else if (cb == this.cBMeasuredVarLine5)
            {
                return 4;
            }
            else if (cb == this.cBMeasuredVarLine6)
            {
                return 5;
            }
            else if (cb == this.cBMeasuredVarLine7)
            {
                return 6;
            }
            else if (cb == this.cBMeasuredVarLine8)
            {
                return 7;
            }
            else if (cb == this.cBMeasuredVarLine9)
            {
                return 8;
            }
            else if (cb == this.cBMeasuredVarLine10)
            {
                return 9;
            }

            throw new ArgumentOutOfRangeException("comboBox");
        }

        private DisplayTypeEx UpdateDisplay()
        {
            // Only the first m_dispLines rows are written, each at its own row index, so hidden
            // rows never reach the wizard data.
            var dispType = new DisplayTypeEx(this.m_dispLines, XCDispType.DALNOVAN_User);
            for (int i = 0; i < this.m_dispLines; i++)
            {
                // Each visible row needs a selected variable and unit, because the getters read
                // the wrapped enum from SelectedItem.
                MeasuredVariableType type = GetMeasuredVariableType(GetCBMeasuredVar(i));
                // The digits text was set from the display size or from a stored display, so it
                // normally parses; for example "6" and a decimal value of 2 are passed as 6 and 2.
                int digits = int.Parse(GetNumUDDigits(i).Text);
                int decimalDigits = (int)GetNumUDDecPlaces(i).Value;
                dispType.AddMeasuredVariable(type, GetUnit(GetCBUnit(i)), digits, decimalDigits, i);
            }
            return dispType;
        }

        private MeasuredVariableType GetMeasuredVariableType(ComboBox cbVariable)
        {
            // SelectedItem must be a LocalizedMeasuredVariableType.
            return (cbVariable.SelectedItem as LocalizedMeasuredVariableType).Variable;
        }

        private Enum GetUnit(ComboBox cbUnit)
        {
            // Returns the boxed unit enum, whose type tells which unit list it belongs to.
            return (cbUnit.SelectedItem as LocalizedUnit).Unit;
        }

        private LocalizedMeasuredVariableType GetLocalizedMeasuredVariableType(MeasuredVariableType variable)
        {
            // Returns null when the variable is not in the current list, for example one the
            // protocol does not define; assigning that to SelectedItem leaves the combo without a
            // selection.
            return this.m_localizedMeasuredVarType.Find(locVar => locVar.Variable == variable);
        }

        private LocalizedUnit GetLocalizedUnit(Enum unit)
        {
            foreach (var locUnitItem in this.m_localizedUnit)
            {
                // The same type match as in UpdateCBUnit, here based on the unit's own enum type.
                if ((locUnitItem.Count <= 0) || !(locUnitItem[0].Unit.GetType() == unit.GetType()))
                {
                    continue;
                }

                // Equals compares the boxed enums by type and value; null results when the value
                // is missing from the list.
                return locUnitItem.Find(locUnit => locUnit.Unit.Equals(unit));
            }

            // Reached when the unit's enum type matches none of the seven lists.
            throw new ArgumentException("unit: " + unit.ToString());
        }

        /// <summary>
        /// Returns the index of the preferred unit, e.g. kW for power, MWh for total and yearly
        /// energy, kWh for daily and monthly energy, t for CO2. Falls back to index 0 when the
        /// variable has no preference or the unit is not in the list.
        /// </summary>
        private int DefaultUnitIndexByMeasuredVariable(MeasuredVariableType varType, List<LocalizedUnit> locUnit)
        {
            int index = 0;
            
            switch (varType)
            {
                case MeasuredVariableType.Power:
                    LocalizedUnit unit = locUnit.Find(item => (UnitPower)item.Unit == UnitPower.kW);
                    if (unit != null)
                    {
                        // IndexOf gives the position within this list, which is also the combo
                        // index because UpdateCBUnit adds the list whole.
                        index = locUnit.IndexOf(unit);
                    }
                    break;

                case MeasuredVariableType.EnergyTotal:
                    unit = locUnit.Find(item => (UnitEnergy)item.Unit == UnitEnergy.MWh);
                    if (unit != null)
                    {
                        index = locUnit.IndexOf(unit);
                    }
                    break;

                case MeasuredVariableType.EnergyDay:
                case MeasuredVariableType.EnergyMonth:
                    unit = locUnit.Find(item => (UnitEnergy)item.Unit == UnitEnergy.kWh);
                    if (unit != null)
                    {
                        index = locUnit.IndexOf(unit);
                    }
                    break;

                case MeasuredVariableType.EnergyYear:
                    unit = locUnit.Find(item => (UnitEnergy)item.Unit == UnitEnergy.MWh);
                    if (unit != null)
                    {
                        index = locUnit.IndexOf(unit);
                    }
                    break;

                case MeasuredVariableType.CO2:
                    unit = locUnit.Find(item => (UnitMass)item.Unit == UnitMass.t);
                    if (unit != null)
                    {
                        index = locUnit.IndexOf(unit);
                    }
                    break;

                default:
                    break;
            }

            return index;
        }

        private bool CheckDisplayLayout()
        {
            // All ten combos are read, hidden rows included, so every combo needs a selection;
            // hidden rows normally hold None.
            var varLine = new MeasuredVariableType[MAX_LINES];

            for (int i = 0; i < varLine.Length; i++)
            {
                varLine[i] = this.GetMeasuredVariableType(this.GetCBMeasuredVar(i));
            }

            // Stops at the first row that fails and shows only that row's message, duplicates
            // being checked before excluded energy lines.
            for (int i = 0; i < varLine.Length; i++)
            {
                if (this.FindIdenticalVariable(varLine, i))
                {
                    MessageBox.Show(_rmMessage.GetString("strErrUserDisplay"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                if (this.FindExcludedVariable(varLine, i))
                {
                    MessageBox.Show(_rmMessage.GetString("strErrUserDisplay_EDay"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            return true;
        }

        private bool FindIdenticalVariable(MeasuredVariableType[] varLine, int start)
        {
            // Only later rows are compared, so each pair is tested once over the outer loop;
            // repeated None is allowed. For [Power, None, Power], start 0 matches index 2 and
            // returns true.
            for (int i = start + 1; i < varLine.Length; i++)
            {
                if ((varLine[start] == varLine[i]) && (varLine[i] != MeasuredVariableType.None))
                {
                    return true;
                }
            }

            return false;
        }

        private bool FindExcludedVariable(MeasuredVariableType[] varLine, int start)
        {
            // The restriction applies only to the XCOM_232i protocol; for every other protocol any
            // mix of energy lines is accepted.
            if (this.m_wizardData.Inverter.SelectedSolarProtocol != SolarProtocolType.XCOM_232i)
            {
                return false;
            }

            // Any two of these three on different rows conflict: for [EnergyDay, None,
            // EnergyYear], start 0 is in the set and index 2 is too, so the result is true.
            var mvt = new List<MeasuredVariableType>(new[] { MeasuredVariableType.EnergyDay, MeasuredVariableType.EnergyMonth, MeasuredVariableType.EnergyYear });
            if (mvt.FindIndex(item => item == varLine[start]) < 0)
            {
                return false;
            }

            for (int i = start + 1; i < varLine.Length; i++)
            {
                if (mvt.FindIndex(item => item == varLine[i]) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        private bool CheckDisplaySize()
        {
            // Evaluated with short-circuit in the order power, total energy, day energy, so a
            // later check does not run once one fails.
            return DisplaySizeChecker.PowerDigits(this.m_wizardData, true)
                && DisplaySizeChecker.EnergyTotDigits(this.m_wizardData, true)
                && DisplaySizeChecker.EnergyDayDigits(this.m_wizardData, true);
        }

        private void SetNextPage()
        {
            bool includeEquivalentPage = false;
            // All ten combos are scanned, hidden rows included; combos without a selection are
            // skipped, which matters while InitControls is still refilling them.
            for (int i = 0; i < MAX_LINES; i++)
            {
                ComboBox cb = this.GetCBMeasuredVar(i);
                if (cb.SelectedItem != null)
                {
                    MeasuredVariableType type = this.GetMeasuredVariableType(cb);
                    if ((type == MeasuredVariableType.EtotEquivalent_1) || (type == MeasuredVariableType.EtotEquivalent_2))
                    {
                        includeEquivalentPage = true;
                        break;
                    }
                }
            }

            // Only the first page of the chain is checked and changed; an empty chain is left as
            // it is in both branches.
            var types = this.GetPageChain();
            if (includeEquivalentPage)
            {
                // For chain [A, B] with an equivalent variable selected, the result is
                // [WizPageEtotEquivalentSettings, A, B]; if it is already first, nothing changes,
                // so repeated calls do not insert it twice.
                if ((types.Length > 0) && (types[0] != typeof(WizPageEtotEquivalentSettings)))
                {
                    var list = new List<Type>();
                    list.Add(typeof(WizPageEtotEquivalentSettings));
                    list.AddRange(types);
                    // The chain is first set to null and then to the new array, in both branches.
                    this.SetPageChain(null, 0, this.PrevPage);
                    this.SetPageChain(list.ToArray(), 0, this.PrevPage);
                }
            }
            else
            {
                // Once no line uses an equivalent variable, the page is removed again:
                // [WizPageEtotEquivalentSettings, A, B] becomes [A, B].
                if ((types.Length > 0) && (types[0] == typeof(WizPageEtotEquivalentSettings)))
                {
                    var list = new List<Type>();
                    list.AddRange(types);
                    list.RemoveAt(0);
                    this.SetPageChain(null, 0, this.PrevPage);
                    this.SetPageChain(list.ToArray(), 0, this.PrevPage);
                }
            }
        }
    }
}
