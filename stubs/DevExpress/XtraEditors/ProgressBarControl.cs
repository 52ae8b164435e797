// Stand-in for DevExpress ProgressBarControl: a progress bar; Position (also its EditValue) is kept within Properties.Minimum..Maximum and shown by an inner WinForms ProgressBar.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ProgressBarControl : BaseEdit
    {
        private readonly ProgressBar myBar;

        public ProgressBarControl()
        {
            myBar = new ProgressBar();
            myBar.Dock = DockStyle.Fill;
            Controls.Add(myBar);
            Size = new Size(100, 18);
            base.EditValue = 0;
            SyncBar();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemProgressBar();
        }

        public new RepositoryItemProgressBar Properties
        {
            get { return (RepositoryItemProgressBar)base.Properties; }
        }

        /// <summary>The current position, kept within Properties.Minimum and Properties.Maximum.</summary>
        public int Position
        {
            get { return EditValue is int ? (int)EditValue : Properties.Minimum; }
            set
            {
                int v = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value));
                EditValue = v;
                SyncBar();
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (myBar != null) Position = Position;
        }

        private void SyncBar()
        {
            if (myBar == null) return;
            int min = Properties.Minimum, max = Math.Max(Properties.Minimum, Properties.Maximum);
            myBar.Minimum = min;
            myBar.Maximum = max;
            myBar.Value = Math.Max(min, Math.Min(max, Position));
        }

        /// <summary>Moves the position on by Properties.Step, within the range.</summary>
        public void PerformStep()
        {
            Position = Position + Properties.Step;
        }
    }
}
