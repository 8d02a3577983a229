/*
 * Runs a two-step brightness test on a display CPU and reports the outcome through Error and
 * ErrList. ComChannel must be set before the form loads: the setter builds the configurator and
 * subscribes to its ConfigFinished event. On load, StartTest sends settings built from the wizard
 * data and Brightness on a thread-pool thread. The configurator's parameter list is kept when that
 * run succeeds. The Finish button sends that list back in a second run. ConfigFinished is
 * marshalled to the UI thread; it closes the dialog with OK after a successful finish run, or with
 * Abort after any failed run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using SolarDisplayConfiguratorBase;
using DALNOVAN.Evaluation;

namespace SolarDisplayConfigurator
{
  public class BrightnessTestDlg : Form
  {
    /// <summary>
    /// Outcome read through Error once the dialog has closed; each test start resets it to Success,
    /// and a failing run overwrites it.
    /// </summary>
    public enum ErrCode
    {
      Success,
      ConnectionFailed,
      ConfigFailed
    }

    #region Enums

    /// <summary>
    /// Phase of the current configurator run; ConfigFinished uses it to choose between storing the
    /// read parameters (Start) and closing with OK (Finish).
    /// </summary>
    private enum TestStatus
    {
      Start,
      Finish
    }

    #endregion Enums

    #region Fields

    private TestStatus _testStatus;
    private XC4CpuConfigurator _configurator;
    /// <summary>
    /// Parameter list taken from the configurator after a successful Start run; while it is null,
    /// FinishTest sends an empty list instead.
    /// </summary>
    private List<XC4ReadParam> _getParamList;
    private WizardData _wizardData;
    private IComChannel _comChannel;
    /// <summary>
    /// Null until a run fails, then the configurator's error list as exposed through ErrList.
    /// </summary>
    private List<XC4ConfigError> _errList;
    private BrightnessTestDlg.ErrCode _errCode;

    private IContainer components;
    private Label labelComment;
    private PictureBox pictureBoxDisplay;
    private PictureBox pictureBoxPC;
    private ProgressBar progressBarTransmit;
    private System.Windows.Forms.Timer timerProgressTransmit;
    private Button buttonFinish;

    #endregion Fields

    #region Properties

    /// <summary>
    /// Write-only; each assignment disposes the previous configurator and binds a new one to the
    /// new channel, so the ConfigFinished subscription moves with it.
    /// </summary>
    public IComChannel ComChannel
    {
      set
      {
        if (value == null)
          throw new ArgumentNullException("_comChannel");
        _comChannel = value;
        _configurator?.Dispose();
        XC4ParamReader paramReader = new XC4ParamReader(new string[1]
        {
          XC4CpuCmdList.cmdGet.Name
        });
        _configurator = new XC4CpuConfigurator(_comChannel, (IXC4ParamEvaluator) paramReader);
        _configurator.ConfigFinished += new XC4ConfigFinishedEventHandler(Configurator_ConfigFinished);
      }
    }

    /// <summary>
    /// Read by StartTest when it builds the test settings, so it must be set before the dialog is
    /// shown.
    /// </summary>
    public int Brightness { get; set; }

    public List<XC4ConfigError> ErrList
    {
      get
      {
        return this._errList;
      }
    }

    public BrightnessTestDlg.ErrCode Error
    {
      get
      {
        return this._errCode;
      }
    }

    public XC4ParamHandler UserParams { get; set; }

    #endregion Properties

    #region Construction

    public BrightnessTestDlg(WizardData wizardData)
    {
      this._wizardData = wizardData;
      this.InitializeComponent();
    }

    /// <summary>
    /// Throws if ComChannel was never assigned, because StartTest needs the configurator that the
    /// setter creates.
    /// </summary>
    private void BrightnessTestDlg_Load(object sender, EventArgs e)
    {
      if (this._comChannel == null)
        throw new ArgumentNullException("_comChannel");

      this.StartTest();
    }

    #endregion Construction

    #region Timer

    /// <summary>
    /// Fires every 300 ms: the label toggles each tick to blink, and the configurator's sequence
    /// position is mapped onto the bar.
    /// </summary>
    private void timerProgressTransmit_Tick(object sender, EventArgs e)
    {
      this.labelComment.Visible = !this.labelComment.Visible;
      this.TransmitProgress(this._configurator.SequCount, this._configurator.CurSequIndex);
    }

    /// <summary>
    /// Scales progress with integer arithmetic. For example, Maximum 100, sequIndex 3 and sequCount
    /// 8 give 300 / 8 = 37, which is then clamped to the bar's range; a zero count shows a full bar
    /// instead of dividing by zero.
    /// </summary>
    private void TransmitProgress(int sequCount, int sequIndex)
    {
      int num;
      if (sequCount != 0)
      {
        num = this.progressBarTransmit.Maximum * sequIndex / sequCount;
        if (num < this.progressBarTransmit.Minimum)
          num = this.progressBarTransmit.Minimum;
        if (num > this.progressBarTransmit.Maximum)
          num = this.progressBarTransmit.Maximum;
      }
      else
        num = this.progressBarTransmit.Maximum;
      this.progressBarTransmit.Value = num;
    }

    #endregion Timer

    #region Tests

    /// <summary>
    /// Begins the Start phase; the configurator runs off the UI thread so the timer can keep
    /// ticking, and its result arrives only through ConfigFinished.
    /// </summary>
    private void StartTest()
    {
      this._errList?.Clear();
      IXC4SettingsGenerator settingsGenerator = Factory.createBrightnessTestParams(this._wizardData, this.Brightness);
      this._configurator.CmdListGenerator = settingsGenerator;
      this._testStatus = TestStatus.Start;
      this._errCode = BrightnessTestDlg.ErrCode.Success;
      this.StartTimer();
      // StartConfiguratorEx only adapts StartConfigurator to the WaitCallback signature.
      ThreadPool.QueueUserWorkItem(new WaitCallback(this.StartConfiguratorEx));
    }

    /// <summary>
    /// Starts a Volatile-mode run; a false return means the run never began, so ConnectionFailed is
    /// recorded and the dialog closes with Abort.
    /// </summary>
    private void StartConfigurator()
    {
      if (!this._configurator.Start(XC4ConfigMode.Volatile))
      {
        this._errCode = BrightnessTestDlg.ErrCode.ConnectionFailed;
        this.DialogResult = DialogResult.Abort;
      }
    }

    private void StartConfiguratorEx(object state)
    {
      this.StartConfigurator();
    }

    /// <summary>
    /// Second run, triggered by Finish: it replays the stored parameters as a new list typed as
    /// XC4Parameter and calls StartConfigurator directly on the UI thread.
    /// </summary>
    private void FinishTest()
    {
      this._errList?.Clear();
      if (this._getParamList != null)
        this._configurator.CmdListGenerator = (IXC4SettingsGenerator) new XC4ParamListCmdGen(new List<XC4Parameter>((IEnumerable<XC4Parameter>) this._getParamList));
      else
        this._configurator.CmdListGenerator = (IXC4SettingsGenerator) new XC4ParamListCmdGen(new List<XC4Parameter>());
      this._testStatus = TestStatus.Finish;
      this.StartTimer();
      this.StartConfigurator();
    }

    /// <summary>
    /// Invoke re-enters this handler on the UI thread before any control is touched; a successful
    /// Start run only stores the list and leaves the dialog open, with Finish re-enabled by
    /// StopTimer.
    /// </summary>
    private void Configurator_ConfigFinished(object sender, EventArgs e)
    {
      if (this.InvokeRequired)
      {
        XC4ConfigFinishedEventHandler d = new XC4ConfigFinishedEventHandler(this.Configurator_ConfigFinished);
        this.Invoke((Delegate) d, sender, (object) e);
      }
      else
      {
        this.StopTimer();
        if (!this._configurator.ConfigSuccess)
        {
          this._errCode = BrightnessTestDlg.ErrCode.ConfigFailed;
          this._errList = this._configurator.ErrList;
          this.DialogResult = DialogResult.Abort;
        }
        else if (this._testStatus == TestStatus.Start)
          this._getParamList = this._configurator.ParamList;
        else if (this._testStatus == TestStatus.Finish)
          this.DialogResult = DialogResult.OK;
      }
    }

    #endregion Tests

    #region Run Timer

    /// <summary>
    /// Disabling Finish here prevents a second run from starting while one is in progress.
    /// </summary>
    private void StartTimer()
    {
      this.buttonFinish.Enabled = false;
      this.labelComment.Visible = true;
      this.progressBarTransmit.Value = this.progressBarTransmit.Minimum;
      this.timerProgressTransmit.Start();
    }

    /// <summary>
    /// Shows a full bar and re-enables Finish once a run has reported back.
    /// </summary>
    private void StopTimer()
    {
      this.buttonFinish.Enabled = true;
      this.labelComment.Visible = false;
      this.timerProgressTransmit.Stop();
      this.progressBarTransmit.Value = this.progressBarTransmit.Maximum;
    }

    #endregion Run Timer

    #region Events

    private void buttonFinish_Click(object sender, EventArgs e)
    {
      this.FinishTest();
    }

    /// <summary>
    /// Stops the timer once the dialog is hidden, for example after DialogResult closes it.
    /// </summary>
    private void BrightnessTestDlg_VisibleChanged(object sender, EventArgs e)
    {
      if (this.Visible)
        return;
      this.StopTimer();
    }

    private void btn_MouseEnter(object sender, EventArgs e)
    {
      (sender as ButtonBase).FlatAppearance.BorderColor = WizardPageBase.BorderHightlightColor;
    }

    private void btn_MouseLeave(object sender, EventArgs e)
    {
      (sender as ButtonBase).FlatAppearance.BorderColor = WizardPageBase.BorderColor;
    }

    #endregion Events

    #region Dispose

    /// <summary>
    /// Also disposes the configurator that the ComChannel setter created.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      if (disposing && this._configurator != null)
        this._configurator.Dispose();
      base.Dispose(disposing);
    }

    #endregion Dispose

    #region Designer

    /// <summary>
    /// Builds the controls and wires Load, VisibleChanged and the timer, whose 300 ms interval sets
    /// both the blink rate and the progress refresh.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof (BrightnessTestDlg));
      this.labelComment = new Label();
      this.pictureBoxDisplay = new PictureBox();
      this.pictureBoxPC = new PictureBox();
      this.progressBarTransmit = new ProgressBar();
      this.timerProgressTransmit = new System.Windows.Forms.Timer(this.components);
      this.buttonFinish = new Button();
      ((ISupportInitialize) this.pictureBoxDisplay).BeginInit();
      ((ISupportInitialize) this.pictureBoxPC).BeginInit();
      this.SuspendLayout();
      resources.ApplyResources(this.labelComment, "labelComment");
      this.labelComment.Name = "labelComment";
      this.pictureBoxDisplay.Image = Properties.Resources.NumDisp_Blue;
      resources.ApplyResources(this.pictureBoxDisplay, "pictureBoxDisplay");
      this.pictureBoxDisplay.Name = "pictureBoxDisplay";
      this.pictureBoxDisplay.TabStop = false;
      this.pictureBoxPC.Image = Properties.Resources.icons8_laptop_40;
      resources.ApplyResources(this.pictureBoxPC, "pictureBoxPC");
      this.pictureBoxPC.Name = "pictureBoxPC";
      this.pictureBoxPC.TabStop = false;
      resources.ApplyResources(this.progressBarTransmit, "progressBarTransmit");
      this.progressBarTransmit.Name = "progressBarTransmit";
      this.timerProgressTransmit.Interval = 300;
      this.timerProgressTransmit.Tick += new EventHandler(this.timerProgressTransmit_Tick);
      this.buttonFinish.FlatAppearance.BorderColor = Color.LightGray;
      this.buttonFinish.FlatAppearance.MouseDownBackColor = Color.FromArgb(204, 228, 247);
      this.buttonFinish.FlatAppearance.MouseOverBackColor = Color.FromArgb(229, 241, 251);
      resources.ApplyResources(this.buttonFinish, "buttonFinish");
      this.buttonFinish.Name = "buttonFinish";
      this.buttonFinish.UseVisualStyleBackColor = true;
      this.buttonFinish.Click += new EventHandler(this.buttonFinish_Click);
      this.buttonFinish.MouseEnter += new EventHandler(this.btn_MouseEnter);
      this.buttonFinish.MouseLeave += new EventHandler(this.btn_MouseLeave);
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = SystemColors.Window;
      this.ControlBox = false;
      this.Controls.Add(this.buttonFinish);
      this.Controls.Add(this.pictureBoxDisplay);
      this.Controls.Add(this.pictureBoxPC);
      this.Controls.Add(this.progressBarTransmit);
      this.Controls.Add(this.labelComment);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BrightnessTestDlg";
      this.ShowInTaskbar = false;
      this.Load += new EventHandler(this.BrightnessTestDlg_Load);
      this.VisibleChanged += new EventHandler(this.BrightnessTestDlg_VisibleChanged);
      ((ISupportInitialize) this.pictureBoxDisplay).EndInit();
      ((ISupportInitialize) this.pictureBoxPC).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion Designer
  }
}
