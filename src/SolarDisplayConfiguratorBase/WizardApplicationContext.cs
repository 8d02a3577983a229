using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SolarDisplayConfiguratorBase
{
    /// <summary>
    /// Holds the wizard pages and shows one of them at a time in the same place. Next, Back and
    /// Cancel of the shown page end up here; Cancel or closing a page ends the application.
    /// </summary>
    public class WizardApplicationContext : ApplicationContext
    {
        private readonly List<WizardPageBase> _pages = new List<WizardPageBase>();
        private WizardPageBase _curPage;
        private bool _exiting;

        public event EventHandler<FirstPageVisibleEventArgs> FirstPageVisible;

        public void Add(WizardPageBase page)
        {
            page.Context = this;
            page.FormClosed += new FormClosedEventHandler(page_FormClosed);
            _pages.Add(page);
        }

        public WizardPageBase FindPage(Type pageType)
        {
            return _pages.Find(page => page.GetType() == pageType);
        }

        public static Type[] AppendPageChain(Type[] chain1, Type[] chain2)
        {
            Type[] chain = new Type[chain1.Length + chain2.Length];
            chain1.CopyTo(chain, 0);
            chain2.CopyTo(chain, chain1.Length);
            return chain;
        }

        /// <summary>
        /// Shows pageChain[index]; the pages before it in the chain become its previous pages.
        /// </summary>
        public void ShowFirstPage(Type[] pageChain, int index)
        {
            WizardPageBase page = null;
            for (int i = 0; i <= index; i++)
            {
                WizardPageBase prevPage = page;
                page = FindPage(pageChain[i]);
                page.SetPageChain(pageChain, i + 1, prevPage, null);
            }

            // All pages share one window size: the largest the pages ask for.
            Size size = page.Size;
            foreach (WizardPageBase p in _pages)
            {
                size = new Size(Math.Max(size.Width, p.Width), Math.Max(size.Height, p.Height));
            }
            page.Size = size;
            page.DoBeforeShow();
            ShowPage(page);

            if (FirstPageVisible != null)
            {
                FirstPageVisible(this, new FirstPageVisibleEventArgs(page));
            }
        }

        internal void Next(WizardPageBase page)
        {
            if (page != _curPage)
            {
                return;
            }
            page.UpdateWizardData();
            if (!page.DoNext())
            {
                return;
            }

            Type[] chain = page.PageChain;
            Type nextType = (chain.Length > 0) ? chain[0] : page.FinishPage;
            if (nextType == null)
            {
                return;
            }
            WizardPageBase nextPage = FindPage(nextType);
            nextPage.SetPageChain(chain, 1, page, page.FinishPage);
            nextPage.DoBeforeShow();
            ShowPage(nextPage);
        }

        internal void Back(WizardPageBase page)
        {
            if (page != _curPage || page.PrevPage == null || !page.DoPrev())
            {
                return;
            }
            ShowPage(page.PrevPage);
        }

        internal void Cancel()
        {
            Exit(null);
        }

        private void ShowPage(WizardPageBase page)
        {
            WizardPageBase oldPage = _curPage;
            if (oldPage != null)
            {
                page.StartPosition = FormStartPosition.Manual;
                page.Bounds = oldPage.Bounds;
            }
            _curPage = page;
            page.Show();
            if (oldPage != null)
            {
                oldPage.LeavePage();
            }
            page.EnterPage();
            page.Activate();
        }

        private void page_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!_exiting)
            {
                Exit((Form)sender);
            }
        }

        /// <summary>
        /// Closes every page (but the one already closed), so that each can save its state, and
        /// ends the message loop.
        /// </summary>
        private void Exit(Form closedPage)
        {
            _exiting = true;
            foreach (WizardPageBase page in _pages.ToArray())
            {
                if (page != closedPage && !page.IsDisposed)
                {
                    page.Close();
                }
            }
            ExitThread();
        }
    }
}
