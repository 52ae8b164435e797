/*
 * Shows the rows of a given table in a read-only grid and lets the user pick one, copying that
 * row's ItemCode and SerialNumber into fields the ItemCode and SerialNumber properties return once
 * the dialog has closed. The OK button, Enter and a double click all go through TakeFocusedRow, so
 * the dialog closes with OK only when a data row is focused. Cancel or Esc closes it with Cancel
 * and leaves both values empty.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.SerialNumber2
{
    /// <summary>
    /// The caption and both button texts are read through Localizer from these ids, so each
    /// DefaultString is only the fallback text.
    /// </summary>
    [LocalizableString]
    public enum FormSerialNumberStringId
    {
        [DefaultString("Select Serial Number")]
        Caption,
        [DefaultString("&OK")]
        OK,
        [DefaultString("&Cancel")]
        Cancel
    }

    /// <summary>
    /// The serial number transaction inquiry's choice when a serial number is found on more than
    /// one item: lists them (columns ItemCode and SerialNumber of the table given); OK or a double
    /// click returns the one chosen.
    /// </summary>
    public class FormSerialNumber : XtraForm
    {
        private readonly GridControl myGrid = new GridControl();
        private readonly GridView myView = new GridView();
        private string myItemCode = string.Empty;
        private string mySerialNumber = string.Empty;

        /// <summary>
        /// The table must have ItemCode and SerialNumber columns, because TakeFocusedRow reads both
        /// by name from the chosen row.
        /// </summary>
        public FormSerialNumber(DBSetting dbSetting, DataTable serialNumbers)
        {
            Text = Localizer.GetString(FormSerialNumberStringId.Caption);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 320);
            ShowInTaskbar = false;

            myGrid.MainView = myView;
            myGrid.ViewCollection.Add(myView);
            myGrid.Dock = DockStyle.Fill;
            myView.OptionsBehavior.Editable = false;
            myGrid.DataSource = serialNumbers;
            // With no data row focused the double click does nothing and the dialog stays open.
            myView.DoubleClick += delegate { if (TakeFocusedRow()) DialogResult = DialogResult.OK; };

            Panel bottom = new Panel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 36;
            SimpleButton ok = new SimpleButton();
            ok.Text = Localizer.GetString(FormSerialNumberStringId.OK);
            ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The OK button sits at 480 - 216 = 264 and Cancel at 372; their right anchors keep
            // both on the right edge when the form is resized.
            ok.SetBounds(ClientSize.Width - 216, 6, 100, 24);
            ok.Click += delegate { if (TakeFocusedRow()) DialogResult = DialogResult.OK; };
            SimpleButton cancel = new SimpleButton();
            cancel.Text = Localizer.GetString(FormSerialNumberStringId.Cancel);
            cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancel.SetBounds(ClientSize.Width - 108, 6, 100, 24);
            cancel.DialogResult = DialogResult.Cancel;
            bottom.Controls.AddRange(new Control[] { ok, cancel });

            // The bottom panel is added after the fill-docked grid, so it docks first and the grid
            // fills only the space above it.
            Controls.Add(myGrid);
            Controls.Add(bottom);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Empty until a row is taken with OK or a double click.
        /// </summary>
        public string ItemCode
        {
            get { return myItemCode; }
        }

        public string SerialNumber
        {
            get { return mySerialNumber; }
        }

        private bool TakeFocusedRow()
        {
            // GetDataRow gives null for a handle with no data row, such as a group row or an empty
            // grid; false then keeps the dialog open.
            DataRow row = myView.GetDataRow(myView.FocusedRowHandle);
            if (row == null)
                return false;
            myItemCode = row["ItemCode"].ToString();
            mySerialNumber = row["SerialNumber"].ToString();
            return true;
        }
    }
}
