// Stand-in for DevExpress DateEdit: date editor; EditValue is a DateTime (or null) parsed from the typed text on validation or chosen in its calendar drop-down.
using System;
using System.Globalization;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemDateEdit();
        }

        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupDateEditForm(this);
        }

        /// <summary>The edit value as a date; DateTime.MinValue when empty. Setting it sets EditValue.</summary>
        public DateTime DateTime
        {
            get
            {
                object v = EditValue;
                if (v is DateTime) return (DateTime)v;
                if (v == null || v is DBNull) return DateTime.MinValue;
                DateTime d;
                return DateTime.TryParse(Convert.ToString(v), out d) ? d : DateTime.MinValue;
            }
            set { EditValue = value; }
        }

        /// <summary>The edit value as a date and time, as DateTime reads and sets it.</summary>
        public DateTime Time
        {
            get { return DateTime; }
            set { DateTime = value; }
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
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) && Properties.IsInRange(d))
            {
                value = d;
                return true;
            }
            value = EditValue;
            return false;
        }
    }
}
