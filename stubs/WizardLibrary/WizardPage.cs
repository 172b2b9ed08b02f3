// A small replacement for the wizard control library, written from the program's callers.
// One page of a Wizard, with the events the wizard raises when it leaves or shows the page.
using System;
using System.Windows.Forms;

namespace WizardLibrary.Wizard
{
    /// <summary>
    /// Data for CloseFromNext and CloseFromBack. Page starts as the page the wizard would go to;
    /// a handler may set it to another page, or to the page being closed to stay on it.
    /// </summary>
    public class PageEventArgs : EventArgs
    {
        private WizardPage myPage;

        public PageEventArgs(WizardPage thePage)
        {
            myPage = thePage;
        }

        public WizardPage Page
        {
            get { return myPage; }
            set { myPage = value; }
        }
    }

    public delegate void PageEventHandler(object sender, PageEventArgs e);

    /// <summary>
    /// A page of a Wizard. The wizard shows one page at a time.
    /// </summary>
    public class WizardPage : Panel
    {
        private bool myIsFinishPage;

        /// <summary>Raised when the user leaves the page with Next or Finish.</summary>
        public event PageEventHandler CloseFromNext;

        /// <summary>Raised when the user leaves the page with Back.</summary>
        public event PageEventHandler CloseFromBack;

        /// <summary>Raised after the page has been shown by Next (not by Back).</summary>
        public event EventHandler ShowFromNext;

        /// <summary>
        /// True to show Finish instead of Next on this page. The last page of the wizard shows
        /// Finish as well.
        /// </summary>
        public bool IsFinishPage
        {
            get { return myIsFinishPage; }
            set { myIsFinishPage = value; }
        }

        internal void RaiseCloseFromNext(PageEventArgs theArgs)
        {
            if (CloseFromNext != null)
                CloseFromNext(this, theArgs);
        }

        internal void RaiseCloseFromBack(PageEventArgs theArgs)
        {
            if (CloseFromBack != null)
                CloseFromBack(this, theArgs);
        }

        internal void RaiseShowFromNext()
        {
            if (ShowFromNext != null)
                ShowFromNext(this, EventArgs.Empty);
        }
    }
}
