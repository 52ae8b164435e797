/*
 * Holds a private CashOption built from the caller's by copying each of its eight properties, so
 * the caller's object is never written here. The constructor loads the controls from that copy and
 * stacks them with AddRow. btnOK_Click writes every control back into the copy and closes with OK;
 * Cancel closes without touching it. A property added to CashOption needs a line in the
 * constructor copy, a control, and a line in btnOK_Click, or it comes back with the default of a
 * new CashOption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Edits the options of a cash document entry (cash sale or cash purchase): what to do with
    /// the printout after save, the receipt printer and its port/command, and when to open the
    /// cash drawer. Works on a copy; Option holds the edited options after OK. Plain layout: the
    /// designer half exists nowhere.
    /// </summary>
    public class FormCashOption : Form
    {
        private readonly CashOption myOption;
        private readonly ComboBox cbPrintOption = new ComboBox();
        private readonly TextBox txtPort = new TextBox();
        private readonly TextBox txtPrinterName = new TextBox();
        private readonly CheckBox chkUseKnownPrinter = new CheckBox();
        private readonly TextBox txtKnownPrinter = new TextBox();
        private readonly TextBox txtPrinterCommand = new TextBox();
        private readonly CheckBox chkOpenDrawerAfterSave = new CheckBox();
        private readonly CheckBox chkOpenDrawerBeforeSave = new CheckBox();

        /// <param name="isSales">True for a cash sale (sales wording in the caption), false for a cash purchase.</param>
        public FormCashOption(CashOption option, bool isSales)
        {
            // A null option opens the dialog with the defaults of a new CashOption.
            CashOption source = option ?? new CashOption();
            myOption = new CashOption();
            myOption.PrintOption = source.PrintOption;
            myOption.Port = source.Port;
            myOption.PrinterName = source.PrinterName;
            myOption.UseKnownPrinter = source.UseKnownPrinter;
            myOption.KnownPrinter = source.KnownPrinter;
            myOption.PrinterCommand = source.PrinterCommand;
            myOption.OpenCashDrawerAfterSave = source.OpenCashDrawerAfterSave;
            myOption.OpenCashDrawerBeforeLengthySaveOperation = source.OpenCashDrawerBeforeLengthySaveOperation;

            Text = isSales ? "Cash Sale Option" : "Cash Purchase Option";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 280);

            cbPrintOption.DropDownStyle = ComboBoxStyle.DropDownList;
            // Only these three values are offered. A stored PrintOption outside them matches no
            // item at the next line, leaving the box with no selection.
            foreach (PrintOptionAfterSave value in new PrintOptionAfterSave[] { PrintOptionAfterSave.NoPrint, PrintOptionAfterSave.Preview, PrintOptionAfterSave.Print })
                cbPrintOption.Items.Add(value);
            cbPrintOption.SelectedItem = myOption.PrintOption;
            txtPort.Text = myOption.Port;
            txtPrinterName.Text = myOption.PrinterName;
            chkUseKnownPrinter.Text = "Use known printer";
            chkUseKnownPrinter.Checked = myOption.UseKnownPrinter;
            txtKnownPrinter.Text = myOption.KnownPrinter;
            txtPrinterCommand.Text = myOption.PrinterCommand;
            chkOpenDrawerAfterSave.Text = "Open cash drawer after save";
            chkOpenDrawerAfterSave.Checked = myOption.OpenCashDrawerAfterSave;
            chkOpenDrawerBeforeSave.Text = "Open cash drawer before a lengthy save";
            chkOpenDrawerBeforeSave.Checked = myOption.OpenCashDrawerBeforeLengthySaveOperation;

            // Layout cursor. Each AddRow advances it by 28, so after the eight rows it is 10 + 8 ×
            // 28 = 234 and the buttons sit at 240, inside the 280-high client area.
            int y = 10;
            AddRow("After save", cbPrintOption, ref y);
            AddRow("Port", txtPort, ref y);
            AddRow("Printer name", txtPrinterName, ref y);
            AddRow("", chkUseKnownPrinter, ref y);
            AddRow("Known printer", txtKnownPrinter, ref y);
            AddRow("Printer command", txtPrinterCommand, ref y);
            AddRow("", chkOpenDrawerAfterSave, ref y);
            AddRow("", chkOpenDrawerBeforeSave, ref y);

            // OK has no DialogResult of its own, so both a click and Enter go through btnOK_Click,
            // which copies the controls before closing.
            Button btnOK = new Button { Text = "OK", Location = new Point(194, y + 6) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, y + 6) };
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// An empty caption adds no label. The checkboxes use this so they line up with the editors
        /// in the column at x = 120.
        /// </summary>
        private void AddRow(string caption, Control control, ref int y)
        {
            if (caption.Length > 0)
                Controls.Add(new Label { Text = caption, Location = new Point(10, y + 3), AutoSize = true });
            control.SetBounds(120, y, 230, 20);
            Controls.Add(control);
            y += 28;
        }

        /// <summary>The edited options (after OK).</summary>
        public CashOption Option
        {
            get { return myOption; }
        }

        /// <summary>
        /// The only place the copy changes after construction.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, as when the stored value was not one of the three offered,
            // the previous PrintOption is kept.
            if (cbPrintOption.SelectedItem != null)
                myOption.PrintOption = (PrintOptionAfterSave)cbPrintOption.SelectedItem;
            myOption.Port = txtPort.Text;
            myOption.PrinterName = txtPrinterName.Text;
            myOption.UseKnownPrinter = chkUseKnownPrinter.Checked;
            myOption.KnownPrinter = txtKnownPrinter.Text;
            myOption.PrinterCommand = txtPrinterCommand.Text;
            myOption.OpenCashDrawerAfterSave = chkOpenDrawerAfterSave.Checked;
            myOption.OpenCashDrawerBeforeLengthySaveOperation = chkOpenDrawerBeforeSave.Checked;
            // Setting DialogResult closes the modal form and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
