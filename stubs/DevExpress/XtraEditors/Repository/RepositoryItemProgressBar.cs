// Stand-in for DevExpress RepositoryItemProgressBar: settings of a progress bar: the range its position moves in.
using System;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int myMinimum;
        private int myMaximum = 100;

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

        /// <summary>How far PerformStep moves the position.</summary>
        public int Step { get; set; } = 10;
    }
}
