// Stand-in for DevExpress RepositoryItemProgressBar: settings of a progress bar: its range (Minimum, Maximum) and Step.
using System;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int myMinimum;
        private int myMaximum = 100;
        private int myStep = 10;

        public int Minimum
        {
            get { return myMinimum; }
            set { if (myMinimum != value) { myMinimum = value; OnPropertiesChanged(); } }
        }

        public int Maximum
        {
            get { return myMaximum; }
            set { if (myMaximum != value) { myMaximum = value; OnPropertiesChanged(); } }
        }

        public int Step
        {
            get { return myStep; }
            set { myStep = value; }
        }
    }
}
