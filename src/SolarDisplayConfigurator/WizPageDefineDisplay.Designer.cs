namespace SolarDisplayConfigurator
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class WizPageDefineDisplay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WizPageDefineDisplay));
            labelTitle = new Label();
            tableLayoutPanelDisp = new TableLayoutPanel();
            numDigitsLine10 = new TextBox();
            numDigitsLine9 = new TextBox();
            numDigitsLine8 = new TextBox();
            numDigitsLine7 = new TextBox();
            numDigitsLine6 = new TextBox();
            numDigitsLine5 = new TextBox();
            numDigitsLine4 = new TextBox();
            numDigitsLine3 = new TextBox();
            numDigitsLine2 = new TextBox();
            labelMeasuredVariable = new Label();
            labelDigits = new Label();
            labelUnit = new Label();
            labelDecimalPlaces = new Label();
            cBMeasuredVarLine2 = new ComboBox();
            cBMeasuredVarLine1 = new ComboBox();
            cBMeasuredVarLine3 = new ComboBox();
            cBMeasuredVarLine4 = new ComboBox();
            cBMeasuredVarLine5 = new ComboBox();
            cBMeasuredVarLine6 = new ComboBox();
            cBMeasuredVarLine7 = new ComboBox();
            cBMeasuredVarLine8 = new ComboBox();
            cBMeasuredVarLine9 = new ComboBox();
            cBMeasuredVarLine10 = new ComboBox();
            cbUnitLine1 = new ComboBox();
            cbUnitLine2 = new ComboBox();
            cbUnitLine3 = new ComboBox();
            cbUnitLine4 = new ComboBox();
            cbUnitLine5 = new ComboBox();
            cbUnitLine6 = new ComboBox();
            cbUnitLine7 = new ComboBox();
            cbUnitLine8 = new ComboBox();
            cbUnitLine9 = new ComboBox();
            cbUnitLine10 = new ComboBox();
            numDecPlacesLine4 = new NumericUpDown();
            numDecPlacesLine5 = new NumericUpDown();
            numDecPlacesLine6 = new NumericUpDown();
            numDecPlacesLine7 = new NumericUpDown();
            numDecPlacesLine8 = new NumericUpDown();
            numDecPlacesLine9 = new NumericUpDown();
            numDecPlacesLine10 = new NumericUpDown();
            numDecPlacesLine3 = new NumericUpDown();
            numDecPlacesLine2 = new NumericUpDown();
            numDecPlacesLine1 = new NumericUpDown();
            numDigitsLine1 = new TextBox();
            panelPage.SuspendLayout();
            ((ISupportInitialize)errorProvider).BeginInit();
            panelBottom.SuspendLayout();
            tableLayoutPanelDisp.SuspendLayout();
            ((ISupportInitialize)numDecPlacesLine4).BeginInit();
            ((ISupportInitialize)numDecPlacesLine5).BeginInit();
            ((ISupportInitialize)numDecPlacesLine6).BeginInit();
            ((ISupportInitialize)numDecPlacesLine7).BeginInit();
            ((ISupportInitialize)numDecPlacesLine8).BeginInit();
            ((ISupportInitialize)numDecPlacesLine9).BeginInit();
            ((ISupportInitialize)numDecPlacesLine10).BeginInit();
            ((ISupportInitialize)numDecPlacesLine3).BeginInit();
            ((ISupportInitialize)numDecPlacesLine2).BeginInit();
            ((ISupportInitialize)numDecPlacesLine1).BeginInit();
            SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(buttonCancel, "buttonCancel");
            errorProvider.SetError(buttonCancel, resources.GetString("buttonCancel.Error"));
            buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
            buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
            errorProvider.SetIconAlignment(buttonCancel, (ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment")));
            errorProvider.SetIconPadding(buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
            toolTip.SetToolTip(buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            // 
            // panelPage
            // 
            resources.ApplyResources(panelPage, "panelPage");
            panelPage.Controls.Add(tableLayoutPanelDisp);
            panelPage.Controls.Add(labelTitle);
            errorProvider.SetError(panelPage, resources.GetString("panelPage.Error"));
            errorProvider.SetIconAlignment(panelPage, (ErrorIconAlignment)(resources.GetObject("panelPage.IconAlignment")));
            errorProvider.SetIconPadding(panelPage, ((int)(resources.GetObject("panelPage.IconPadding"))));
            toolTip.SetToolTip(panelPage, resources.GetString("panelPage.ToolTip"));
            // 
            // errorProvider
            // 
            resources.ApplyResources(errorProvider, "errorProvider");
            // 
            // buttonNext
            // 
            resources.ApplyResources(buttonNext, "buttonNext");
            errorProvider.SetError(buttonNext, resources.GetString("buttonNext.Error"));
            buttonNext.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            buttonNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
            buttonNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
            errorProvider.SetIconAlignment(buttonNext, (ErrorIconAlignment)(resources.GetObject("buttonNext.IconAlignment")));
            errorProvider.SetIconPadding(buttonNext, ((int)(resources.GetObject("buttonNext.IconPadding"))));
            toolTip.SetToolTip(buttonNext, resources.GetString("buttonNext.ToolTip"));
            // 
            // buttonBack
            // 
            resources.ApplyResources(buttonBack, "buttonBack");
            errorProvider.SetError(buttonBack, resources.GetString("buttonBack.Error"));
            buttonBack.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
            buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
            errorProvider.SetIconAlignment(buttonBack, (ErrorIconAlignment)(resources.GetObject("buttonBack.IconAlignment")));
            errorProvider.SetIconPadding(buttonBack, ((int)(resources.GetObject("buttonBack.IconPadding"))));
            toolTip.SetToolTip(buttonBack, resources.GetString("buttonBack.ToolTip"));
            // 
            // panelBottom
            // 
            resources.ApplyResources(panelBottom, "panelBottom");
            errorProvider.SetError(panelBottom, resources.GetString("panelBottom.Error"));
            errorProvider.SetIconAlignment(panelBottom, (ErrorIconAlignment)(resources.GetObject("panelBottom.IconAlignment")));
            errorProvider.SetIconPadding(panelBottom, ((int)(resources.GetObject("panelBottom.IconPadding"))));
            toolTip.SetToolTip(panelBottom, resources.GetString("panelBottom.ToolTip"));
            // 
            // labelTitle
            // 
            resources.ApplyResources(labelTitle, "labelTitle");
            errorProvider.SetError(labelTitle, resources.GetString("labelTitle.Error"));
            errorProvider.SetIconAlignment(labelTitle, (ErrorIconAlignment)(resources.GetObject("labelTitle.IconAlignment")));
            errorProvider.SetIconPadding(labelTitle, ((int)(resources.GetObject("labelTitle.IconPadding"))));
            labelTitle.Name = "labelTitle";
            toolTip.SetToolTip(labelTitle, resources.GetString("labelTitle.ToolTip"));
            // 
            // tableLayoutPanelDisp
            // 
            resources.ApplyResources(tableLayoutPanelDisp, "tableLayoutPanelDisp");
            tableLayoutPanelDisp.Controls.Add(numDigitsLine10, 1, 10);
            tableLayoutPanelDisp.Controls.Add(numDigitsLine9, 1, 9);
            tableLayoutPanelDisp.Controls.Add(numDigitsLine8, 1, 8);
            tableLayoutPanelDisp.Controls.Add(numDigitsLine7, 1, 7);
            tableLayoutPanelDisp.Controls.Add(numDigitsLine6, 1, 6);
            tableLayoutPanelDisp.Controls.Add(numDigitsLine5, 1, 5);
            tableLayoutPanelDisp.Controls.Add(numDigitsLine4, 1, 4);
            tableLayoutPanelDisp.Controls.Add(numDigitsLine3, 1, 3);
            tableLayoutPanelDisp.Controls.Add(numDigitsLine2, 1, 2);
            tableLayoutPanelDisp.Controls.Add(labelMeasuredVariable, 0, 0);
            tableLayoutPanelDisp.Controls.Add(labelDigits, 1, 0);
            tableLayoutPanelDisp.Controls.Add(labelUnit, 2, 0);
            tableLayoutPanelDisp.Controls.Add(labelDecimalPlaces, 3, 0);
            tableLayoutPanelDisp.Controls.Add(cBMeasuredVarLine2, 0, 2);
            tableLayoutPanelDisp.Controls.Add(cBMeasuredVarLine1, 0, 1);
            tableLayoutPanelDisp.Controls.Add(cBMeasuredVarLine3, 0, 3);
            tableLayoutPanelDisp.Controls.Add(cBMeasuredVarLine4, 0, 4);
            tableLayoutPanelDisp.Controls.Add(cBMeasuredVarLine5, 0, 5);
            tableLayoutPanelDisp.Controls.Add(cBMeasuredVarLine6, 0, 6);
            tableLayoutPanelDisp.Controls.Add(cBMeasuredVarLine7, 0, 7);
            tableLayoutPanelDisp.Controls.Add(cBMeasuredVarLine8, 0, 8);
            tableLayoutPanelDisp.Controls.Add(cBMeasuredVarLine9, 0, 9);
            tableLayoutPanelDisp.Controls.Add(cBMeasuredVarLine10, 0, 10);
            tableLayoutPanelDisp.Controls.Add(cbUnitLine1, 2, 1);
            tableLayoutPanelDisp.Controls.Add(cbUnitLine2, 2, 2);
            tableLayoutPanelDisp.Controls.Add(cbUnitLine3, 2, 3);
            tableLayoutPanelDisp.Controls.Add(cbUnitLine4, 2, 4);
            tableLayoutPanelDisp.Controls.Add(cbUnitLine5, 2, 5);
            tableLayoutPanelDisp.Controls.Add(cbUnitLine6, 2, 6);
            tableLayoutPanelDisp.Controls.Add(cbUnitLine7, 2, 7);
            tableLayoutPanelDisp.Controls.Add(cbUnitLine8, 2, 8);
            tableLayoutPanelDisp.Controls.Add(cbUnitLine9, 2, 9);
            tableLayoutPanelDisp.Controls.Add(cbUnitLine10, 2, 10);
            tableLayoutPanelDisp.Controls.Add(numDecPlacesLine4, 3, 4);
            tableLayoutPanelDisp.Controls.Add(numDecPlacesLine5, 3, 5);
            tableLayoutPanelDisp.Controls.Add(numDecPlacesLine6, 3, 6);
            tableLayoutPanelDisp.Controls.Add(numDecPlacesLine7, 3, 7);
            tableLayoutPanelDisp.Controls.Add(numDecPlacesLine8, 3, 8);
            tableLayoutPanelDisp.Controls.Add(numDecPlacesLine9, 3, 9);
            tableLayoutPanelDisp.Controls.Add(numDecPlacesLine10, 3, 10);
            tableLayoutPanelDisp.Controls.Add(numDecPlacesLine3, 3, 3);
            tableLayoutPanelDisp.Controls.Add(numDecPlacesLine2, 3, 2);
            tableLayoutPanelDisp.Controls.Add(numDecPlacesLine1, 3, 1);
            tableLayoutPanelDisp.Controls.Add(numDigitsLine1, 1, 1);
            errorProvider.SetError(tableLayoutPanelDisp, resources.GetString("tableLayoutPanelDisp.Error"));
            errorProvider.SetIconAlignment(tableLayoutPanelDisp, (ErrorIconAlignment)(resources.GetObject("tableLayoutPanelDisp.IconAlignment")));
            errorProvider.SetIconPadding(tableLayoutPanelDisp, ((int)(resources.GetObject("tableLayoutPanelDisp.IconPadding"))));
            tableLayoutPanelDisp.Name = "tableLayoutPanelDisp";
            toolTip.SetToolTip(tableLayoutPanelDisp, resources.GetString("tableLayoutPanelDisp.ToolTip"));
            // 
            // numDigitsLine10
            // 
            resources.ApplyResources(numDigitsLine10, "numDigitsLine10");
            errorProvider.SetError(numDigitsLine10, resources.GetString("numDigitsLine10.Error"));
            errorProvider.SetIconAlignment(numDigitsLine10, (ErrorIconAlignment)(resources.GetObject("numDigitsLine10.IconAlignment")));
            errorProvider.SetIconPadding(numDigitsLine10, ((int)(resources.GetObject("numDigitsLine10.IconPadding"))));
            numDigitsLine10.Name = "numDigitsLine10";
            toolTip.SetToolTip(numDigitsLine10, resources.GetString("numDigitsLine10.ToolTip"));
            // 
            // numDigitsLine9
            // 
            resources.ApplyResources(numDigitsLine9, "numDigitsLine9");
            errorProvider.SetError(numDigitsLine9, resources.GetString("numDigitsLine9.Error"));
            errorProvider.SetIconAlignment(numDigitsLine9, (ErrorIconAlignment)(resources.GetObject("numDigitsLine9.IconAlignment")));
            errorProvider.SetIconPadding(numDigitsLine9, ((int)(resources.GetObject("numDigitsLine9.IconPadding"))));
            numDigitsLine9.Name = "numDigitsLine9";
            toolTip.SetToolTip(numDigitsLine9, resources.GetString("numDigitsLine9.ToolTip"));
            // 
            // numDigitsLine8
            // 
            resources.ApplyResources(numDigitsLine8, "numDigitsLine8");
            errorProvider.SetError(numDigitsLine8, resources.GetString("numDigitsLine8.Error"));
            errorProvider.SetIconAlignment(numDigitsLine8, (ErrorIconAlignment)(resources.GetObject("numDigitsLine8.IconAlignment")));
            errorProvider.SetIconPadding(numDigitsLine8, ((int)(resources.GetObject("numDigitsLine8.IconPadding"))));
            numDigitsLine8.Name = "numDigitsLine8";
            toolTip.SetToolTip(numDigitsLine8, resources.GetString("numDigitsLine8.ToolTip"));
            // 
            // numDigitsLine7
            // 
            resources.ApplyResources(numDigitsLine7, "numDigitsLine7");
            errorProvider.SetError(numDigitsLine7, resources.GetString("numDigitsLine7.Error"));
            errorProvider.SetIconAlignment(numDigitsLine7, (ErrorIconAlignment)(resources.GetObject("numDigitsLine7.IconAlignment")));
            errorProvider.SetIconPadding(numDigitsLine7, ((int)(resources.GetObject("numDigitsLine7.IconPadding"))));
            numDigitsLine7.Name = "numDigitsLine7";
            toolTip.SetToolTip(numDigitsLine7, resources.GetString("numDigitsLine7.ToolTip"));
            // 
            // numDigitsLine6
            // 
            resources.ApplyResources(numDigitsLine6, "numDigitsLine6");
            errorProvider.SetError(numDigitsLine6, resources.GetString("numDigitsLine6.Error"));
            errorProvider.SetIconAlignment(numDigitsLine6, (ErrorIconAlignment)(resources.GetObject("numDigitsLine6.IconAlignment")));
            errorProvider.SetIconPadding(numDigitsLine6, ((int)(resources.GetObject("numDigitsLine6.IconPadding"))));
            numDigitsLine6.Name = "numDigitsLine6";
            toolTip.SetToolTip(numDigitsLine6, resources.GetString("numDigitsLine6.ToolTip"));
            // 
            // numDigitsLine5
            // 
            resources.ApplyResources(numDigitsLine5, "numDigitsLine5");
            errorProvider.SetError(numDigitsLine5, resources.GetString("numDigitsLine5.Error"));
            errorProvider.SetIconAlignment(numDigitsLine5, (ErrorIconAlignment)(resources.GetObject("numDigitsLine5.IconAlignment")));
            errorProvider.SetIconPadding(numDigitsLine5, ((int)(resources.GetObject("numDigitsLine5.IconPadding"))));
            numDigitsLine5.Name = "numDigitsLine5";
            toolTip.SetToolTip(numDigitsLine5, resources.GetString("numDigitsLine5.ToolTip"));
            // 
            // numDigitsLine4
            // 
            resources.ApplyResources(numDigitsLine4, "numDigitsLine4");
            errorProvider.SetError(numDigitsLine4, resources.GetString("numDigitsLine4.Error"));
            errorProvider.SetIconAlignment(numDigitsLine4, (ErrorIconAlignment)(resources.GetObject("numDigitsLine4.IconAlignment")));
            errorProvider.SetIconPadding(numDigitsLine4, ((int)(resources.GetObject("numDigitsLine4.IconPadding"))));
            numDigitsLine4.Name = "numDigitsLine4";
            toolTip.SetToolTip(numDigitsLine4, resources.GetString("numDigitsLine4.ToolTip"));
            // 
            // numDigitsLine3
            // 
            resources.ApplyResources(numDigitsLine3, "numDigitsLine3");
            errorProvider.SetError(numDigitsLine3, resources.GetString("numDigitsLine3.Error"));
            errorProvider.SetIconAlignment(numDigitsLine3, (ErrorIconAlignment)(resources.GetObject("numDigitsLine3.IconAlignment")));
            errorProvider.SetIconPadding(numDigitsLine3, ((int)(resources.GetObject("numDigitsLine3.IconPadding"))));
            numDigitsLine3.Name = "numDigitsLine3";
            toolTip.SetToolTip(numDigitsLine3, resources.GetString("numDigitsLine3.ToolTip"));
            // 
            // numDigitsLine2
            // 
            resources.ApplyResources(numDigitsLine2, "numDigitsLine2");
            errorProvider.SetError(numDigitsLine2, resources.GetString("numDigitsLine2.Error"));
            errorProvider.SetIconAlignment(numDigitsLine2, (ErrorIconAlignment)(resources.GetObject("numDigitsLine2.IconAlignment")));
            errorProvider.SetIconPadding(numDigitsLine2, ((int)(resources.GetObject("numDigitsLine2.IconPadding"))));
            numDigitsLine2.Name = "numDigitsLine2";
            toolTip.SetToolTip(numDigitsLine2, resources.GetString("numDigitsLine2.ToolTip"));
            // 
            // labelMeasuredVariable
            // 
            resources.ApplyResources(labelMeasuredVariable, "labelMeasuredVariable");
            errorProvider.SetError(labelMeasuredVariable, resources.GetString("labelMeasuredVariable.Error"));
            errorProvider.SetIconAlignment(labelMeasuredVariable, (ErrorIconAlignment)(resources.GetObject("labelMeasuredVariable.IconAlignment")));
            errorProvider.SetIconPadding(labelMeasuredVariable, ((int)(resources.GetObject("labelMeasuredVariable.IconPadding"))));
            labelMeasuredVariable.Name = "labelMeasuredVariable";
            toolTip.SetToolTip(labelMeasuredVariable, resources.GetString("labelMeasuredVariable.ToolTip"));
            // 
            // labelDigits
            // 
            resources.ApplyResources(labelDigits, "labelDigits");
            errorProvider.SetError(labelDigits, resources.GetString("labelDigits.Error"));
            errorProvider.SetIconAlignment(labelDigits, (ErrorIconAlignment)(resources.GetObject("labelDigits.IconAlignment")));
            errorProvider.SetIconPadding(labelDigits, ((int)(resources.GetObject("labelDigits.IconPadding"))));
            labelDigits.Name = "labelDigits";
            toolTip.SetToolTip(labelDigits, resources.GetString("labelDigits.ToolTip"));
            // 
            // labelUnit
            // 
            resources.ApplyResources(labelUnit, "labelUnit");
            errorProvider.SetError(labelUnit, resources.GetString("labelUnit.Error"));
            errorProvider.SetIconAlignment(labelUnit, (ErrorIconAlignment)(resources.GetObject("labelUnit.IconAlignment")));
            errorProvider.SetIconPadding(labelUnit, ((int)(resources.GetObject("labelUnit.IconPadding"))));
            labelUnit.Name = "labelUnit";
            toolTip.SetToolTip(labelUnit, resources.GetString("labelUnit.ToolTip"));
            // 
            // labelDecimalPlaces
            // 
            resources.ApplyResources(labelDecimalPlaces, "labelDecimalPlaces");
            errorProvider.SetError(labelDecimalPlaces, resources.GetString("labelDecimalPlaces.Error"));
            errorProvider.SetIconAlignment(labelDecimalPlaces, (ErrorIconAlignment)(resources.GetObject("labelDecimalPlaces.IconAlignment")));
            errorProvider.SetIconPadding(labelDecimalPlaces, ((int)(resources.GetObject("labelDecimalPlaces.IconPadding"))));
            labelDecimalPlaces.Name = "labelDecimalPlaces";
            toolTip.SetToolTip(labelDecimalPlaces, resources.GetString("labelDecimalPlaces.ToolTip"));
            // 
            // cBMeasuredVarLine2
            // 
            resources.ApplyResources(cBMeasuredVarLine2, "cBMeasuredVarLine2");
            cBMeasuredVarLine2.BackColor = System.Drawing.Color.White;
            cBMeasuredVarLine2.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cBMeasuredVarLine2, resources.GetString("cBMeasuredVarLine2.Error"));
            cBMeasuredVarLine2.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cBMeasuredVarLine2, (ErrorIconAlignment)(resources.GetObject("cBMeasuredVarLine2.IconAlignment")));
            errorProvider.SetIconPadding(cBMeasuredVarLine2, ((int)(resources.GetObject("cBMeasuredVarLine2.IconPadding"))));
            cBMeasuredVarLine2.Name = "cBMeasuredVarLine2";
            toolTip.SetToolTip(cBMeasuredVarLine2, resources.GetString("cBMeasuredVarLine2.ToolTip"));
            cBMeasuredVarLine2.SelectedIndexChanged += cbMeasuredVar_SelectedIndexChanged;
            // 
            // cBMeasuredVarLine1
            // 
            resources.ApplyResources(cBMeasuredVarLine1, "cBMeasuredVarLine1");
            cBMeasuredVarLine1.BackColor = System.Drawing.Color.White;
            cBMeasuredVarLine1.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cBMeasuredVarLine1, resources.GetString("cBMeasuredVarLine1.Error"));
            cBMeasuredVarLine1.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cBMeasuredVarLine1, (ErrorIconAlignment)(resources.GetObject("cBMeasuredVarLine1.IconAlignment")));
            errorProvider.SetIconPadding(cBMeasuredVarLine1, ((int)(resources.GetObject("cBMeasuredVarLine1.IconPadding"))));
            cBMeasuredVarLine1.Name = "cBMeasuredVarLine1";
            toolTip.SetToolTip(cBMeasuredVarLine1, resources.GetString("cBMeasuredVarLine1.ToolTip"));
            cBMeasuredVarLine1.SelectedIndexChanged += cbMeasuredVar_SelectedIndexChanged;
            // 
            // cBMeasuredVarLine3
            // 
            resources.ApplyResources(cBMeasuredVarLine3, "cBMeasuredVarLine3");
            cBMeasuredVarLine3.BackColor = System.Drawing.Color.White;
            cBMeasuredVarLine3.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cBMeasuredVarLine3, resources.GetString("cBMeasuredVarLine3.Error"));
            cBMeasuredVarLine3.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cBMeasuredVarLine3, (ErrorIconAlignment)(resources.GetObject("cBMeasuredVarLine3.IconAlignment")));
            errorProvider.SetIconPadding(cBMeasuredVarLine3, ((int)(resources.GetObject("cBMeasuredVarLine3.IconPadding"))));
            cBMeasuredVarLine3.Name = "cBMeasuredVarLine3";
            toolTip.SetToolTip(cBMeasuredVarLine3, resources.GetString("cBMeasuredVarLine3.ToolTip"));
            cBMeasuredVarLine3.SelectedIndexChanged += cbMeasuredVar_SelectedIndexChanged;
            // 
            // cBMeasuredVarLine4
            // 
            resources.ApplyResources(cBMeasuredVarLine4, "cBMeasuredVarLine4");
            cBMeasuredVarLine4.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cBMeasuredVarLine4, resources.GetString("cBMeasuredVarLine4.Error"));
            cBMeasuredVarLine4.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cBMeasuredVarLine4, (ErrorIconAlignment)(resources.GetObject("cBMeasuredVarLine4.IconAlignment")));
            errorProvider.SetIconPadding(cBMeasuredVarLine4, ((int)(resources.GetObject("cBMeasuredVarLine4.IconPadding"))));
            cBMeasuredVarLine4.Name = "cBMeasuredVarLine4";
            toolTip.SetToolTip(cBMeasuredVarLine4, resources.GetString("cBMeasuredVarLine4.ToolTip"));
            cBMeasuredVarLine4.SelectedIndexChanged += cbMeasuredVar_SelectedIndexChanged;
            // 
            // cBMeasuredVarLine5
            // 
            resources.ApplyResources(cBMeasuredVarLine5, "cBMeasuredVarLine5");
            cBMeasuredVarLine5.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cBMeasuredVarLine5, resources.GetString("cBMeasuredVarLine5.Error"));
            cBMeasuredVarLine5.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cBMeasuredVarLine5, (ErrorIconAlignment)(resources.GetObject("cBMeasuredVarLine5.IconAlignment")));
            errorProvider.SetIconPadding(cBMeasuredVarLine5, ((int)(resources.GetObject("cBMeasuredVarLine5.IconPadding"))));
            cBMeasuredVarLine5.Name = "cBMeasuredVarLine5";
            toolTip.SetToolTip(cBMeasuredVarLine5, resources.GetString("cBMeasuredVarLine5.ToolTip"));
            cBMeasuredVarLine5.SelectedIndexChanged += cbMeasuredVar_SelectedIndexChanged;
            // 
            // cBMeasuredVarLine6
            // 
            resources.ApplyResources(cBMeasuredVarLine6, "cBMeasuredVarLine6");
            cBMeasuredVarLine6.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cBMeasuredVarLine6, resources.GetString("cBMeasuredVarLine6.Error"));
            cBMeasuredVarLine6.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cBMeasuredVarLine6, (ErrorIconAlignment)(resources.GetObject("cBMeasuredVarLine6.IconAlignment")));
            errorProvider.SetIconPadding(cBMeasuredVarLine6, ((int)(resources.GetObject("cBMeasuredVarLine6.IconPadding"))));
            cBMeasuredVarLine6.Name = "cBMeasuredVarLine6";
            toolTip.SetToolTip(cBMeasuredVarLine6, resources.GetString("cBMeasuredVarLine6.ToolTip"));
            cBMeasuredVarLine6.SelectedIndexChanged += cbMeasuredVar_SelectedIndexChanged;
            // 
            // cBMeasuredVarLine7
            // 
            resources.ApplyResources(cBMeasuredVarLine7, "cBMeasuredVarLine7");
            cBMeasuredVarLine7.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cBMeasuredVarLine7, resources.GetString("cBMeasuredVarLine7.Error"));
            cBMeasuredVarLine7.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cBMeasuredVarLine7, (ErrorIconAlignment)(resources.GetObject("cBMeasuredVarLine7.IconAlignment")));
            errorProvider.SetIconPadding(cBMeasuredVarLine7, ((int)(resources.GetObject("cBMeasuredVarLine7.IconPadding"))));
            cBMeasuredVarLine7.Name = "cBMeasuredVarLine7";
            toolTip.SetToolTip(cBMeasuredVarLine7, resources.GetString("cBMeasuredVarLine7.ToolTip"));
            cBMeasuredVarLine7.SelectedIndexChanged += cbMeasuredVar_SelectedIndexChanged;
            // 
            // cBMeasuredVarLine8
            // 
            resources.ApplyResources(cBMeasuredVarLine8, "cBMeasuredVarLine8");
            cBMeasuredVarLine8.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cBMeasuredVarLine8, resources.GetString("cBMeasuredVarLine8.Error"));
            cBMeasuredVarLine8.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cBMeasuredVarLine8, (ErrorIconAlignment)(resources.GetObject("cBMeasuredVarLine8.IconAlignment")));
            errorProvider.SetIconPadding(cBMeasuredVarLine8, ((int)(resources.GetObject("cBMeasuredVarLine8.IconPadding"))));
            cBMeasuredVarLine8.Name = "cBMeasuredVarLine8";
            toolTip.SetToolTip(cBMeasuredVarLine8, resources.GetString("cBMeasuredVarLine8.ToolTip"));
            cBMeasuredVarLine8.SelectedIndexChanged += cbMeasuredVar_SelectedIndexChanged;
            // 
            // cBMeasuredVarLine9
            // 
            resources.ApplyResources(cBMeasuredVarLine9, "cBMeasuredVarLine9");
            cBMeasuredVarLine9.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cBMeasuredVarLine9, resources.GetString("cBMeasuredVarLine9.Error"));
            cBMeasuredVarLine9.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cBMeasuredVarLine9, (ErrorIconAlignment)(resources.GetObject("cBMeasuredVarLine9.IconAlignment")));
            errorProvider.SetIconPadding(cBMeasuredVarLine9, ((int)(resources.GetObject("cBMeasuredVarLine9.IconPadding"))));
            cBMeasuredVarLine9.Name = "cBMeasuredVarLine9";
            toolTip.SetToolTip(cBMeasuredVarLine9, resources.GetString("cBMeasuredVarLine9.ToolTip"));
            cBMeasuredVarLine9.SelectedIndexChanged += cbMeasuredVar_SelectedIndexChanged;
            // 
            // cBMeasuredVarLine10
            // 
            resources.ApplyResources(cBMeasuredVarLine10, "cBMeasuredVarLine10");
            cBMeasuredVarLine10.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cBMeasuredVarLine10, resources.GetString("cBMeasuredVarLine10.Error"));
            cBMeasuredVarLine10.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cBMeasuredVarLine10, (ErrorIconAlignment)(resources.GetObject("cBMeasuredVarLine10.IconAlignment")));
            errorProvider.SetIconPadding(cBMeasuredVarLine10, ((int)(resources.GetObject("cBMeasuredVarLine10.IconPadding"))));
            cBMeasuredVarLine10.Name = "cBMeasuredVarLine10";
            toolTip.SetToolTip(cBMeasuredVarLine10, resources.GetString("cBMeasuredVarLine10.ToolTip"));
            cBMeasuredVarLine10.SelectedIndexChanged += cbMeasuredVar_SelectedIndexChanged;
            // 
            // cbUnitLine1
            // 
            resources.ApplyResources(cbUnitLine1, "cbUnitLine1");
            cbUnitLine1.BackColor = System.Drawing.Color.White;
            cbUnitLine1.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cbUnitLine1, resources.GetString("cbUnitLine1.Error"));
            cbUnitLine1.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cbUnitLine1, (ErrorIconAlignment)(resources.GetObject("cbUnitLine1.IconAlignment")));
            errorProvider.SetIconPadding(cbUnitLine1, ((int)(resources.GetObject("cbUnitLine1.IconPadding"))));
            cbUnitLine1.Name = "cbUnitLine1";
            toolTip.SetToolTip(cbUnitLine1, resources.GetString("cbUnitLine1.ToolTip"));
            // 
            // cbUnitLine2
            // 
            resources.ApplyResources(cbUnitLine2, "cbUnitLine2");
            cbUnitLine2.BackColor = System.Drawing.Color.White;
            cbUnitLine2.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cbUnitLine2, resources.GetString("cbUnitLine2.Error"));
            cbUnitLine2.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cbUnitLine2, (ErrorIconAlignment)(resources.GetObject("cbUnitLine2.IconAlignment")));
            errorProvider.SetIconPadding(cbUnitLine2, ((int)(resources.GetObject("cbUnitLine2.IconPadding"))));
            cbUnitLine2.Name = "cbUnitLine2";
            toolTip.SetToolTip(cbUnitLine2, resources.GetString("cbUnitLine2.ToolTip"));
            // 
            // cbUnitLine3
            // 
            resources.ApplyResources(cbUnitLine3, "cbUnitLine3");
            cbUnitLine3.BackColor = System.Drawing.Color.White;
            cbUnitLine3.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cbUnitLine3, resources.GetString("cbUnitLine3.Error"));
            cbUnitLine3.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cbUnitLine3, (ErrorIconAlignment)(resources.GetObject("cbUnitLine3.IconAlignment")));
            errorProvider.SetIconPadding(cbUnitLine3, ((int)(resources.GetObject("cbUnitLine3.IconPadding"))));
            cbUnitLine3.Name = "cbUnitLine3";
            toolTip.SetToolTip(cbUnitLine3, resources.GetString("cbUnitLine3.ToolTip"));
            // 
            // cbUnitLine4
            // 
            resources.ApplyResources(cbUnitLine4, "cbUnitLine4");
            cbUnitLine4.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cbUnitLine4, resources.GetString("cbUnitLine4.Error"));
            cbUnitLine4.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cbUnitLine4, (ErrorIconAlignment)(resources.GetObject("cbUnitLine4.IconAlignment")));
            errorProvider.SetIconPadding(cbUnitLine4, ((int)(resources.GetObject("cbUnitLine4.IconPadding"))));
            cbUnitLine4.Name = "cbUnitLine4";
            toolTip.SetToolTip(cbUnitLine4, resources.GetString("cbUnitLine4.ToolTip"));
            // 
            // cbUnitLine5
            // 
            resources.ApplyResources(cbUnitLine5, "cbUnitLine5");
            cbUnitLine5.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cbUnitLine5, resources.GetString("cbUnitLine5.Error"));
            cbUnitLine5.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cbUnitLine5, (ErrorIconAlignment)(resources.GetObject("cbUnitLine5.IconAlignment")));
            errorProvider.SetIconPadding(cbUnitLine5, ((int)(resources.GetObject("cbUnitLine5.IconPadding"))));
            cbUnitLine5.Name = "cbUnitLine5";
            toolTip.SetToolTip(cbUnitLine5, resources.GetString("cbUnitLine5.ToolTip"));
            // 
            // cbUnitLine6
            // 
            resources.ApplyResources(cbUnitLine6, "cbUnitLine6");
            cbUnitLine6.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cbUnitLine6, resources.GetString("cbUnitLine6.Error"));
            cbUnitLine6.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cbUnitLine6, (ErrorIconAlignment)(resources.GetObject("cbUnitLine6.IconAlignment")));
            errorProvider.SetIconPadding(cbUnitLine6, ((int)(resources.GetObject("cbUnitLine6.IconPadding"))));
            cbUnitLine6.Name = "cbUnitLine6";
            toolTip.SetToolTip(cbUnitLine6, resources.GetString("cbUnitLine6.ToolTip"));
            // 
            // cbUnitLine7
            // 
            resources.ApplyResources(cbUnitLine7, "cbUnitLine7");
            cbUnitLine7.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cbUnitLine7, resources.GetString("cbUnitLine7.Error"));
            cbUnitLine7.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cbUnitLine7, (ErrorIconAlignment)(resources.GetObject("cbUnitLine7.IconAlignment")));
            errorProvider.SetIconPadding(cbUnitLine7, ((int)(resources.GetObject("cbUnitLine7.IconPadding"))));
            cbUnitLine7.Name = "cbUnitLine7";
            toolTip.SetToolTip(cbUnitLine7, resources.GetString("cbUnitLine7.ToolTip"));
            // 
            // cbUnitLine8
            // 
            resources.ApplyResources(cbUnitLine8, "cbUnitLine8");
            cbUnitLine8.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cbUnitLine8, resources.GetString("cbUnitLine8.Error"));
            cbUnitLine8.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cbUnitLine8, (ErrorIconAlignment)(resources.GetObject("cbUnitLine8.IconAlignment")));
            errorProvider.SetIconPadding(cbUnitLine8, ((int)(resources.GetObject("cbUnitLine8.IconPadding"))));
            cbUnitLine8.Name = "cbUnitLine8";
            toolTip.SetToolTip(cbUnitLine8, resources.GetString("cbUnitLine8.ToolTip"));
            // 
            // cbUnitLine9
            // 
            resources.ApplyResources(cbUnitLine9, "cbUnitLine9");
            cbUnitLine9.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cbUnitLine9, resources.GetString("cbUnitLine9.Error"));
            cbUnitLine9.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cbUnitLine9, (ErrorIconAlignment)(resources.GetObject("cbUnitLine9.IconAlignment")));
            errorProvider.SetIconPadding(cbUnitLine9, ((int)(resources.GetObject("cbUnitLine9.IconPadding"))));
            cbUnitLine9.Name = "cbUnitLine9";
            toolTip.SetToolTip(cbUnitLine9, resources.GetString("cbUnitLine9.ToolTip"));
            // 
            // cbUnitLine10
            // 
            resources.ApplyResources(cbUnitLine10, "cbUnitLine10");
            cbUnitLine10.DropDownStyle = ComboBoxStyle.DropDownList;
            errorProvider.SetError(cbUnitLine10, resources.GetString("cbUnitLine10.Error"));
            cbUnitLine10.FormattingEnabled = true;
            errorProvider.SetIconAlignment(cbUnitLine10, (ErrorIconAlignment)(resources.GetObject("cbUnitLine10.IconAlignment")));
            errorProvider.SetIconPadding(cbUnitLine10, ((int)(resources.GetObject("cbUnitLine10.IconPadding"))));
            cbUnitLine10.Name = "cbUnitLine10";
            toolTip.SetToolTip(cbUnitLine10, resources.GetString("cbUnitLine10.ToolTip"));
            // 
            // numDecPlacesLine4
            // 
            resources.ApplyResources(numDecPlacesLine4, "numDecPlacesLine4");
            errorProvider.SetError(numDecPlacesLine4, resources.GetString("numDecPlacesLine4.Error"));
            errorProvider.SetIconAlignment(numDecPlacesLine4, (ErrorIconAlignment)(resources.GetObject("numDecPlacesLine4.IconAlignment")));
            errorProvider.SetIconPadding(numDecPlacesLine4, ((int)(resources.GetObject("numDecPlacesLine4.IconPadding"))));
            numDecPlacesLine4.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            numDecPlacesLine4.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            numDecPlacesLine4.Name = "numDecPlacesLine4";
            toolTip.SetToolTip(numDecPlacesLine4, resources.GetString("numDecPlacesLine4.ToolTip"));
            numDecPlacesLine4.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            // 
            // numDecPlacesLine5
            // 
            resources.ApplyResources(numDecPlacesLine5, "numDecPlacesLine5");
            errorProvider.SetError(numDecPlacesLine5, resources.GetString("numDecPlacesLine5.Error"));
            errorProvider.SetIconAlignment(numDecPlacesLine5, (ErrorIconAlignment)(resources.GetObject("numDecPlacesLine5.IconAlignment")));
            errorProvider.SetIconPadding(numDecPlacesLine5, ((int)(resources.GetObject("numDecPlacesLine5.IconPadding"))));
            numDecPlacesLine5.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            numDecPlacesLine5.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            numDecPlacesLine5.Name = "numDecPlacesLine5";
            toolTip.SetToolTip(numDecPlacesLine5, resources.GetString("numDecPlacesLine5.ToolTip"));
            numDecPlacesLine5.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            // 
            // numDecPlacesLine6
            // 
            resources.ApplyResources(numDecPlacesLine6, "numDecPlacesLine6");
            errorProvider.SetError(numDecPlacesLine6, resources.GetString("numDecPlacesLine6.Error"));
            errorProvider.SetIconAlignment(numDecPlacesLine6, (ErrorIconAlignment)(resources.GetObject("numDecPlacesLine6.IconAlignment")));
            errorProvider.SetIconPadding(numDecPlacesLine6, ((int)(resources.GetObject("numDecPlacesLine6.IconPadding"))));
            numDecPlacesLine6.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            numDecPlacesLine6.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            numDecPlacesLine6.Name = "numDecPlacesLine6";
            toolTip.SetToolTip(numDecPlacesLine6, resources.GetString("numDecPlacesLine6.ToolTip"));
            numDecPlacesLine6.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            // 
            // numDecPlacesLine7
            // 
            resources.ApplyResources(numDecPlacesLine7, "numDecPlacesLine7");
            errorProvider.SetError(numDecPlacesLine7, resources.GetString("numDecPlacesLine7.Error"));
            errorProvider.SetIconAlignment(numDecPlacesLine7, (ErrorIconAlignment)(resources.GetObject("numDecPlacesLine7.IconAlignment")));
            errorProvider.SetIconPadding(numDecPlacesLine7, ((int)(resources.GetObject("numDecPlacesLine7.IconPadding"))));
            numDecPlacesLine7.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            numDecPlacesLine7.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            numDecPlacesLine7.Name = "numDecPlacesLine7";
            toolTip.SetToolTip(numDecPlacesLine7, resources.GetString("numDecPlacesLine7.ToolTip"));
            numDecPlacesLine7.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            // 
            // numDecPlacesLine8
            // 
            resources.ApplyResources(numDecPlacesLine8, "numDecPlacesLine8");
            errorProvider.SetError(numDecPlacesLine8, resources.GetString("numDecPlacesLine8.Error"));
            errorProvider.SetIconAlignment(numDecPlacesLine8, (ErrorIconAlignment)(resources.GetObject("numDecPlacesLine8.IconAlignment")));
            errorProvider.SetIconPadding(numDecPlacesLine8, ((int)(resources.GetObject("numDecPlacesLine8.IconPadding"))));
            numDecPlacesLine8.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            numDecPlacesLine8.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            numDecPlacesLine8.Name = "numDecPlacesLine8";
            toolTip.SetToolTip(numDecPlacesLine8, resources.GetString("numDecPlacesLine8.ToolTip"));
            numDecPlacesLine8.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            // 
            // numDecPlacesLine9
            // 
            resources.ApplyResources(numDecPlacesLine9, "numDecPlacesLine9");
            errorProvider.SetError(numDecPlacesLine9, resources.GetString("numDecPlacesLine9.Error"));
            errorProvider.SetIconAlignment(numDecPlacesLine9, (ErrorIconAlignment)(resources.GetObject("numDecPlacesLine9.IconAlignment")));
            errorProvider.SetIconPadding(numDecPlacesLine9, ((int)(resources.GetObject("numDecPlacesLine9.IconPadding"))));
            numDecPlacesLine9.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            numDecPlacesLine9.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            numDecPlacesLine9.Name = "numDecPlacesLine9";
            toolTip.SetToolTip(numDecPlacesLine9, resources.GetString("numDecPlacesLine9.ToolTip"));
            numDecPlacesLine9.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            // 
            // numDecPlacesLine10
            // 
            resources.ApplyResources(numDecPlacesLine10, "numDecPlacesLine10");
            errorProvider.SetError(numDecPlacesLine10, resources.GetString("numDecPlacesLine10.Error"));
            errorProvider.SetIconAlignment(numDecPlacesLine10, (ErrorIconAlignment)(resources.GetObject("numDecPlacesLine10.IconAlignment")));
            errorProvider.SetIconPadding(numDecPlacesLine10, ((int)(resources.GetObject("numDecPlacesLine10.IconPadding"))));
            numDecPlacesLine10.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            numDecPlacesLine10.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            numDecPlacesLine10.Name = "numDecPlacesLine10";
            toolTip.SetToolTip(numDecPlacesLine10, resources.GetString("numDecPlacesLine10.ToolTip"));
            numDecPlacesLine10.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            // 
            // numDecPlacesLine3
            // 
            resources.ApplyResources(numDecPlacesLine3, "numDecPlacesLine3");
            numDecPlacesLine3.BorderStyle = BorderStyle.FixedSingle;
            errorProvider.SetError(numDecPlacesLine3, resources.GetString("numDecPlacesLine3.Error"));
            errorProvider.SetIconAlignment(numDecPlacesLine3, (ErrorIconAlignment)(resources.GetObject("numDecPlacesLine3.IconAlignment")));
            errorProvider.SetIconPadding(numDecPlacesLine3, ((int)(resources.GetObject("numDecPlacesLine3.IconPadding"))));
            numDecPlacesLine3.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            numDecPlacesLine3.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            numDecPlacesLine3.Name = "numDecPlacesLine3";
            toolTip.SetToolTip(numDecPlacesLine3, resources.GetString("numDecPlacesLine3.ToolTip"));
            numDecPlacesLine3.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            // 
            // numDecPlacesLine2
            // 
            resources.ApplyResources(numDecPlacesLine2, "numDecPlacesLine2");
            numDecPlacesLine2.BorderStyle = BorderStyle.FixedSingle;
            errorProvider.SetError(numDecPlacesLine2, resources.GetString("numDecPlacesLine2.Error"));
            errorProvider.SetIconAlignment(numDecPlacesLine2, (ErrorIconAlignment)(resources.GetObject("numDecPlacesLine2.IconAlignment")));
            errorProvider.SetIconPadding(numDecPlacesLine2, ((int)(resources.GetObject("numDecPlacesLine2.IconPadding"))));
            numDecPlacesLine2.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            numDecPlacesLine2.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            numDecPlacesLine2.Name = "numDecPlacesLine2";
            toolTip.SetToolTip(numDecPlacesLine2, resources.GetString("numDecPlacesLine2.ToolTip"));
            numDecPlacesLine2.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            // 
            // numDecPlacesLine1
            // 
            resources.ApplyResources(numDecPlacesLine1, "numDecPlacesLine1");
            numDecPlacesLine1.BackColor = System.Drawing.SystemColors.Window;
            numDecPlacesLine1.BorderStyle = BorderStyle.FixedSingle;
            errorProvider.SetError(numDecPlacesLine1, resources.GetString("numDecPlacesLine1.Error"));
            errorProvider.SetIconAlignment(numDecPlacesLine1, (ErrorIconAlignment)(resources.GetObject("numDecPlacesLine1.IconAlignment")));
            errorProvider.SetIconPadding(numDecPlacesLine1, ((int)(resources.GetObject("numDecPlacesLine1.IconPadding"))));
            numDecPlacesLine1.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            numDecPlacesLine1.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            numDecPlacesLine1.Name = "numDecPlacesLine1";
            toolTip.SetToolTip(numDecPlacesLine1, resources.GetString("numDecPlacesLine1.ToolTip"));
            numDecPlacesLine1.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            // 
            // numDigitsLine1
            // 
            resources.ApplyResources(numDigitsLine1, "numDigitsLine1");
            errorProvider.SetError(numDigitsLine1, resources.GetString("numDigitsLine1.Error"));
            errorProvider.SetIconAlignment(numDigitsLine1, (ErrorIconAlignment)(resources.GetObject("numDigitsLine1.IconAlignment")));
            errorProvider.SetIconPadding(numDigitsLine1, ((int)(resources.GetObject("numDigitsLine1.IconPadding"))));
            numDigitsLine1.Name = "numDigitsLine1";
            toolTip.SetToolTip(numDigitsLine1, resources.GetString("numDigitsLine1.ToolTip"));
            // 
            // WizPageDefineDisplay
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "WizPageDefineDisplay";
            toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            VisibleChanged += WizPageDefineDisplay_VisibleChanged;
            panelPage.ResumeLayout(false);
            panelPage.PerformLayout();
            ((ISupportInitialize)errorProvider).EndInit();
            panelBottom.ResumeLayout(false);
            tableLayoutPanelDisp.ResumeLayout(false);
            tableLayoutPanelDisp.PerformLayout();
            ((ISupportInitialize)numDecPlacesLine4).EndInit();
            ((ISupportInitialize)numDecPlacesLine5).EndInit();
            ((ISupportInitialize)numDecPlacesLine6).EndInit();
            ((ISupportInitialize)numDecPlacesLine7).EndInit();
            ((ISupportInitialize)numDecPlacesLine8).EndInit();
            ((ISupportInitialize)numDecPlacesLine9).EndInit();
            ((ISupportInitialize)numDecPlacesLine10).EndInit();
            ((ISupportInitialize)numDecPlacesLine3).EndInit();
            ((ISupportInitialize)numDecPlacesLine2).EndInit();
            ((ISupportInitialize)numDecPlacesLine1).EndInit();
            ResumeLayout(false);
        }

        private Label labelTitle;
        private TableLayoutPanel tableLayoutPanelDisp;
        private Label labelMeasuredVariable;
        private Label labelDigits;
        private Label labelUnit;
        private Label labelDecimalPlaces;
        private ComboBox cBMeasuredVarLine1;
        private ComboBox cBMeasuredVarLine2;
        private ComboBox cBMeasuredVarLine3;
        private ComboBox cBMeasuredVarLine4;
        private ComboBox cBMeasuredVarLine5;
        private ComboBox cBMeasuredVarLine6;
        private ComboBox cBMeasuredVarLine7;
        private ComboBox cBMeasuredVarLine8;
        private ComboBox cBMeasuredVarLine9;
        private ComboBox cBMeasuredVarLine10;
        private ComboBox cbUnitLine1;
        private ComboBox cbUnitLine2;
        private ComboBox cbUnitLine3;
        private ComboBox cbUnitLine4;
        private ComboBox cbUnitLine5;
        private ComboBox cbUnitLine6;
        private ComboBox cbUnitLine7;
        private ComboBox cbUnitLine8;
        private ComboBox cbUnitLine9;
        private ComboBox cbUnitLine10;
        private NumericUpDown numDecPlacesLine4;
        private NumericUpDown numDecPlacesLine5;
        private NumericUpDown numDecPlacesLine6;
        private NumericUpDown numDecPlacesLine7;
        private NumericUpDown numDecPlacesLine8;
        private NumericUpDown numDecPlacesLine9;
        private NumericUpDown numDecPlacesLine10;
        private NumericUpDown numDecPlacesLine3;
        private NumericUpDown numDecPlacesLine2;
        private NumericUpDown numDecPlacesLine1;
        private TextBox numDigitsLine10;
        private TextBox numDigitsLine9;
        private TextBox numDigitsLine8;
        private TextBox numDigitsLine7;
        private TextBox numDigitsLine6;
        private TextBox numDigitsLine5;
        private TextBox numDigitsLine4;
        private TextBox numDigitsLine3;
        private TextBox numDigitsLine2;
        private TextBox numDigitsLine1;

        #endregion
    }
}
