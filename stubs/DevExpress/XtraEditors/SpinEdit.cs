// Stand-in for DevExpress SpinEdit: numeric editor; EditValue is a decimal parsed from the typed text on validation, kept within Properties.MinValue..MaxValue (when set), and stepped by Properties.Increment with the Up/Down keys or Up/Down buttons.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemSpinEdit();
        }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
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
            set { EditValue = Properties.CheckValue(value); }
        }

        /// <summary>Raised after Value (the edit value) changes, with EditValueChanged.</summary>
        public event EventHandler ValueChanged;

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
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
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
            {
                value = Properties.CheckValue(d);
                return true;
            }
            value = EditValue;
            return false;
        }

        /// <summary>Steps the value up (positive) or down (negative) by Properties.Increment.</summary>
        private void Spin(int direction)
        {
            if (Properties.ReadOnly || !Enabled) return;
            CommitEditText();
            Value = Value + direction * Properties.Increment;
        }

        protected override void OnClickButton(EditorButton button)
        {
            base.OnClickButton(button);
            if (button.Kind == ButtonPredefines.Up || button.Kind == ButtonPredefines.Plus) Spin(1);
            else if (button.Kind == ButtonPredefines.Down || button.Kind == ButtonPredefines.Minus) Spin(-1);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Up) { Spin(1); e.Handled = true; }
            else if (e.KeyCode == Keys.Down) { Spin(-1); e.Handled = true; }
        }
    }
}
