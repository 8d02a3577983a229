using System;

namespace SolarDisplayConfiguratorBase
{
    /// <summary>
    /// Carries the page that WizardApplicationContext.ShowFirstPage has made visible.
    /// </summary>
    public class FirstPageVisibleEventArgs : EventArgs
    {
        public FirstPageVisibleEventArgs(WizardPageBase page)
        {
            Page = page;
        }

        public WizardPageBase Page { get; private set; }
    }
}
