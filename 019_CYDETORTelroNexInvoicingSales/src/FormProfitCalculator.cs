using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Shows a sales document's profit as SalesProfitCalculator worked it out: its detail lines
    /// with unit and total cost, profit, profit percent and markup, the package lines on a second
    /// page, and the document's total profit. Plain layout: the designer half exists nowhere.
    /// </summary>
    public class FormProfitCalculator : Form
    {
        private readonly DataTable myDetailTable;
        private readonly DataTable myPackageDetailTable;

        public FormProfitCalculator(DBSetting dbSetting, DataTable detailTable, DataTable packageDetailTable, DateTime docDate)
        {
            myDetailTable = detailTable;
            myPackageDetailTable = packageDetailTable;

            Text = "Profit Calculator (" + docDate.ToShortDateString() + ")";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(760, 420);

            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(MakePage("Detail", detailTable));
            if (packageDetailTable != null && packageDetailTable.Rows.Count > 0)
                tabs.TabPages.Add(MakePage("Package Detail", packageDetailTable));
            Label lblTotal = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleRight, Text = "Total Profit: " + TotalProfit.ToString("N2") };
            Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(tabs);
            Controls.Add(lblTotal);
            Controls.Add(btnClose);
            CancelButton = btnClose;
        }

        /// <summary>The sum of the detail lines' Profit.</summary>
        public decimal TotalProfit
        {
            get
            {
                decimal total = 0;
                if (myDetailTable != null && myDetailTable.Columns.Contains("Profit"))
                    foreach (DataRow row in myDetailTable.Rows)
                        if (row.RowState != DataRowState.Deleted)
                            total += CYDETOR.Data.Convert.ToDecimal(row["Profit"]);
                return total;
            }
        }

        private static TabPage MakePage(string caption, DataTable table)
        {
            TabPage page = new TabPage(caption);
            page.Controls.Add(new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                DataSource = table
            });
            return page;
        }
    }
}
