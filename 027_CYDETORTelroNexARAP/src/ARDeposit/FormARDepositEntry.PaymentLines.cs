using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    /// <summary>
    /// The payment lines' add and insert buttons (the designer wires sbtnAddDTL to btnAdd_Click and
    /// sbtnInsertBefore, through btnInsertBefore_Click, to InsertDetailBefore), done as the refund
    /// lines' AddNewRefund does: pending edits are committed, the deposit adds the line, and the
    /// new line is focused by its Seq.
    /// </summary>
    public partial class FormARDepositEntry
    {
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }

        private void AddNewDetail()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);
            FocusPaymentLine(myARDeposit.AddDetail().Seq);
        }

        /// <summary>Inserts a payment line before the focused one (at the end when none is focused).</summary>
        private void InsertDetailBefore()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);
            int index = gridViewPayment.FocusedRowHandle;
            ARDepositDetail detail = index >= 0 && index < gridViewPayment.RowCount
                ? myARDeposit.InsertDetailBefore(index)
                : myARDeposit.AddDetail();
            FocusPaymentLine(detail.Seq);
        }

        private void FocusPaymentLine(int seq)
        {
            for (int i = 0; i < gridViewPayment.RowCount; i++)
            {
                if (CYDETOR.Data.Convert.ToInt32(gridViewPayment.GetDataRow(i)["Seq"]) == seq)
                {
                    gridViewPayment.FocusedRowHandle = i;
                    gridViewPayment.ClearSelection();
                    gridViewPayment.SelectRow(i);
                    break;
                }
            }
            if (gridViewPayment.VisibleColumns.Count > 0)
                gridViewPayment.FocusedColumn = gridViewPayment.VisibleColumns[0];
        }
    }
}
