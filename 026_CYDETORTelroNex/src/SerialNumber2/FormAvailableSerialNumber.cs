/*
 * Builds the inquiry window in code; on Inquire it asks a SerialNumberHelper for the typed item
 * code's available serial numbers and binds the result to a read-only grid. The helper is made
 * once from the given DBSetting and reused by every inquiry. The consignment box is read at each
 * inquiry, so changing it only takes effect on the next one. A failed lookup shows its message and
 * leaves the grid's earlier rows in place.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.SerialNumber2
{
    /// <summary>
    /// The Available Serial Number inquiry the main menu opens (LaunchAppForm, DBSetting only):
    /// for an item code, the serial numbers in stock, one row per location, with their batch
    /// and dates (SerialNumberHelper.GetAllAvailableSN: quantity above zero). Written from its
    /// callers (023 MainFormHelper.AvailableSerialNumberInquiry) and SerialNumberHelper.
    /// </summary>
    public class FormAvailableSerialNumber : DevExpress.XtraEditors.XtraForm
    {
        private readonly SerialNumberHelper myHelper;
        private readonly TextBox txtItemCode = new TextBox();
        private readonly CheckBox chkConsignment = new CheckBox { Text = "Include consignment quantity" };
        private readonly DataGridView grid = new DataGridView();

        public FormAvailableSerialNumber(DBSetting dbSetting)
        {
            myHelper = new SerialNumberHelper(dbSetting);
            Text = "Available Serial Number";
            ClientSize = new System.Drawing.Size(720, 440);
            Label lblItem = new Label { Text = "Item Code" };
            lblItem.SetBounds(12, 14, 70, 20);
            txtItemCode.SetBounds(86, 12, 160, 20);
            chkConsignment.SetBounds(256, 12, 200, 20);
            Button btnInquire = new Button { Text = "Inquire" };
            btnInquire.SetBounds(466, 10, 75, 24);
            grid.SetBounds(12, 44, 696, 384);
            // Anchored on all four sides, the grid grows with the window while the top row of
            // controls stays fixed.
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            btnInquire.Click += delegate { Inquire(); };
            // Pressing Enter in the form runs the same Inquire as the button.
            AcceptButton = btnInquire;
            Controls.AddRange(new Control[] { lblItem, txtItemCode, chkConsignment, btnInquire, grid });
        }

        private void Inquire()
        {
            // Trimming makes a code of only spaces count as empty, so no query is run for it.
            string itemCode = txtItemCode.Text.Trim();
            if (itemCode.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, "Enter an item code.");
                txtItemCode.Focus();
                return;
            }
            try
            {
                // The new table replaces the grid's whole data source; it is only assigned if the
                // lookup returns.
                grid.DataSource = myHelper.GetAllAvailableSN(itemCode, false, chkConsignment.Checked);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
    }
}
