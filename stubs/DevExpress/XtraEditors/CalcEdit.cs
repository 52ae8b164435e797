// Stand-in for DevExpress CalcEdit: numeric editor; EditValue is a decimal parsed from the typed text on validation or worked out in its calculator drop-down.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CalcEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCalcEdit();
        }

        public new RepositoryItemCalcEdit Properties
        {
            get { return (RepositoryItemCalcEdit)base.Properties; }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupCalcEditForm(this);
        }

        /// <summary>Typed characters go to the calculator while it is open.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && IsPopupOpen && PopupForm != null) PopupForm.ProcessKeyPress(e);
        }

        /// <summary>The edit value as a decimal (0 when empty); setting it sets EditValue.</summary>
        public decimal Value
        {
            get
            {
                object v = EditValue;
                if (v == null || v is DBNull) return 0m;
                if (v is decimal) return (decimal)v;
                decimal d;
                if (v is string) return decimal.TryParse((string)v, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? d : 0m;
                try { return Convert.ToDecimal(v, CultureInfo.CurrentCulture); }
                catch (FormatException) { return 0m; }
                catch (InvalidCastException) { return 0m; }
                catch (OverflowException) { return 0m; }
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
            decimal d;
            if (decimal.TryParse(text, NumberStyles.Number | NumberStyles.AllowCurrencySymbol, CultureInfo.CurrentCulture, out d))
            {
                value = Math.Round(d, Math.Max(0, Math.Min(28, Properties.Precision)));
                return true;
            }
            value = EditValue;
            return false;
        }
    }
}
