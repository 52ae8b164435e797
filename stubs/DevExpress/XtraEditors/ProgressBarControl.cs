// Stand-in for DevExpress ProgressBarControl: a progress bar editor; Position (the edit value) runs from Properties.Minimum to Properties.Maximum and PerformStep moves it by Properties.Step.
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
            Size = new Size(150, 18);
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

        /// <summary>The current position, kept within Minimum..Maximum.</summary>
        public int Position
        {
            get { return EditValue == null || EditValue is DBNull ? Properties.Minimum : System.Convert.ToInt32(EditValue); }
            set { EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = value; SyncBar(); }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            SyncBar();
        }

        /// <summary>Advances the position by Properties.Step (stopping at Maximum).</summary>
        public void PerformStep()
        {
            Position = Position + Properties.Step;
        }

        private void SyncBar()
        {
            if (myBar == null) return;
            int min = Properties.Minimum, max = Math.Max(Properties.Minimum, Properties.Maximum);
            myBar.Minimum = min;
            myBar.Maximum = max;
            myBar.Value = Math.Max(min, Math.Min(max, Position));
        }
    }
}
