// Stand-in for DevExpress TimeEdit: time editor; EditValue is a DateTime parsed from the typed text (Properties.EditMask) on validation.
using System;
using System.Globalization;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TimeEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTimeEdit();
        }

        public new RepositoryItemTimeEdit Properties
        {
            get { return (RepositoryItemTimeEdit)base.Properties; }
        }

        /// <summary>The edit value as a DateTime (DateTime.MinValue when empty); setting it sets EditValue.</summary>
        public DateTime Time
        {
            get
            {
                object v = EditValue;
                if (v is DateTime) return (DateTime)v;
                if (v is TimeSpan) return DateTime.MinValue.Add((TimeSpan)v);
                DateTime d;
                if (v != null && !(v is DBNull) && DateTime.TryParse(Convert.ToString(v), out d)) return d;
                return DateTime.MinValue;
            }
            set { EditValue = value; }
        }

        protected override bool UpdateEditValueWhileTyping
        {
            get { return false; }
        }

        protected override bool TryParseEditText(string text, out object value)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                value = null;
                return true;
            }
            DateTime d;
            string mask = Properties.EditMask;
            if (!string.IsNullOrEmpty(mask) && DateTime.TryParseExact(text, mask, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
            {
                if (EditValue is DateTime && string.IsNullOrEmpty(mask) == false && mask.IndexOf('d') < 0 && mask.IndexOf('M') < 0 && mask.IndexOf('y') < 0)
                    d = ((DateTime)EditValue).Date.Add(d.TimeOfDay);
                value = d;
                return true;
            }
            value = EditValue;
            return false;
        }
    }
}
