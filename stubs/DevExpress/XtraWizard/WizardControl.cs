// Stand-in for DevExpress WizardControl: shows its pages one at a time over Back/Next/Cancel/Finish buttons.
// Next raises NextClick (Handled stays on the page) and steps to the next page whose Visible is true; on
// the last page it is Finish: FinishClick, and unless cancelled the host form closes with DialogResult.OK.
// Cancel raises CancelClick and unless cancelled closes the host form with DialogResult.Cancel.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public class WizardControl : Control, ISupportInitialize
    {
        private readonly Panel myButtons = new Panel();
        private readonly Button myBack = new Button();
        private readonly Button myNext = new Button();
        private readonly Button myCancel = new Button();
        private BaseWizardPage mySelected;

        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;
        /// <summary>
        /// Raised with empty EventArgs in this stub, unlike DevExpress, whose event passes the
        /// previous page, the new page and the step direction.
        /// </summary>
        public event EventHandler SelectedPageChanged;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            Dock = DockStyle.Fill;
            myButtons.Dock = DockStyle.Bottom;
            myButtons.Height = 40;
            myBack.Text = "< Back";
            myNext.Text = "Next >";
            myCancel.Text = "Cancel";
            foreach (Button b in new[] { myBack, myNext, myCancel })
            {
                b.Width = 80;
                b.Top = 8;
                b.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                myButtons.Controls.Add(b);
            }
            myButtons.Resize += (s, e) => LayoutButtons();
            LayoutButtons();
            myBack.Click += (s, e) => Back();
            myNext.Click += (s, e) => Next();
            myCancel.Click += (s, e) => Cancel();
            Controls.Add(myButtons);
        }

        public WizardPageCollection Pages { get; private set; }

        /// <summary>
        /// Only stored in this stub: the Cancel button stays visible either way, whereas DevExpress
        /// hides it when this is false.
        /// </summary>
        public bool UseCancelButton { get; set; } = true;

        public BaseWizardPage SelectedPage
        {
            get { return mySelected; }
            set
            {
                if (mySelected == value) return;
                mySelected = value;
                foreach (BaseWizardPage p in Pages) p.ShowPage(p == value);
                UpdateButtons();
                if (SelectedPageChanged != null) SelectedPageChanged(this, EventArgs.Empty);
            }
        }

        public int SelectedPageIndex
        {
            get { return Pages.IndexOf(mySelected); }
            set { SelectedPage = Pages[value]; }
        }

        internal void PageAdded(BaseWizardPage page)
        {
            page.Dock = DockStyle.Fill;
            if (page.Parent != this) Controls.Add(page);
            page.BringToFront();
            if (mySelected == null) SelectedPage = page;
            else page.ShowPage(false);
            UpdateButtons();
        }

        private int Step(int from, int dir)
        {
            for (int i = from + dir; i >= 0 && i < Pages.Count; i += dir)
                if (Pages[i].Visible) return i;
            return -1;
        }

        private bool OnLastPage { get { return Step(SelectedPageIndex, 1) < 0; } }

        /// <summary>What the Next (or, on the last page, Finish) button does.</summary>
        public void Next()
        {
            if (mySelected == null) return;
            if (OnLastPage)
            {
                CancelEventArgs f = new CancelEventArgs();
                if (FinishClick != null) FinishClick(this, f);
                if (!f.Cancel) CloseHost(DialogResult.OK);
                return;
            }
            WizardCommandButtonClickEventArgs e = new WizardCommandButtonClickEventArgs(mySelected);
            if (NextClick != null) NextClick(this, e);
            if (e.Handled) return;
            int next = Step(SelectedPageIndex, 1);
            if (next >= 0) SelectedPageIndex = next;
        }

        /// <summary>What the Back button does.</summary>
        public void Back()
        {
            if (mySelected == null) return;
            WizardCommandButtonClickEventArgs e = new WizardCommandButtonClickEventArgs(mySelected);
            if (PrevClick != null) PrevClick(this, e);
            if (e.Handled) return;
            int prev = Step(SelectedPageIndex, -1);
            if (prev >= 0) SelectedPageIndex = prev;
        }

        /// <summary>What the Cancel button does.</summary>
        public void Cancel()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (CancelClick != null) CancelClick(this, e);
            if (!e.Cancel) CloseHost(DialogResult.Cancel);
        }

        private void CloseHost(DialogResult result)
        {
            Form host = FindForm();
            if (host == null) return;
            host.DialogResult = result;
            if (!host.Modal) host.Close();
        }

        private void UpdateButtons()
        {
            int index = SelectedPageIndex;
            myBack.Enabled = index >= 0 && Step(index, -1) >= 0;
            myNext.Text = index >= 0 && OnLastPage ? "Finish" : "Next >";
        }

        private void LayoutButtons()
        {
            int right = myButtons.ClientSize.Width - 8;
            myCancel.Left = right - myCancel.Width;
            myNext.Left = myCancel.Left - 8 - myNext.Width;
            myBack.Left = myNext.Left - 4 - myBack.Width;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
