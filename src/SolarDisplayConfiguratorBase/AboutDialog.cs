/*
 * A small About window whose logo, title and OK button are laid out in code with fixed
 * coordinates. The logo and title are read from WizardPageBase in OnLoad, so they show the values
 * current when the dialog opens, not when it was constructed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolarDisplayConfiguratorBase
{
    /// <summary>
    /// Shows the logo and the program name with its version (WizardPageBase.Title).
    /// </summary>
    public class AboutDialog : Form
    {
        private readonly PictureBox _pictureBoxLogo = new PictureBox();
        private readonly Label _labelTitle = new Label();
        private readonly Button _buttonOK = new Button();

        public AboutDialog()
        {
            _pictureBoxLogo.Location = new Point(12, 12);
            _pictureBoxLogo.Size = new Size(336, 80);
            // Zoom fits the logo inside 336x80 and keeps its aspect ratio.
            _pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
            _labelTitle.Location = new Point(12, 100);
            _labelTitle.Size = new Size(336, 40);
            _labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            // When the dialog is shown with ShowDialog, this result closes it; AcceptButton makes
            // Enter do the same.
            _buttonOK.DialogResult = DialogResult.OK;
            // x = (360 - 84) / 2 = 138, which centres the button in the client width.
            _buttonOK.Location = new Point(138, 150);
            _buttonOK.Size = new Size(84, 28);
            _buttonOK.Text = "OK";

            ClientSize = new Size(360, 190);
            Controls.Add(_pictureBoxLogo);
            Controls.Add(_labelTitle);
            Controls.Add(_buttonOK);
            AcceptButton = _buttonOK;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
        }

        protected override void OnLoad(EventArgs e)
        {
            _pictureBoxLogo.Image = WizardPageBase.Logo;
            _labelTitle.Text = WizardPageBase.Title;
            base.OnLoad(e);
        }
    }
}
