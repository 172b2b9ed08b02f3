// A small replacement for the wizard control library, written from the program's callers.
// The wizard shows one page at a time above a bar with Back, Next/Finish and Cancel buttons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WizardLibrary.Wizard
{
    /// <summary>
    /// The pages of a Wizard, in the order Next steps through them.
    /// </summary>
    public class PageCollection
    {
        private readonly Wizard myWizard;
        private readonly List<WizardPage> myPages = new List<WizardPage>();

        internal PageCollection(Wizard theWizard)
        {
            myWizard = theWizard;
        }

        public void AddRange(WizardPage[] thePages)
        {
            foreach (WizardPage aPage in thePages)
                myPages.Add(aPage);
            myWizard.PagesChanged();
        }

        internal int Count
        {
            get { return myPages.Count; }
        }

        internal WizardPage this[int theIndex]
        {
            get { return myPages[theIndex]; }
        }

        internal int IndexOf(WizardPage thePage)
        {
            return myPages.IndexOf(thePage);
        }
    }

    public class Wizard : UserControl
    {
        private readonly PageCollection myPages;
        private readonly Panel myButtonPanel;
        private readonly Button myBackButton;
        private readonly Button myNextButton;
        private readonly Button myCancelButton;

        /// <summary>Pages the user came from, most recent on top; Back returns to them.</summary>
        private readonly Stack<WizardPage> myHistory = new Stack<WizardPage>();
        private WizardPage myCurrentPage;

        public Wizard()
        {
            myPages = new PageCollection(this);

            myBackButton = new Button();
            myBackButton.Text = "< &Back";
            myBackButton.Size = new Size(75, 23);
            myBackButton.Click += new EventHandler(BackClicked);

            myNextButton = new Button();
            myNextButton.Text = "&Next >";
            myNextButton.Size = new Size(75, 23);
            myNextButton.Click += new EventHandler(NextClicked);

            myCancelButton = new Button();
            myCancelButton.Text = "Cancel";
            myCancelButton.Size = new Size(75, 23);
            myCancelButton.CausesValidation = false;
            myCancelButton.Click += new EventHandler(CancelClicked);

            myButtonPanel = new Panel();
            myButtonPanel.Dock = DockStyle.Bottom;
            myButtonPanel.Height = 48;
            myButtonPanel.Controls.Add(myBackButton);
            myButtonPanel.Controls.Add(myNextButton);
            myButtonPanel.Controls.Add(myCancelButton);
            myButtonPanel.Layout += new LayoutEventHandler(ButtonPanelLayout);
            myButtonPanel.Paint += new PaintEventHandler(ButtonPanelPaint);

            Size = new Size(400, 300);
            Controls.Add(myButtonPanel);
        }

        public PageCollection Pages
        {
            get { return myPages; }
        }

        /// <summary>Enables or disables the Next (or Finish) button. Reset to true on every page change.</summary>
        public bool NextEnabled
        {
            get { return myNextButton.Enabled; }
            set { myNextButton.Enabled = value; }
        }

        internal void PagesChanged()
        {
            for (int i = 0; i < myPages.Count; i++)
            {
                WizardPage aPage = myPages[i];
                if (aPage.Parent != this)
                    Controls.Add(aPage);
                if (aPage != myCurrentPage)
                    aPage.Visible = false;
            }
            if (myCurrentPage == null && myPages.Count > 0)
                ShowPage(myPages[0]);
            else
                UpdateButtons();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Docking runs from the back of the z-order, so keeping the button bar at the back
            // stops the Fill-docked pages from covering it.
            if (e.Control != myButtonPanel)
                myButtonPanel.SendToBack();
        }

        protected override void OnLoad(EventArgs e)
        {
            Form aForm = FindForm();
            if (aForm != null && aForm.CancelButton == null)
                aForm.CancelButton = myCancelButton;
            UpdateButtons();
            base.OnLoad(e);
        }

        private bool IsFinish(WizardPage thePage)
        {
            return thePage.IsFinishPage || myPages.IndexOf(thePage) == myPages.Count - 1;
        }

        private void ShowPage(WizardPage thePage)
        {
            if (myCurrentPage != null && myCurrentPage != thePage)
                myCurrentPage.Visible = false;
            myCurrentPage = thePage;
            if (thePage.Parent != this)
                Controls.Add(thePage);
            thePage.Visible = true;
            thePage.BringToFront();
            myButtonPanel.SendToBack();
            myNextButton.Enabled = true;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            if (myCurrentPage == null)
            {
                myBackButton.Enabled = false;
                return;
            }
            myBackButton.Enabled = myHistory.Count > 0 || myPages.IndexOf(myCurrentPage) > 0;
            myNextButton.Text = IsFinish(myCurrentPage) ? "&Finish" : "&Next >";
        }

        private void NextClicked(object sender, EventArgs e)
        {
            if (myCurrentPage == null)
                return;
            WizardPage aPage = myCurrentPage;
            bool aFinish = IsFinish(aPage);
            int aIndex = myPages.IndexOf(aPage);
            WizardPage aDefault = null;
            if (!aFinish && aIndex >= 0 && aIndex + 1 < myPages.Count)
                aDefault = myPages[aIndex + 1];

            PageEventArgs aArgs = new PageEventArgs(aDefault);
            aPage.RaiseCloseFromNext(aArgs);
            if (myCurrentPage != aPage)
                return;

            if (aArgs.Page == null)
            {
                if (aFinish)
                    CloseForm(DialogResult.OK);
                return;
            }
            if (aArgs.Page == aPage)
                return;

            myHistory.Push(aPage);
            ShowPage(aArgs.Page);
            aArgs.Page.RaiseShowFromNext();
        }

        private void BackClicked(object sender, EventArgs e)
        {
            if (myCurrentPage == null)
                return;
            WizardPage aPage = myCurrentPage;
            WizardPage aDefault = null;
            if (myHistory.Count > 0)
                aDefault = myHistory.Peek();
            else if (myPages.IndexOf(aPage) > 0)
                aDefault = myPages[myPages.IndexOf(aPage) - 1];

            PageEventArgs aArgs = new PageEventArgs(aDefault);
            aPage.RaiseCloseFromBack(aArgs);
            if (myCurrentPage != aPage || aArgs.Page == null || aArgs.Page == aPage)
                return;

            // Rewind the history to the page returned to, if the user came through it.
            if (myHistory.Contains(aArgs.Page))
            {
                while (myHistory.Pop() != aArgs.Page)
                {
                }
            }
            ShowPage(aArgs.Page);
        }

        private void CancelClicked(object sender, EventArgs e)
        {
            CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult theResult)
        {
            Form aForm = FindForm();
            if (aForm == null)
                return;
            aForm.DialogResult = theResult;
            if (!aForm.Modal)
                aForm.Close();
        }

        private void ButtonPanelLayout(object sender, LayoutEventArgs e)
        {
            int aTop = (myButtonPanel.Height - myCancelButton.Height) / 2 + 1;
            myCancelButton.Location = new Point(myButtonPanel.Width - myCancelButton.Width - 10, aTop);
            myNextButton.Location = new Point(myCancelButton.Left - myNextButton.Width - 10, aTop);
            myBackButton.Location = new Point(myNextButton.Left - myBackButton.Width, aTop);
        }

        private void ButtonPanelPaint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, 0, 0, myButtonPanel.Width, 2, Border3DStyle.Etched, Border3DSide.Top);
        }
    }
}
