/*
 * Wires the cancel-PO entry form to its data. Lookup editors get builder event handlers detached
 * and their lists reloaded through builders from DefaultLookupEditBuilder.GetOrCreate for the
 * form's myDBSetting. Header and footer editors are bound to columns of
 * myCancelPO.DataTableMaster. MasterDataBinding must run only after myCancelPO holds its master
 * table, because every binding reads that table when it is added. ClearDataBinding walks a whole
 * control tree and removes every binding it finds.
 */
#region Using Directives

using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;


using DevExpress;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraBars;


using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing.Purchase.CancelPO;
using CYDETOR.TelroNex.Invoicing;

using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    public partial class FormCancelPOEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Private Method

        /// <summary>
        /// Detaches the builder-managed event handlers from each header lookup editor and from each
        /// grid repository lookup item. The header editors are null-checked, so they are skipped if
        /// they are gone. The repository items (UOM, location, project, department, tax type) are
        /// passed to their builders without a check.
        /// </summary>
        private void UnlinkLookupEdit()
        {
            if (luEdtDocNoFormat != null)
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CancelPODocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
            

            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_UOM);

            if (lookUpEditAgent != null)
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).PurchaseAgentLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditAgent.Properties);
            

            if (lookUpEditCreditorCode != null)
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CreditorLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditCreditorCode.Properties);

            if (lookUpEditDisplayTerm != null)
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DisplayTermLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditDisplayTerm.Properties);

            // The location builder serves two editors: this grid repository item and
            // lookUpEdit_PurchaseLocation at the end. Each is unlinked separately, matching the
            // two editors that RefreshLookupEdit refreshes through this builder.
            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_Location);
            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ProjNo);
            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_DeptNo);
            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_TaxType);

            // The tax-type builder that handled repItemLkEdt_TaxType is reused for each of the
            // three footer tax editors. Each footer has its own check, so a missing footer control
            // does not stop the others from being unlinked.
            if (lookUpEdit_TaxTypeFooter1 !=  null)
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter1.Properties);
            if (lookUpEdit_TaxTypeFooter2 !=  null)
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter2.Properties);
            if (lookUpEdit_TaxTypeFooter3 !=  null)
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter3.Properties);
            if (lookUpEdit_PurchaseLocation != null)
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_PurchaseLocation.Properties);

        }

        /// <summary>
        /// Reloads the lookup lists of every editor from the shared builders, then the two
        /// form-owned builders and the command object when they exist. All calls share one try
        /// block, so a DataAccessException from any builder skips every refresh after it. Other
        /// exception types are not caught here and reach the caller.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                // Unlike UnlinkLookupEdit, these header editors are dereferenced without null
                // checks, so this method must only run while the designer controls exist.
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CancelPODocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);

                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).PurchaseAgentLookupEditBuilder.Refresh(this.lookUpEditAgent.Properties);

                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CreditorLookupEditBuilder.Refresh(this.lookUpEditCreditorCode.Properties);

                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DisplayTermLookupEditBuilder.Refresh(this.lookUpEditDisplayTerm.Properties);

                // One call refreshes both the grid location column and the header purchase
                // location editor from the same builder, so both lists come from one source.
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.Refresh(this.repItemLkEdt_Location, this.lookUpEdit_PurchaseLocation.Properties);
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.Refresh(this.repItemLkEdt_ProjNo);
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.Refresh(this.repItemLkEdt_DeptNo);
                // Refreshes the line tax-type column together with all three footer tax editors in
                // a single call to the tax-type builder.
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(this.repItemLkEdt_TaxType, this.lookUpEdit_TaxTypeFooter1.Properties, this.lookUpEdit_TaxTypeFooter2.Properties, this.lookUpEdit_TaxTypeFooter3.Properties);
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_UOM);

                // myBranchAddressLookupEdit and myPurchaseCurrencyLookupEditBuilder are fields of
                // this form rather than shared builders, and they may still be null, hence the
                // checks.
                if (this.myBranchAddressLookupEdit != null)
                    this.myBranchAddressLookupEdit.Refresh(this.lookUpEdit_Branch.Properties);

                if (this.myPurchaseCurrencyLookupEditBuilder != null)
                    this.myPurchaseCurrencyLookupEditBuilder.Refresh(this.lookUpEditCurrency.Properties);

                // myCancelPOCommand is refreshed last, and only when it has been assigned.
                if (myCancelPOCommand != null)
                    myCancelPOCommand.Refresh();


            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
				// Only the message text is shown and the exception is not rethrown. The form stays
				// open with whatever lists were refreshed before the failure.
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
        }

        /// <summary>
        /// Binds each header and footer editor to one column of myCancelPO.DataTableMaster. Edits
        /// then flow into the table's current row, and the current row's values show in the
        /// editors.
        /// </summary>
        private void MasterDataBinding()
        {
            // Each editor's bindings are cleared before a new one is added, because WinForms
            // rejects a second binding to the same property of a control. This lets the method run
            // again after myCancelPO or its table is replaced.
            this.lookUpEdit_Branch.DataBindings.Clear();
            this.lookUpEdit_Branch.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "BranchCode");

            this.lookUpEditCreditorCode.DataBindings.Clear();
            this.lookUpEditCreditorCode.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "CreditorCode");
            this.textEditCreditorName.DataBindings.Clear();
            this.textEditCreditorName.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "CreditorName");
            this.textEditInvAddr1.DataBindings.Clear();
            this.textEditInvAddr1.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "InvAddr1");
            this.textEditInvAddr2.DataBindings.Clear();
            this.textEditInvAddr2.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "InvAddr2");
            this.textEditInvAddr3.DataBindings.Clear();
            this.textEditInvAddr3.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "InvAddr3");
            this.textEditInvAddr4.DataBindings.Clear();
            this.textEditInvAddr4.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "InvAddr4");
            this.textEditDocNo.DataBindings.Clear();
            this.textEditDocNo.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "DocNo");
            this.dateEditDocDate.DataBindings.Clear();
            this.dateEditDocDate.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "DocDate");
           
            this.lookUpEditDisplayTerm.DataBindings.Clear();
            this.lookUpEditDisplayTerm.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "DisplayTerm");
            this.lookUpEditAgent.DataBindings.Clear();
            this.lookUpEditAgent.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "PurchaseAgent");
            this.calcEditTotal.DataBindings.Clear();
            this.calcEditTotal.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "TotalExTax");
            this.textEditFooter1Param.DataBindings.Clear();
            this.textEditFooter1Param.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Footer1Param");
            this.textEditFooter2Param.DataBindings.Clear();
            this.textEditFooter2Param.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Footer2Param");
            this.textEditFooter3Param.DataBindings.Clear();
            this.textEditFooter3Param.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Footer3Param");
 

            this.calcEditFooter1Amt.DataBindings.Clear();
            this.calcEditFooter1Amt.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Footer1Amt");
            this.calcEditFooter2Amt.DataBindings.Clear();
            this.calcEditFooter2Amt.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Footer2Amt");
            this.calcEditFooter3Amt.DataBindings.Clear();
            this.calcEditFooter3Amt.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Footer3Amt");
            this.calcEditNetTotal.DataBindings.Clear();
            this.calcEditNetTotal.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "NetTotal");
            this.calcEditLocalNetTotal.DataBindings.Clear();
            this.calcEditLocalNetTotal.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "LocalNetTotal");
            this.calcEditCurrencyRate.DataBindings.Clear();
            this.calcEditCurrencyRate.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "CurrencyRate");
            this.calcEditToTaxCurrencyRate.DataBindings.Clear();
            this.calcEditToTaxCurrencyRate.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "ToTaxCurrencyRate");
            this.textEditCurrencyCode.DataBindings.Clear();
            this.textEditCurrencyCode.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "CurrencyCode");
            this.memoEditNote.DataBindings.Clear();
            // The note editor binds its Rtf property rather than EditValue, so the Note column
            // holds rich text markup, not plain text.
            this.memoEditNote.DataBindings.Add("Rtf", myCancelPO.DataTableMaster, "Note");
            this.mruEditDescription.DataBindings.Clear();
            this.mruEditDescription.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Description");
            this.mruEdit_Ref.DataBindings.Clear();
            this.mruEdit_Ref.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Ref");
            this.textEditRefDocNo.DataBindings.Clear();
            this.textEditRefDocNo.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "RefDocNo");

            this.mruEdit_Remark1.DataBindings.Clear();
            this.mruEdit_Remark1.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Remark1");
            this.mruEdit_Remark2.DataBindings.Clear();
            this.mruEdit_Remark2.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Remark2");
            this.mruEdit_Remark3.DataBindings.Clear();
            this.mruEdit_Remark3.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Remark3");
            this.mruEdit_Remark4.DataBindings.Clear();
            this.mruEdit_Remark4.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Remark4");
            this.textEditAttention.DataBindings.Clear();
            this.textEditAttention.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Attention");
            this.textEditPhone1.DataBindings.Clear();
            this.textEditPhone1.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Phone1");
            this.textEditFax1.DataBindings.Clear();
            this.textEditFax1.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Fax1");
            this.lookUpEdit_TaxTypeFooter1.DataBindings.Clear();
            // The three footer tax-type editors bind to Footer1TaxType through Footer3TaxType.
            // RefreshLookupEdit fills the lists of these same editors from the tax-type builder.
            this.lookUpEdit_TaxTypeFooter1.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Footer1TaxType");
            this.lookUpEdit_TaxTypeFooter2.DataBindings.Clear();
            this.lookUpEdit_TaxTypeFooter2.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Footer2TaxType");
            this.lookUpEdit_TaxTypeFooter3.DataBindings.Clear();
            this.lookUpEdit_TaxTypeFooter3.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Footer3TaxType");

            this.textEditFooter1TaxRate.DataBindings.Clear();
            this.textEditFooter1TaxRate.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Footer1TaxRate");
            this.textEditFooter2TaxRate.DataBindings.Clear();
            this.textEditFooter2TaxRate.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Footer2TaxRate");
            this.textEditFooter3TaxRate.DataBindings.Clear();
            this.textEditFooter3TaxRate.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Footer3TaxRate");

            this.ckEdtInclusiveTax.DataBindings.Clear();
            this.ckEdtInclusiveTax.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "InclusiveTax");
            this.calcEditTaxableAmt.DataBindings.Clear();
            this.calcEditTaxableAmt.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "TaxableAmt");
            this.calcEditTax.DataBindings.Clear();
            this.calcEditTax.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "Tax");
            this.externalLinkBox1.DataBindings.Clear();
            // externalLinkBox1 binds its Links property, not EditValue, to the ExternalLink
            // column.
            this.externalLinkBox1.DataBindings.Add("Links", myCancelPO.DataTableMaster, "ExternalLink");
            this.lookUpEditCurrency.DataBindings.Clear();
            this.lookUpEditCurrency.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "CurrencyRate");
            lookUpEdit_PurchaseLocation.DataBindings.Clear();
            lookUpEdit_PurchaseLocation.DataBindings.Add("EditValue", myCancelPO.DataTableMaster, "PurchaseLocation");
            // This checkbox is assigned once rather than bound. It shows CalcDiscountOnUnitPrice
            // as of this call and does not follow later changes to myCancelPO unless
            // MasterDataBinding runs again.
            bChkItmCalcDiscountOnUnitPrice.Checked = myCancelPO.CalcDiscountOnUnitPrice;



        }

        /// <summary>
        /// Removes data bindings from every control in the given collection and, recursively, from
        /// their children, depth first; passing this.Controls clears the whole form. The foreach
        /// casts each element to Control, so the enumerable must contain only controls or an
        /// InvalidCastException is thrown.
        /// </summary>
        private void ClearDataBinding(System.Collections.IEnumerable controls)
        {
            foreach (Control c in controls)
            {
                c.DataBindings.Clear();
                // The child count check stops the recursion at leaf controls. For example, a panel
                // holding one text editor has its own bindings cleared first, then the editor's
                // bindings.
                if (c.Controls.Count > 0)
                    ClearDataBinding(c.Controls);
            }
        }
		#endregion 
	}
}
