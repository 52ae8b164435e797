/*
 * Binds the goods received note entry form's header controls to the master table of
 * myGoodsReceivedNote. It also wires lookup editors and grid repository items to their builders,
 * and later detaches the event handlers of the shared builders. MasterDataBinding clears each
 * control's bindings before adding the new one, so it can run again after myGoodsReceivedNote or
 * its DataTableMaster changes. SetupLookupEdit and UnlinkLookupEdit work as a pair over the same
 * builders and editors from DefaultLookupEditBuilder.GetOrCreate(myDBSetting). ClearDataBinding
 * removes every binding in a control tree.
 */
using System.Collections.Generic;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.XtraUtils;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using CYDETOR.TelroNex.Common;


namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    partial class FormGoodsReceivedNoteEntry
    {
        /// <summary>
        /// Rebinds every header control to a column of myGoodsReceivedNote.DataTableMaster.
        /// WinForms throws if a second binding is added for a property that is already bound, so
        /// each Add is preceded by Clear on the same control. That makes repeated calls, for
        /// example after a new document object is loaded, leave exactly one binding per control.
        /// </summary>
        private void MasterDataBinding()
        {
            lookUpEdit_Branch.DataBindings.Clear();
            // All bindings use the same DataTable object as data source, so they share one
            // position within the form's BindingContext. Every control therefore shows and edits
            // the same master row.
            lookUpEdit_Branch.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "BranchCode"));
            lookUpEditCreditorCode.DataBindings.Clear();
            lookUpEditCreditorCode.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "CreditorCode"));
            textEditCreditorName.DataBindings.Clear();
            textEditCreditorName.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "CreditorName"));
            textEditInvAddr1.DataBindings.Clear();
            textEditInvAddr1.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "InvAddr1"));
            textEditInvAddr2.DataBindings.Clear();
            textEditInvAddr2.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "InvAddr2"));
            textEditInvAddr3.DataBindings.Clear();
            textEditInvAddr3.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "InvAddr3"));
            textEditInvAddr4.DataBindings.Clear();
            textEditInvAddr4.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "InvAddr4"));
            textEditDocNo.DataBindings.Clear();
            textEditDocNo.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "DocNo"));
            dateEditDocDate.DataBindings.Clear();
            dateEditDocDate.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "DocDate"));
            lookUpEditDisplayTerm.DataBindings.Clear();
            lookUpEditDisplayTerm.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "DisplayTerm"));
            lookUpEditAgent.DataBindings.Clear();
            lookUpEditAgent.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "PurchaseAgent"));
            calcEditTotal.DataBindings.Clear();
            calcEditTotal.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "TotalExTax"));
            textEditFooter1Param.DataBindings.Clear();
            textEditFooter1Param.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Footer1Param"));
            textEditFooter2Param.DataBindings.Clear();
            textEditFooter2Param.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Footer2Param"));
            textEditFooter3Param.DataBindings.Clear();
            textEditFooter3Param.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Footer3Param"));
            calcEditFooter1Amt.DataBindings.Clear();
            calcEditFooter1Amt.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Footer1Amt"));
            calcEditFooter2Amt.DataBindings.Clear();
            calcEditFooter2Amt.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Footer2Amt"));
            calcEditFooter3Amt.DataBindings.Clear();
            calcEditFooter3Amt.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Footer3Amt"));
            calcEditNetTotal.DataBindings.Clear();
            calcEditNetTotal.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "NetTotal"));
            calcEditLocalNetTotal.DataBindings.Clear();
            calcEditLocalNetTotal.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "LocalNetTotal"));
            calcEditCurrencyRate.DataBindings.Clear();
            calcEditCurrencyRate.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "CurrencyRate"));
            calcEditToTaxCurrencyRate.DataBindings.Clear();
            calcEditToTaxCurrencyRate.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "ToTaxCurrencyRate"));
            textEditCurrencyCode.DataBindings.Clear();
            textEditCurrencyCode.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "CurrencyCode"));
            memoEditNote.DataBindings.Clear();
            // The memo is bound through its Rtf property rather than EditValue, so the Note column
            // receives and supplies rich text markup instead of plain text.
            memoEditNote.DataBindings.Add(new Binding("Rtf", myGoodsReceivedNote.DataTableMaster, "Note"));
            checkEdit_Transferable.DataBindings.Clear();
            checkEdit_Transferable.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Transferable"));
            mruEditDescription.DataBindings.Clear();
            mruEditDescription.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Description"));
            mruEdit_Ref.DataBindings.Clear();
            mruEdit_Ref.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Ref"));
            textEditRefDocNo.DataBindings.Clear();
            textEditRefDocNo.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "RefDocNo"));
            mruEdit_Remark1.DataBindings.Clear();
            mruEdit_Remark1.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Remark1"));
            mruEdit_Remark2.DataBindings.Clear();
            mruEdit_Remark2.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Remark2"));
            mruEdit_Remark3.DataBindings.Clear();
            mruEdit_Remark3.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Remark3"));
            mruEdit_Remark4.DataBindings.Clear();
            mruEdit_Remark4.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Remark4"));
            textEditAttention.DataBindings.Clear();
            textEditAttention.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Attention"));
            textEditPhone1.DataBindings.Clear();
            textEditPhone1.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Phone1"));
            textEditFax1.DataBindings.Clear();
            textEditFax1.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Fax1"));
            lookUpEdit_TaxTypeFooter1.DataBindings.Clear();
            lookUpEdit_TaxTypeFooter1.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Footer1TaxType"));
            lookUpEdit_TaxTypeFooter2.DataBindings.Clear();
            lookUpEdit_TaxTypeFooter2.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Footer2TaxType"));
            lookUpEdit_TaxTypeFooter3.DataBindings.Clear();
            lookUpEdit_TaxTypeFooter3.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Footer3TaxType"));
            textEditFooter1TaxRate.DataBindings.Clear();
            textEditFooter1TaxRate.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Footer1TaxRate"));
            textEditFooter2TaxRate.DataBindings.Clear();
            textEditFooter2TaxRate.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Footer2TaxRate"));
            textEditFooter3TaxRate.DataBindings.Clear();
            textEditFooter3TaxRate.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Footer3TaxRate"));
            ckEdtInclusiveTax.DataBindings.Clear();
            ckEdtInclusiveTax.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "InclusiveTax"));
            calcEditTaxableAmt.DataBindings.Clear();
            calcEditTaxableAmt.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "TaxableAmt"));
            calcEditTax.DataBindings.Clear();
            calcEditTax.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "Tax"));
            externalLinkBox1.DataBindings.Clear();
            // The link box binds its Links property, not EditValue, to the ExternalLink column.
            externalLinkBox1.DataBindings.Add(new Binding("Links", myGoodsReceivedNote.DataTableMaster, "ExternalLink"));
            textEdit_SupplierDONo.DataBindings.Clear();
            textEdit_SupplierDONo.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "SupplierDONo"));
            // These two bar check items are set once from properties of the document object rather
            // than bound. Later changes on either side are not carried across until this method
            // runs again or other code copies the value.
            bChkItmPostToStock.Checked = myGoodsReceivedNote.PostToStock;
            bChkItmCalcDiscountOnUnitPrice.Checked = myGoodsReceivedNote.CalcDiscountOnUnitPrice;
            lkpEdtShipVia.DataBindings.Clear();
            // This string overload of Add builds the same kind of Binding as the explicit new
            // Binding calls above.
            lkpEdtShipVia.DataBindings.Add("EditValue", myGoodsReceivedNote.DataTableMaster, "ShipVia");
            txtEdtShipInfo.DataBindings.Clear();
            txtEdtShipInfo.DataBindings.Add("EditValue", myGoodsReceivedNote.DataTableMaster, "ShipInfo");
            lookUpEditCurrency.DataBindings.Clear();
            // The currency lookup is bound to the CurrencyRate column, the same column
            // calcEditCurrencyRate uses. Both controls therefore read and write one field of the
            // row.
            lookUpEditCurrency.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "CurrencyRate"));
            lookUpEdit_PurchaseLocation.DataBindings.Clear();
            lookUpEdit_PurchaseLocation.DataBindings.Add(new Binding("EditValue", myGoodsReceivedNote.DataTableMaster, "PurchaseLocation"));     
        }

        /// <summary>
        /// Recursively clears the bindings of each control and of all its nested children, depth
        /// first. Every element of the sequence is cast to Control by the foreach, so any element
        /// that is not a Control throws InvalidCastException. A control with no children ends the
        /// recursion for that branch.
        /// </summary>
        private void ClearDataBinding(System.Collections.IEnumerable controls)
        {
            foreach (Control r in controls)
            {
                r.DataBindings.Clear();
                if (r.Controls.Count > 0)
                {
                    this.ClearDataBinding(r.Controls);
                }
            }
        }

        /// <summary>
        /// Configures the header lookup editors and the grid's repository lookups from myDBSetting.
        /// Each line asks DefaultLookupEditBuilder.GetOrCreate for the builder set tied to
        /// myDBSetting and has the named builder fill the editor's properties. The three builders
        /// stored in fields are created here instead, with a new instance on each call.
        /// </summary>
        private void SetupLookupEdit()
        {
            // Only AppException is caught. If one builder fails, the calls after it are skipped,
            // and the form goes on with the editors configured so far. Any other exception type
            // propagates to the caller.
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).GoodsReceiveDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(repItemLkEdt_UOM, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.BuildLookupEdit(lookUpEditAgent.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(lookUpEditCreditorCode.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(lookUpEditDisplayTerm.Properties, myDBSetting);
                // The item code lookup is built only when lookup entry of item codes is enabled
                // and the repository item has no columns yet. A repeated call therefore does not
                // build it twice. UnlinkLookupEdit uses the same column count to decide whether to
                // unlink it.
                if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count == 0)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode,myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(repItemLkEdt_Location, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ProjNo, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repItemLkEdt_DeptNo, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repItemLkEdt_TaxType, myDBSetting);
                // One tax type builder configures the grid's tax column and all three footer tax
                // editors, so all four share the same source of purchase tax types.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxTypeFooter1.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxTypeFooter2.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxTypeFooter3.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(lkpEdtShipVia.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(lookUpEdit_PurchaseLocation.Properties, myDBSetting);
                // The branch address builder is kept in a field rather than taken from the shared
                // builder set, so each call replaces the previous instance.
                myBranchAddressLookupEdit = new BranchAddressLookupEditBuilder("");
                myBranchAddressLookupEdit.BuildLookupEdit(lookUpEdit_Branch.Properties, myDBSetting);

                // The batch number builder for the grid is likewise newly created on each call and
                // kept in a field.
                myBatchNoLookupEdit = new ItemBatchForReceiveLookupEditBuilder();
                myBatchNoLookupEdit.BuildLookupEdit(repItemLkEdt_BatchNo, myDBSetting);

                // The constructor receives the text shown in textEditCurrencyCode at the moment of
                // this call. The order of this call relative to the CurrencyCode binding therefore
                // decides which code the builder gets.
                myPurchaseCurrencyLookupEditBuilder = new PurchaseCurrencyLookupEditBuilder(textEditCurrencyCode.Text);
                myPurchaseCurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrency.Properties, myDBSetting);
            }
            catch (AppException ex)
            {
                // The error is shown to the user and the method returns normally, so callers
                // cannot tell that setup stopped early.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Detaches the event handlers that SetupLookupEdit's shared builders attached, covering
        /// each builder and target used there. The form-level editors are checked for null first,
        /// so this can run when those fields are no longer set. The field-held branch, batch and
        /// currency builders are not touched here.
        /// </summary>
        private void UnlinkLookupEdit()
        {
            if(luEdtDocNoFormat!=null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).GoodsReceiveDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_UOM);
            if(lookUpEditAgent!=null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.UnlinkEventHandlers(lookUpEditAgent.Properties);
            if(lookUpEditCreditorCode!=null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.UnlinkEventHandlers(lookUpEditCreditorCode.Properties);
            if(lookUpEditDisplayTerm!=null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.UnlinkEventHandlers(lookUpEditDisplayTerm.Properties);
            // Mirrors the guard in SetupLookupEdit. The item lookup is unlinked only if the
            // repository item exists and has columns, which is the state left after it was built.
            if (repItemLkEdt_ItemCode != null && repItemLkEdt_ItemCode.Columns.Count > 0)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemCode);
            // The location builder is unlinked once here for the grid column and again below for
            // the purchase location editor, because SetupLookupEdit attached it to both targets
            // separately.
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Location);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_DeptNo);
            // The tax type builder is likewise unlinked from each of its four targets: the grid
            // column here and the three footer editors below.
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_TaxType);
            if(lookUpEdit_TaxTypeFooter1!=null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter1.Properties);
            if(lookUpEdit_TaxTypeFooter2!=null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter2.Properties);
            if(lookUpEdit_TaxTypeFooter3!=null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter3.Properties);
            if(lkpEdtShipVia!=null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.UnlinkEventHandlers(lkpEdtShipVia.Properties);
            if(lookUpEdit_PurchaseLocation!=null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_PurchaseLocation.Properties);
        }

    }
}
