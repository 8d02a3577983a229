/*
 * A wizard page with no controls of its own; its designer code only restyles the inherited Cancel,
 * Next and Back buttons and applies resources to the page. Each override passes its call and
 * arguments straight to WizardPageBase, so moving next or back, updating the wizard data, setting
 * the page chain and reacting to validity changes all behave as the base class defines.
 */
using System;
using System.Windows.Forms;
using DALNOVAN.Measurement;
using SolarDisplayConfiguratorBase;

namespace SolarDisplayConfigurator
{
    public class WizPageModbusTcp : WizardPageBase
    {
        private WizardData _wizardData;

        private System.ComponentModel.IContainer components;

        #region FormCreation

        public WizPageModbusTcp(WizardData data, string stepName)
            : base(stepName)
        {
            InitializeComponent();

            _wizardData = data;
        }

        #endregion

        // click on Next Button                                                       
        public override bool DoNext()
        {
            return base.DoNext();
        }

        // click on Back Button                                                       
        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        public override void UpdateWizardData()
        {
            base.UpdateWizardData();
        }

        /// <summary>
        /// The chain arguments are forwarded unchanged.
        /// </summary>
        public override void SetPageChain(Type[] pageChainNextPage, int indexNext, WizardPageBase prevPage, Type finishPage)
        {
            base.SetPageChain(pageChainNextPage, indexNext, prevPage, finishPage);
        }

        protected override void PageValidChanged(bool valid)
        {
            base.PageValidChanged(valid);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and only
            // base.Dispose does any work.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// BeginInit/EndInit on the error provider and SuspendLayout/ResumeLayout bracket the
        /// property changes, so layout is not recalculated after each one.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageModbusTcp));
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
            // WizPageModbusTcp
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizPageModbusTcp";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
