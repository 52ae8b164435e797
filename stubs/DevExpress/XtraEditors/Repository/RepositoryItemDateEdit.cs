// Stand-in for DevExpress RepositoryItemDateEdit: settings of a date editor, with the allowed range, display format and time part settings.
using System;
using System.Globalization;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        private DateTime myMinValue = DateTime.MinValue;
        private DateTime myMaxValue = DateTime.MinValue;
        private RepositoryItemTimeEdit myCalendarTimeProperties;

        /// <summary>The value the editor shows as empty.</summary>
        public object NullDate { get; set; }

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

        /// <summary>Date format used for display (shortcut for DisplayFormat.FormatString); the short date pattern when empty.</summary>
        public string DisplayFormatString
        {
            get { return DisplayFormat.FormatString; }
            set { DisplayFormat.FormatString = value; }
        }

        /// <summary>Mask text used while editing (shortcut for Mask.EditMask); also the display format when Mask.UseMaskAsDisplayFormat is set.</summary>
        public string EditMask
        {
            get { return Mask.EditMask; }
            set { Mask.EditMask = value; }
        }

        /// <summary>Settings of the time part edited inside the calendar drop-down.</summary>
        public RepositoryItemTimeEdit CalendarTimeProperties
        {
            get
            {
                if (myCalendarTimeProperties == null) myCalendarTimeProperties = new RepositoryItemTimeEdit();
                return myCalendarTimeProperties;
            }
        }

        /// <summary>True when the value lies inside MinValue..MaxValue (unset bounds are open).</summary>
        public bool IsInRange(DateTime value)
        {
            if (myMinValue != DateTime.MinValue && value < myMinValue) return false;
            if (myMaxValue != DateTime.MinValue && value > myMaxValue) return false;
            return true;
        }

        protected override string GetDisplayTextCore(object editValue)
        {
            if (editValue is DateTime)
            {
                string format = DisplayFormat.FormatString;
                if (string.IsNullOrEmpty(format) && Mask.UseMaskAsDisplayFormat) format = Mask.EditMask;
                if (string.IsNullOrEmpty(format)) format = "d";
                try
                {
                    return ((DateTime)editValue).ToString(format, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                    return ((DateTime)editValue).ToString("d", CultureInfo.CurrentCulture);
                }
            }
            return base.GetDisplayTextCore(editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemDateEdit source = item as RepositoryItemDateEdit;
            if (source == null) return;
            myMinValue = source.myMinValue;
            myMaxValue = source.myMaxValue;
        }

        public override BaseEdit CreateEditor()
        {
            DateEdit edit = new DateEdit();
            edit.Properties.Assign(this);
            return edit;
        }

        public DevExpress.Utils.FormatInfo DisplayFormat { get; } = new DevExpress.Utils.FormatInfo();
    
        /// <summary>When the calendar drops down (kept; the stand-in has no drop-down calendar).</summary>
        public DevExpress.XtraEditors.Controls.ShowDropDown ShowDropDown { get; set; }

        /// <summary>When EditValueChanged is raised (kept; the stand-in raises it at once).</summary>
        public DevExpress.XtraEditors.Controls.EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
    }
}
