using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.SerialNumber2
{
    /// <summary>
    /// The Negative Serial Number inquiry the main menu opens (LaunchAppForm, DBSetting only):
    /// every serial number whose quantity at a location is below zero (ItemSerialNoDtl, the
    /// per-location table SerialNumberHelper reads), optionally for one item code. Written from
    /// its callers (023 MainFormHelper.NegativeSerialNumberInquiry) and SerialNumberHelper's
    /// queries.
    /// </summary>
    public class FormInquiryNegativeSN : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly TextBox txtItemCode = new TextBox();
        private readonly DataGridView grid = new DataGridView();

        public FormInquiryNegativeSN(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            Text = "Negative Serial Number";
            ClientSize = new System.Drawing.Size(720, 440);
            Label lblItem = new Label { Text = "Item Code" };
            lblItem.SetBounds(12, 14, 70, 20);
            txtItemCode.SetBounds(86, 12, 160, 20);
            Button btnInquire = new Button { Text = "Inquire" };
            btnInquire.SetBounds(256, 10, 75, 24);
            grid.SetBounds(12, 44, 696, 384);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            btnInquire.Click += delegate { Inquire(); };
            AcceptButton = btnInquire;
            Controls.AddRange(new Control[] { lblItem, txtItemCode, btnInquire, grid });
            Load += delegate { Inquire(); };
        }

        /// <summary>
        /// The query for an item code, or for all items when it is empty; the item code goes as
        /// the one parameter.
        /// </summary>
        public static string BuildSql(string itemCode)
        {
            string sql = "SELECT d.ItemCode, d.SerialNumber, d.Location, d.Qty, m.BatchNo, m.Remarks FROM ItemSerialNoDtl d INNER JOIN ItemSerialNo m ON m.SerialNumber = d.SerialNumber AND m.ItemCode = d.ItemCode WHERE d.Qty < 0";
            if (itemCode.Length > 0)
                sql += " AND d.ItemCode=?";
            return sql + " ORDER BY d.ItemCode, d.SerialNumber, d.Location";
        }

        private void Inquire()
        {
            string itemCode = txtItemCode.Text.Trim();
            try
            {
                grid.DataSource = itemCode.Length > 0
                    ? myDBSetting.GetDataTable(BuildSql(itemCode), false, itemCode)
                    : myDBSetting.GetDataTable(BuildSql(itemCode), false);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
    }
}
