namespace SolarDisplayConfigurator
{
    partial class WizPageDisplayEthParam
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.CheckBox checkBoxDhcp;
        private System.Windows.Forms.Label labelIpAdr;
        private System.Windows.Forms.TextBox textBoxIpAdr;
        private System.Windows.Forms.Label labelSubnetMask;
        private System.Windows.Forms.TextBox textBoxSubnetMask;
        private System.Windows.Forms.Label labelGateway;
        private System.Windows.Forms.TextBox textBoxGateway;
        private System.Windows.Forms.Label labelDns;
        private System.Windows.Forms.TextBox textBoxDns;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageDisplayEthParam));
            this.labelTitle = new System.Windows.Forms.Label();
            this.checkBoxDhcp = new System.Windows.Forms.CheckBox();
            this.labelIpAdr = new System.Windows.Forms.Label();
            this.textBoxIpAdr = new System.Windows.Forms.TextBox();
            this.labelSubnetMask = new System.Windows.Forms.Label();
            this.textBoxSubnetMask = new System.Windows.Forms.TextBox();
            this.labelGateway = new System.Windows.Forms.Label();
            this.textBoxGateway = new System.Windows.Forms.TextBox();
            this.labelDns = new System.Windows.Forms.Label();
            this.textBoxDns = new System.Windows.Forms.TextBox();
            this.panelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPage
            // 
            this.panelPage.Controls.Add(this.textBoxDns);
            this.panelPage.Controls.Add(this.labelDns);
            this.panelPage.Controls.Add(this.textBoxGateway);
            this.panelPage.Controls.Add(this.labelGateway);
            this.panelPage.Controls.Add(this.textBoxSubnetMask);
            this.panelPage.Controls.Add(this.labelSubnetMask);
            this.panelPage.Controls.Add(this.textBoxIpAdr);
            this.panelPage.Controls.Add(this.labelIpAdr);
            this.panelPage.Controls.Add(this.checkBoxDhcp);
            this.panelPage.Controls.Add(this.labelTitle);
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // checkBoxDhcp
            // 
            resources.ApplyResources(this.checkBoxDhcp, "checkBoxDhcp");
            this.checkBoxDhcp.Name = "checkBoxDhcp";
            this.checkBoxDhcp.UseVisualStyleBackColor = true;
            this.checkBoxDhcp.CheckedChanged += new System.EventHandler(this.checkBoxDhcp_CheckedChanged);
            // 
            // labelIpAdr
            // 
            resources.ApplyResources(this.labelIpAdr, "labelIpAdr");
            this.labelIpAdr.Name = "labelIpAdr";
            // 
            // textBoxIpAdr
            // 
            resources.ApplyResources(this.textBoxIpAdr, "textBoxIpAdr");
            this.textBoxIpAdr.Name = "textBoxIpAdr";
            this.textBoxIpAdr.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAdr_Validating);
            // 
            // labelSubnetMask
            // 
            resources.ApplyResources(this.labelSubnetMask, "labelSubnetMask");
            this.labelSubnetMask.Name = "labelSubnetMask";
            // 
            // textBoxSubnetMask
            // 
            resources.ApplyResources(this.textBoxSubnetMask, "textBoxSubnetMask");
            this.textBoxSubnetMask.Name = "textBoxSubnetMask";
            this.textBoxSubnetMask.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAdr_Validating);
            // 
            // labelGateway
            // 
            resources.ApplyResources(this.labelGateway, "labelGateway");
            this.labelGateway.Name = "labelGateway";
            // 
            // textBoxGateway
            // 
            resources.ApplyResources(this.textBoxGateway, "textBoxGateway");
            this.textBoxGateway.Name = "textBoxGateway";
            this.textBoxGateway.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAdr_Validating);
            // 
            // labelDns
            // 
            resources.ApplyResources(this.labelDns, "labelDns");
            this.labelDns.Name = "labelDns";
            // 
            // textBoxDns
            // 
            resources.ApplyResources(this.textBoxDns, "textBoxDns");
            this.textBoxDns.Name = "textBoxDns";
            this.textBoxDns.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAdr_Validating);
            // 
            // WizPageDisplayEthParam
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizPageDisplayEthParam";
            this.VisibleChanged += new System.EventHandler(this.WizPageDisplayEthParam_VisibleChanged);
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
