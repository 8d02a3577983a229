/*
 * A WinForms dialog that lets the user lay out up to six lines of a user-defined display, each
 * with a measured variable, unit, digit count and decimal places. Callers must set Display and
 * WizardData before showing it: when it becomes visible, the variable combos are filled from the
 * inverter's protocol and the controls are loaded from Display. Picking a variable repopulates
 * that row's unit combo with the unit group whose enum type matches the variable. OK builds a new
 * display from the controls, stores it in the wizard data, and closes only if the
 * duplicate/exclusion and size checks pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DALNOVAN.Measurement;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Dialog to setup dalnovan user display.
    /// </summary>
    public class XC4UserDispDlg : Form
    {
        /// <summary>
        /// Digit count used for rows with no configured variable and passed to the DisplayTypeEx
        /// constructor when OK builds the new display.
        /// </summary>
        private const int DEF_DIGITS = 6;

        /// <summary>
        /// Used to get localized messages
        /// </summary>
        private System.Resources.ResourceManager _rmMessage;

        /// <summary>
        /// Holds the layout shown on entry and, after OK, the layout built from the controls; it is
        /// read without a null check when the dialog becomes visible, so it must be set before
        /// Show.
        /// </summary>
        private DisplayTypeEx _display;
        /// <summary>
        /// Display to be configured.
        /// </summary>
        public DisplayTypeEx Display
        {
            // Returns the layout built by the last OK click, or the one assigned by the caller if
            // OK has not run.
            get { return _display; }
            set
            {
                // Rejecting null here keeps later UpdateCtrls and buttonOK_Click calls from
                // dereferencing an unset display through this setter.
                if (value == null)
                {
                    throw new ArgumentNullException("Display");
                }
                _display = value;
            }
        }

        /// <summary>
        /// Source of the inverter, its protocol, interface and Ethernet inverter list, and the
        /// target that OK writes the new DisplayType into.
        /// </summary>
        private WizardData _wizardData;
        /// <summary>
        /// Wizard data.
        /// </summary>
        public WizardData WizardData
        {
            get { return _wizardData; }
            set
            {
                // Null is refused here; InitLocalizedMeasuredVarType repeats the check because the
                // field can still be unset if the property was never assigned.
                if (value == null)
                {
                    throw new ArgumentNullException("WizardData");
                }
                _wizardData = value;
            }
        }

        #region Localization

        /// <summary>
        /// localized measured variable types
        /// </summary>
        private List<LocalizedMeasuredVariableType> _localizedMeasuredVarType =
            new List<LocalizedMeasuredVariableType>();

        /// <summary>
        /// localized UnitTable
        /// </summary>
        private List<List<LocalizedUnit>> _localizedUnit = new List<List<LocalizedUnit>>();

        #endregion

        private IContainer components;
        /// <summary>
        /// Six rows of four controls, one row per display line: variable combo, unit combo, digits
        /// spinner and decimal-places spinner. Row n maps to display variable index n-1 in
        /// UpdateCtrls and UpdateDisplay.
        /// </summary>
        private ComboBox cBMeasuredVarLine1;
        private ComboBox cBMeasuredVarLine2;
        private ComboBox cBMeasuredVarLine3;
        private ComboBox cbUnitLine1;
        private ComboBox cbUnitLine2;
        private ComboBox cbUnitLine3;
        private NumericUpDown numDigitsLine1;
        private NumericUpDown numDigitsLine2;
        private NumericUpDown numDigitsLine3;
        private Button buttonOK;
        private Button buttonCancel;
        private Label labelMeasuredVariable;
        private Label labelDigits;
        private Label labelUnit;
        private NumericUpDown numDigitsLine4;
        private ComboBox cbUnitLine4;
        private ComboBox cBMeasuredVarLine4;
        private NumericUpDown numDecPlacesLine1;
        private Label labelDecimalPlaces;
        private NumericUpDown numDecPlacesLine2;
        private NumericUpDown numDecPlacesLine3;
        private NumericUpDown numDecPlacesLine4;
        private ToolTip toolTip;
        private NumericUpDown numDecPlacesLine5;
        private NumericUpDown numDigitsLine5;
        private ComboBox cbUnitLine5;
        private ComboBox cBMeasuredVarLine5;
        private NumericUpDown numDecPlacesLine6;
        private NumericUpDown numDigitsLine6;
        private ComboBox cbUnitLine6;
        private ComboBox cBMeasuredVarLine6;

        /// <summary>
        /// constructor
        /// </summary>
        public XC4UserDispDlg()
        {
            // Designer controls must exist before the tooltip calls, and _rmMessage must exist
            // before the tooltip and unit lists read resource strings; the variable list waits for
            // VisibleChanged because it needs WizardData, which is assigned after construction.
            InitializeComponent();
            _rmMessage = new System.Resources.ResourceManager("SolarDisplayConfigurator.MessageResource",
                typeof(XC4UserDispDlg).Assembly);

            InitializeToolTip();

            // Unit groups depend only on the unit enums, so they are built once here, unlike the
            // variable list, which depends on the inverter.
            InitLocalizedUnit();

        }

        /// <summary>
        /// Set tooltip Message
        /// </summary>
        private void InitializeToolTip()
        {
            // The same localized decimal-places tooltip text is applied to the decimal-places
            // spinners of rows 1 to 4.
            toolTip.SetToolTip(this.numDecPlacesLine1, _rmMessage.GetString("strToolTipUserDispDecPlace"));
            toolTip.SetToolTip(this.numDecPlacesLine2, _rmMessage.GetString("strToolTipUserDispDecPlace"));
            toolTip.SetToolTip(this.numDecPlacesLine3, _rmMessage.GetString("strToolTipUserDispDecPlace"));
            toolTip.SetToolTip(this.numDecPlacesLine4, _rmMessage.GetString("strToolTipUserDispDecPlace"));
        }

        /// <summary>
        /// Fires when visible property has changed
        /// </summary>
        private void XC4UserDispDlg_VisibleChanged(object sender, EventArgs e)
        {
            // Only the transition to visible does work; hiding the dialog fires this handler too
            // and is ignored.
            if (Visible == true)
            {
                // The localized list must be rebuilt before it is added to the combos and before
                // UpdateCtrls, because SetCtrls selects entries by looking them up in this list by
                // reference.
                InitLocalizedMeasuredVarType();
                this.cBMeasuredVarLine1.Items.AddRange(_localizedMeasuredVarType.ToArray());
                this.cBMeasuredVarLine2.Items.AddRange(_localizedMeasuredVarType.ToArray());
                this.cBMeasuredVarLine3.Items.AddRange(_localizedMeasuredVarType.ToArray());
                this.cBMeasuredVarLine4.Items.AddRange(_localizedMeasuredVarType.ToArray());
                this.cBMeasuredVarLine5.Items.AddRange(_localizedMeasuredVarType.ToArray());
                this.cBMeasuredVarLine6.Items.AddRange(_localizedMeasuredVarType.ToArray());

                // Combos show each item's Name property while SelectedItem stays the
                // LocalizedMeasuredVariableType object that GetMeasuredVariableType casts back.
                this.cBMeasuredVarLine1.DisplayMember = "Name";
                this.cBMeasuredVarLine2.DisplayMember = "Name";
                this.cBMeasuredVarLine3.DisplayMember = "Name";
                this.cBMeasuredVarLine4.DisplayMember = "Name";
                this.cBMeasuredVarLine5.DisplayMember = "Name";
                this.cBMeasuredVarLine6.DisplayMember = "Name";

                // Selecting entries here raises each combo's SelectedIndexChanged, which
                // repopulates the matching unit combo before SetCtrls fills it again and picks the
                // stored unit.
                UpdateCtrls(_display);
            }
        }

        /// <summary>
        /// fill list with localized variable type names for combo box, keep per localized variable colum information
        /// </summary>
        private void InitLocalizedMeasuredVarType()
        {
            // Both checks throw ArgumentNullException before any list change, so a missing
            // inverter leaves the previous list intact.
            if (_wizardData == null)
            {
                throw new ArgumentNullException("WizardData");
            }
            if (_wizardData.Inverter == null)
            {
                throw new ArgumentNullException("WizardData.Inverter");
            }

            // The protocol decides which variables exist; ExtVarSupported decides whether
            // variables the protocol flags as external are offered.
            SolarDisplayConfigurator.Protocol.ISolarProt prot = SolarDisplayConfigurator.Protocol.SolarProtocolHandler.Protocol(_wizardData.Inverter.SelectedSolarProtocol);
            bool isExtVarSupported = ExtVarSupported();

            // Rebuilt from scratch each time so a changed protocol or sensor setting produces a
            // fresh list; order follows Enum.GetValues, which sorts by underlying value.
            _localizedMeasuredVarType.Clear();
            foreach (MeasuredVariableType varType in Enum.GetValues(typeof(MeasuredVariableType)))
            {
                // is varable supported by protocol and not excluded by external flag?
                if (prot.GetVariable(varType) != null || varType == MeasuredVariableType.None)
                {
                    // A supported variable is kept if it is not external, or if it is external and
                    // an external sensor is available. None is always kept so an empty line can be
                    // selected.
                    if (prot.IsExtVariable(varType) == false || isExtVarSupported == true)
                    {
                        LocalizedMeasuredVariableType locVarType =
                            new LocalizedMeasuredVariableType(varType, _rmMessage);

                        _localizedMeasuredVarType.Add(locVarType);
                    }
                }
            }
        }

        /// <summary>
        /// fill list with localized version of unit names per unit type (= combo box)
        /// </summary>
        private void InitLocalizedUnit()
        {
            // Seven groups are built, one per unit enum type. UpdateCBUnit and GetLocalizedUnit
            // identify a group by the type of its first element, so an empty group can never be
            // matched.
            _localizedUnit.Clear();

            // fill combo box "energy" no "total" since mpp-dalnovan builds "total" from "year" and "day"
            List<LocalizedUnit> lstEnergy = new List<LocalizedUnit>();
            foreach (UnitEnergy item in Enum.GetValues(typeof(UnitEnergy)))
            {
                LocalizedUnit unit = new LocalizedUnit(item, _rmMessage);

                lstEnergy.Add(unit);
            }
            // Each group becomes one inner list, and its position among the others only sets the
            // search order.
            _localizedUnit.Add(lstEnergy);

            // fill combo box "power"
            List<LocalizedUnit> lstPower = new List<LocalizedUnit>();
            foreach (UnitPower item in Enum.GetValues(typeof(UnitPower)))
            {
                LocalizedUnit unit = new LocalizedUnit(item, _rmMessage);

                lstPower.Add(unit);
            }
            // Power group; groups are told apart only by enum type, not by their index in
            // _localizedUnit.
            _localizedUnit.Add(lstPower);

            // fill combo box "mass"
            List<LocalizedUnit> lstMass = new List<LocalizedUnit>();
            foreach (UnitMass item in Enum.GetValues(typeof(UnitMass)))
            {
                LocalizedUnit unit = new LocalizedUnit(item, _rmMessage);

                lstMass.Add(unit);
            }
            // Mass group, found when UnitTable.UnitType returns the UnitMass type.
            _localizedUnit.Add(lstMass);

            // fill combo box "no dimension"
            List<LocalizedUnit> lstNoDimension = new List<LocalizedUnit>();
            foreach (UnitNone item in Enum.GetValues(typeof(UnitNone)))
            {
                LocalizedUnit unit = new LocalizedUnit(item, _rmMessage);

                lstNoDimension.Add(unit);
            }
            // The UnitNone group also serves rows set to MeasuredVariableType.None, as
            // SetCtrlsDefaults requests it and selects UnitNone.None.
            _localizedUnit.Add(lstNoDimension);

            // fill combo box "power density"
            List<LocalizedUnit> lstPowerDensity = new List<LocalizedUnit>();
            foreach (UnitPowerDensity item in Enum.GetValues(typeof(UnitPowerDensity)))
            {
                LocalizedUnit unit = new LocalizedUnit(item, _rmMessage);

                lstPowerDensity.Add(unit);
            }
            // Power-density group, one entry per UnitPowerDensity value.
            _localizedUnit.Add(lstPowerDensity);

            // fill combo box "temperature"
            List<LocalizedUnit> lstTemperature = new List<LocalizedUnit>();
            foreach (UnitTmp item in Enum.GetValues(typeof(UnitTmp)))
            {
                LocalizedUnit unit = new LocalizedUnit(item, _rmMessage);

                lstTemperature.Add(unit);
            }
            // Temperature group, one entry per UnitTmp value.
            _localizedUnit.Add(lstTemperature);

            // fill combo box "velocity"
            List<LocalizedUnit> lstVelocity = new List<LocalizedUnit>();
            foreach (UnitVelocity item in Enum.GetValues(typeof(UnitVelocity)))
            {
                LocalizedUnit unit = new LocalizedUnit(item, _rmMessage);

                lstVelocity.Add(unit);
            }
            // Velocity group; a variable whose unit type is not among these seven makes
            // UpdateCBUnit throw.
            _localizedUnit.Add(lstVelocity);
        }

        /// <summary>
        /// combo box was changed
        /// </summary>
        private void cBMeasuredVarLine1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each row's variable combo repopulates only its own unit combo, which also resets
            // that row's unit selection to the first entry of the new group.
            MeasuredVariableType varType = GetMeasuredVariableType(cBMeasuredVarLine1);
            UpdateCBUnit(cbUnitLine1, varType);
        }

        /// <summary>
        /// combo box was changed
        /// </summary>
        private void cBMeasuredVarLine2_SelectedIndexChanged(object sender, EventArgs e)
        {
            MeasuredVariableType varType = GetMeasuredVariableType(cBMeasuredVarLine2);
            UpdateCBUnit(cbUnitLine2, varType);
        }

        /// <summary>
        /// combo box was changed
        /// </summary>
        private void cBMeasuredVarLine3_SelectedIndexChanged(object sender, EventArgs e)
        {
            MeasuredVariableType varType = GetMeasuredVariableType(cBMeasuredVarLine3);
            UpdateCBUnit(cbUnitLine3, varType);
        }

        /// <summary>
        /// combo box was changed
        /// </summary>
        private void cBMeasuredVarLine4_SelectedIndexChanged(object sender, EventArgs e)
        {
            MeasuredVariableType varType = GetMeasuredVariableType(cBMeasuredVarLine4);
            UpdateCBUnit(cbUnitLine4, varType);
        }

        /// <summary>
        /// combo box was changed
        /// </summary>
        private void cBMeasuredVarLine5_SelectedIndexChanged(object sender, EventArgs e)
        {
            MeasuredVariableType varType = this.GetMeasuredVariableType(cBMeasuredVarLine5);
            UpdateCBUnit(cbUnitLine5, varType);
        }

        /// <summary>
        /// combo box was changed
        /// </summary>
        private void cBMeasuredVarLine6_SelectedIndexChanged(object sender, EventArgs e)
        {
            MeasuredVariableType varType = this.GetMeasuredVariableType(cBMeasuredVarLine6);
            UpdateCBUnit(cbUnitLine6, varType);
        }

        /// <summary>
        /// Update unit dependent on measure variable type
        /// </summary>
        private void UpdateCBUnit(ComboBox cbUnit, MeasuredVariableType varType)
        {
            // Clearing first makes the combo hold exactly one unit group. Example: a variable
            // whose UnitTable.UnitType is UnitPower fills the combo with every UnitPower entry and
            // selects the first.
            cbUnit.Items.Clear();
            foreach (List<LocalizedUnit> lstLocUnit in _localizedUnit)
            {
                if (lstLocUnit.Count > 0)
                {
                    // Matches by runtime enum type, taken from the group's first element, against
                    // the type UnitTable assigns to the variable.
                    if (lstLocUnit[0].Unit.GetType() == UnitTable.UnitType(varType))
                    {
                        cbUnit.Items.AddRange(lstLocUnit.ToArray());
                        cbUnit.DisplayMember = "Name";

                        if (cbUnit.Items.Count > 0)
                        {
                            cbUnit.SelectedIndex = 0;
                        }
                        // The method returns after the first matching group; reaching the throw
                        // means no group has the required enum type.
                        return;
                    }
                }
            }
            throw new ArgumentException("varType: " + varType.ToString());
        }

        /// <summary>
        /// button ok was pressed
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The new layout is stored in _display and in the wizard data before validation, so a
            // failed check still leaves it in both places while the dialog stays open.
            _display = UpdateDisplay();
            _wizardData.DisplayType = _display;
            // Layout errors have already shown a message box, so the dialog simply stays open with
            // the user's choices untouched.
            if (CheckDisplayLayout() == false)
            {
                return;
            }
            if (CheckDisplaySize() == false)
            {
                // After a failed size check, controls are reloaded from the display just built, so
                // they show that stored layout.
                UpdateCtrls(_display);
                return;
            }
            // Setting DialogResult on a modally shown form closes it; leaving it unset on the
            // paths above keeps the dialog open.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// button cancel was pressed
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // No data is written on cancel; _display and the wizard data keep their previous
            // values.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Update controls using display information
        /// </summary>
        private void UpdateCtrls(DisplayTypeEx display)
        {
            // For each of the six lines, a variable stored at that index fills the row via
            // SetCtrls, and a null from GetVariable resets the row via SetCtrlsDefaults.
            DisplayVariable dispVar;

            // line1
            dispVar = display.GetVariable(0);
            if (dispVar != null)
            {
                SetCtrls(cBMeasuredVarLine1, numDigitsLine1, cbUnitLine1, numDecPlacesLine1, dispVar);
            }
            else
            {
                SetCtrlsDefaults(cBMeasuredVarLine1, numDigitsLine1, numDecPlacesLine1, cbUnitLine1);
            }

            //line2
            dispVar = display.GetVariable(1);
            if (dispVar != null)
            {
                SetCtrls(cBMeasuredVarLine2, numDigitsLine2, cbUnitLine2, numDecPlacesLine2, dispVar);
            }
            else
            {
                SetCtrlsDefaults(cBMeasuredVarLine2, numDigitsLine2, numDecPlacesLine2, cbUnitLine2);
            }

            //line3
            dispVar = display.GetVariable(2);
            if (dispVar != null)
            {
                SetCtrls(cBMeasuredVarLine3, numDigitsLine3, cbUnitLine3, numDecPlacesLine3, dispVar);
            }
            else
            {
                SetCtrlsDefaults(cBMeasuredVarLine3, numDigitsLine3, numDecPlacesLine3, cbUnitLine3);
            }

            // line4
            dispVar = display.GetVariable(3);
            if (dispVar != null)
            {
                SetCtrls(cBMeasuredVarLine4, numDigitsLine4, cbUnitLine4, numDecPlacesLine4, dispVar);
            }
            else
            {
                SetCtrlsDefaults(cBMeasuredVarLine4, numDigitsLine4, numDecPlacesLine4, cbUnitLine4);
            }

            // line5
            dispVar = display.GetVariable(4);
            if (dispVar != null)
            {
                SetCtrls(cBMeasuredVarLine5, numDigitsLine5, cbUnitLine5, numDecPlacesLine5, dispVar);
            }
            else
            {
                SetCtrlsDefaults(cBMeasuredVarLine5, numDigitsLine5, numDecPlacesLine5, cbUnitLine5);
            }

            // line6
            dispVar = display.GetVariable(5);
            if (dispVar != null)
            {
                SetCtrls(cBMeasuredVarLine6, numDigitsLine6, cbUnitLine6, numDecPlacesLine6, dispVar);
            }
            else
            {
                SetCtrlsDefaults(cBMeasuredVarLine6, numDigitsLine6, numDecPlacesLine6, cbUnitLine6);
            }
        }

        /// <summary>
        /// set controls with default values
        /// </summary>
        private void SetCtrlsDefaults(ComboBox cbMeasuredVar, NumericUpDown numDigits,
            NumericUpDown numDecPlaces, ComboBox cbUnit)
        {
            // The row becomes None with DEF_DIGITS digits and the UnitNone.None unit, so an unused
            // line still carries a valid variable/unit pair when OK reads it.
            cbMeasuredVar.SelectedItem = GetLocalizedMeasuredVariableType(MeasuredVariableType.None);
            // Setting Value raises ValueChanged, which sets the decimal-places maximum to 5. The
            // assignment below then replaces it with 6, the digit count itself.
            numDigits.Value = DEF_DIGITS;
            UpdateCBUnit(cbUnit, MeasuredVariableType.None);
            cbUnit.SelectedItem = GetLocalizedUnit(UnitNone.None);
            // -1 is the designer's minimum for the decimal-places spinners.
            numDecPlaces.Value = -1;

            // max value depends on number of digits
            numDecPlaces.Maximum = numDigits.Value;
        }

        /// <summary>
        /// set controls with display information
        /// </summary>
        private void SetCtrls(ComboBox cbMeasuredVar, NumericUpDown numDigits,
            ComboBox cbUnit, NumericUpDown numDecPlaces, DisplayVariable dispVar)
        {
            // Selection goes through the localized list so the object matches the combo's item;
            // this raises SelectedIndexChanged, which already refills the unit combo once.
            cbMeasuredVar.SelectedItem = GetLocalizedMeasuredVariableType(dispVar.VarType);
            numDigits.Value = dispVar.Digits;
            // The unit combo is refilled explicitly so the stored unit can be selected even when
            // the variable selection did not change and no event fired.
            UpdateCBUnit(cbUnit, dispVar.VarType);
            cbUnit.SelectedItem = GetLocalizedUnit(dispVar.Unit);
            // Value is set while Maximum may still be 12 from the designer. The next line then
            // caps it at digits-1; for 6 digits the maximum becomes 5, and a higher stored value
            // is pulled down to 5 by NumericUpDown.
            numDecPlaces.Value = dispVar.DecimalDigits;

            // max value depends on number of digits
            numDecPlaces.Maximum = numDigits.Value - 1;
        }

        /// <summary>
        /// Create a new display out of updated controls.
        /// </summary>
        private DisplayTypeEx UpdateDisplay()
        {
            // Every call creates a new DisplayTypeEx, so the original Display object is replaced,
            // not edited.
            DisplayTypeEx display = new DisplayTypeEx(DEF_DIGITS, XCDispType.DALNOVAN_User);

            // line1
            display.AddMeasuredVariable(GetMeasuredVariableType(this.cBMeasuredVarLine1), GetUnit(this.cbUnitLine1),
                (int)this.numDigitsLine1.Value, (int)this.numDecPlacesLine1.Value, 0);

            // line2
            display.AddMeasuredVariable(GetMeasuredVariableType(this.cBMeasuredVarLine2), GetUnit(this.cbUnitLine2),
                (int)this.numDigitsLine2.Value, (int)this.numDecPlacesLine2.Value, 1);

            // line3
            display.AddMeasuredVariable(GetMeasuredVariableType(this.cBMeasuredVarLine3), GetUnit(this.cbUnitLine3),
                (int)this.numDigitsLine3.Value, (int)this.numDecPlacesLine3.Value, 2);

            // line4
            display.AddMeasuredVariable(GetMeasuredVariableType(this.cBMeasuredVarLine4), GetUnit(this.cbUnitLine4),
                (int)this.numDigitsLine4.Value, (int)this.numDecPlacesLine4.Value, 3);

            // line5
            display.AddMeasuredVariable(GetMeasuredVariableType(this.cBMeasuredVarLine5), GetUnit(this.cbUnitLine5),
                (int)this.numDigitsLine5.Value, (int)this.numDecPlacesLine5.Value, 4);

            // line6
            display.AddMeasuredVariable(GetMeasuredVariableType(this.cBMeasuredVarLine6), GetUnit(this.cbUnitLine6),
                (int)this.numDigitsLine6.Value, (int)this.numDecPlacesLine6.Value, 5);

            // All six lines are added, including those set to None. The last argument is the line
            // index 0 to 5, and spinner decimals are truncated to int.
            return display;
        }

        /// <summary>
        /// get selected measure variable type out of combo box
        /// </summary>
        private MeasuredVariableType GetMeasuredVariableType(ComboBox cbVariable)
        {
            // Requires an item to be selected; with no selection the cast gives null and reading
            // Variable throws.
            LocalizedMeasuredVariableType locVar = cbVariable.SelectedItem as LocalizedMeasuredVariableType;

            return locVar.Variable;
        }

        /// <summary>
        /// get selected unit out of combo box
        /// </summary>
        private Enum GetUnit(ComboBox cbUnit)
        {
            // Returns the boxed unit enum of the selected entry; like GetMeasuredVariableType, it
            // needs a selection.
            LocalizedUnit locUnit = cbUnit.SelectedItem as LocalizedUnit;

            return locUnit.Unit;
        }

        /// <summary>
        /// find localized measured variable type
        /// </summary>
        private LocalizedMeasuredVariableType GetLocalizedMeasuredVariableType(
            MeasuredVariableType variable)
        {
            // List.Find returns the matching instance from the same list whose objects were added
            // to the combos, or null when the protocol did not offer that variable.
            return _localizedMeasuredVarType.Find(delegate(LocalizedMeasuredVariableType locVar)
            {
                return locVar.Variable == variable;
            });
        }

        /// <summary>
        /// find localized unit
        /// </summary>
        private LocalizedUnit GetLocalizedUnit(Enum unit)
        {
            // Picks the group by the unit's enum type, then finds the entry by value equality. It
            // returns null if the type matches but the value is absent, and throws if no group has
            // that type.
            foreach (List<LocalizedUnit> lstLocUnit in _localizedUnit)
            {
                if (lstLocUnit.Count > 0)
                {
                    if (lstLocUnit[0].Unit.GetType() == unit.GetType())
                    {
                        return lstLocUnit.Find(delegate(LocalizedUnit locUnit)
                        {
                            return locUnit.Unit.Equals(unit);
                        });
                    }
                }
            }
            throw new ArgumentException("unit: " + unit.ToString());
        }

        /// <summary>
        /// check if display layout selection is possible
        /// </summary>
        private bool CheckDisplayLayout()
        {
            // Six entries, one per row, so index i is line i+1; each line is checked against those
            // after it only.
            MeasuredVariableType[] varLine = new MeasuredVariableType[6];

            varLine[0] = GetMeasuredVariableType(cBMeasuredVarLine1);
            varLine[1] = GetMeasuredVariableType(cBMeasuredVarLine2);
            varLine[2] = GetMeasuredVariableType(cBMeasuredVarLine3);
            varLine[3] = GetMeasuredVariableType(cBMeasuredVarLine4);
            varLine[4] = GetMeasuredVariableType(cBMeasuredVarLine5);
            varLine[5] = GetMeasuredVariableType(cBMeasuredVarLine6);

            for (int i = 0; i < varLine.Length; i++)
            {
                if (FindIdenticalVariable(varLine, i) == true)
                {
                    System.Windows.Forms.MessageBox.Show(_rmMessage.GetString("strErrUserDisplay"), "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);

                    return false;
                }

                // Checked only after the duplicate test for the same start line passed; the check
                // applies only to the Kaco protocol.
                if (FindExcludedVariable(varLine, i) == true)
                {
                    System.Windows.Forms.MessageBox.Show(_rmMessage.GetString("strErrUserDisplay_EDay"), "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// find identical, not MeasuredVariableType::NONE variable 
        /// </summary>
        private bool FindIdenticalVariable(MeasuredVariableType[] varLine, int start)
        {
            // Only later lines are compared, which is enough because CheckDisplayLayout calls this
            // for every start index. Several lines set to None never count as duplicates.
            for (int i = start + 1; i < varLine.Length; i++)
            {
                if (varLine[start] == varLine[i] && varLine[i] != MeasuredVariableType.None)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// find excluded measure variable type
        /// </summary>
        /// <remarks>
        /// KACO xp inverter bug: time scale for 'energie day' ,'energie month', 'energie total' are not consistent
        /// </remarks>
        private bool FindExcludedVariable(MeasuredVariableType[] varLine, int start)
        {
            // bug needs only to be considered for KACO xp protocol
            if (_wizardData.Inverter.SelectedSolarProtocol != SolarProtocolType.Kaco)
            {
                // For every other protocol any mix of energy day, month and year lines is allowed.
                return false;
            }

            // find excluded variable type in varLine[start] 
            List<MeasuredVariableType> lstExcludedVarType = new List<MeasuredVariableType> {
                MeasuredVariableType.EnergyDay, MeasuredVariableType.EnergyMonth, MeasuredVariableType.EnergyYear };
            int index = lstExcludedVarType.FindIndex(
                delegate(MeasuredVariableType item)
                {
                    return item == varLine[start];
                });
            if (index < 0)
            {
                return false;
            }
            // find further excluded variable types
            for (int i = start + 1; i < varLine.Length; i++)
            {
                index = lstExcludedVarType.FindIndex(
                delegate(MeasuredVariableType item)
                {
                    return item == varLine[i];
                });
                if (index >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// check if display size is possible
        /// </summary>
        private bool CheckDisplaySize()
        {
            // The && chain skips the remaining checks as soon as one returns false, so at most one
            // failing check runs. All three receive the wizard data that already holds the new
            // display.
            bool ok = true;

            ok = ok && DisplaySizeChecker.PowerDigits(this._wizardData, true);
            ok = ok && DisplaySizeChecker.EnergyTotDigits(this._wizardData, true);
            ok = ok && DisplaySizeChecker.EnergyDayDigits(this._wizardData, true);

            return ok;
        }

        /// <summary>
        /// cbNumDigits value was changed
        /// </summary>
        private void numDigitsLine1_ValueChanged(object sender, EventArgs e)
        {
            // max value depends on number of digits
            numDecPlacesLine1.Maximum = numDigitsLine1.Value - 1;
        }

        /// <summary>
        /// cbNumDigits value was changed
        /// </summary>
        private void numDigitsLine2_ValueChanged(object sender, EventArgs e)
        {
            // max value depends on number of digits
            numDecPlacesLine2.Maximum = numDigitsLine2.Value - 1;
        }

        /// <summary>
        /// cbNumDigits value was changed
        /// </summary>
        private void numDigitsLine3_ValueChanged(object sender, EventArgs e)
        {
            // max value depends on number of digits
            numDecPlacesLine3.Maximum = numDigitsLine3.Value - 1;
        }

        /// <summary>
        /// cbNumDigits value was changed
        /// </summary>
        private void numDigitsLine4_ValueChanged(object sender, EventArgs e)
        {
            // max value depends on number of digits
            numDecPlacesLine4.Maximum = numDigitsLine4.Value - 1;
        }

        /// <summary>
        /// cbNumDigits value was changed
        /// </summary>
        private void numDigitsLine5_ValueChanged(object sender, EventArgs e)
        {
            // max value depends on number of digits
            numDecPlacesLine5.Maximum = numDigitsLine5.Value - 1;
        }

        /// <summary>
        /// cbNumDigits value was changed
        /// </summary>
        private void numDigitsLine6_ValueChanged(object sender, EventArgs e)
        {
            // max value depends on number of digits
            numDecPlacesLine6.Maximum = numDigitsLine6.Value - 1;
        }

        /// <summary>
        /// check if extended variables are supported
        /// </summary>
        private bool ExtVarSupported()
        {
            // The interface type decides where the sensor flag comes from. Serial interfaces use
            // the single inverter, Ethernet uses the inverter list, and S0 or None never allow
            // external variables.
            InverterInterfaceType interfaceType = _wizardData.Inverter.SelectedInterface;

            if (interfaceType == InverterInterfaceType.RS232
                || interfaceType == InverterInterfaceType.RS485)
            {
                var invParamSerial = _wizardData.Inverter as SolarDisplayConfigurator.Inverter.ISerialInverter;
                // Serial inverters need both protocol-level support from ExtSensorSupported and
                // the ExtSensor flag on the inverter's serial settings.
                return
                    _wizardData.Inverter.ExtSensorSupported()
                    && invParamSerial.ExtSensor;
            }
            else if (interfaceType == InverterInterfaceType.Ethernet)
            {
                // at least one Inverter needs ExtSensor
                foreach (EthInverterParam invParam in _wizardData.EthInverterList)
                {
                    if (invParam.ExtSensor == true)
                    {
                        return true;
                    }
                }
                // An empty Ethernet inverter list, or one with no ExtSensor set, yields false.
                return false;
            }
            else if (interfaceType == InverterInterfaceType.S0
                || interfaceType == InverterInterfaceType.None)
            {
                return false;
            }

            // Any interface type not handled above throws, so a new interface type must be added
            // here before this dialog is shown with it.
            throw new ArgumentOutOfRangeException("InverterInterfaceType");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the tooltip, only on explicit disposal
            // and not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls, applies resource-based layout and text, and wires the
        /// variable-combo and digits-spinner handlers. Combos use DropDownList so only listed items
        /// can be chosen; digits range from 1 to 12 and decimal places from -1 to 12.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XC4UserDispDlg));
            this.cBMeasuredVarLine1 = new System.Windows.Forms.ComboBox();
            this.cBMeasuredVarLine2 = new System.Windows.Forms.ComboBox();
            this.cBMeasuredVarLine3 = new System.Windows.Forms.ComboBox();
            this.cbUnitLine1 = new System.Windows.Forms.ComboBox();
            this.cbUnitLine2 = new System.Windows.Forms.ComboBox();
            this.cbUnitLine3 = new System.Windows.Forms.ComboBox();
            this.numDigitsLine1 = new System.Windows.Forms.NumericUpDown();
            this.numDigitsLine2 = new System.Windows.Forms.NumericUpDown();
            this.numDigitsLine3 = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelMeasuredVariable = new System.Windows.Forms.Label();
            this.labelDigits = new System.Windows.Forms.Label();
            this.labelUnit = new System.Windows.Forms.Label();
            this.numDigitsLine4 = new System.Windows.Forms.NumericUpDown();
            this.cbUnitLine4 = new System.Windows.Forms.ComboBox();
            this.cBMeasuredVarLine4 = new System.Windows.Forms.ComboBox();
            this.numDecPlacesLine1 = new System.Windows.Forms.NumericUpDown();
            this.labelDecimalPlaces = new System.Windows.Forms.Label();
            this.numDecPlacesLine2 = new System.Windows.Forms.NumericUpDown();
            this.numDecPlacesLine3 = new System.Windows.Forms.NumericUpDown();
            this.numDecPlacesLine4 = new System.Windows.Forms.NumericUpDown();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.numDecPlacesLine5 = new System.Windows.Forms.NumericUpDown();
            this.numDigitsLine5 = new System.Windows.Forms.NumericUpDown();
            this.cbUnitLine5 = new System.Windows.Forms.ComboBox();
            this.cBMeasuredVarLine5 = new System.Windows.Forms.ComboBox();
            this.numDecPlacesLine6 = new System.Windows.Forms.NumericUpDown();
            this.numDigitsLine6 = new System.Windows.Forms.NumericUpDown();
            this.cbUnitLine6 = new System.Windows.Forms.ComboBox();
            this.cBMeasuredVarLine6 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numDigitsLine1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigitsLine2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigitsLine3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigitsLine4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecPlacesLine1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecPlacesLine2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecPlacesLine3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecPlacesLine4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecPlacesLine5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigitsLine5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecPlacesLine6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigitsLine6)).BeginInit();
            this.SuspendLayout();
            // 
            // cBMeasuredVarLine1
            // 
            resources.ApplyResources(this.cBMeasuredVarLine1, "cBMeasuredVarLine1");
            this.cBMeasuredVarLine1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBMeasuredVarLine1.FormattingEnabled = true;
            this.cBMeasuredVarLine1.Name = "cBMeasuredVarLine1";
            this.toolTip.SetToolTip(this.cBMeasuredVarLine1, resources.GetString("cBMeasuredVarLine1.ToolTip"));
            this.cBMeasuredVarLine1.SelectedIndexChanged += new System.EventHandler(this.cBMeasuredVarLine1_SelectedIndexChanged);
            // 
            // cBMeasuredVarLine2
            // 
            resources.ApplyResources(this.cBMeasuredVarLine2, "cBMeasuredVarLine2");
            this.cBMeasuredVarLine2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBMeasuredVarLine2.FormattingEnabled = true;
            this.cBMeasuredVarLine2.Name = "cBMeasuredVarLine2";
            this.toolTip.SetToolTip(this.cBMeasuredVarLine2, resources.GetString("cBMeasuredVarLine2.ToolTip"));
            this.cBMeasuredVarLine2.SelectedIndexChanged += new System.EventHandler(this.cBMeasuredVarLine2_SelectedIndexChanged);
            // 
            // cBMeasuredVarLine3
            // 
            resources.ApplyResources(this.cBMeasuredVarLine3, "cBMeasuredVarLine3");
            this.cBMeasuredVarLine3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBMeasuredVarLine3.FormattingEnabled = true;
            this.cBMeasuredVarLine3.Name = "cBMeasuredVarLine3";
            this.toolTip.SetToolTip(this.cBMeasuredVarLine3, resources.GetString("cBMeasuredVarLine3.ToolTip"));
            this.cBMeasuredVarLine3.SelectedIndexChanged += new System.EventHandler(this.cBMeasuredVarLine3_SelectedIndexChanged);
            // 
            // cbUnitLine1
            // 
            resources.ApplyResources(this.cbUnitLine1, "cbUnitLine1");
            this.cbUnitLine1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnitLine1.FormattingEnabled = true;
            this.cbUnitLine1.Name = "cbUnitLine1";
            this.toolTip.SetToolTip(this.cbUnitLine1, resources.GetString("cbUnitLine1.ToolTip"));
            // 
            // cbUnitLine2
            // 
            resources.ApplyResources(this.cbUnitLine2, "cbUnitLine2");
            this.cbUnitLine2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnitLine2.FormattingEnabled = true;
            this.cbUnitLine2.Name = "cbUnitLine2";
            this.toolTip.SetToolTip(this.cbUnitLine2, resources.GetString("cbUnitLine2.ToolTip"));
            // 
            // cbUnitLine3
            // 
            resources.ApplyResources(this.cbUnitLine3, "cbUnitLine3");
            this.cbUnitLine3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnitLine3.FormattingEnabled = true;
            this.cbUnitLine3.Name = "cbUnitLine3";
            this.toolTip.SetToolTip(this.cbUnitLine3, resources.GetString("cbUnitLine3.ToolTip"));
            // 
            // numDigitsLine1
            // 
            resources.ApplyResources(this.numDigitsLine1, "numDigitsLine1");
            this.numDigitsLine1.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numDigitsLine1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigitsLine1.Name = "numDigitsLine1";
            this.toolTip.SetToolTip(this.numDigitsLine1, resources.GetString("numDigitsLine1.ToolTip"));
            this.numDigitsLine1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigitsLine1.ValueChanged += new System.EventHandler(this.numDigitsLine1_ValueChanged);
            // 
            // numDigitsLine2
            // 
            resources.ApplyResources(this.numDigitsLine2, "numDigitsLine2");
            this.numDigitsLine2.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numDigitsLine2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigitsLine2.Name = "numDigitsLine2";
            this.toolTip.SetToolTip(this.numDigitsLine2, resources.GetString("numDigitsLine2.ToolTip"));
            this.numDigitsLine2.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigitsLine2.ValueChanged += new System.EventHandler(this.numDigitsLine2_ValueChanged);
            // 
            // numDigitsLine3
            // 
            resources.ApplyResources(this.numDigitsLine3, "numDigitsLine3");
            this.numDigitsLine3.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numDigitsLine3.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigitsLine3.Name = "numDigitsLine3";
            this.toolTip.SetToolTip(this.numDigitsLine3, resources.GetString("numDigitsLine3.ToolTip"));
            this.numDigitsLine3.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigitsLine3.ValueChanged += new System.EventHandler(this.numDigitsLine3_ValueChanged);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.toolTip.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip"));
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelMeasuredVariable
            // 
            resources.ApplyResources(this.labelMeasuredVariable, "labelMeasuredVariable");
            this.labelMeasuredVariable.Name = "labelMeasuredVariable";
            this.toolTip.SetToolTip(this.labelMeasuredVariable, resources.GetString("labelMeasuredVariable.ToolTip"));
            // 
            // labelDigits
            // 
            resources.ApplyResources(this.labelDigits, "labelDigits");
            this.labelDigits.Name = "labelDigits";
            this.toolTip.SetToolTip(this.labelDigits, resources.GetString("labelDigits.ToolTip"));
            // 
            // labelUnit
            // 
            resources.ApplyResources(this.labelUnit, "labelUnit");
            this.labelUnit.Name = "labelUnit";
            this.toolTip.SetToolTip(this.labelUnit, resources.GetString("labelUnit.ToolTip"));
            // 
            // numDigitsLine4
            // 
            resources.ApplyResources(this.numDigitsLine4, "numDigitsLine4");
            this.numDigitsLine4.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numDigitsLine4.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigitsLine4.Name = "numDigitsLine4";
            this.toolTip.SetToolTip(this.numDigitsLine4, resources.GetString("numDigitsLine4.ToolTip"));
            this.numDigitsLine4.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigitsLine4.ValueChanged += new System.EventHandler(this.numDigitsLine4_ValueChanged);
            // 
            // cbUnitLine4
            // 
            resources.ApplyResources(this.cbUnitLine4, "cbUnitLine4");
            this.cbUnitLine4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnitLine4.FormattingEnabled = true;
            this.cbUnitLine4.Name = "cbUnitLine4";
            this.toolTip.SetToolTip(this.cbUnitLine4, resources.GetString("cbUnitLine4.ToolTip"));
            // 
            // cBMeasuredVarLine4
            // 
            resources.ApplyResources(this.cBMeasuredVarLine4, "cBMeasuredVarLine4");
            this.cBMeasuredVarLine4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBMeasuredVarLine4.FormattingEnabled = true;
            this.cBMeasuredVarLine4.Name = "cBMeasuredVarLine4";
            this.toolTip.SetToolTip(this.cBMeasuredVarLine4, resources.GetString("cBMeasuredVarLine4.ToolTip"));
            this.cBMeasuredVarLine4.SelectedIndexChanged += new System.EventHandler(this.cBMeasuredVarLine4_SelectedIndexChanged);
            // 
            // numDecPlacesLine1
            // 
            resources.ApplyResources(this.numDecPlacesLine1, "numDecPlacesLine1");
            this.numDecPlacesLine1.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numDecPlacesLine1.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.numDecPlacesLine1.Name = "numDecPlacesLine1";
            this.toolTip.SetToolTip(this.numDecPlacesLine1, resources.GetString("numDecPlacesLine1.ToolTip"));
            this.numDecPlacesLine1.Value = new decimal(new int[] { 1, 0, 0, -2147483648 });
            // 
            // labelDecimalPlaces
            // 
            resources.ApplyResources(this.labelDecimalPlaces, "labelDecimalPlaces");
            this.labelDecimalPlaces.Name = "labelDecimalPlaces";
            this.toolTip.SetToolTip(this.labelDecimalPlaces, resources.GetString("labelDecimalPlaces.ToolTip"));
            // 
            // numDecPlacesLine2
            // 
            resources.ApplyResources(this.numDecPlacesLine2, "numDecPlacesLine2");
            this.numDecPlacesLine2.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numDecPlacesLine2.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.numDecPlacesLine2.Name = "numDecPlacesLine2";
            this.toolTip.SetToolTip(this.numDecPlacesLine2, resources.GetString("numDecPlacesLine2.ToolTip"));
            this.numDecPlacesLine2.Value = new decimal(new int[] { 1, 0, 0, -2147483648 });
            // 
            // numDecPlacesLine3
            // 
            resources.ApplyResources(this.numDecPlacesLine3, "numDecPlacesLine3");
            this.numDecPlacesLine3.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numDecPlacesLine3.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.numDecPlacesLine3.Name = "numDecPlacesLine3";
            this.toolTip.SetToolTip(this.numDecPlacesLine3, resources.GetString("numDecPlacesLine3.ToolTip"));
            this.numDecPlacesLine3.Value = new decimal(new int[] { 1, 0, 0, -2147483648 });
            // 
            // numDecPlacesLine4
            // 
            resources.ApplyResources(this.numDecPlacesLine4, "numDecPlacesLine4");
            this.numDecPlacesLine4.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numDecPlacesLine4.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.numDecPlacesLine4.Name = "numDecPlacesLine4";
            this.toolTip.SetToolTip(this.numDecPlacesLine4, resources.GetString("numDecPlacesLine4.ToolTip"));
            this.numDecPlacesLine4.Value = new decimal(new int[] { 1, 0, 0, -2147483648 });
            // 
            // numDecPlacesLine5
            // 
            resources.ApplyResources(this.numDecPlacesLine5, "numDecPlacesLine5");
            this.numDecPlacesLine5.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numDecPlacesLine5.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.numDecPlacesLine5.Name = "numDecPlacesLine5";
            this.toolTip.SetToolTip(this.numDecPlacesLine5, resources.GetString("numDecPlacesLine5.ToolTip"));
            this.numDecPlacesLine5.Value = new decimal(new int[] { 1, 0, 0, -2147483648 });
            // 
            // numDigitsLine5
            // 
            resources.ApplyResources(this.numDigitsLine5, "numDigitsLine5");
            this.numDigitsLine5.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numDigitsLine5.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigitsLine5.Name = "numDigitsLine5";
            this.toolTip.SetToolTip(this.numDigitsLine5, resources.GetString("numDigitsLine5.ToolTip"));
            this.numDigitsLine5.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigitsLine5.ValueChanged += new System.EventHandler(this.numDigitsLine5_ValueChanged);
            // 
            // cbUnitLine5
            // 
            resources.ApplyResources(this.cbUnitLine5, "cbUnitLine5");
            this.cbUnitLine5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnitLine5.FormattingEnabled = true;
            this.cbUnitLine5.Name = "cbUnitLine5";
            this.toolTip.SetToolTip(this.cbUnitLine5, resources.GetString("cbUnitLine5.ToolTip"));
            // 
            // cBMeasuredVarLine5
            // 
            resources.ApplyResources(this.cBMeasuredVarLine5, "cBMeasuredVarLine5");
            this.cBMeasuredVarLine5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBMeasuredVarLine5.FormattingEnabled = true;
            this.cBMeasuredVarLine5.Name = "cBMeasuredVarLine5";
            this.toolTip.SetToolTip(this.cBMeasuredVarLine5, resources.GetString("cBMeasuredVarLine5.ToolTip"));
            this.cBMeasuredVarLine5.SelectedIndexChanged += new System.EventHandler(this.cBMeasuredVarLine5_SelectedIndexChanged);
            // 
            // numDecPlacesLine6
            // 
            resources.ApplyResources(this.numDecPlacesLine6, "numDecPlacesLine6");
            this.numDecPlacesLine6.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numDecPlacesLine6.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.numDecPlacesLine6.Name = "numDecPlacesLine6";
            this.toolTip.SetToolTip(this.numDecPlacesLine6, resources.GetString("numDecPlacesLine6.ToolTip"));
            this.numDecPlacesLine6.Value = new decimal(new int[] { 1, 0, 0, -2147483648 });
            // 
            // numDigitsLine6
            // 
            resources.ApplyResources(this.numDigitsLine6, "numDigitsLine6");
            this.numDigitsLine6.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numDigitsLine6.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigitsLine6.Name = "numDigitsLine6";
            this.toolTip.SetToolTip(this.numDigitsLine6, resources.GetString("numDigitsLine6.ToolTip"));
            this.numDigitsLine6.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigitsLine6.ValueChanged += new System.EventHandler(this.numDigitsLine6_ValueChanged);
            // 
            // cbUnitLine6
            // 
            resources.ApplyResources(this.cbUnitLine6, "cbUnitLine6");
            this.cbUnitLine6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnitLine6.FormattingEnabled = true;
            this.cbUnitLine6.Name = "cbUnitLine6";
            this.toolTip.SetToolTip(this.cbUnitLine6, resources.GetString("cbUnitLine6.ToolTip"));
            // 
            // cBMeasuredVarLine6
            // 
            resources.ApplyResources(this.cBMeasuredVarLine6, "cBMeasuredVarLine6");
            this.cBMeasuredVarLine6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBMeasuredVarLine6.FormattingEnabled = true;
            this.cBMeasuredVarLine6.Name = "cBMeasuredVarLine6";
            this.toolTip.SetToolTip(this.cBMeasuredVarLine6, resources.GetString("cBMeasuredVarLine6.ToolTip"));
            this.cBMeasuredVarLine6.SelectedIndexChanged += new System.EventHandler(this.cBMeasuredVarLine6_SelectedIndexChanged);
            // 
            // XC4UserDispDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ControlBox = false;
            this.Controls.Add(this.numDecPlacesLine6);
            this.Controls.Add(this.numDigitsLine6);
            this.Controls.Add(this.cbUnitLine6);
            this.Controls.Add(this.cBMeasuredVarLine6);
            this.Controls.Add(this.numDecPlacesLine5);
            this.Controls.Add(this.numDigitsLine5);
            this.Controls.Add(this.cbUnitLine5);
            this.Controls.Add(this.cBMeasuredVarLine5);
            this.Controls.Add(this.numDecPlacesLine4);
            this.Controls.Add(this.numDecPlacesLine3);
            this.Controls.Add(this.numDecPlacesLine2);
            this.Controls.Add(this.labelDecimalPlaces);
            this.Controls.Add(this.numDecPlacesLine1);
            this.Controls.Add(this.numDigitsLine4);
            this.Controls.Add(this.cbUnitLine4);
            this.Controls.Add(this.cBMeasuredVarLine4);
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.labelDigits);
            this.Controls.Add(this.labelMeasuredVariable);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.numDigitsLine3);
            this.Controls.Add(this.numDigitsLine2);
            this.Controls.Add(this.numDigitsLine1);
            this.Controls.Add(this.cbUnitLine3);
            this.Controls.Add(this.cbUnitLine2);
            this.Controls.Add(this.cbUnitLine1);
            this.Controls.Add(this.cBMeasuredVarLine3);
            this.Controls.Add(this.cBMeasuredVarLine2);
            this.Controls.Add(this.cBMeasuredVarLine1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XC4UserDispDlg";
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.VisibleChanged += new System.EventHandler(this.XC4UserDispDlg_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.numDigitsLine1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigitsLine2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigitsLine3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigitsLine4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecPlacesLine1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecPlacesLine2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecPlacesLine3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecPlacesLine4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecPlacesLine5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigitsLine5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecPlacesLine6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigitsLine6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
