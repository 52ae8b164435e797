// Stand-in for DevExpress ProgressBarControl: a WinForms progress bar whose range and step come from Properties; Position stays within Minimum..Maximum.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ProgressBarControl : ProgressBar
    {
        private readonly RepositoryItemProgressBar myProperties = new RepositoryItemProgressBar();

        public ProgressBarControl()
        {
            myProperties.PropertiesChanged += delegate { ApplyProperties(); };
            ApplyProperties();
        }

        public RepositoryItemProgressBar Properties
        {
            get { return myProperties; }
        }

        public int Position
        {
            get { return Value; }
            set
            {
                ApplyProperties();
                Value = Math.Max(Minimum, Math.Min(Maximum, value));
            }
        }

        public new void PerformStep()
        {
            Position = Position + myProperties.Step;
        }

        public new void Increment(int value)
        {
            Position = Position + value;
        }

        private void ApplyProperties()
        {
            int min = myProperties.Minimum;
            int max = Math.Max(min, myProperties.Maximum);
            Minimum = min;
            Maximum = max;
            Step = myProperties.Step;
        }
    }
}
