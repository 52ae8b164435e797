using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    /// <summary>
    /// The payment of a purchase document paid at once (a purchase invoice "PI", a cash purchase
    /// "CP"): edits the lines of the document's A/P payment (payment method, cheque/reference no.,
    /// amount) in place. OK only when the lines pay exactly the document's total. It exists
    /// nowhere in the tree: it is the A/R twin (FormSimpleAPPaymentEdit) over the A/P payment.
    /// Its callers pass whether the payment is new (the purchase invoice: when the invoice is
    /// new); either way the lines can be edited.
    /// </summary>
    public class FormSimpleAPPaymentEdit : Form
    {
        private static readonly string[] ShownColumns = { "PaymentMethod", "ChequeNo", "PaymentAmt" };
        private readonly APPaymentEntity myPayment;
        private readonly decimal myAmountToPay;
        private readonly string mySourceType;
        private readonly Label lblBalance = new Label();

        /// <param name="isNew">True when the payment is made with a new document (the caption says so).</param>
        public FormSimpleAPPaymentEdit(bool isNew, APPaymentEntity payment, DBSetting dbSetting, string sourceType, decimal amountToPay)
        {
            if (payment == null)
                throw new ArgumentNullException("payment");
            myPayment = payment;
            myAmountToPay = amountToPay;
            mySourceType = sourceType;

            Text = isNew ? "New Payment" : "Payment";
            const bool viewOnly = false;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(520, 300);

            DataTable dtl = payment.APPaymentDTLTable;
            DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = viewOnly, AllowUserToAddRows = false, AllowUserToDeleteRows = !viewOnly,
                AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            foreach (string name in ShownColumns)
                if (dtl.Columns.Contains(name))
                    grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = name, HeaderText = name });
            grid.DataSource = new DataView(dtl);
            grid.CellEndEdit += delegate { UpdateBalance(); };
            grid.UserDeletedRow += delegate { UpdateBalance(); };

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button btnOK = new Button { Text = "OK", Enabled = !viewOnly };
            Button btnAdd = new Button { Text = "Add", Enabled = !viewOnly };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnAdd.Click += delegate { myPayment.NewDetail(); UpdateBalance(); };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK, btnAdd });
            lblBalance.Dock = DockStyle.Bottom;
            lblBalance.Height = 22;
            lblBalance.TextAlign = ContentAlignment.MiddleRight;

            Controls.Add(grid);
            Controls.Add(lblBalance);
            Controls.Add(buttons);
            CancelButton = btnCancel;
            UpdateBalance();
        }

        /// <summary>The source document's type (e.g. "CS").</summary>
        public string SourceType
        {
            get { return mySourceType; }
        }

        /// <summary>The sum of the payment lines' amounts.</summary>
        public decimal PaidAmount
        {
            get
            {
                decimal total = 0;
                DataTable dtl = myPayment.APPaymentDTLTable;
                if (dtl.Columns.Contains("PaymentAmt"))
                    foreach (DataRow row in dtl.Rows)
                        if (row.RowState != DataRowState.Deleted)
                            total += CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]);
                return total;
            }
        }

        private void UpdateBalance()
        {
            lblBalance.Text = "To pay: " + myAmountToPay.ToString("N2") + "   Paid: " + PaidAmount.ToString("N2");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Validate();
            if (PaidAmount != myAmountToPay)
            {
                AppMessage.ShowErrorMessage(this, "The payment lines must add up to " + myAmountToPay.ToString("N2") + ".");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
