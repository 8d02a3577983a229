using System;
using System.Threading;
using System.Windows.Forms;

using DALNOVAN.IO;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Dialog zur Transmittierung von Daten an ein Display
    /// </summary>
    public partial class TransmitDialog : Form
    {
        #region Properties

        /// <summary>
        /// This must be set before the dialog is shown, or Load throws.
        /// </summary>
        public XC4Configurator Configurator { get; set; }

        #endregion

        #region Constructor

        public TransmitDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Ausführung beim Laden der Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TransmitDialog_Load(object sender, EventArgs e)
        {
            if (Configurator == null)
            {
                throw new ArgumentNullException("Configurator");
            }

            Start();
        }

        /// <summary>
        /// Starten der Transmittierung und der Fortschrittsanzeige
        /// </summary>
        private void Start()
        {
            // Subscribed before the worker is queued, so a fast finish cannot be missed.
            Configurator.ConfigFinished += Configurator_ConfigFinished;
            // Starten des Konfigurators muss in einem separaten Thread ausgeführt werden
            // damit die Fortschrittsanzeige funktionieren kann
            ThreadPool.QueueUserWorkItem(new WaitCallback(StartConfiguratorEx));
            StartTimer();
        }

        /// <summary>
        /// Starten der Transmittierung
        /// </summary>
        private void StartConfigurator()
        {
            Configurator.StartConfig();
        }

        /// <summary>
        /// Starten der Transmittierung
        /// </summary>
        private void StartConfiguratorEx(object state)
        {
            StartConfigurator();
        }
        /// <summary>
        /// Ausführung bei jedem Ticken des Timers für die Fortschrittsanzeige
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerProgressTransmit_Tick(object sender, EventArgs e)
        {
            labelComment.Visible = !labelComment.Visible;
            // The label blinks at each 500 ms tick while the progress bar follows the
            // configurator's sequence counter.
            TransmitProgress(Configurator.SequCount, Configurator.CurSequ);
        }

        /// <summary>
        /// Darstellung des Transmit-Fortschrittes
        /// </summary>
        /// <param name="sequCount"></param>
        /// <param name="sequIndex"></param>
        private void TransmitProgress(int sequCount, int sequIndex)
        {
            int progressValue;

            if (sequCount != 0)
            {
                // Scales the sequence index to the bar range. For example, with Maximum 100, index
                // 3 of 12 gives 25. The result is clamped because the index may run past the
                // count.
                progressValue = (progressBarTransmit.Maximum * sequIndex) / sequCount;
                if (progressValue < progressBarTransmit.Minimum)
                {
                    progressValue = progressBarTransmit.Minimum;
                }
                if (progressValue > progressBarTransmit.Maximum)
                {
                    progressValue = progressBarTransmit.Maximum;
                }
            }
            else
            {
                // With zero sequences there is nothing left to transmit, so the bar shows full
                // instead of dividing by zero.
                progressValue = progressBarTransmit.Maximum;
            }

            progressBarTransmit.Value = progressValue;
        }

        /// <summary>
        /// Teminieren der Transmittierung
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Configurator_ConfigFinished(object sender, EventArgs e)
        {
            // Wird evtl. von Konfigurator-Thread ausgeführt, muss vom Gui-Thread ausgeführt werden
            // (Betrifft das setzen der Eigenschaft DialogResult)
            if (InvokeRequired)
            {
                // Re-enters this handler on the GUI thread. Setting DialogResult closes the modal
                // dialog and must happen on the owning thread.
                Invoke(new XC4ConfigFinishedEventHandler(Configurator_ConfigFinished), new object[] { sender, e });
            }
            else
            {
                StopTimer();
                // Unsubscribed so the configurator does not keep calling this closed dialog.
                Configurator.ConfigFinished -= Configurator_ConfigFinished;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Starten des internen Fortschritts-Timers
        /// </summary>
        private void StartTimer()
        {
            labelComment.Visible = true;
            progressBarTransmit.Value = progressBarTransmit.Minimum;
            timerProgressTransmit.Start();
        }

        /// <summary>
        /// Stoppen des internen Fortschritts-Timers
        /// </summary>
        private void StopTimer()
        {
            labelComment.Visible = false;
            timerProgressTransmit.Stop();
            progressBarTransmit.Value = progressBarTransmit.Maximum;
        }

        /// <summary>
        /// Ausführung bei Sichtbarkeitsänderung
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TransmitDialog_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the dialog by any path stops the timer, so ticks cannot touch the
            // configurator after closing.
            if(!Visible)
            {
                StopTimer();
            }
        }

        #endregion

    }
}
