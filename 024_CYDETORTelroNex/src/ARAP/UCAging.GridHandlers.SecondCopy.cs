/*
 * Binds a grid with a master view and two child levels to the data source of a query held by the
 * owning aging form, loading it once when the control loads. Double-clicking a detail row opens
 * that row's invoice for editing. Finishing a sort on the detail view passes its sort info back to
 * the owning form. DebtorAgingFormStuffs must be set before Load fires.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.ARAP
{
    public partial class UCAging : DevExpress.XtraEditors.XtraUserControl
    {
        #region public
        /// <summary>
        /// Assigned by the owning form; both LoadRecords and the sort handler dereference it
        /// without a null check.
        /// </summary>
        public DebtorAgingForm DebtorAgingFormStuffs = null;
        #endregion

        public UCAging()
        {
            InitializeComponent();

            // Any load failure, including an unset form field, is shown in a message box instead
            // of propagating.
            this.Load += delegate
            {
                try
                {
                    LoadRecords();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "ERROR");
                }
            };
        }

        void LoadRecords()
        {
            // The try/finally guarantees EndUpdate runs, so the grid resumes painting even if
            // binding throws.
            gctrAging.BeginUpdate();
            try
            {
                gctrAging.DataSource = this.DebtorAgingFormStuffs.debtorAgingQuery.DataSource;
                gctrAging.Refresh();
            }
            finally
            {
                gctrAging.EndUpdate();
            }
        }

        private void gvDetail_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {

        }
        /// <summary>
        /// Double Click to Go to Invoice
        /// </summary>
        private void gvDetail_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo Hit = this.gvDetail.CalcHitInfo(gvDetail.GridControl.PointToClient(MousePosition));		// Find Grid hit

            // Double-clicks that hit no row cell are ignored.
            if (Hit.InRowCell)
            {
                // The focused row is read, not Hit.RowHandle; the hit test only gates the action.
                int intRow = gvDetail.FocusedRowHandle;
                string invoiceNo = gvDetail.GetRowCellValue(intRow, "DocNo").ToString();
                // DocKey, not the displayed DocNo, is what locates the invoice record.
                int invoiceRow = Convert.ToInt32(gvDetail.GetRowCellValue(intRow, "DocKey"));

                ARInvoice invoice = (ARInvoice)CYDETOR.TelroNex.Document.Generator.GenerateARInvoice();
                invoice.NewDataForDAC();
                invoice.Find(invoiceRow, true);

                try
                {
                    EntityEditingForm.EditingTransaction(invoice);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "");
                }
            }
        }

        private void gvDetail_EndSorting(object sender, EventArgs e)
        {
            // Hands the detail view's current sort columns to the owning form.
            this.DebtorAgingFormStuffs.SetPostBackSortInfo(this.gvDetail.SortInfo);
        }
    }
}
