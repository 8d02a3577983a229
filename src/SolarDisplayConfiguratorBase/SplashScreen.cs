/*
 * Keeps at most one start screen at a time in a static field. ShowSplash builds a borderless,
 * topmost window with the product name, shows it, forces it to paint, and then raises
 * SplashShowed. CloseSplash closes and disposes the window, clears the field and raises
 * SplashClosed. Each method does nothing if the screen is already in that state, and both events
 * are raised with a null sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolarDisplayConfiguratorBase
{
    /// <summary>
    /// Start screen shown on the UI thread while the program starts. SplashShowed is raised once
    /// the screen is painted, SplashClosed once it is gone.
    /// </summary>
    public static class SplashScreen
    {
        private static Form _splash;

        public static event EventHandler SplashShowed;
        public static event EventHandler SplashClosed;

        public static void ShowSplash()
        {
            if (_splash != null)
            {
                return;
            }

            _splash = new Form();
            _splash.FormBorderStyle = FormBorderStyle.None;
            _splash.StartPosition = FormStartPosition.CenterScreen;
            _splash.ShowInTaskbar = false;
            _splash.TopMost = true;
            _splash.BackColor = Color.White;
            _splash.ClientSize = new Size(400, 160);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Font = new Font(_splash.Font.FontFamily, 14f, FontStyle.Bold);
            label.Text = Application.ProductName;
            label.TextAlign = ContentAlignment.MiddleCenter;
            _splash.Controls.Add(label);
            _splash.Show();
            // Refresh paints right away, so the screen appears even when the thread is busy
            // starting up and not handling messages.
            _splash.Refresh();

            if (SplashShowed != null)
            {
                SplashShowed(null, EventArgs.Empty);
            }
        }

        public static void CloseSplash()
        {
            if (_splash == null)
            {
                return;
            }

            _splash.Close();
            _splash.Dispose();
            // Clearing the field lets a later ShowSplash create a new window.
            _splash = null;

            if (SplashClosed != null)
            {
                SplashClosed(null, EventArgs.Empty);
            }
        }
    }
}
