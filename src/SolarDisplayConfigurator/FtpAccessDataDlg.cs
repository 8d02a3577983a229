/*
 * A dialog for FTP access data: the caller sets User, Password and Path, and Load copies them into
 * the text boxes. On OK the typed text is copied back to the properties, and each field is
 * checked. The dialog closes with DialogResult.OK only when every check passes. Otherwise it stays
 * open with error marks from the shared ErrorProvider.
 */
namespace SolarDisplayConfigurator
{
  #region usings

  using System;
  using System.IO;
  using System.Windows.Forms;
  using System.ComponentModel;
  using SolarDisplayConfiguratorBase;

  #endregion

  /// <summary>Provides input of accessing the FTP-server with user name and password.</summary>
  public partial class FtpAccessDataDlg : Form
  {
    #region Construction

    public FtpAccessDataDlg()
    {
      InitializeComponent();
    }

    #endregion

    #region Properties

    /// <summary>Gets or sets user name to access FTP-server.</summary>
    public string User { get; set; }

    /// <summary>Gets or sets password to access FTP-server.</summary>
    public string Password { get; set; }

    /// <summary>Gets or sets path and filename of error log file.</summary>
    public string Path { get; set; }

    #endregion

    #region Events

    private void FtpAccessDataDlg_Load(object sender, EventArgs e)
    {
      this.textBoxUser.Text = User;
      this.textBoxPassword.Text = Password;
      this.textBoxPath.Text = Path;
    }

    /// <summary>
    /// The properties are overwritten before validation, so they hold the typed text even when a
    /// check fails and the dialog stays open.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e)
    {
      this.User = this.textBoxUser.Text;
      this.Password = this.textBoxPassword.Text;
      this.Path = this.textBoxPath.Text;

      bool valid = this.ValidateUser();
      // &= rather than && so every check still runs after a failure and each invalid box gets its
      // own error mark.
      valid &= this.ValidatePassword();
      valid &= this.ValidatePath();

      if (valid)
      {
        DialogResult = DialogResult.OK;
      }
    }

    /// <summary>
    /// Each Validating handler clears the marks on all boxes, not only this one.
    /// </summary>
    private void textBoxPath_Validating(object sender, CancelEventArgs e)
    {
      this.errProv.Clear();
    }

    private void textBoxUser_Validating(object sender, CancelEventArgs e)
    {
      this.errProv.Clear();
    }

    private void textBoxPassword_Validating(object sender, CancelEventArgs e)
    {
      this.errProv.Clear();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Fails when GetFileName throws ArgumentException or returns an empty name, for example for
    /// text ending in a separator such as "C:\logs\".
    /// </summary>
    private bool ValidatePath()
    {
      string filename = "";

      try
      {
        filename = System.IO.Path.GetFileName(this.textBoxPath.Text);
      }
      catch (ArgumentException)
      {
        this.errProv.SetError(this.textBoxPath, "Kein gültiger Dateipfad!");
        return false;
      }

      if (filename == "")
      {
        this.errProv.SetError(this.textBoxPath, "Kein gültiger Dateipfad!");
        return false;
      }

      return true;
    }

    /// <summary>
    /// Only an exactly empty string fails; whitespace passes.
    /// </summary>
    private bool ValidateUser()
    {
      if (this.textBoxUser.Text == "")
      {
        this.errProv.SetError(this.textBoxUser, "ungültige Eingabe");
        return false;
      }

      return true;
    }

    private bool ValidatePassword()
    {
      return true;
    }

    /// <summary>
    /// Shared hover handlers for both buttons swap the flat border colour.
    /// </summary>
    private void btn_MouseEnter(object sender, EventArgs e)
    {
      ((ButtonBase)sender).FlatAppearance.BorderColor = WizardPageBase.BorderHightlightColor;
    }

    private void btn_MouseLeave(object sender, EventArgs e)
    {
      ((ButtonBase)sender).FlatAppearance.BorderColor = WizardPageBase.BorderColor;
    }
    #endregion
  } // class
} // namespace SolarDisplayConfigurator
