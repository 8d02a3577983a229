using System;
using System.Windows.Forms;
using SolarDisplayConfiguratorBase;
using SolarDisplayConfigurator.Protocol;
using System.Drawing;

namespace SolarDisplayConfigurator
{
    public partial class WizPageSelectDisplayType : WizardPageBase
    {
        /// <summary>
        /// Index 1 maps to XCDispType.DALNOVAN_2 in _imgDispType. This is the same preset the
        /// user-display dialog starts from when no display type is set yet.
        /// </summary>
        private const int DEF_DISP_TYPE_INDEX = 1;
        private const int NO_DISP_TYPE_INDEX = -1;

        private WizardData _wizardData;
        private XCDispTypeImage[] _imgDispType;
        private int _dispTypeIndex = DEF_DISP_TYPE_INDEX;
        private SolarProtocolType _solarProtocol = SolarProtocolType.None;

        public WizPageSelectDisplayType(WizardData data, string stepName)
            : base(stepName)
        {
		    InitializeComponent();
            InitializeToolTip();
            InitializeDispType();
            InitLabelUserDisplay();
            // _wizardData is assigned last. None of the init methods above use it.
            _wizardData = data;
        }

        private void InitLabelUserDisplay()
        {
            this.labelUserDisplay.Text = _rmMessage.GetString("strLabelUserDisplay");
            Point pos = this.pictureBoxDispType.Location;
            Size size = this.pictureBoxDispType.Size;
            Size sizeLabel = this.labelUserDisplay.Size;
            Point newPos = new Point();
            // This centres the label over the picture box. For example, a picture 200 wide at X 10
            // with a label 80 wide gives X = 10 + 60 = 70. The label size is read after its text
            // is set, which only gives the text width if the label sizes itself to its text.
            newPos.X = pos.X + (size.Width - sizeLabel.Width) / 2;
            newPos.Y = pos.Y + (size.Height - sizeLabel.Height) / 2;
            this.labelUserDisplay.Location = newPos;
        }

        private void InitializeToolTip()
        {
            toolTip.SetToolTip(buttonExtDisplay, _rmMessage.GetString("strToolTipUserDisplay"));
            toolTip.ShowAlways = true;
        }

        /// <summary>
        /// Initialize display type list
        /// </summary>
        private void InitializeDispType()
        {
            // The array gets one slot per XCDispType name except one, and only four slots are
            // filled below, so the enum must hold exactly five names. Any extra name leaves a null
            // slot, and the Enabled checks in the navigation loops would then throw.
            _imgDispType = new XCDispTypeImage[System.Enum.GetNames(typeof(XCDispType)).Length - 1];
            _imgDispType[0] = new XCDispTypeImage(
                (Image)_rmMessage.GetObject("DALNOVAN_display_type_001"),
                XCDispType.DALNOVAN_1);
            _imgDispType[1] = new XCDispTypeImage(
                (Image)_rmMessage.GetObject("DALNOVAN_display_type_002"),
                XCDispType.DALNOVAN_2);
            _imgDispType[2] = new XCDispTypeImage(
                (Image)_rmMessage.GetObject("DALNOVAN_display_type_003"),
                XCDispType.DALNOVAN_3);
            _imgDispType[3] = new XCDispTypeImage(
                (Image)_rmMessage.GetObject("DALNOVAN_display_type_004"),
                XCDispType.DALNOVAN_4);
        }

        /// <summary>
        /// Check the wizard data before the display type list is shown
        /// </summary>
        /// <param name="wizardData">Object containing current inverter type</param>
        private void EnableDispType(WizardData wizardData)
        {
            // Only the null check is made; the handler that calls this goes on to dereference
            // _wizardData.Inverter.
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
        }

        /// <summary>
        /// Override DoNext
        /// </summary>
        /// <returns></returns>
        public override bool DoNext()
        {
            return CheckDisplayType();
        }

        /// <summary>
        /// Override DoPrev
        /// </summary>
        /// <returns></returns>
        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        /// <summary>
        /// Set previous page, next page and finish page
        /// </summary>
        /// <param name="pageChainNextPage">Array of next page candidate class</param>
        /// <param name="indexNext">Index to pageChainNextPage. The next page candidate is pageChainNextPage[indexNext]</param>
        /// <param name="prevPage">Previous page object</param>
        /// <param name="finishPage">Class of finish page</param>
        public override void SetPageChain(Type[] pageChainNextPage, int indexNext, WizardPageBase prevPage, Type finishPage)
        {
            base.SetPageChain(pageChainNextPage, indexNext, prevPage, finishPage);
        }

        /// <summary>
        /// Update the wizard data
        /// </summary>
        public override void UpdateWizardData()
        {
            // The index is NO_DISP_TYPE_INDEX (-1) while all presets are disabled for a
            // user-defined display. In that case DisplayType is left unchanged, so the user
            // display stays in the wizard data.
            if (_dispTypeIndex >= 0)
            {
                _wizardData.DisplayType = WizardData.ToDisplayType(_imgDispType[_dispTypeIndex].DispType);
            }
        }

        /// <summary>
        /// When the panel gets visible, this function is called.
        /// If the inverter protocol has changed and a user defined display was selected,
        /// the default display type is selected again.
        /// </summary>
        private void WizPageSelectDisplayType_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == true)
            {
                EnableDispType(_wizardData);
                // _solarProtocol starts as None, so the first time the page is shown this branch
                // runs whenever a real protocol is selected. After that it runs only when the
                // protocol differs from the one seen last time.
                if (_wizardData.Inverter.SelectedSolarProtocol != _solarProtocol)
                {
                    _solarProtocol = _wizardData.Inverter.SelectedSolarProtocol;

                    // A user-defined display is dropped when the protocol changes. The presets are
                    // re-enabled and the default preset is written back to the wizard data.
                    if ((_wizardData.DisplayType != null) && (XCDispType.DALNOVAN_User == _wizardData.DisplayType.XCDispType))
                    {
                        EnableImgDispType(true);
                        _dispTypeIndex = DEF_DISP_TYPE_INDEX;
                        UpdateWizardData();
                    }
                }
                // This runs on every show, so the index is always brought back to an enabled
                // preset, or to -1, before the picture is drawn.
                ShowDispTypePicture();
            }
        }

        /// <summary>
        /// Show display type picture
        /// </summary>
        private void ShowDispTypePicture()
        {
            _dispTypeIndex = GetEnabledDispType(_dispTypeIndex);
            EnableDispNavigationButtons();
            if (_dispTypeIndex >= 0)
            {
                pictureBoxDispType.BackgroundImage = _imgDispType[_dispTypeIndex].DispImage;
            }
            else
            {
                pictureBoxDispType.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Check if the display can show the power, total and daily energy output.
        /// If display size is smaller than the maximum digits, return false.
        /// </summary>
        /// <returns>false if the display size is less then maximum digits</returns>
        private bool CheckDisplayType()
        {
            // The checks stop at the first failure in the order power, total energy, daily energy.
            // Only that first failing check runs with its second argument set to true.
            bool ret = true;

            if (DisplaySizeChecker.PowerDigits(_wizardData, true) == false)
            {
                return false;
            }

            if (DisplaySizeChecker.EnergyTotDigits(_wizardData, true) == false)
            {
                return false;
            }

            if (DisplaySizeChecker.EnergyDayDigits(_wizardData, true) == false)
            {
                return false;
            }

            return ret;
        }
        
        /// <summary>
        /// When the previous button is pressed, this is called.
        /// </summary>
        /// <param name="sender">Parameter is not used.</param>
        /// <param name="e">Parameter is not used.</param>
        private void buttonPrevDispType_Click(object sender, EventArgs e)
        {
            int enabledIndex = _dispTypeIndex - 1;
            // Disabled presets are skipped. If none is enabled below the current index, the index
            // and picture stay as they are.
            for (; enabledIndex >= 0; enabledIndex--)
            {
                if (_imgDispType[enabledIndex].Enabled)
                {
                    break;
                }
            }
            if (enabledIndex >= 0)
            {
                _dispTypeIndex = enabledIndex;
                pictureBoxDispType.BackgroundImage = _imgDispType[_dispTypeIndex].DispImage;
            }
            EnableDispNavigationButtons();
        }

        /// <summary>
        /// When the next button is pressed, this is called.
        /// </summary>
        /// <param name="sender">Parameter is not used.</param>
        /// <param name="e">Parameter is not used.</param>
        private void buttonNextDispType_Click(object sender, EventArgs e)
        {
            int enabledIndex = _dispTypeIndex + 1;
            // Same as the previous-button loop, searching upward. The index is unchanged when no
            // enabled preset lies above it.
            for (; enabledIndex < _imgDispType.Length; enabledIndex++)
            {
                if (_imgDispType[enabledIndex].Enabled)
                {
                    break;
                }
            }
            if (enabledIndex < _imgDispType.Length)
            {
                _dispTypeIndex = enabledIndex;
                pictureBoxDispType.BackgroundImage = _imgDispType[_dispTypeIndex].DispImage;
            }
            EnableDispNavigationButtons();
        }

        /// <summary>
        /// Check the arrow button should be enabled or not.
        /// </summary>
        private void EnableDispNavigationButtons()
        {
            // Both arrows start disabled, and each is enabled only if some enabled preset lies on
            // its side of the current index. With the index at -1, only the Next arrow can be
            // enabled.
            buttonNextDispType.Enabled = false;
            buttonPrevDispType.Enabled = false;

            for (int i = 0; i < _imgDispType.Length; i++)
            {
                if (_imgDispType[i].Enabled && (i < _dispTypeIndex))
                {
                    buttonPrevDispType.Enabled = true;
                }
                if (_imgDispType[i].Enabled && (i > _dispTypeIndex))
                {
                    buttonNextDispType.Enabled = true;
                }
                // Once both arrows are enabled the rest of the array cannot change the result.
                if (buttonPrevDispType.Enabled && buttonNextDispType.Enabled)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Get the index to enabled display type image
        /// </summary>
        /// <param name="dispTypeIndex">If the current index is not enabled, the first enabled index
        /// is returned.</param>
        /// <returns>The enabled index to the display type image array</returns>
        private int GetEnabledDispType(int dispTypeIndex)
        {
            if (dispTypeIndex == NO_DISP_TYPE_INDEX)
            {
                dispTypeIndex = DEF_DISP_TYPE_INDEX;
            }
            // The index must be within the array here; -1 has already been replaced by the
            // default. Returns -1 when no preset is enabled.
            if (!_imgDispType[dispTypeIndex].Enabled)
            {
                // current dispTypeIndex is not enabled
                dispTypeIndex = NO_DISP_TYPE_INDEX;

                // find the first enabled display
                for (int i = 0; i < _imgDispType.Length; i++)
                {
                    if (_imgDispType[i].Enabled)
                    {
                        dispTypeIndex = i;
                        break;
                    }
                }
            }
            return dispTypeIndex;
        }

        /// <summary>
        /// Click event handler of user defined display tyle button
        /// </summary>
        /// <param name="sender">Button object that triggered the event</param>
        /// <param name="e">Event arguments</param>
        private void buttonExtDisplay_Click(object sender, EventArgs e)
        {
            XC4UserDispDlg dlg = new XC4UserDispDlg();
            if (_wizardData.DisplayType != null)
            {
                dlg.Display = _wizardData.DisplayType;
            }
            else
            {
                // With no display type set yet, the dialog starts from DALNOVAN_2, the same preset as
                // DEF_DISP_TYPE_INDEX.
                dlg.Display = WizardData.ToDisplayType(XCDispType.DALNOVAN_2);
            }
            dlg.WizardData = _wizardData;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // After OK all presets are disabled. ShowDispTypePicture then sets the index to
                // -1, clears the picture and leaves both arrows disabled, while the user-display
                // label is shown instead.
                EnableImgDispType(false);
                ShowDispTypePicture();
            }
            else
            {
                // After Cancel the presets are enabled again, so an earlier user-defined selection
                // no longer hides them.
                EnableImgDispType(true);
                ShowDispTypePicture();
            }
            dlg.Close();
        }

        /// <summary>
        /// Enable/Disable XCDispTypeImage.
        /// </summary>
        /// <param name="enable">true: Enable, false: Disable</param>
        private void EnableImgDispType(bool enable)
        {
            // Every preset is switched together, so presets are never partly enabled. The label is
            // visible exactly when the presets are disabled.
            foreach (XCDispTypeImage img in _imgDispType)
            {
                img.Enabled = enable;
            }
            labelUserDisplay.Visible = !enable;
        }
    }
}
