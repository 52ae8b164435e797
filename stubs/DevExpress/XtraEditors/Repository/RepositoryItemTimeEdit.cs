// Stand-in for DevExpress RepositoryItemTimeEdit: settings of a time editor; values are DateTimes shown with EditMask (long time pattern by default).
using System;
using System.Globalization;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTimeEdit : RepositoryItemPopupBase
    {
        protected override Controls.ButtonPredefines DefaultButtonKind
        {
            get { return Controls.ButtonPredefines.Down; }
        }

        /// <summary>Time format used for editing and display (shortcut for Mask.EditMask).</summary>
        public string EditMask
        {
            get { return Mask.EditMask; }
            set { Mask.EditMask = value; }
        }

        protected override string GetDisplayTextCore(object editValue)
        {
            if (editValue is DateTime)
            {
                string format = DisplayFormat.FormatString;
                if (string.IsNullOrEmpty(format)) format = Mask.EditMask;
                if (string.IsNullOrEmpty(format)) format = "T";
                try
                {
                    return ((DateTime)editValue).ToString(format, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                    return ((DateTime)editValue).ToString("T", CultureInfo.CurrentCulture);
                }
            }
            return base.GetDisplayTextCore(editValue);
        }

        public override BaseEdit CreateEditor()
        {
            TimeEdit edit = new TimeEdit();
            edit.Properties.Assign(this);
            return edit;
        }
    }
}
