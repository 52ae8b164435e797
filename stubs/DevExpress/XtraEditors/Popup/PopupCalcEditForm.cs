// Stand-in for DevExpress PopupCalcEditForm: a CalcEdit's drop-down: a calculator starting from the editor's value (its keys or the typed digits and + - * / = C, Backspace); Enter or closing takes the result.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupCalcEditForm : PopupBaseForm
    {
        private readonly Label myDisplay;
        private string myEntry;
        private decimal myLeft;
        private char myOperator;
        private bool myNewEntry = true;

        public PopupCalcEditForm(CalcEdit ownerEdit) : base(ownerEdit)
        {
            myEntry = ownerEdit.Value.ToString(CultureInfo.CurrentCulture);
            myDisplay = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleRight, BorderStyle = BorderStyle.Fixed3D, Text = myEntry };
            TableLayoutPanel keys = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4 };
            // Only digits, the four operators, = and C are offered here; the DevExpress calculator
            // also has memory, sign, square-root, percent and reciprocal keys.
            foreach (string key in new[] { "7", "8", "9", "/", "4", "5", "6", "*", "1", "2", "3", "-", "0", ".", "=", "+", "C" })
            {
                Button b = new Button { Text = key, Size = new Size(30, 24), Margin = new Padding(1), TabStop = false };
                b.Click += delegate { Press(key == "." ? CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0] : key[0]); };
                keys.Controls.Add(b);
            }
            Controls.Add(keys);
            Controls.Add(myDisplay);
        }

        private decimal Entry
        {
            get { decimal d; return decimal.TryParse(myEntry, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? d : 0m; }
        }

        private static decimal Apply(decimal left, char op, decimal right)
        {
            switch (op)
            {
                case '+': return left + right;
                case '-': return left - right;
                case '*': return left * right;
                case '/': return right == 0m ? 0m : left / right;
                default: return right;
            }
        }

        /// <summary>The result so far: the pending operation applied to the entry.</summary>
        public override object ResultValue
        {
            get { return Math.Round(Apply(myLeft, myOperator, Entry), Math.Max(0, Math.Min(28, ((CalcEdit)OwnerEdit).Properties.Precision))); }
            set { base.ResultValue = value; }
        }

        /// <summary>One key of the calculator: a digit, the decimal separator, an operator, = (or Enter), C or Backspace.</summary>
        private void Press(char key)
        {
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (char.IsDigit(key) || key.ToString() == separator)
            {
                if (myNewEntry) myEntry = "0";
                myNewEntry = false;
                if (char.IsDigit(key)) myEntry = myEntry == "0" ? key.ToString() : myEntry + key;
                else if (!myEntry.Contains(separator)) myEntry += separator;
            }
            else if ("+-*/=\r".IndexOf(key) >= 0)
            {
                myLeft = Apply(myLeft, myOperator, Entry);
                myOperator = key == '=' || key == '\r' ? '\0' : key;
                myEntry = myLeft.ToString(CultureInfo.CurrentCulture);
                myNewEntry = true;
            }
            else if (key == 'C' || key == 'c')
            {
                myLeft = 0m;
                myOperator = '\0';
                myEntry = "0";
                myNewEntry = true;
            }
            else if (key == '\b' && !myNewEntry && myEntry.Length > 0) myEntry = myEntry.Length == 1 ? "0" : myEntry.Substring(0, myEntry.Length - 1);
            else return;
            myDisplay.Text = myEntry;
        }

        public override void ProcessKeyPress(KeyPressEventArgs e)
        {
            Press(e.KeyChar == '.' || e.KeyChar == ',' ? CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0] : e.KeyChar);
            e.Handled = true;
        }

        protected override int PreferredPopupWidth { get { return 4 * 32 + 8; } }
        protected override int PreferredPopupHeight { get { return 5 * 26 + 30; } }
    }
}
