/*
 * Shows bank transactions found by a search in a grid and lets the user tick the ones to attach to
 * a bank slip. The constructor pre-ticks result rows whose BankTransKey already appears in the
 * slip's undeleted detail rows. Tick values are stored as "T" or "F" in the result table itself,
 * which DataTableSelected hands back. On OK, a ticked row already assigned to another slip keeps
 * the dialog open.
 */
#region Using Directives

using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.XtraUtils;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using CYDETOR.Application;
using CYDETOR.Utils;
using CYDETOR.Localization;

#endregion Using Directives

namespace CYDETOR.TelroNex.GL.BankRecon
{
	public partial class FormBankSlipSearchResult : DevExpress.XtraEditors.XtraForm
	{
        #region Private Members

        private BankSlipEntity myEntity;
        private DataTable myDtblSearchResult;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Returns the same table passed to the constructor, with its edited Tick and BankSlipDocNo
        /// values.
        /// </summary>
        public DataTable DataTableSelected
        {
            get { return myDtblSearchResult; }
        }

        #endregion

        #region Constructor

        public FormBankSlipSearchResult(BankSlipEntity entity, DataTable dtblSearchResult)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myEntity = entity;
            // The caller's table is kept by reference, so the primary key and ticks set below
            // change it too; Rows.Find needs that key, and setting it throws if BankTransKey
            // values repeat.
            myDtblSearchResult = dtblSearchResult;
            
            // Setup Primary Key
            myDtblSearchResult.PrimaryKey = new DataColumn[] { myDtblSearchResult.Columns["BankTransKey"] };

            // Sync 'Tick' status from transaction details
            foreach (DataRow row in myEntity.DataTableDetail.Rows)
            {
                // Reading fields of a deleted row throws, so deleted detail rows are skipped.
                if (row.RowState != DataRowState.Deleted)
                {
                    // search of the same row in result table
                    DataRow rowResult = myDtblSearchResult.Rows.Find(row["BankTransKey"].ToString());
                    // Detail rows missing from the search result tick nothing.
                    if (rowResult != null)
                    {
                        rowResult["Tick"] = "T";
                    }
                }
            }

            gCtlBankTrans.DataSource = myDtblSearchResult;
		}

        #endregion Constructor

        #region Event Handler

        private void repositoryItemCheckEditTick_CheckedChanged(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvBankTrans);

            DataRow row = gvBankTrans.GetDataRow(gvBankTrans.FocusedRowHandle);

            if (row == null)
                return;

            // Unticking a row restores BankSlipDocNo from BankSlipDocNoOriginal; the Check All and
            // Uncheck All buttons only set Tick.
            if (row["Tick"].ToString() == "F")
            {
                row["BankSlipDocNo"] = row["BankSlipDocNoOriginal"];
            }
        }

        private void sbtnCheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in myDtblSearchResult.Rows)
            {
                row["Tick"] = "T";
            }
        }

        private void sbtnUncheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in myDtblSearchResult.Rows)
            {
                row["Tick"] = "F";
            }
        }

        private void sBtnOK_Click(object sender, EventArgs e)
        {
            // Check confliction, is the selected row has been paid by other Payment slip
            foreach (DataRow row in myDtblSearchResult.Rows)
            {
                if (row["Tick"].ToString() == "T")
                {
                    string assignedDocNo = row["BankSlipDocNoOriginal"].ToString();
                    // An empty original number means the row is unassigned. With original "BS-2"
                    // and this slip's OriginalDocNo "BS-1", the error is shown.
                    if (assignedDocNo.Length > 0 && assignedDocNo != myEntity.OriginalDocNo)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(
                            BankReconStringId.ErrorMessage_AssignedToOther, 
                            row["DocNo"].ToString(), row["ChequeNo"], assignedDocNo));
                        // The OK button's DialogResult is OK, so without this reset the form would
                        // close.
                        this.DialogResult = DialogResult.None; //Cancel
                        return;
                    }
                }
            }
        }

        #endregion Event Handler

    }
}
