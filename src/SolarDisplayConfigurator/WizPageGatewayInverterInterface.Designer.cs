namespace SolarDisplayConfigurator {
	partial class WizPageGatewayInverterInterface {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageGatewayInverterInterface));
			this.labelTitle = new System.Windows.Forms.Label();
			this.radioButtonRS485 = new System.Windows.Forms.RadioButton();
			this.radioButtonRS232 = new System.Windows.Forms.RadioButton();
			this.radioButtonS0 = new System.Windows.Forms.RadioButton();
			this.radioButtonDummy = new System.Windows.Forms.RadioButton();
			this.panelPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
			this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
			// 
			// panelPage
			// 
			this.panelPage.Controls.Add(this.radioButtonDummy);
			this.panelPage.Controls.Add(this.radioButtonRS485);
			this.panelPage.Controls.Add(this.radioButtonRS232);
			this.panelPage.Controls.Add(this.radioButtonS0);
			this.panelPage.Controls.Add(this.labelTitle);
			this.panelPage.MouseEnter += new System.EventHandler(this.panelPage_MouseEnter);
			// 
			// buttonNext
			// 
			this.buttonNext.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
			this.buttonNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
			// 
			// buttonBack
			// 
			this.buttonBack.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
			this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
			// 
			// labelTitle
			// 
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.Name = "labelTitle";
			// 
			// radioButtonRS485
			// 
			resources.ApplyResources(this.radioButtonRS485, "radioButtonRS485");
			this.radioButtonRS485.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.radioButtonRS485.FlatAppearance.BorderSize = 0;
			this.radioButtonRS485.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
			this.radioButtonRS485.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
			this.radioButtonRS485.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
			this.radioButtonRS485.Image = global::SolarDisplayConfigurator.Properties.Resources.icons8_rs_232_männlich_40_50;
			this.radioButtonRS485.Name = "radioButtonRS485";
			this.radioButtonRS485.TabStop = true;
			this.radioButtonRS485.UseVisualStyleBackColor = true;
			this.radioButtonRS485.CheckedChanged += new System.EventHandler(this.RadioInterfaceCheckChanged);
			this.radioButtonRS485.MouseEnter += new System.EventHandler(this.RadioInterfaceMouseEnter);
			// 
			// radioButtonRS232
			// 
			resources.ApplyResources(this.radioButtonRS232, "radioButtonRS232");
			this.radioButtonRS232.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.radioButtonRS232.FlatAppearance.BorderSize = 0;
			this.radioButtonRS232.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
			this.radioButtonRS232.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
			this.radioButtonRS232.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
			this.radioButtonRS232.Image = global::SolarDisplayConfigurator.Properties.Resources.icons8_rs_232_weiblich_40_50;
			this.radioButtonRS232.Name = "radioButtonRS232";
			this.radioButtonRS232.TabStop = true;
			this.radioButtonRS232.UseVisualStyleBackColor = true;
			this.radioButtonRS232.CheckedChanged += new System.EventHandler(this.RadioInterfaceCheckChanged);
			this.radioButtonRS232.MouseEnter += new System.EventHandler(this.RadioInterfaceMouseEnter);
			// 
			// radioButtonS0
			// 
			resources.ApplyResources(this.radioButtonS0, "radioButtonS0");
			this.radioButtonS0.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.radioButtonS0.FlatAppearance.BorderSize = 0;
			this.radioButtonS0.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
			this.radioButtonS0.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
			this.radioButtonS0.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
			this.radioButtonS0.Image = global::SolarDisplayConfigurator.Properties.Resources.icons8_schwer_zu_finden_40_50;
			this.radioButtonS0.Name = "radioButtonS0";
			this.radioButtonS0.TabStop = true;
			this.radioButtonS0.UseVisualStyleBackColor = true;
			this.radioButtonS0.CheckedChanged += new System.EventHandler(this.RadioInterfaceCheckChanged);
			this.radioButtonS0.MouseEnter += new System.EventHandler(this.RadioInterfaceMouseEnter);
			// 
			// radioButtonDummy
			// 
			resources.ApplyResources(this.radioButtonDummy, "radioButtonDummy");
			this.radioButtonDummy.Name = "radioButtonDummy";
			this.radioButtonDummy.TabStop = true;
			this.radioButtonDummy.UseVisualStyleBackColor = true;
			this.radioButtonDummy.CheckedChanged += new System.EventHandler(this.RadioInterfaceCheckChanged);
			// 
			// WizPageGatewayInverterInterface
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "WizPageGatewayInverterInterface";
			this.VisibleChanged += new System.EventHandler(this.WizPageGatewayInverterInterface_VisibleChanged);
			this.panelPage.ResumeLayout(false);
			this.panelPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.RadioButton radioButtonRS485;
		private System.Windows.Forms.RadioButton radioButtonRS232;
		private System.Windows.Forms.RadioButton radioButtonS0;
		private System.Windows.Forms.RadioButton radioButtonDummy;
	}
}
