/*
 * Provides the common frame for wizard pages: a form with a step list, a logo, an About link and
 * Back, Next and Cancel buttons, whose clicks are handed to the WizardApplicationContext in
 * Context. Each page holds its previous page and the types of the pages after it, both set through
 * SetPageChain. UpdateStepList builds the left-hand list from these links and looks the later
 * pages up through Context.FindPage. EnterPage sets IsPageValid, enables the buttons and redraws
 * the list, while LeavePage clears IsPageValid and hides the form. Derived pages override DoNext,
 * DoPrev, UpdateWizardData, DoBeforeShow and PageValidChanged, and flag input errors through the
 * shared ErrorProvider.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace SolarDisplayConfiguratorBase
{
    /// <summary>
    /// One step of the wizard. The pages are registered with a WizardApplicationContext, which
    /// shows one page at a time. Each page keeps the rest of its page chain: the types of the pages
    /// that follow it, starting at index indexNext of the chain set with SetPageChain.
    /// </summary>
    public partial class WizardPageBase : Form
    {
        /// <summary>
        /// Static, so one ResourceManager serves every page; this class only stores it and hands it
        /// out through ResManagerMessage.
        /// </summary>
        protected static ResourceManager _rmMessage;

        /// <summary>
        /// Whole array as given to SetPageChain; GetPageChain drops the entries before _indexNext,
        /// which do not follow this page.
        /// </summary>
        private Type[] _pageChain;
        private int _indexNext;
        /// <summary>
        /// Null on a first page, which keeps Back disabled in EnableNavBtns; UpdateStepList walks
        /// these links backwards to list the earlier steps.
        /// </summary>
        private WizardPageBase _prevPage;
        /// <summary>
        /// Kept by the three-argument SetPageChain overload, which passes the stored value on
        /// unchanged.
        /// </summary>
        private Type _finishPage;
        private bool _isPageValid;

        public WizardPageBase(string stepName)
        {
            // Title and Logo are static and are read here, so they must be set before the first
            // page is built; EnterPage copies them again each time the page is shown.
            InitializeComponent();
            StepName = stepName;
            Text = Title;
            pictureBoxLogo.Image = Logo;
        }

        public static string Title { get; set; }

        public static Bitmap Logo { get; set; }

        /// <summary>
        /// Shown modally from the About link; while it is null the link does nothing.
        /// </summary>
        public static AboutDialog AboutDialog { get; set; }

        public static ResourceManager ResManagerMessage
        {
            get { return _rmMessage; }
            set { _rmMessage = value; }
        }

        /// <summary>
        /// Border of the flat navigation buttons at rest; the mouse handlers switch between this
        /// and BorderHightlightColor, which also marks the current step in the list.
        /// </summary>
        public static Color BorderColor
        {
            get { return Color.LightGray; }
        }

        public static Color BorderHightlightColor
        {
            get { return Color.FromArgb(0, 120, 215); }
        }

        public string StepName { get; set; }

        public WizardPageBase PrevPage
        {
            get { return _prevPage; }
        }

        /// <summary>
        /// While null, the Back, Next and Cancel clicks do nothing and UpdateStepList lists no
        /// pages after this one.
        /// </summary>
        internal WizardApplicationContext Context { get; set; }

        internal Type FinishPage
        {
            get { return _finishPage; }
        }

        /// <summary>
        /// True while the page is the one shown by the wizard; false while it is built or hidden.
        /// </summary>
        protected bool IsPageValid
        {
            get { return _isPageValid; }
            set
            {
                // Only a real change calls PageValidChanged, so setting true twice in a row
                // notifies once.
                if (_isPageValid != value)
                {
                    _isPageValid = value;
                    PageValidChanged(value);
                }
            }
        }

        #region Navigation protocol

        public virtual bool DoNext()
        {
            // Returns true when nothing is checked; overrides return false to refuse, as the power
            // saving page does for equal start and end times.
            return true;
        }

        public virtual bool DoPrev()
        {
            return true;
        }

        public virtual void UpdateWizardData()
        {
        }

        public virtual void DoBeforeShow()
        {
        }

        /// <summary>
        /// Sets the chain of the pages that follow this one: pageChainNextPage[indexNext] is the
        /// next page. A null chain leaves the page without a next page.
        /// </summary>
        public virtual void SetPageChain(Type[] pageChainNextPage, int indexNext, WizardPageBase prevPage, Type finishPage)
        {
            _pageChain = pageChainNextPage;
            _indexNext = indexNext;
            _prevPage = prevPage;
            _finishPage = finishPage;
            // The list is rebuilt at once only while the page is shown; a hidden page gets its
            // list rebuilt by the next EnterPage.
            if (IsPageValid)
            {
                UpdateStepList();
            }
        }

        public virtual void SetPageChain(Type[] pageChainNextPage, int indexNext, WizardPageBase prevPage)
        {
            SetPageChain(pageChainNextPage, indexNext, prevPage, _finishPage);
        }

        /// <summary>
        /// The types of the pages that follow this one; the first entry is the next page.
        /// </summary>
        protected Type[] GetPageChain()
        {
            // Returns an empty array rather than null when no chain is set or indexNext is at or
            // past its end.
            if (_pageChain == null || _indexNext >= _pageChain.Length)
            {
                return new Type[0];
            }
            // Example: a chain of 5 types with indexNext 2 gives a new array of 3 holding entries
            // 2, 3 and 4.
            Type[] chain = new Type[_pageChain.Length - _indexNext];
            // The result is a new array, so callers cannot change the stored chain through it.
            Array.Copy(_pageChain, _indexNext, chain, 0, chain.Length);
            return chain;
        }

        protected virtual void EnableNavBtns(bool enable)
        {
            // Back needs both the enable flag and a previous page, so here a page without a
            // previous page never gets Back enabled.
            buttonBack.Enabled = enable && (_prevPage != null);
            buttonNext.Enabled = enable;
        }

        protected virtual void PageValidChanged(bool valid)
        {
        }

        internal Type[] PageChain
        {
            // Builds a new copy on every read.
            get { return GetPageChain(); }
        }

        /// <summary>
        /// Called by the context once the page is visible.
        /// </summary>
        internal void EnterPage()
        {
            Text = Title;
            pictureBoxLogo.Image = Logo;
            // From now on, SetPageChain rebuilds the step list immediately.
            IsPageValid = true;
            EnableNavBtns(true);
            UpdateStepList();
        }

        internal void LeavePage()
        {
            // After this, SetPageChain no longer redraws the step list until the next EnterPage.
            IsPageValid = false;
            Hide();
        }

        #endregion

        #region Errors

        protected void SetError(Control control, string message)
        {
            errorProvider.SetError(control, message);
        }

        protected void ClearError(Control control)
        {
            // An empty message removes the error icon; HasError counts both empty and null as no
            // error.
            errorProvider.SetError(control, "");
        }

        protected bool HasError(Control control)
        {
            return !string.IsNullOrEmpty(errorProvider.GetError(control));
        }

        #endregion

        #region Event handlers

        protected void buttonNext_Click(object sender, EventArgs e)
        {
            if (Context != null)
            {
                Context.Next(this);
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (Context != null)
            {
                Context.Back(this);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (Context != null)
            {
                Context.Cancel();
            }
        }

        protected virtual void button_MouseEnter(object sender, EventArgs e)
        {
            // Senders that are not buttons are ignored.
            ButtonBase button = sender as ButtonBase;
            if (button != null)
            {
                button.FlatAppearance.BorderColor = BorderHightlightColor;
            }
        }

        protected virtual void button_MouseLeave(object sender, EventArgs e)
        {
            ButtonBase button = sender as ButtonBase;
            if (button != null)
            {
                button.FlatAppearance.BorderColor = BorderColor;
            }
        }

        private void labelAbout_Click(object sender, EventArgs e)
        {
            if (AboutDialog != null)
            {
                AboutDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// The page's own resources may move the shared panels; the frame is docked again here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Docked controls are laid out from the back of the z-order forward, so sending
            // panelBottom to the back lets it take the whole bottom edge first, and bringing
            // panelPage to the front lets it fill only what panelSteps and panelBottom leave.
            panelPage.Dock = DockStyle.Fill;
            panelSteps.Dock = DockStyle.Left;
            panelBottom.Dock = DockStyle.Bottom;
            panelPage.BringToFront();
            panelBottom.SendToBack();
            base.OnLoad(e);
        }

        private void panelBottom_Layout(object sender, LayoutEventArgs e)
        {
            // Buttons are placed right to left from a 12-pixel margin: Cancel, a 16-pixel gap,
            // Next, a 6-pixel gap, then Back. Example: width 780 with 96-pixel buttons puts Cancel
            // at 672, Next at 560 and Back at 458; each is centred vertically.
            int x = panelBottom.ClientSize.Width - 12;
            foreach (Button button in new Button[] { buttonCancel, buttonNext, buttonBack })
            {
                x -= button.Width;
                button.Location = new Point(x, (panelBottom.ClientSize.Height - button.Height) / 2);
                x -= (button == buttonCancel) ? 16 : 6;
            }
        }

        #endregion

        /// <summary>
        /// Lists the step names of the pages before this one, this page (marked) and the pages
        /// of the rest of the chain.
        /// </summary>
        private void UpdateStepList()
        {
            List<WizardPageBase> pages = new List<WizardPageBase>();
            // Each earlier page is inserted at the front so the list runs from first to last;
            // stopping at this page or at a page already listed keeps a loop in the links from
            // running forever.
            for (WizardPageBase page = _prevPage; page != null && page != this && !pages.Contains(page); page = page._prevPage)
            {
                pages.Insert(0, page);
            }
            // current is this page's index, equal to the number of earlier pages.
            int current = pages.Count;
            pages.Add(this);
            foreach (Type type in GetPageChain())
            {
                // Later types that the context cannot find, or all of them when there is no
                // context, are skipped, so the numbering counts only pages found.
                WizardPageBase page = (Context != null) ? Context.FindPage(type) : null;
                if (page != null)
                {
                    pages.Add(page);
                }
            }

            panelStepList.SuspendLayout();
            while (panelStepList.Controls.Count > 0)
            {
                // Disposing a control removes it from Controls, so index 0 always holds the next
                // old label.
                panelStepList.Controls[0].Dispose();
            }
            int y = 8;
            for (int i = 0; i < pages.Count; i++)
            {
                Label label = new Label();
                label.AutoSize = false;
                label.Location = new Point(8, y);
                // Fixed width inside the panel; AutoEllipsis cuts long step names instead of
                // wrapping them.
                label.Size = new Size(panelStepList.Width - 12, 22);
                label.AutoEllipsis = true;
                label.TextAlign = ContentAlignment.MiddleLeft;
                // Numbers start at 1: the third entry reads "3. " followed by its StepName.
                label.Text = (i + 1) + ". " + pages[i].StepName;
                if (i == current)
                {
                    label.Font = new Font(label.Font, FontStyle.Bold);
                    label.ForeColor = BorderHightlightColor;
                }
                else
                {
                    // Steps already passed use the normal text colour; steps still ahead use grey.
                    label.ForeColor = (i < current) ? SystemColors.ControlText : SystemColors.GrayText;
                }
                panelStepList.Controls.Add(label);
                y += label.Height;
            }
            panelStepList.ResumeLayout();
        }
    }
}
