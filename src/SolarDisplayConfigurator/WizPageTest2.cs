/*
 * Wizard page that adds no controls of its own to those of WizardPageBase. The constructor passes
 * the step name to the base class and lays the page out from its resource file; the data argument
 * is not used.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.IO.Compression;

using SolarDisplayConfiguratorBase;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Test wizard page
    /// </summary>
    public class WizPageTest2 : WizardPageBase
    {
        /// <summary>
        /// Designer-Variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">configuration</param>
        /// <param name="stepName">step</param>
        public WizPageTest2(
            WizardData data,
            string stepName
        ) : base(stepName)
        {
            InitializeComponent();
        }

        /// <summary>
        /// close
        /// </summary>
        /// <param name="disposing">resource</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose call, not from a
            // finalizer; the base class is disposed in both cases.
            if(disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Designer support method.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageTest2));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // WizPageTest2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizPageTest2";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
