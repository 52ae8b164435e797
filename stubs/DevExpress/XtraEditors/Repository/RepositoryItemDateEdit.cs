// Stand-in for DevExpress RepositoryItemDateEdit: settings of a date editor, with the allowed range.
using System;
using System.Globalization;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        private DateTime myMinValue = DateTime.MinValue;
        private DateTime myMaxValue = DateTime.MinValue;

        /// <summary>DateTime.MinValue means no lower bound.</summary>
        public DateTime MinValue
        {
            get { return myMinValue; }
            set { myMinValue = value; }
        }

        /// <summary>DateTime.MinValue means no upper bound.</summary>
        public DateTime MaxValue
        {
            get { return myMaxValue; }
            set { myMaxValue = value; }
        }

        /// <summary>Date format used for display; the short date pattern when empty.</summary>
        public string DisplayFormatString { get; set; }

        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime)
            {
                string format = string.IsNullOrEmpty(DisplayFormatString) ? "d" : DisplayFormatString;
                return ((DateTime)editValue).ToString(format, CultureInfo.CurrentCulture);
            }
            return base.GetDisplayText(editValue);
        }

        public DevExpress.Utils.FormatInfo DisplayFormat { get; } = new DevExpress.Utils.FormatInfo();
    }
}
