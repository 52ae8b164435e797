/*
 * Binds the cash purchase entry form's header controls to the document's master table and sets up
 * the form's dropdown editors. SetupRemark sets the captions of the four remark fields from
 * myRemarkNameEntity. It also disables the remark MRU buttons where MRU is not supported.
 * MasterDataBinding ties each header control to one column of myCashPurchase.DataTableMaster, and
 * ClearDataBinding removes bindings from a whole control tree. SetupLookupEdit fills grid and
 * header lookups through builders for myDBSetting, and UnlinkLookupEdit detaches the shared
 * builders' handlers from the same editors, mirroring the setup conditions.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using System.Collections.Generic;
using CYDETOR.TelroNex.ARAP;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    public partial class FormCashPurchaseEntry : XtraForm
    {

    /// <summary>
    /// Remark index n (1 to 4) feeds labelRemarkn and the button barButtonItem(11+n). For example,
    /// remark 3 sets labelRemark3 and may disable barButtonItem14. Buttons are only ever disabled
    /// here, never re-enabled, so one disabled by an earlier call stays disabled.
    /// </summary>
    void SetupRemark()
    {

      labelRemark1.Text = this.myRemarkNameEntity.GetRemarkName(1);
      labelRemark2.Text = this.myRemarkNameEntity.GetRemarkName(2);
      labelRemark3.Text = this.myRemarkNameEntity.GetRemarkName(3);
      labelRemark4.Text = this.myRemarkNameEntity.GetRemarkName(4);

      // If remark 1 does not support MRU lists, its MRU button is turned off. Each of the four
      // checks is independent, so any mix of buttons can end up disabled.
      if (!this.myRemarkNameEntity.IsRemarkSupportMRU(1))
      {
        this.barButtonItem12.Enabled = false;
      }
      if (!this.myRemarkNameEntity.IsRemarkSupportMRU(2))
      {
        this.barButtonItem13.Enabled = false;
      }
      if (!this.myRemarkNameEntity.IsRemarkSupportMRU(3))
      {
        this.barButtonItem14.Enabled = false;
      }
      if (!this.myRemarkNameEntity.IsRemarkSupportMRU(4))
      {
        this.barButtonItem15.Enabled = false;
      }
    }

    /// <summary>
    /// Every control's bindings are cleared before the new Binding is added. WinForms throws an
    /// ArgumentException when two bindings in one collection target the same property, so without
    /// the Clear a second call (for example after the master table is replaced) would fail.
    /// Bindings are not restricted to EditValue: rich text, link lists and plain check properties
    /// are handled below.
    /// </summary>
    void MasterDataBinding()
    {
      this.lookUpEdit_Branch.DataBindings.Clear();
      // The first argument is the control property that is bound. The last is the column name in
      // DataTableMaster, and that column must exist when the binding is resolved.
      this.lookUpEdit_Branch.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "BranchCode"));

      this.lookUpEditCreditorCode.DataBindings.Clear();
      this.lookUpEditCreditorCode.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "CreditorCode"));

      this.textEditCreditorName.DataBindings.Clear();
      this.textEditCreditorName.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "CreditorName"));

      this.textEditInvAddr1.DataBindings.Clear();
      this.textEditInvAddr1.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "InvAddr1"));

      this.textEditInvAddr2.DataBindings.Clear();
      this.textEditInvAddr2.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "InvAddr2"));

      this.textEditInvAddr3.DataBindings.Clear();
      this.textEditInvAddr3.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "InvAddr3"));

      this.textEditInvAddr4.DataBindings.Clear();
      this.textEditInvAddr4.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "InvAddr4"));

      this.textEditDocNo.DataBindings.Clear();
      this.textEditDocNo.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "DocNo"));

      this.dateEditDocDate.DataBindings.Clear();
      this.dateEditDocDate.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "DocDate"));

      this.lookUpEditDisplayTerm.DataBindings.Clear();
      this.lookUpEditDisplayTerm.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "DisplayTerm"));

      this.lookUpEditAgent.DataBindings.Clear();
      this.lookUpEditAgent.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "PurchaseAgent"));

      this.calcEditTotal.DataBindings.Clear();
      // The total box shows the tax-exclusive total column. The net, rounding, final and local
      // totals are bound to their own columns further down.
      this.calcEditTotal.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "TotalExTax"));

      // Three footer lines follow a common pattern: parameter, amount, tax type and tax rate each
      // bind to FooterNParam, FooterNAmt, FooterNTaxType and FooterNTaxRate for N = 1 to 3.
      this.textEditFooter1Param.DataBindings.Clear();
      this.textEditFooter1Param.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Footer1Param"));

      this.textEditFooter2Param.DataBindings.Clear();
      this.textEditFooter2Param.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Footer2Param"));

      this.textEditFooter3Param.DataBindings.Clear();
      this.textEditFooter3Param.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Footer3Param"));

      this.calcEditFooter1Amt.DataBindings.Clear();
      this.calcEditFooter1Amt.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Footer1Amt"));

      this.calcEditFooter2Amt.DataBindings.Clear();
      this.calcEditFooter2Amt.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Footer2Amt"));

      this.calcEditFooter3Amt.DataBindings.Clear();
      this.calcEditFooter3Amt.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Footer3Amt"));

      this.calcEditNetTotal.DataBindings.Clear();
      this.calcEditNetTotal.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "NetTotal"));

      this.ckEdtIsRoundAdj.DataBindings.Clear();
      this.ckEdtIsRoundAdj.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "IsRoundAdj"));

      this.calcEditRoundAdj.DataBindings.Clear();
      this.calcEditRoundAdj.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "RoundAdj"));

      this.calcEditFinalTotal.DataBindings.Clear();
      this.calcEditFinalTotal.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "FinalTotal"));

      this.calcEditLocalNetTotal.DataBindings.Clear();
      this.calcEditLocalNetTotal.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "LocalNetTotal"));

      this.calcEditCurrencyRate.DataBindings.Clear();
      this.calcEditCurrencyRate.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "CurrencyRate"));

      this.calcEditToTaxCurrencyRate.DataBindings.Clear();
      this.calcEditToTaxCurrencyRate.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "ToTaxCurrencyRate"));

      this.textEditCurrencyCode.DataBindings.Clear();
      this.textEditCurrencyCode.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "CurrencyCode"));

      this.memoEditNote.DataBindings.Clear();
      // The memo binds its Rtf property rather than EditValue, so the Note column holds rich text
      // format markup, not plain text.
      this.memoEditNote.DataBindings.Add(new Binding("Rtf", this.myCashPurchase.DataTableMaster, "Note"));

      this.checkEdit_Transferable.DataBindings.Clear();
      this.checkEdit_Transferable.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Transferable"));

      this.mruEditDescription.DataBindings.Clear();
      // The MRU edits for description, reference and remarks bind their EditValue just like plain
      // text editors; their dropdown history is separate from the bound value.
      this.mruEditDescription.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Description"));

      this.mruEdit_Ref.DataBindings.Clear();
      this.mruEdit_Ref.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Ref"));

      this.textEditRefDocNo.DataBindings.Clear();
      this.textEditRefDocNo.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "RefDocNo"));

      this.mruEdit_Remark1.DataBindings.Clear();
      this.mruEdit_Remark1.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Remark1"));

      this.mruEdit_Remark2.DataBindings.Clear();
      this.mruEdit_Remark2.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Remark2"));

      this.mruEdit_Remark3.DataBindings.Clear();
      this.mruEdit_Remark3.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Remark3"));

      this.mruEdit_Remark4.DataBindings.Clear();
      this.mruEdit_Remark4.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Remark4"));

      this.textEditAttention.DataBindings.Clear();
      this.textEditAttention.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Attention"));

      this.textEditSelfBilledApprovalNo.DataBindings.Clear();
      this.textEditSelfBilledApprovalNo.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "SelfBilledApprovalNo"));

      this.textEditPhone1.DataBindings.Clear();
      this.textEditPhone1.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Phone1"));

      this.textEditFax1.DataBindings.Clear();
      this.textEditFax1.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Fax1"));

      this.lookUpEdit_TaxTypeFooter1.DataBindings.Clear();
      this.lookUpEdit_TaxTypeFooter1.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Footer1TaxType"));

      this.lookUpEdit_TaxTypeFooter2.DataBindings.Clear();
      this.lookUpEdit_TaxTypeFooter2.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Footer2TaxType"));

      this.lookUpEdit_TaxTypeFooter3.DataBindings.Clear();
      this.lookUpEdit_TaxTypeFooter3.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Footer3TaxType"));

      this.textEditFooter1TaxRate.DataBindings.Clear();
      this.textEditFooter1TaxRate.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Footer1TaxRate"));

      this.textEditFooter2TaxRate.DataBindings.Clear();
      this.textEditFooter2TaxRate.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Footer2TaxRate"));

      this.textEditFooter3TaxRate.DataBindings.Clear();
      this.textEditFooter3TaxRate.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Footer3TaxRate"));

      this.ckEdtInclusiveTax.DataBindings.Clear();
      this.ckEdtInclusiveTax.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "InclusiveTax"));

      this.calcEditTaxableAmt.DataBindings.Clear();
      this.calcEditTaxableAmt.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "TaxableAmt"));

      this.calcEditTax.DataBindings.Clear();
      this.calcEditTax.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Tax"));

      this.externalLinkBox1.DataBindings.Clear();
      // externalLinkBox1 binds its Links property to the ExternalLink column, not EditValue.
      this.externalLinkBox1.DataBindings.Add(new Binding("Links", myCashPurchase.DataTableMaster, "ExternalLink"));

      this.textEdit_SupplierDONo.DataBindings.Clear();
      this.textEdit_SupplierDONo.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "SupplierDONo"));

      this.textEdit_SupplierInvoiceNo.DataBindings.Clear();
      this.textEdit_SupplierInvoiceNo.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "SupplierInvoiceNo"));

      // These three bar check items are copied once from myCashPurchase properties instead of
      // being bound. A later change on either side is not reflected in the other by this method.
      this.bChkItmPostToGL.Checked = myCashPurchase.PostToGL;
      this.bChkItmPostToStock.Checked = myCashPurchase.PostToStock;
      this.bChkItmCalcDiscountOnUnitPrice.Checked = myCashPurchase.CalcDiscountOnUnitPrice;

      this.lkpEdtShipVia.DataBindings.Clear();
      // The ControlBindingsCollection.Add(string, object, string) overload builds the Binding
      // itself; the effect matches the explicit new Binding calls used elsewhere.
      this.lkpEdtShipVia.DataBindings.Add("EditValue", this.myCashPurchase.DataTableMaster, "ShipVia");

      this.txtEdtShipInfo.DataBindings.Clear();
      this.txtEdtShipInfo.DataBindings.Add("EditValue", this.myCashPurchase.DataTableMaster, "ShipInfo");

      this.lookUpEditCurrency.DataBindings.Clear();
      this.lookUpEditCurrency.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "CurrencyRate"));

      this.lookUpEdit_PurchaseLocation.DataBindings.Clear();
      this.lookUpEdit_PurchaseLocation.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "PurchaseLocation"));

      // The Clear runs unconditionally, but the binding is only added when the master table
      // actually has an Outstanding column. With a table that lacks it, edtOutstanding stays
      // unbound instead of failing to resolve the column.
      this.edtOutstanding.DataBindings.Clear();
      if (myCashPurchase.DataTableMaster.Columns.Contains("Outstanding"))
      {
        this.edtOutstanding.DataBindings.Add(new Binding("EditValue", this.myCashPurchase.DataTableMaster, "Outstanding"));
      }

	  }
    /// <summary>
    /// Clears bindings depth first: a control's own bindings are cleared before its children's. For
    /// example, passing this.Controls clears a panel and then every editor nested inside it, at any
    /// depth. Every element is cast to Control by the foreach, so a non-Control item in the
    /// collection throws InvalidCastException.
    /// </summary>
    void ClearDataBinding(System.Collections.IEnumerable controls)
    {
      foreach (Control control in controls)
      {
        control.DataBindings.Clear();
        if(control.Controls.Count > 0)
        {
          ClearDataBinding(control.Controls);
        }
      }
    }
    /// <summary>
    /// Each line fetches the shared builder set from DefaultLookupEditBuilder.GetOrCreate for
    /// myDBSetting and fills one editor. Grid columns use repository items (repItemLkEdt_*), while
    /// header editors pass their Properties. The purchase tax-type builder serves the grid tax
    /// column and all three footer tax types, so they all offer the same list.
    /// </summary>
    private void SetupLookupEdit()
    {
      try
      {
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CashPurchaseDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_UOM, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).PurchaseAgentLookupEditBuilder.BuildLookupEdit(this.lookUpEditAgent.Properties, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(this.lookUpEditCreditorCode.Properties, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(this.lookUpEditDisplayTerm.Properties, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_AccNo, this.myDBSetting);

        // The item code lookup is built only when lookup entry of item codes is enabled, and only
        // if it has no columns yet. Calling this method again therefore does not rebuild it a
        // second time. UnlinkLookupEdit uses the same column-count test to decide whether to
        // detach it.
        if (myUseLookupEditToInputItemCode)
        {
          if (this.repItemLkEdt_ItemCode.Columns.Count == 0)
          {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, this.myDBSetting);
          }
        }
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_Location, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ProjNo, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_DeptNo, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_TaxType, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter1.Properties, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter2.Properties, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter3.Properties, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(this.lkpEdtShipVia.Properties, this.myDBSetting);
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_PurchaseLocation.Properties, this.myDBSetting);

        // Unlike the shared builders above, the branch, batch number and currency builders are new
        // instances created on each call and kept in fields. Each call replaces the previous
        // instance.
        this.myBranchAddressLookupEdit = new BranchAddressLookupEditBuilder("");
        this.myBranchAddressLookupEdit.BuildLookupEdit(this.lookUpEdit_Branch.Properties, this.myDBSetting);

        this.myBatchNoLookupEdit = new ItemBatchForReceiveLookupEditBuilder();
        this.myBatchNoLookupEdit.BuildLookupEdit(this.repItemLkEdt_BatchNo, this.myDBSetting);

        // The currency builder receives textEditCurrencyCode.Text as it stands at this moment. If
        // MasterDataBinding has already run, that text comes from the master row; otherwise it
        // holds whatever the editor showed before.
        this.myPurchaseCurrencyLookupEditBuilder = new PurchaseCurrencyLookupEditBuilder(this.textEditCurrencyCode.Text);
        this.myPurchaseCurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEditCurrency.Properties, this.myDBSetting);
      }
      catch (CYDETOR.Application.AppException appEx)
      {
        // Only AppException is caught. A failure in one builder skips every builder after it, and
        // the error is shown to the user instead of propagating. Exceptions of any other type
        // still escape to the caller.
        AppMessage.ShowErrorMessage(appEx.Message);
      }
    }

    /// <summary>
    /// Detaches the event handlers that the shared builders attached in SetupLookupEdit, using the
    /// same builder for each editor. Header editors are null-checked before their Properties are
    /// read. The grid repository items for UOM, account, location, project, department and tax type
    /// are used without a check, so those fields must be non-null. The per-form branch, batch
    /// number and currency builders are not touched by this method.
    /// </summary>
    private void UnlinkLookupEdit()
    {
      if (this.luEdtDocNoFormat != null) DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CashPurchaseDocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
      DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_UOM);
      if (this.lookUpEditAgent != null) DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).PurchaseAgentLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditAgent.Properties);
      if (this.lookUpEditCreditorCode != null) DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CreditorLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditCreditorCode.Properties);
      if (this.lookUpEditDisplayTerm != null) DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditDisplayTerm.Properties);
      DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).NormalAccountLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_AccNo);

      // Mirrors the setup condition: handlers are removed only when the item lookup has columns,
      // which is the sign that it was built. Unlike setup, this does not consult
      // myUseLookupEditToInputItemCode.
      if (this.repItemLkEdt_ItemCode != null)
      {
        if (this.repItemLkEdt_ItemCode.Columns.Count > 0)
        {
          DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemCode);
        }
      }
      DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_Location);
      DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ProjNo);
      DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_DeptNo);
      DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_TaxType);
      // The three footer tax types are unlinked from the same purchase tax-type builder they were
      // built with in SetupLookupEdit.
      if (this.lookUpEdit_TaxTypeFooter1 != null) DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_TaxTypeFooter1.Properties);
      if (this.lookUpEdit_TaxTypeFooter2 != null) DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_TaxTypeFooter2.Properties);
      if (this.lookUpEdit_TaxTypeFooter3 != null) DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_TaxTypeFooter3.Properties);
      if (this.lkpEdtShipVia != null) DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ShippingMethodLookupEditBuilder.UnlinkEventHandlers(this.lkpEdtShipVia.Properties);
      if (this.lookUpEdit_PurchaseLocation != null) DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_PurchaseLocation.Properties);
    }
  }
}
