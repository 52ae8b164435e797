/*
 * Partial class of the purchase invoice entry form that holds helper routines for its event
 * handlers. ConfirmChange, ConfirmOverPayment and ShowPaymentScreen ask the user before an edit or
 * payment goes ahead and return whether it may proceed. CanChangeCreditor blocks a creditor change
 * once payments or transferred detail lines exist. MasterDataBinding ties the header editors to
 * columns of the invoice's master table and sets menu check items from the entity.
 * ClearDataBinding removes bindings from a control tree, and SetupLookupEdit fills the lookup
 * editors from the database setting, with the currency lookup reading the currency code already
 * shown on the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Inquiry;
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    #region FormPurchaseInvoiceEntry
    public partial class FormPurchaseInvoiceEntry : XtraForm
    {
        #region Private Methods

        #region ConfirmChange
        /// <summary>
        /// Decides whether an edit to a field of a detail row may go ahead, prompting only when
        /// needed. The flag is passed by ref so the caller keeps it between calls: once the user
        /// ticks the "don't show again" option, the flag turns false and every later call returns
        /// true at once without any check.
        /// </summary>
        private bool ConfirmChange(DataRow row, ref bool isShowChangeWarning, string fieldName)
        {
            if (!isShowChangeWarning)
            {
                return true;
            }
            
            // A row still in the Added state has not been saved yet, so no other document can have
            // taken from it and no prompt is needed.
            if (row.RowState == DataRowState.Added)
            {
                return true;
            }

            // Edits to the UOM or Qty field pass here without a prompt, before either of the
            // transfer checks below runs.
            if (fieldName == "UOM" || fieldName == "Qty")
            {
                return true;
            }

            if (myPurchaseInvoice.MasterRow["ToDocType"] == DBNull.Value && myPurchaseInvoice.MasterRow["ToDocKey"] == DBNull.Value)
            {
                // Looks up transfer records for this detail line under the "PI" document type,
                // using its DtlKey as a 64-bit key. A non-empty result means part of the line was
                // already transferred, so the user must confirm.
                if (DocumentTransferHelper.IsDetailPartialTransfered(myDBSetting, "PI", CYDETOR.Data.Convert.ToInt64(row["DtlKey"])).Length > 0)
                {
                    using (FormConfirmModify f = new FormConfirmModify(Localizer.GetString(PurchaseInvoiceStringId.MessageTextChangeWarning)))
                    {
                        DialogResult result = f.ShowDialog();
                        // The flag is updated from the checkbox whether the user answers Yes or
                        // No, so turning the warning off takes effect even when this edit is
                        // refused.
                        isShowChangeWarning = !f.IsNoShowThisMessageAgain;

                        // Only an explicit Yes allows the change; No or closing the dialog rejects
                        // it.
                        return (result == DialogResult.Yes);
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // Turns the stored target document type code into a readable name, which is
                // inserted into the warning text.
                string s = DocumentType.DocTypeToString(myPurchaseInvoice.MasterRow["ToDocType"].ToString());
                using (FormConfirmModify f = new FormConfirmModify(Localizer.GetString(
                                        PurchaseInvoiceStringId.MessagePurchaseTextChangeToDocumentDetailWarning,
                                        s)))
                {
                    DialogResult result = f.ShowDialog();
                    isShowChangeWarning = !f.IsNoShowThisMessageAgain;

                    return (result == DialogResult.Yes);
                }
                
            }
        }
        #endregion

        #region ConfirmOverPayment
        private bool ConfirmOverPayment()
        {
            // Returns the user's answer to the warning that the payment amount exceeds the invoice
            // total; true means carry on with the larger amount.
            return AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_PaymentAmountLargerThanTotalAmount));
        }
        #endregion

        #region ShowPaymentScreen
        private bool ShowPaymentScreen(APPaymentEntity apPayment)
        {
            // The dialog is told whether the invoice is new and gets the "PI" type and the current
            // FinalTotal as the invoice amount. Any result other than Cancel counts as accepted,
            // so an OK or other button returns true.
            using (FormSimpleAPPaymentEdit form = new FormSimpleAPPaymentEdit(myPurchaseInvoice.Action == Action.New, apPayment, myDBSetting, "PI", myPurchaseInvoice.FinalTotal))
            {
                return form.ShowDialog() != DialogResult.Cancel;
            }
        }
        #endregion

        #region CanChangeCreditor
        /// <summary>
        /// Check the documment has AP transaction or is transfered from other doc
        /// </summary>
        /// <returns></returns>
        private bool CanChangeCreditor()
        {
            // The creditor is locked as soon as any payment is attached, and also while any detail
            // line came from another document.
            if (myPurchaseInvoice.HasPayment())
            {
                return false;
            }

            // The filter uses CurrentRows, so deleted lines are ignored: removing every line that
            // carries a FromDocType makes the creditor editable again, provided there is no
            // payment.
            if (myPurchaseInvoice.DataTableDetail.Select("FromDocType IS NOT NULL", "", DataViewRowState.CurrentRows).Length > 0)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region

        /// <summary>
        /// MasterDataBinding
        /// </summary>
        private void MasterDataBinding()
        {
            // Each binding is cleared before it is added because WinForms throws when a control
            // already has a binding for the same property. That lets this method run again after
            // the master table is replaced.
            lookUpEdit_Branch.DataBindings.Clear();
            lookUpEdit_Branch.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "BranchCode"));
            lookUpEditCreditorCode.DataBindings.Clear();
            lookUpEditCreditorCode.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "CreditorCode"));
            textEditCreditorName.DataBindings.Clear();
            textEditCreditorName.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "CreditorName"));
            textEditInvAddr1.DataBindings.Clear();
            textEditInvAddr1.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "InvAddr1"));
            textEditInvAddr2.DataBindings.Clear();
            textEditInvAddr2.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "InvAddr2"));
            textEditInvAddr3.DataBindings.Clear();
            textEditInvAddr3.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "InvAddr3"));
            textEditInvAddr4.DataBindings.Clear();
            textEditInvAddr4.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "InvAddr4"));
            textEditDocNo.DataBindings.Clear();
            textEditDocNo.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "DocNo"));
            dateEditDocDate.DataBindings.Clear();
            dateEditDocDate.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "DocDate"));
            lookUpEditDisplayTerm.DataBindings.Clear();
            lookUpEditDisplayTerm.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "DisplayTerm"));
            lookUpEditAgent.DataBindings.Clear();
            lookUpEditAgent.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "PurchaseAgent"));
            calcEditTotal.DataBindings.Clear();
            calcEditTotal.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "TotalExTax"));
            textEditFooter1Param.DataBindings.Clear();
            textEditFooter1Param.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Footer1Param"));
            textEditFooter2Param.DataBindings.Clear();
            textEditFooter2Param.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Footer2Param"));
            textEditFooter3Param.DataBindings.Clear();
            textEditFooter3Param.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Footer3Param"));
            calcEditFooter1Amt.DataBindings.Clear();
            calcEditFooter1Amt.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Footer1Amt"));
            calcEditFooter2Amt.DataBindings.Clear();
            calcEditFooter2Amt.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Footer2Amt"));
            calcEditFooter3Amt.DataBindings.Clear();
            calcEditFooter3Amt.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Footer3Amt"));
            calcEditNetTotal.DataBindings.Clear();
            calcEditNetTotal.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "NetTotal"));
            ckEdtIsRoundAdj.DataBindings.Clear();
            ckEdtIsRoundAdj.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "IsRoundAdj"));
            calcEditRoundAdj.DataBindings.Clear();
            calcEditRoundAdj.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "RoundAdj"));
            calcEditFinalTotal.DataBindings.Clear();
            calcEditFinalTotal.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "FinalTotal"));
            calcEditLocalNetTotal.DataBindings.Clear();
            calcEditLocalNetTotal.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "LocalNetTotal"));
            calcEditCurrencyRate.DataBindings.Clear();
            calcEditCurrencyRate.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "CurrencyRate"));
            calcEditToTaxCurrencyRate.DataBindings.Clear();
            calcEditToTaxCurrencyRate.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "ToTaxCurrencyRate"));
            textEditCurrencyCode.DataBindings.Clear();
            textEditCurrencyCode.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "CurrencyCode"));
            memoEditNote.DataBindings.Clear();
            // The note editor binds its Rtf property rather than EditValue, so the Note column
            // holds rich text markup.
            memoEditNote.DataBindings.Add(new Binding("Rtf", myPurchaseInvoice.DataTableMaster, "Note"));
            checkEdit_Transferable.DataBindings.Clear();
            checkEdit_Transferable.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Transferable"));

            mruEditDescription.DataBindings.Clear();
            mruEditDescription.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Description"));
            mruEdit_Ref.DataBindings.Clear();
            mruEdit_Ref.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Ref"));
            textEditRefDocNo.DataBindings.Clear();
            textEditRefDocNo.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "RefDocNo"));
            mruEdit_Remark1.DataBindings.Clear();
            mruEdit_Remark1.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Remark1"));
            mruEdit_Remark2.DataBindings.Clear();
            mruEdit_Remark2.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Remark2"));
            mruEdit_Remark3.DataBindings.Clear();
            mruEdit_Remark3.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Remark3"));
            mruEdit_Remark4.DataBindings.Clear();
            mruEdit_Remark4.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Remark4"));
            textEditAttention.DataBindings.Clear();
            textEditAttention.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Attention"));
            textEditSelfBilledApprovalNo.DataBindings.Clear();
            textEditSelfBilledApprovalNo.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "SelfBilledApprovalNo"));
            textEditPhone1.DataBindings.Clear();
            textEditPhone1.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Phone1"));
            textEditFax1.DataBindings.Clear();
            textEditFax1.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Fax1"));
            lookUpEdit_TaxTypeFooter1.DataBindings.Clear();
            lookUpEdit_TaxTypeFooter1.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Footer1TaxType"));
            lookUpEdit_TaxTypeFooter2.DataBindings.Clear();
            lookUpEdit_TaxTypeFooter2.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Footer2TaxType"));
            lookUpEdit_TaxTypeFooter3.DataBindings.Clear();
            lookUpEdit_TaxTypeFooter3.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Footer3TaxType"));
            textEditFooter1TaxRate.DataBindings.Clear();
            textEditFooter1TaxRate.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Footer1TaxRate"));
            textEditFooter2TaxRate.DataBindings.Clear();
            textEditFooter2TaxRate.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Footer2TaxRate"));
            textEditFooter3TaxRate.DataBindings.Clear();
            textEditFooter3TaxRate.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Footer3TaxRate"));
            ckEdtInclusiveTax.DataBindings.Clear();
            ckEdtInclusiveTax.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "InclusiveTax"));
            calcEditTaxableAmt.DataBindings.Clear();
            calcEditTaxableAmt.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "TaxableAmt"));
            calcEditTax.DataBindings.Clear();
            calcEditTax.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Tax"));


            externalLinkBox1.DataBindings.Clear();
            // The link box binds its Links property to the ExternalLink column.
            externalLinkBox1.DataBindings.Add(new Binding("Links", myPurchaseInvoice.DataTableMaster, "ExternalLink"));

            textEdit_SupplierDONo.DataBindings.Clear();
            textEdit_SupplierDONo.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "SupplierDONo"));
            textEdit_SupplierInvoiceNo.DataBindings.Clear();
            textEdit_SupplierInvoiceNo.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "SupplierInvoiceNo"));

            // These menu check items are copied from the entity once, not bound. They do not
            // follow later changes to the entity unless this method runs again.
            bChkItmPostToGL.Checked = myPurchaseInvoice.PostToGL;
            bChkItmPostToStock.Checked = myPurchaseInvoice.PostToStock;
            bChkItmCalcDiscountOnUnitPrice.Checked = myPurchaseInvoice.CalcDiscountOnUnitPrice;

            lkpEdtShipVia.DataBindings.Clear();
            // Uses the shorter Add overload taking property name, data source and member, which
            // builds the same kind of Binding as the lines above.
            lkpEdtShipVia.DataBindings.Add("EditValue", myPurchaseInvoice.DataTableMaster, "ShipVia");
            txtEdtShipInfo.DataBindings.Clear();
            txtEdtShipInfo.DataBindings.Add("EditValue", myPurchaseInvoice.DataTableMaster, "ShipInfo");

            lookUpEditCurrency.DataBindings.Clear();
            lookUpEditCurrency.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "CurrencyRate"));


            lookUpEdit_PurchaseLocation.DataBindings.Clear();
            lookUpEdit_PurchaseLocation.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "PurchaseLocation"));

            
            // The binding is cleared unconditionally but only re-added when the master table has
            // an Outstanding column. Binding to a missing column would throw, and clearing first
            // leaves no stale binding on a table without it.
            edtOutstanding.DataBindings.Clear();
            if (myPurchaseInvoice.DataTableMaster.Columns.Contains("Outstanding"))
            {
                edtOutstanding.DataBindings.Add(new Binding("EditValue", myPurchaseInvoice.DataTableMaster, "Outstanding"));
            }

            //Rounding Methond
            barChkItmWholeDocument_Ver1.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver1;
            // Each rounding check item is set by comparing the entity's RoundingMethod with one of
            // five values. A matching value checks exactly one item; any other value leaves all
            // five unchecked.
            barChkItmWholeDocument_Ver2.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver2;
            barChkItmWholeDocument_Ver3.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver3;
            barChkItmLineByLine_Ver1.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.LineByLine;
            barChkItmLineByLine_Ver2.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.LineByLine_Ver2;
        }
        #endregion

        #region 
        /// <summary>
        /// ClearDataBinding
        /// </summary>
        /// <param name="controls"></param>
        private void ClearDataBinding(System.Collections.IEnumerable controls)
        {
            // Walks the control tree depth first, clearing each control's own bindings before
            // recursing into its children. Every element of the passed collection is cast to
            // Control, so passing anything but a controls collection would throw an
            // InvalidCastException in the loop.
            foreach (Control childControl in controls)
            {
                childControl.DataBindings.Clear();
                if (childControl.Controls.Count > 0)
                {
                    ClearDataBinding(childControl.Controls);
                }
            }
        }
        #endregion

        #region SetupLookupEdit
        /// <summary>
        /// SetupLookupEdit
        /// </summary>
        private void SetupLookupEdit()
        {
            // The shared builders come from DefaultLookupEditBuilder.GetOrCreate for the current
            // database setting. If one throws an AppException, the message is shown and every
            // builder after it in this block is skipped.
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseInvoiceDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_UOM, myDBSetting);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.BuildLookupEdit(lookUpEditAgent.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(lookUpEditCreditorCode.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(lookUpEditDisplayTerm.Properties, myDBSetting);

                // The item code lookup is built only when lookup input for item codes is turned on
                // and the repository item has no columns yet. A second call therefore does not add
                // its columns again.
                if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
                }
                // The same location builder fills both the grid's location column here and the
                // header purchase location editor further down.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(repItemLkEdt_Location, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ProjNo, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repItemLkEdt_DeptNo, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repItemLkEdt_TaxType, myDBSetting);
                // One tax type builder serves the grid column and all three footer tax type
                // editors, so they offer the same purchase tax type list.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxTypeFooter1.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxTypeFooter2.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxTypeFooter3.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(repItemLkEdt_AccNo, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(this.lkpEdtShipVia.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_PurchaseLocation.Properties, myDBSetting);


                // Unlike the shared builders above, these three are created fresh on each call and
                // kept in fields of the form instead of coming from GetOrCreate.
                myBatchNoLookupEdit = new ItemBatchForReceiveLookupEditBuilder();
                myBatchNoLookupEdit.BuildLookupEdit(repItemLkEdt_BatchNo, myDBSetting);
                myBranchAddressLookupEdit = new BranchAddressLookupEditBuilder("");
                myBranchAddressLookupEdit.BuildLookupEdit(lookUpEdit_Branch.Properties, myDBSetting);
                // The currency builder receives the currency code text shown at this moment. The
                // code therefore has to be in textEditCurrencyCode before this runs, for example
                // through MasterDataBinding; otherwise the builder gets whatever text was there
                // before.
                myPurchaseCurrencyLookupEditBuilder = new PurchaseCurrencyLookupEditBuilder(this.textEditCurrencyCode.Text);
                myPurchaseCurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEditCurrency.Properties, myDBSetting);
            }
            catch (AppException e)
            {
                // Only AppException is caught and shown as an error message; the method then
                // returns normally. Any other exception type passes up to the caller.
                AppMessage.ShowErrorMessage(e.Message);
            }
        }
        #endregion


        #endregion
    }
    #endregion
}
