using System;
using System.Data;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    // The SST payment tab's handlers, which the designer wires: the same drill-downs as the GST
    // payment tab's in FormARCNEdit.MenuActions.cs (the journal of the payment; a reversal row's journal or
    // the document it was applied to).
    public partial class FormARCNEdit
    {
        private void sbtnViewSSTPaymentJESource_Click(object sender, EventArgs e)
        {
            if (myCN == null)
                return;
            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, "JE", myCN.SSTJEDocKey);
        }

        private void gvReverseSSTPayment_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo((GridView)sender);
            if (hitInfo.InRow && myCN.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                DataRow dr = gvReverseSSTPayment.GetDataRow(gvReverseSSTPayment.FocusedRowHandle);
                if (dr == null)
                    return;
                if (gvReverseSSTPayment.FocusedColumn == colReverseSSTPaymentDocNo)
                    GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(dr["ReverseSSTPaymentDocKey"]));
                else
                    GoToDocument(dr["AppliedDocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["AppliedDocKey"]));
            }
        }
    }
}
