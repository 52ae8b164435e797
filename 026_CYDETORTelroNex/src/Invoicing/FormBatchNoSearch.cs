/*
 * Runs a batch-number search dialog. Search, which is also the AcceptButton so Enter searches,
 * replaces the grid's rows with the batches found for the typed text. OK or a double click on a
 * row copies that row's ItemCode and BatchNo into the two fields and closes the form with
 * DialogResult.OK. Callers read ItemCode and BatchNo only after that result; both fields stay
 * empty when the dialog is cancelled or nothing was taken.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Captions for this dialog, looked up with Localizer.GetString in the constructor; each
    /// member's default text is its attribute.
    /// </summary>
    [LocalizableString]
    public enum FormBatchNoSearchStringId
    {
        [DefaultString("Search Batch No.")]
        Caption,
        [DefaultString("Batch No. contains:")]
        BatchNo,
        [DefaultString("&Search")]
        Search,
        [DefaultString("&OK")]
        OK,
        [DefaultString("&Cancel")]
        Cancel
    }

    /// <summary>
    /// The batch-no transaction inquiry's search: lists the batches whose number contains the
    /// text entered (BatchNoTransactionInquiry.GetBatchNoListByBatchNoCriteria) with their item;
    /// OK (or a double click) returns the chosen batch's ItemCode and BatchNo.
    /// </summary>
    public class FormBatchNoSearch : XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly TextEdit myBatchNoEdit = new TextEdit();
        private readonly GridControl myGrid = new GridControl();
        private readonly GridView myView = new GridView();
        /// <summary>
        /// Empty until TakeFocusedRow succeeds, so a cancelled dialog reports empty strings rather
        /// than null.
        /// </summary>
        private string myItemCode = string.Empty;
        private string myBatchNo = string.Empty;

        public FormBatchNoSearch(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            Text = Localizer.GetString(FormBatchNoSearchStringId.Caption);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 380);
            ShowInTaskbar = false;

            Panel top = new Panel();
            top.Dock = DockStyle.Top;
            top.Height = 36;
            LabelControl label = new LabelControl();
            label.Text = Localizer.GetString(FormBatchNoSearchStringId.BatchNo);
            label.SetBounds(8, 10, 130, 20);
            myBatchNoEdit.SetBounds(140, 7, 250, 22);
            SimpleButton search = new SimpleButton();
            search.Text = Localizer.GetString(FormBatchNoSearchStringId.Search);
            search.SetBounds(400, 6, 100, 24);
            search.Click += delegate { Search(); };
            top.Controls.AddRange(new Control[] { label, myBatchNoEdit, search });

            myGrid.MainView = myView;
            myGrid.ViewCollection.Add(myView);
            myGrid.Dock = DockStyle.Fill;
            myView.OptionsBehavior.Editable = false;
            // Works the same as OK. Setting DialogResult on a modal form closes it; when no row is
            // focused, a message is shown and the dialog stays open.
            myView.DoubleClick += delegate { if (TakeFocusedRow()) DialogResult = DialogResult.OK; };

            Panel bottom = new Panel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 36;
            SimpleButton ok = new SimpleButton();
            ok.Text = Localizer.GetString(FormBatchNoSearchStringId.OK);
            ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ok.SetBounds(ClientSize.Width - 216, 6, 100, 24);
            ok.Click += delegate { if (TakeFocusedRow()) DialogResult = DialogResult.OK; };
            SimpleButton cancel = new SimpleButton();
            cancel.Text = Localizer.GetString(FormBatchNoSearchStringId.Cancel);
            cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancel.SetBounds(ClientSize.Width - 108, 6, 100, 24);
            cancel.DialogResult = DialogResult.Cancel;
            bottom.Controls.AddRange(new Control[] { ok, cancel });

            // The filled grid is added before the two docked panels so that layout gives the top
            // and bottom strips their space first and the grid only what is left between them.
            Controls.Add(myGrid);
            Controls.Add(bottom);
            Controls.Add(top);
            // Enter runs a search, not OK; accepting a row needs the OK button or a double click.
            AcceptButton = search;
            CancelButton = cancel;
        }

        /// <summary>The item of the batch chosen.</summary>
        public string ItemCode
        {
            get { return myItemCode; }
        }

        /// <summary>The batch chosen.</summary>
        public string BatchNo
        {
            get { return myBatchNo; }
        }

        /// <summary>
        /// Each search swaps in a new data source, dropping the previous rows. Only SqlException is
        /// caught and shown; on such a failure the grid keeps its earlier rows, and any other
        /// exception reaches the caller.
        /// </summary>
        private void Search()
        {
            try
            {
                myGrid.DataSource = BatchNoTransactionInquiry.GetBatchNoListByBatchNoCriteria(myDBSetting, myBatchNoEdit.Text);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Takes the focused batch; false, with the inquiry's message, when none is focused.
        /// </summary>
        private bool TakeFocusedRow()
        {
            // GetDataRow gives null when no data row is focused, as before the first search or
            // after a search that found nothing.
            DataRow row = myView.GetDataRow(myView.FocusedRowHandle);
            if (row == null)
            {
                AppMessage.ShowMessage(Localizer.GetString(BatchNoTransactionInquiryStringId.ShowMessage_SelectBatchNumber));
                return false;
            }
            // ToString turns a DBNull column into an empty string instead of throwing.
            myItemCode = row["ItemCode"].ToString();
            myBatchNo = row["BatchNo"].ToString();
            return true;
        }
    }
}
