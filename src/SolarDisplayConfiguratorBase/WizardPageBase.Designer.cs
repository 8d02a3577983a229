namespace SolarDisplayConfiguratorBase
{
    partial class WizardPageBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shared controls of every wizard page, laid out in code: the step list with the logo on
        /// the left, the navigation buttons at the bottom and the page panel filling the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelPage = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelSteps = new System.Windows.Forms.Panel();
            this.panelStepList = new System.Windows.Forms.Panel();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelAbout = new System.Windows.Forms.Label();
            this.panelAbout = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelSteps.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // panelPage
            // 
            this.panelPage.AutoScroll = true;
            this.panelPage.BackColor = System.Drawing.Color.White;
            this.panelPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPage.Name = "panelPage";
            // 
            // buttons
            // 
            InitNavButton(this.buttonBack, "buttonBack", "< Back", 0);
            InitNavButton(this.buttonNext, "buttonNext", "Next >", 1);
            InitNavButton(this.buttonCancel, "buttonCancel", "Cancel", 2);
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonBack);
            this.panelBottom.Controls.Add(this.buttonNext);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Height = 48;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBottom_Layout);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBoxLogo.Height = 70;
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabStop = false;
            // 
            // panelStepList
            // 
            this.panelStepList.AutoScroll = true;
            this.panelStepList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStepList.Name = "panelStepList";
            // 
            // labelAbout
            // 
            this.labelAbout.AutoSize = true;
            this.labelAbout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelAbout.ForeColor = System.Drawing.Color.Blue;
            this.labelAbout.Location = new System.Drawing.Point(10, 6);
            this.labelAbout.Name = "labelAbout";
            this.labelAbout.Text = "About";
            this.labelAbout.Click += new System.EventHandler(this.labelAbout_Click);
            // 
            // panelAbout
            // 
            this.panelAbout.Controls.Add(this.labelAbout);
            this.panelAbout.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAbout.Height = 30;
            this.panelAbout.Name = "panelAbout";
            // 
            // panelSteps
            // 
            this.panelSteps.BackColor = System.Drawing.Color.FromArgb(229, 241, 251);
            this.panelSteps.Controls.Add(this.panelStepList);
            this.panelSteps.Controls.Add(this.pictureBoxLogo);
            this.panelSteps.Controls.Add(this.panelAbout);
            this.panelSteps.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSteps.Name = "panelSteps";
            this.panelSteps.Width = 190;
            // 
            // WizardPageBase
            // 
            this.ClientSize = new System.Drawing.Size(780, 500);
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.panelSteps);
            this.Controls.Add(this.panelBottom);
            this.MaximizeBox = false;
            this.Name = "WizardPageBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelSteps.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void InitNavButton(System.Windows.Forms.Button button, string name, string text, int tabIndex)
        {
            button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button.FlatAppearance.BorderColor = BorderColor;
            button.Name = name;
            button.Size = new System.Drawing.Size(96, 28);
            button.TabIndex = tabIndex;
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            button.MouseLeave += new System.EventHandler(this.button_MouseLeave);
        }

        protected System.Windows.Forms.ToolTip toolTip;
        protected System.Windows.Forms.ErrorProvider errorProvider;
        protected System.Windows.Forms.Panel panelPage;
        protected System.Windows.Forms.Panel panelBottom;
        protected System.Windows.Forms.Button buttonBack;
        protected System.Windows.Forms.Button buttonNext;
        protected System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelSteps;
        private System.Windows.Forms.Panel panelStepList;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelAbout;
        private System.Windows.Forms.Panel panelAbout;
    }
}
