using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    /// <summary>
    /// The check the GST processor runs before its wizard (it exists nowhere in the tree; plain
    /// layout): the debtors that hold A/R invoices still outstanding and dated six months or more
    /// before the period end (the candidates for bad debt relief), with their GST registration, so
    /// the user can correct a registration before relief is worked out. OK goes on to the wizard;
    /// Cancel stops.
    /// </summary>
    public class FormCheckDebtorGSTRegistered : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>The debtors with old outstanding invoices; the cut-off date is the one parameter.</summary>
        public const string DebtorSql =
            "SELECT D.AccNo, D.CompanyName, D.IsTaxRegistered, D.TaxRegisterNo FROM Debtor D " +
            "WHERE D.AccNo IN (SELECT I.DebtorCode FROM ARInvoice I WHERE I.Cancelled = 'F' AND I.Outstanding > 0 AND I.DocDate <= ?) " +
            "ORDER BY D.AccNo";

        private readonly DataGridView myGrid = new DataGridView();

        public FormCheckDebtorGSTRegistered(DBSetting dbSetting, DateTime periodEndDate)
        {
            Text = "Check Debtor GST Registration";
            Icon = TelroNex.Application.Icon;
            StartPosition = FormStartPosition.CenterParent;
            Width = 640;
            Height = 420;

            Label note = new Label();
            note.Dock = DockStyle.Top;
            note.Height = 36;
            note.Text = "Debtors with invoices outstanding since " + SixMonthCutOff(periodEndDate).ToString("dd/MM/yyyy") +
                " or earlier. Check their GST registration before going on.";
            myGrid.Dock = DockStyle.Fill;
            myGrid.ReadOnly = true;
            myGrid.AllowUserToAddRows = false;
            myGrid.DataSource = dbSetting.GetDataTable(DebtorSql, true, SixMonthCutOff(periodEndDate));

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.Add(myGrid);
            Controls.Add(note);
            Controls.Add(buttons);
        }

        /// <summary>The last invoice date that is six months old at the period end.</summary>
        public static DateTime SixMonthCutOff(DateTime periodEndDate)
        {
            return periodEndDate.Date.AddMonths(-6);
        }
    }
}
