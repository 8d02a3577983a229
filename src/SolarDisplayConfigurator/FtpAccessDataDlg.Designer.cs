namespace SolarDisplayConfigurator
{
  #region usings

  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  #endregion

  /// <summary>Provides input of accessing the FTP-server with user name and password.</summary>
  public partial class FtpAccessDataDlg : Form
  {
    /// <summary>Required designer variable.</summary>
    private IContainer components;

    /// <summary>Clean up any resources being used.</summary>
    /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FtpAccessDataDlg));
      this.labelUser = new System.Windows.Forms.Label();
      this.labelPassword = new System.Windows.Forms.Label();
      this.labelPath = new System.Windows.Forms.Label();
      this.textBoxUser = new System.Windows.Forms.TextBox();
      this.textBoxPassword = new System.Windows.Forms.TextBox();
      this.textBoxPath = new System.Windows.Forms.TextBox();
      this.buttonOK = new System.Windows.Forms.Button();
      this.errProv = new System.Windows.Forms.ErrorProvider(this.components);
      this.buttonCancel = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.errProv)).BeginInit();
      this.SuspendLayout();
      // 
      // labelUser
      // 
      resources.ApplyResources(this.labelUser, "labelUser");
      this.labelUser.Name = "labelUser";
      // 
      // labelPassword
      // 
      resources.ApplyResources(this.labelPassword, "labelPassword");
      this.labelPassword.Name = "labelPassword";
      // 
      // labelPath
      // 
      resources.ApplyResources(this.labelPath, "labelPath");
      this.labelPath.Name = "labelPath";
      // 
      // textBoxUser
      // 
      resources.ApplyResources(this.textBoxUser, "textBoxUser");
      this.textBoxUser.Name = "textBoxUser";
      this.textBoxUser.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxUser_Validating);
      // 
      // textBoxPassword
      // 
      resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
      this.textBoxPassword.Name = "textBoxPassword";
      this.textBoxPassword.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPassword_Validating);
      // 
      // textBoxPath
      // 
      resources.ApplyResources(this.textBoxPath, "textBoxPath");
      this.textBoxPath.Name = "textBoxPath";
      this.textBoxPath.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPath_Validating);
      // 
      // buttonOK
      // 
      this.buttonOK.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.buttonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
      this.buttonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      this.buttonOK.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
      this.buttonOK.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
      // 
      // errProv
      // 
      this.errProv.ContainerControl = this;
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
      this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
      this.buttonCancel.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
      // 
      // FtpAccessDataDlg
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.textBoxPath);
      this.Controls.Add(this.textBoxPassword);
      this.Controls.Add(this.textBoxUser);
      this.Controls.Add(this.labelPath);
      this.Controls.Add(this.labelPassword);
      this.Controls.Add(this.labelUser);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FtpAccessDataDlg";
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.FtpAccessDataDlg_Load);
      ((System.ComponentModel.ISupportInitialize)(this.errProv)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    #region Private Fields

    private System.Windows.Forms.Label labelUser;
    private System.Windows.Forms.Label labelPassword;
    private System.Windows.Forms.Label labelPath;
    private System.Windows.Forms.TextBox textBoxUser;
    private System.Windows.Forms.TextBox textBoxPassword;
    private System.Windows.Forms.TextBox textBoxPath;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.ErrorProvider errProv;
    private Button buttonCancel;

    #endregion
  } // class
} // namespace SolarDisplayConfigurator
