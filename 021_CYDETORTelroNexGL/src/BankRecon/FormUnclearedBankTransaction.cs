/*
 * Provides a dialog for entering uncleared bank transactions for one bank account, all dated
 * before the fiscal year's actual data start date. Load fetches the rows once through
 * BankReconCommand and binds them to the grid. Cell edits keep Debit, Credit and PaymentAmt
 * consistent and reject late dates. Saving checks every row that has not been deleted before
 * passing the table and start date back to the command. The OK button, and answering Yes to the
 * save prompt on closing, both save the data; the Insert key adds a row.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;


namespace CYDETOR.TelroNex.GL.BankRecon
{
    public partial class FormUnclearedBankTransaction : XtraForm
    {
        private BankReconCommand myBankReconCmd;
        private DBSetting myDBSetting;
        private DataTable myUnclearBankTransDataTable;
        private string myAccNo;
        private string myDesc;
        /// <summary>
        /// Set in Load from the fiscal year's ActualDataStartDate. It acts as the exclusive upper
        /// bound for DocDate and is passed to SaveUnclearData on the command.
        /// </summary>
        private DateTime myStartDate;
        private GeneralSetting myGeneralSetting;

        public FormUnclearedBankTransaction(DBSetting dbSetting, BankReconCommand bankReconCmd, string AccNo, string desc)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);


            myBankReconCmd = bankReconCmd;
            myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            myAccNo = AccNo;
            myDesc = desc;

            TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Bank_Slip.htm");
        }

        private void InitFormControls()
        {
            FormControlUtil cUtil = new FormControlUtil(myDBSetting);
             cUtil.AddField("BankStatementDate", "Date");
             cUtil.AddField("DocDate", "Date");
             cUtil.AddField("ActualBankStatementBalance ", "Currency");
             cUtil.AddField("AccountBalance ", "Currency");
             cUtil.AddField("PaymentAmt ", "Currency");

             cUtil.AddField("Debit", "Currency");
             cUtil.AddField("Credit", "Currency");

             cUtil.InitControls(this);
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveUnclearData();
        }

        /// <summary>
        /// The first row missing a DocDate or DocNo, or with both Debit and Credit null, stops the
        /// save with a message. Deleted rows are skipped because reading a deleted DataRow's
        /// current values throws. Setting DialogResult to None keeps the form open after the OK
        /// button, whose DialogResult is Yes.
        /// </summary>
        private void SaveUnclearData()
        {           
            GridViewUtils.UpdateData(gridViewBankReconDetail);
            foreach (DataRow row in myUnclearBankTransDataTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row["DocDate"] == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(BankReconStringId.ErrorMessage_DocumentDate));
                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    if (row["DocNo"] == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(BankReconStringId.ErrorMessage_DocumentNo));
                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    if (row["Debit"] == DBNull.Value && row["Credit"] == DBNull.Value)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(BankReconStringId.ErrorMessage_DebitOrCreditMustHaveValue));
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }

            myBankReconCmd.SaveUnclearData( myUnclearBankTransDataTable, myStartDate);
        }


        private void FormUnclearedBankTransaction_Load(object sender, EventArgs e)
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            lblBankAccNo.Text = myAccNo;
            lblDesc.Text = myDesc;

            GridViewUtils.UpdateData(gridViewBankReconDetail);

            // Data is fetched and bound only while the grid has no data source, so the table is
            // queried once per form instance.
            if (myGridControl.DataSource == null)
            {
                FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
                myStartDate = fy.ActualDataStartDate;
                myUnclearBankTransDataTable = myBankReconCmd.InquireUnclearedData(myStartDate, myAccNo);

                myGridControl.DataSource = myUnclearBankTransDataTable;
            }

            // Debit and Credit are made writable so amounts can be typed into those grid columns.
            myUnclearBankTransDataTable.Columns["Debit"].ReadOnly = false;
            myUnclearBankTransDataTable.Columns["Credit"].ReadOnly = false;
          
            InitFormControls();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gridViewBankReconDetail_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // A row added through the grid is stamped with this form's account number, since the
            // AccNo column is not editable.
            DataRow row = gridViewBankReconDetail.GetDataRow(e.RowHandle);
            row["AccNo"] = myAccNo;
            row.EndEdit();
        }

        /// <summary>
        /// Debit and Credit are mutually exclusive and drive PaymentAmt. Debit 150 gives PaymentAmt
        /// 150 and Credit 0; Credit 80 gives PaymentAmt -80 and Debit 0. A zero entry changes
        /// nothing else.
        /// </summary>
        private void gridViewBankReconDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (String.Compare(e.Column.FieldName, "Debit", true) == 0)
            {
                DataRow drow = gridViewBankReconDetail.GetDataRow(gridViewBankReconDetail.FocusedRowHandle);

                if (CYDETOR.Data.Convert.ToDecimal(drow["Debit"]) != 0)
                {
                    drow["PaymentAmt"] = drow["Debit"];
                    drow["Credit"] = 0;
                    drow.EndEdit();
                }
            }
            else if (String.Compare(e.Column.FieldName, "Credit", true) == 0)
            {
                DataRow drow = gridViewBankReconDetail.GetDataRow(gridViewBankReconDetail.FocusedRowHandle);

                if (CYDETOR.Data.Convert.ToDecimal(drow["Credit"]) != 0)
                {
                    drow["PaymentAmt"] = -CYDETOR.Data.Convert.ToDecimal(drow["Credit"]);
                    drow["Debit"] = 0;
                    drow.EndEdit();
                }
            }
            else if (String.Compare(e.Column.FieldName, "DocDate", true) == 0)
            {
                DataRow drow = gridViewBankReconDetail.GetDataRow(gridViewBankReconDetail.FocusedRowHandle);

                // A DocDate on or after myStartDate is rejected and cleared, leaving the row to
                // fail the DocDate check when saving.
                if ((drow["DocDate"] != DBNull.Value)
                    && (CYDETOR.Data.Convert.ToDateTime(drow["DocDate"]) >= myStartDate))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(BankReconStringId.ErrorMessage_DocumentDateMustEarlierThanActualStartDate, myGeneralSetting.FormatDate(myStartDate)));
                    drow["DocDate"] = DBNull.Value;
                    drow.EndEdit();                
                }
            }
        }


        private void FormUnclearedBankTransaction_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // GetChanges is non-null when any row was added, changed or deleted. Yes saves, Cancel
            // keeps the form open, and No closes it without saving.
            if (myUnclearBankTransDataTable.GetChanges() != null)
            {
                DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
                if (result == DialogResult.Yes )
                {
                    SaveUnclearData();
                }

                e.Cancel = (result == DialogResult.Cancel);
            }
        }

        private void FormUnclearedBankTransaction_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Insert with no modifier keys adds a row. KeyPreview on the form lets it see the
            // key before the grid does.
            if ((e.KeyCode == Keys.Insert) && (!e.Shift) && (!e.Control) && (!e.Alt))
            {
                AddNewDetail();
                myGridControl.Focus();
                e.Handled = true;
            }
        }

        private void AddNewDetail()
        {
            DataRow row = myUnclearBankTransDataTable.NewRow();
            row["AccNo"] = myAccNo;
            row["DocNo"] = "";
            // The default date is the day before the start date, so new rows already pass the
            // DocDate rule enforced on edit.
            row["DocDate"] = myStartDate.AddDays(-1);
            row.EndEdit();
            myUnclearBankTransDataTable.Rows.Add(row);
        }



    }
}
