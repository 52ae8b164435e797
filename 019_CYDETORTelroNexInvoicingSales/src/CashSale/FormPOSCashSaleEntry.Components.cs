/*
 * Lays out part of the cash sale entry form from localized resources: it nests header, tab and
 * bottom-panel controls, caps text lengths, and wires scanner, lookup, button and menu events to
 * the form's handlers, then registers toolbar items with the bar manager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPivotGrid;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraPrinting;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
		/// <summary>
		/// Creates no controls, so the controls it uses must already be constructed before this
		/// runs; all four delivery address boxes share one Validated handler, as do all four
		/// invoice address boxes.
		/// </summary>
		private void InitializeComponentPart3()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPOSCashSaleEntry));
			this.scanBarcodeControl1.OnBarCodeInput += new CYDETOR.TelroNex.Stock.BarCodeInputEventHandler(this.scanBarcodeControl1_OnBarCodeInput);
			this.tabPageMoreHeader.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageMoreHeader.Appearance.PageClient.BackColor")));
			this.tabPageMoreHeader.Appearance.PageClient.Options.UseBackColor = true;
			this.tabPageMoreHeader.Controls.Add(this.groupBoxCusInfo);
			this.tabPageMoreHeader.Controls.Add(this.groupBoxDocInfo);
			resources.ApplyResources(this.tabPageMoreHeader, "tabPageMoreHeader");
			this.tabPageMoreHeader.Name = "tabPageMoreHeader";
			// 
			// groupBoxCusInfo
			// 
			this.groupBoxCusInfo.Controls.Add(this.groupBoxSalesTaxExemp);
			this.groupBoxCusInfo.Controls.Add(this.groupBox3);
			this.groupBoxCusInfo.Controls.Add(this.labelFax);
			this.groupBoxCusInfo.Controls.Add(this.textEditFax1);
			this.groupBoxCusInfo.Controls.Add(this.textEditPhone1);
			this.groupBoxCusInfo.Controls.Add(this.labelPhone);
			this.groupBoxCusInfo.Controls.Add(this.textEditAttention);
			this.groupBoxCusInfo.Controls.Add(this.labelAttention);
			resources.ApplyResources(this.groupBoxCusInfo, "groupBoxCusInfo");
			this.groupBoxCusInfo.Name = "groupBoxCusInfo";
			resources.ApplyResources(this.groupBoxSalesTaxExemp, "groupBoxSalesTaxExemp");
			this.groupBoxSalesTaxExemp.Controls.Add(this.labelExpiryDate);
			this.groupBoxSalesTaxExemp.Controls.Add(this.labelNo);
			this.groupBoxSalesTaxExemp.Controls.Add(this.textEditSalesExemptionNo);
			this.groupBoxSalesTaxExemp.Controls.Add(this.dateEditSalesExemptionExpiryDate);
			this.groupBoxSalesTaxExemp.Name = "groupBoxSalesTaxExemp";
			// 
			// labelExpiryDate
			// 
			resources.ApplyResources(this.labelExpiryDate, "labelExpiryDate");
			this.labelExpiryDate.BackColor = System.Drawing.Color.Transparent;
			this.labelExpiryDate.Name = "labelExpiryDate";
			// 
			// labelNo
			// 
			resources.ApplyResources(this.labelNo, "labelNo");
			this.labelNo.BackColor = System.Drawing.Color.Transparent;
			this.labelNo.Name = "labelNo";
			// 
			// textEditSalesExemptionNo
			// 
			resources.ApplyResources(this.textEditSalesExemptionNo, "textEditSalesExemptionNo");
			this.textEditSalesExemptionNo.Name = "textEditSalesExemptionNo";
			this.textEditSalesExemptionNo.Properties.MaxLength = 60;
			// 
			// dateEditSalesExemptionExpiryDate
			// 
			resources.ApplyResources(this.dateEditSalesExemptionExpiryDate, "dateEditSalesExemptionExpiryDate");
			this.dateEditSalesExemptionExpiryDate.Name = "dateEditSalesExemptionExpiryDate";
			this.dateEditSalesExemptionExpiryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditSalesExemptionExpiryDate.Properties.Buttons"))))});
			this.dateEditSalesExemptionExpiryDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditSalesExemptionExpiryDate.Properties.CalendarTimeProperties.Buttons"))))});
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.textEditDeliverFax1);
			this.groupBox3.Controls.Add(this.textEditDeliverPhone1);
			this.groupBox3.Controls.Add(this.labelFax2);
			this.groupBox3.Controls.Add(this.labelPhone2);
			this.groupBox3.Controls.Add(this.labelContact);
			this.groupBox3.Controls.Add(this.textEditDeliverAddr4);
			this.groupBox3.Controls.Add(this.textEditDeliverAddr3);
			this.groupBox3.Controls.Add(this.textEditDeliverAddr2);
			this.groupBox3.Controls.Add(this.labelDeliveryAddress);
			this.groupBox3.Controls.Add(this.textEditDeliverAddr1);
			this.groupBox3.Controls.Add(this.textEditDeliverContact);
			this.groupBox3.Name = "groupBox3";
			// 
			// textEditDeliverFax1
			// 
			resources.ApplyResources(this.textEditDeliverFax1, "textEditDeliverFax1");
			this.textEditDeliverFax1.Name = "textEditDeliverFax1";
			this.textEditDeliverFax1.Properties.MaxLength = 25;
			// 
			// textEditDeliverPhone1
			// 
			resources.ApplyResources(this.textEditDeliverPhone1, "textEditDeliverPhone1");
			this.textEditDeliverPhone1.Name = "textEditDeliverPhone1";
			this.textEditDeliverPhone1.Properties.MaxLength = 25;
			// 
			// labelFax2
			// 
			resources.ApplyResources(this.labelFax2, "labelFax2");
			this.labelFax2.BackColor = System.Drawing.Color.Transparent;
			this.labelFax2.Name = "labelFax2";
			// 
			// labelPhone2
			// 
			resources.ApplyResources(this.labelPhone2, "labelPhone2");
			this.labelPhone2.BackColor = System.Drawing.Color.Transparent;
			this.labelPhone2.Name = "labelPhone2";
			// 
			// labelContact
			// 
			resources.ApplyResources(this.labelContact, "labelContact");
			this.labelContact.BackColor = System.Drawing.Color.Transparent;
			this.labelContact.Name = "labelContact";
			// 
			// textEditDeliverAddr4
			// 
			resources.ApplyResources(this.textEditDeliverAddr4, "textEditDeliverAddr4");
			this.textEditDeliverAddr4.Name = "textEditDeliverAddr4";
			this.textEditDeliverAddr4.Properties.MaxLength = 40;
			this.textEditDeliverAddr4.Validated += new System.EventHandler(this.textEditDeliverAddr1_Validated);
			// 
			// textEditDeliverAddr3
			// 
			resources.ApplyResources(this.textEditDeliverAddr3, "textEditDeliverAddr3");
			this.textEditDeliverAddr3.Name = "textEditDeliverAddr3";
			this.textEditDeliverAddr3.Properties.MaxLength = 40;
			this.textEditDeliverAddr3.Validated += new System.EventHandler(this.textEditDeliverAddr1_Validated);
			// 
			// textEditDeliverAddr2
			// 
			resources.ApplyResources(this.textEditDeliverAddr2, "textEditDeliverAddr2");
			this.textEditDeliverAddr2.Name = "textEditDeliverAddr2";
			this.textEditDeliverAddr2.Properties.MaxLength = 40;
			this.textEditDeliverAddr2.Validated += new System.EventHandler(this.textEditDeliverAddr1_Validated);
			// 
			// labelDeliveryAddress
			// 
			resources.ApplyResources(this.labelDeliveryAddress, "labelDeliveryAddress");
			this.labelDeliveryAddress.BackColor = System.Drawing.Color.Transparent;
			this.labelDeliveryAddress.Name = "labelDeliveryAddress";
			// 
			// textEditDeliverAddr1
			// 
			resources.ApplyResources(this.textEditDeliverAddr1, "textEditDeliverAddr1");
			this.textEditDeliverAddr1.Name = "textEditDeliverAddr1";
			this.textEditDeliverAddr1.Properties.MaxLength = 40;
			this.textEditDeliverAddr1.Validated += new System.EventHandler(this.textEditDeliverAddr1_Validated);
			// 
			// textEditDeliverContact
			// 
			resources.ApplyResources(this.textEditDeliverContact, "textEditDeliverContact");
			this.textEditDeliverContact.Name = "textEditDeliverContact";
			this.textEditDeliverContact.Properties.MaxLength = 40;
			// 
			// labelFax
			// 
			resources.ApplyResources(this.labelFax, "labelFax");
			this.labelFax.BackColor = System.Drawing.Color.Transparent;
			this.labelFax.Name = "labelFax";
			// 
			// textEditFax1
			// 
			resources.ApplyResources(this.textEditFax1, "textEditFax1");
			this.textEditFax1.Name = "textEditFax1";
			this.textEditFax1.Properties.MaxLength = 25;
			// 
			// textEditPhone1
			// 
			resources.ApplyResources(this.textEditPhone1, "textEditPhone1");
			this.textEditPhone1.Name = "textEditPhone1";
			this.textEditPhone1.Properties.MaxLength = 25;
			// 
			// labelPhone
			// 
			resources.ApplyResources(this.labelPhone, "labelPhone");
			this.labelPhone.BackColor = System.Drawing.Color.Transparent;
			this.labelPhone.Name = "labelPhone";
			// 
			// textEditAttention
			// 
			resources.ApplyResources(this.textEditAttention, "textEditAttention");
			this.textEditAttention.Name = "textEditAttention";
			this.textEditAttention.Properties.MaxLength = 40;
			// 
			// labelAttention
			// 
			resources.ApplyResources(this.labelAttention, "labelAttention");
			this.labelAttention.BackColor = System.Drawing.Color.Transparent;
			this.labelAttention.Name = "labelAttention";
			// 
			// groupBoxDocInfo
			// 
			this.groupBoxDocInfo.Controls.Add(this.mruEditDescription);
			this.groupBoxDocInfo.Controls.Add(this.mruEdit_Ref);
			this.groupBoxDocInfo.Controls.Add(this.mruEdit_Remark1);
			this.groupBoxDocInfo.Controls.Add(this.mruEdit_Remark2);
			this.groupBoxDocInfo.Controls.Add(this.mruEdit_Remark3);
			this.groupBoxDocInfo.Controls.Add(this.mruEdit_Remark4);
			this.groupBoxDocInfo.Controls.Add(this.textEditRefDocNo);
			this.groupBoxDocInfo.Controls.Add(this.labelRemark4);
			this.groupBoxDocInfo.Controls.Add(this.labelRemark3);
			this.groupBoxDocInfo.Controls.Add(this.labelRefDoc);
			this.groupBoxDocInfo.Controls.Add(this.labelRemark2);
			this.groupBoxDocInfo.Controls.Add(this.labelRemark1);
			this.groupBoxDocInfo.Controls.Add(this.labelRef);
			this.groupBoxDocInfo.Controls.Add(this.labelDescription);
			resources.ApplyResources(this.groupBoxDocInfo, "groupBoxDocInfo");
			this.groupBoxDocInfo.Name = "groupBoxDocInfo";
			// 
			// mruEditDescription
			// 
			resources.ApplyResources(this.mruEditDescription, "mruEditDescription");
			this.mruEditDescription.Name = "mruEditDescription";
			this.mruEditDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditDescription.Properties.Buttons"))))});
			this.mruEditDescription.Properties.Items.AddRange(new object[] {
            resources.GetString("mruEditDescription.Properties.Items")});
			// 
			// mruEdit_Ref
			// 
			resources.ApplyResources(this.mruEdit_Ref, "mruEdit_Ref");
			this.mruEdit_Ref.Name = "mruEdit_Ref";
			this.mruEdit_Ref.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdit_Ref.Properties.Buttons"))))});
			// 
			// mruEdit_Remark1
			// 
			resources.ApplyResources(this.mruEdit_Remark1, "mruEdit_Remark1");
			this.mruEdit_Remark1.Name = "mruEdit_Remark1";
			this.mruEdit_Remark1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdit_Remark1.Properties.Buttons"))))});
			// 
			// mruEdit_Remark2
			// 
			resources.ApplyResources(this.mruEdit_Remark2, "mruEdit_Remark2");
			this.mruEdit_Remark2.Name = "mruEdit_Remark2";
			this.mruEdit_Remark2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdit_Remark2.Properties.Buttons"))))});
			// 
			// mruEdit_Remark3
			// 
			resources.ApplyResources(this.mruEdit_Remark3, "mruEdit_Remark3");
			this.mruEdit_Remark3.Name = "mruEdit_Remark3";
			this.mruEdit_Remark3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdit_Remark3.Properties.Buttons"))))});
			this.mruEdit_Remark3.Properties.Items.AddRange(new object[] {
            resources.GetString("mruEdit_Remark3.Properties.Items")});
			// 
			// mruEdit_Remark4
			// 
			resources.ApplyResources(this.mruEdit_Remark4, "mruEdit_Remark4");
			this.mruEdit_Remark4.Name = "mruEdit_Remark4";
			this.mruEdit_Remark4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdit_Remark4.Properties.Buttons"))))});
			this.mruEdit_Remark4.Properties.Items.AddRange(new object[] {
            resources.GetString("mruEdit_Remark4.Properties.Items")});
			// 
			// textEditRefDocNo
			// 
			resources.ApplyResources(this.textEditRefDocNo, "textEditRefDocNo");
			this.textEditRefDocNo.Name = "textEditRefDocNo";
			this.textEditRefDocNo.Properties.MaxLength = 20;
			// 
			// labelRemark4
			// 
			resources.ApplyResources(this.labelRemark4, "labelRemark4");
			this.labelRemark4.BackColor = System.Drawing.Color.Transparent;
			this.labelRemark4.Name = "labelRemark4";
			// 
			// labelRemark3
			// 
			resources.ApplyResources(this.labelRemark3, "labelRemark3");
			this.labelRemark3.BackColor = System.Drawing.Color.Transparent;
			this.labelRemark3.Name = "labelRemark3";
			// 
			// labelRefDoc
			// 
			resources.ApplyResources(this.labelRefDoc, "labelRefDoc");
			this.labelRefDoc.BackColor = System.Drawing.Color.Transparent;
			this.labelRefDoc.Name = "labelRefDoc";
			// 
			// labelRemark2
			// 
			resources.ApplyResources(this.labelRemark2, "labelRemark2");
			this.labelRemark2.BackColor = System.Drawing.Color.Transparent;
			this.labelRemark2.Name = "labelRemark2";
			// 
			// labelRemark1
			// 
			resources.ApplyResources(this.labelRemark1, "labelRemark1");
			this.labelRemark1.BackColor = System.Drawing.Color.Transparent;
			this.labelRemark1.Name = "labelRemark1";
			// 
			// labelRef
			// 
			resources.ApplyResources(this.labelRef, "labelRef");
			this.labelRef.BackColor = System.Drawing.Color.Transparent;
			this.labelRef.Name = "labelRef";
			// 
			// labelDescription
			// 
			resources.ApplyResources(this.labelDescription, "labelDescription");
			this.labelDescription.BackColor = System.Drawing.Color.Transparent;
			this.labelDescription.Name = "labelDescription";
			// 
			// tabPageMoreHeader2
			// 
			this.tabPageMoreHeader2.Controls.Add(this.lookUpEdit_SalesLocation);
			this.tabPageMoreHeader2.Controls.Add(this.lblSalesLocation);
			this.tabPageMoreHeader2.Controls.Add(this.label8);
			this.tabPageMoreHeader2.Controls.Add(this.txtEdtShipInfo);
			this.tabPageMoreHeader2.Controls.Add(this.label9);
			this.tabPageMoreHeader2.Controls.Add(this.lkpEdtShipVia);
			this.tabPageMoreHeader2.Controls.Add(this.lookUpEdit_Branch);
			this.tabPageMoreHeader2.Controls.Add(this.label1);
			this.tabPageMoreHeader2.Controls.Add(this.textEditInvAddr4);
			this.tabPageMoreHeader2.Controls.Add(this.textEditInvAddr3);
			this.tabPageMoreHeader2.Controls.Add(this.textEditInvAddr2);
			this.tabPageMoreHeader2.Controls.Add(this.lookUpEditDisplayTerm);
			this.tabPageMoreHeader2.Controls.Add(this.label2);
			this.tabPageMoreHeader2.Controls.Add(this.label7);
			this.tabPageMoreHeader2.Controls.Add(this.textEditInvAddr1);
			this.tabPageMoreHeader2.Controls.Add(this.lkpEdtBonusPointAccNo);
			this.tabPageMoreHeader2.Controls.Add(this.lblBonusPointAccNo);
			resources.ApplyResources(this.tabPageMoreHeader2, "tabPageMoreHeader2");
			this.tabPageMoreHeader2.Name = "tabPageMoreHeader2";
			// 
			// lookUpEdit_SalesLocation
			// 
			resources.ApplyResources(this.lookUpEdit_SalesLocation, "lookUpEdit_SalesLocation");
			this.lookUpEdit_SalesLocation.Name = "lookUpEdit_SalesLocation";
			this.lookUpEdit_SalesLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_SalesLocation.Properties.Buttons"))))});
			// 
			// lblSalesLocation
			// 
			resources.ApplyResources(this.lblSalesLocation, "lblSalesLocation");
			this.lblSalesLocation.BackColor = System.Drawing.Color.Transparent;
			this.lblSalesLocation.Name = "lblSalesLocation";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Name = "label8";
			// 
			// txtEdtShipInfo
			// 
			resources.ApplyResources(this.txtEdtShipInfo, "txtEdtShipInfo");
			this.txtEdtShipInfo.Name = "txtEdtShipInfo";
			this.txtEdtShipInfo.Properties.MaxLength = 25;
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Name = "label9";
			// 
			// lkpEdtShipVia
			// 
			resources.ApplyResources(this.lkpEdtShipVia, "lkpEdtShipVia");
			this.lkpEdtShipVia.Name = "lkpEdtShipVia";
			this.lkpEdtShipVia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpEdtShipVia.Properties.Buttons"))))});
			// 
			// lookUpEdit_Branch
			// 
			resources.ApplyResources(this.lookUpEdit_Branch, "lookUpEdit_Branch");
			this.lookUpEdit_Branch.Name = "lookUpEdit_Branch";
			this.lookUpEdit_Branch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_Branch.Properties.Buttons"))))});
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// textEditInvAddr4
			// 
			resources.ApplyResources(this.textEditInvAddr4, "textEditInvAddr4");
			this.textEditInvAddr4.Name = "textEditInvAddr4";
			this.textEditInvAddr4.Properties.MaxLength = 40;
			this.textEditInvAddr4.Validated += new System.EventHandler(this.textEditInvAddr1_Validated);
			// 
			// textEditInvAddr3
			// 
			resources.ApplyResources(this.textEditInvAddr3, "textEditInvAddr3");
			this.textEditInvAddr3.Name = "textEditInvAddr3";
			this.textEditInvAddr3.Properties.MaxLength = 40;
			this.textEditInvAddr3.Validated += new System.EventHandler(this.textEditInvAddr1_Validated);
			// 
			// textEditInvAddr2
			// 
			resources.ApplyResources(this.textEditInvAddr2, "textEditInvAddr2");
			this.textEditInvAddr2.Name = "textEditInvAddr2";
			this.textEditInvAddr2.Properties.MaxLength = 40;
			this.textEditInvAddr2.Validated += new System.EventHandler(this.textEditInvAddr1_Validated);
			// 
			// lookUpEditDisplayTerm
			// 
			resources.ApplyResources(this.lookUpEditDisplayTerm, "lookUpEditDisplayTerm");
			this.lookUpEditDisplayTerm.Name = "lookUpEditDisplayTerm";
			this.lookUpEditDisplayTerm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDisplayTerm.Properties.Buttons"))))});
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Name = "label7";
			// 
			// textEditInvAddr1
			// 
			resources.ApplyResources(this.textEditInvAddr1, "textEditInvAddr1");
			this.textEditInvAddr1.Name = "textEditInvAddr1";
			this.textEditInvAddr1.Properties.MaxLength = 40;
			this.textEditInvAddr1.Validated += new System.EventHandler(this.textEditInvAddr1_Validated);
			// 
			// lkpEdtBonusPointAccNo
			// 
			resources.ApplyResources(this.lkpEdtBonusPointAccNo, "lkpEdtBonusPointAccNo");
			this.lkpEdtBonusPointAccNo.Name = "lkpEdtBonusPointAccNo";
			this.lkpEdtBonusPointAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpEdtBonusPointAccNo.Properties.Buttons"))))});
			// 
			// lblBonusPointAccNo
			// 
			resources.ApplyResources(this.lblBonusPointAccNo, "lblBonusPointAccNo");
			this.lblBonusPointAccNo.BackColor = System.Drawing.Color.Transparent;
			this.lblBonusPointAccNo.Name = "lblBonusPointAccNo";
			// 
			// tabPageExtLink
			// 
			this.tabPageExtLink.Controls.Add(this.externalLinkBox1);
			resources.ApplyResources(this.tabPageExtLink, "tabPageExtLink");
			this.tabPageExtLink.Name = "tabPageExtLink";
			// 
			// externalLinkBox1
			// 
			resources.ApplyResources(this.externalLinkBox1, "externalLinkBox1");
			this.externalLinkBox1.Name = "externalLinkBox1";
			// 
			// tabPageNote
			// 
			this.tabPageNote.Controls.Add(this.memoEditNote);
			resources.ApplyResources(this.tabPageNote, "tabPageNote");
			this.tabPageNote.Name = "tabPageNote";
			// 
			// memoEditNote
			// 
			resources.ApplyResources(this.memoEditNote, "memoEditNote");
			this.memoEditNote.Name = "memoEditNote";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Name = "label6";
			// 
			// lookUpEditAgent
			// 
			resources.ApplyResources(this.lookUpEditAgent, "lookUpEditAgent");
			this.lookUpEditAgent.Name = "lookUpEditAgent";
			this.lookUpEditAgent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAgent.Properties.Buttons"))))});
			// 
			// panelHeader
			// 
			resources.ApplyResources(this.panelHeader, "panelHeader");
			this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelHeader.Controls.Add(this.lblTaxDateDisplay);
			this.panelHeader.Controls.Add(this.textEditTaxDocNo);
			this.panelHeader.Controls.Add(this.lookUpEdit_TaxDocNoFormat);
			this.panelHeader.Controls.Add(this.lblTaxDocNo);
			this.panelHeader.Controls.Add(this.labelAccountSuspended);
			this.panelHeader.Controls.Add(this.groupControlUnitPrice);
			this.panelHeader.Controls.Add(this.groupControlItemDescription);
			this.panelHeader.Controls.Add(this.groupControlNetTotal);
			this.panelHeader.Controls.Add(this.lookUpEditDebtorCode);
			this.panelHeader.Controls.Add(this.labelDebtor);
			this.panelHeader.Controls.Add(this.textEditDocNo);
			this.panelHeader.Controls.Add(this.label);
			this.panelHeader.Controls.Add(this.dateEditDocDate);
			this.panelHeader.Controls.Add(this.label3);
			this.panelHeader.Controls.Add(this.label5);
			this.panelHeader.Controls.Add(this.textEditDebtorName);
			this.panelHeader.Controls.Add(this.luEdtDocNoFormat);
			this.panelHeader.Controls.Add(this.sbtnFindDebtor);
			this.panelHeader.Controls.Add(this.label6);
			this.panelHeader.Controls.Add(this.lblCancelled);
			this.panelHeader.Controls.Add(this.lookUpEditAgent);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseDown);
			// 
			// lblTaxDateDisplay
			// 
			resources.ApplyResources(this.lblTaxDateDisplay, "lblTaxDateDisplay");
			this.lblTaxDateDisplay.ForeColor = System.Drawing.Color.Red;
			this.lblTaxDateDisplay.Name = "lblTaxDateDisplay";
			// 
			// textEditTaxDocNo
			// 
			resources.ApplyResources(this.textEditTaxDocNo, "textEditTaxDocNo");
			this.textEditTaxDocNo.Name = "textEditTaxDocNo";
			this.textEditTaxDocNo.Properties.MaxLength = 20;
			this.textEditTaxDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditTaxDocNo_KeyDown);
			// 
			// lookUpEdit_TaxDocNoFormat
			// 
			resources.ApplyResources(this.lookUpEdit_TaxDocNoFormat, "lookUpEdit_TaxDocNoFormat");
			this.lookUpEdit_TaxDocNoFormat.Name = "lookUpEdit_TaxDocNoFormat";
			this.lookUpEdit_TaxDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_TaxDocNoFormat.Properties.Buttons"))))});
			this.lookUpEdit_TaxDocNoFormat.Properties.NullText = resources.GetString("lookUpEdit_TaxDocNoFormat.Properties.NullText");
			this.lookUpEdit_TaxDocNoFormat.TabStop = false;
			this.lookUpEdit_TaxDocNoFormat.EditValueChanged += new System.EventHandler(this.lookUpEdit_TaxDocNoFormat_EditValueChanged);
			// 
			// lblTaxDocNo
			// 
			resources.ApplyResources(this.lblTaxDocNo, "lblTaxDocNo");
			this.lblTaxDocNo.BackColor = System.Drawing.Color.Transparent;
			this.lblTaxDocNo.Name = "lblTaxDocNo";
			// 
			// labelAccountSuspended
			// 
			resources.ApplyResources(this.labelAccountSuspended, "labelAccountSuspended");
			this.labelAccountSuspended.BackColor = System.Drawing.Color.Transparent;
			this.labelAccountSuspended.ForeColor = System.Drawing.Color.Red;
			this.labelAccountSuspended.Name = "labelAccountSuspended";
			// 
			// groupControlUnitPrice
			// 
			resources.ApplyResources(this.groupControlUnitPrice, "groupControlUnitPrice");
			this.groupControlUnitPrice.Controls.Add(this.edtUnitPrice);
			this.groupControlUnitPrice.Name = "groupControlUnitPrice";
			// 
			// edtUnitPrice
			// 
			resources.ApplyResources(this.edtUnitPrice, "edtUnitPrice");
			this.edtUnitPrice.Name = "edtUnitPrice";
			this.edtUnitPrice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("edtUnitPrice.Properties.Appearance.BackColor")));
			this.edtUnitPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtUnitPrice.Properties.Appearance.Font")));
			this.edtUnitPrice.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtUnitPrice.Properties.Appearance.ForeColor")));
			this.edtUnitPrice.Properties.Appearance.Options.UseBackColor = true;
			this.edtUnitPrice.Properties.Appearance.Options.UseFont = true;
			this.edtUnitPrice.Properties.Appearance.Options.UseForeColor = true;
			this.edtUnitPrice.Properties.Appearance.Options.UseTextOptions = true;
			this.edtUnitPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.edtUnitPrice.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("edtUnitPrice.Properties.AppearanceDisabled.BackColor")));
			this.edtUnitPrice.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("edtUnitPrice.Properties.AppearanceDisabled.Font")));
			this.edtUnitPrice.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtUnitPrice.Properties.AppearanceDisabled.ForeColor")));
			this.edtUnitPrice.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.edtUnitPrice.Properties.AppearanceDisabled.Options.UseFont = true;
			this.edtUnitPrice.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.edtUnitPrice.Properties.AppearanceFocused.BackColor = ((System.Drawing.Color)(resources.GetObject("edtUnitPrice.Properties.AppearanceFocused.BackColor")));
			this.edtUnitPrice.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("edtUnitPrice.Properties.AppearanceFocused.Font")));
			this.edtUnitPrice.Properties.AppearanceFocused.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtUnitPrice.Properties.AppearanceFocused.ForeColor")));
			this.edtUnitPrice.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.edtUnitPrice.Properties.AppearanceFocused.Options.UseFont = true;
			this.edtUnitPrice.Properties.AppearanceFocused.Options.UseForeColor = true;
			// 
			// groupControlItemDescription
			// 
			resources.ApplyResources(this.groupControlItemDescription, "groupControlItemDescription");
			this.groupControlItemDescription.Controls.Add(this.edtItemDescription);
			this.groupControlItemDescription.Name = "groupControlItemDescription";
			// 
			// edtItemDescription
			// 
			resources.ApplyResources(this.edtItemDescription, "edtItemDescription");
			this.edtItemDescription.Name = "edtItemDescription";
			this.edtItemDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("edtItemDescription.Properties.Appearance.BackColor")));
			this.edtItemDescription.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtItemDescription.Properties.Appearance.Font")));
			this.edtItemDescription.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtItemDescription.Properties.Appearance.ForeColor")));
			this.edtItemDescription.Properties.Appearance.Options.UseBackColor = true;
			this.edtItemDescription.Properties.Appearance.Options.UseFont = true;
			this.edtItemDescription.Properties.Appearance.Options.UseForeColor = true;
			this.edtItemDescription.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("edtItemDescription.Properties.AppearanceDisabled.BackColor")));
			this.edtItemDescription.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("edtItemDescription.Properties.AppearanceDisabled.Font")));
			this.edtItemDescription.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtItemDescription.Properties.AppearanceDisabled.ForeColor")));
			this.edtItemDescription.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.edtItemDescription.Properties.AppearanceDisabled.Options.UseFont = true;
			this.edtItemDescription.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.edtItemDescription.Properties.AppearanceFocused.BackColor = ((System.Drawing.Color)(resources.GetObject("edtItemDescription.Properties.AppearanceFocused.BackColor")));
			this.edtItemDescription.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("edtItemDescription.Properties.AppearanceFocused.Font")));
			this.edtItemDescription.Properties.AppearanceFocused.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtItemDescription.Properties.AppearanceFocused.ForeColor")));
			this.edtItemDescription.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.edtItemDescription.Properties.AppearanceFocused.Options.UseFont = true;
			this.edtItemDescription.Properties.AppearanceFocused.Options.UseForeColor = true;
			// 
			// groupControlNetTotal
			// 
			resources.ApplyResources(this.groupControlNetTotal, "groupControlNetTotal");
			this.groupControlNetTotal.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupControlNetTotal.Appearance.BackColor")));
			this.groupControlNetTotal.Appearance.Options.UseBackColor = true;
			this.groupControlNetTotal.Controls.Add(this.textEditChanges);
			this.groupControlNetTotal.Controls.Add(this.textEditFinalTotal);
			this.groupControlNetTotal.Controls.Add(this.label12);
			this.groupControlNetTotal.Name = "groupControlNetTotal";
			// 
			// textEditChanges
			// 
			resources.ApplyResources(this.textEditChanges, "textEditChanges");
			this.textEditChanges.Name = "textEditChanges";
			this.textEditChanges.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEditChanges.Properties.Appearance.BackColor")));
			this.textEditChanges.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditChanges.Properties.Appearance.Font")));
			this.textEditChanges.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textEditChanges.Properties.Appearance.ForeColor")));
			this.textEditChanges.Properties.Appearance.Options.UseBackColor = true;
			this.textEditChanges.Properties.Appearance.Options.UseFont = true;
			this.textEditChanges.Properties.Appearance.Options.UseForeColor = true;
			this.textEditChanges.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEditChanges.Properties.AppearanceDisabled.BackColor")));
			this.textEditChanges.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("textEditChanges.Properties.AppearanceDisabled.Font")));
			this.textEditChanges.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("textEditChanges.Properties.AppearanceDisabled.ForeColor")));
			this.textEditChanges.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.textEditChanges.Properties.AppearanceDisabled.Options.UseFont = true;
			this.textEditChanges.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.textEditChanges.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.textEditChanges.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.textEditChanges.Properties.AppearanceFocused.BackColor = ((System.Drawing.Color)(resources.GetObject("textEditChanges.Properties.AppearanceFocused.BackColor")));
			this.textEditChanges.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("textEditChanges.Properties.AppearanceFocused.Font")));
			this.textEditChanges.Properties.AppearanceFocused.ForeColor = ((System.Drawing.Color)(resources.GetObject("textEditChanges.Properties.AppearanceFocused.ForeColor")));
			this.textEditChanges.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.textEditChanges.Properties.AppearanceFocused.Options.UseFont = true;
			this.textEditChanges.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.textEditChanges.Properties.MaxLength = 80;
			this.textEditChanges.TabStop = false;
			// 
			// textEditFinalTotal
			// 
			resources.ApplyResources(this.textEditFinalTotal, "textEditFinalTotal");
			this.textEditFinalTotal.Name = "textEditFinalTotal";
			this.textEditFinalTotal.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEditFinalTotal.Properties.Appearance.BackColor")));
			this.textEditFinalTotal.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditFinalTotal.Properties.Appearance.Font")));
			this.textEditFinalTotal.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textEditFinalTotal.Properties.Appearance.ForeColor")));
			this.textEditFinalTotal.Properties.Appearance.Options.UseBackColor = true;
			this.textEditFinalTotal.Properties.Appearance.Options.UseFont = true;
			this.textEditFinalTotal.Properties.Appearance.Options.UseForeColor = true;
			this.textEditFinalTotal.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEditFinalTotal.Properties.AppearanceDisabled.BackColor")));
			this.textEditFinalTotal.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("textEditFinalTotal.Properties.AppearanceDisabled.Font")));
			this.textEditFinalTotal.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("textEditFinalTotal.Properties.AppearanceDisabled.ForeColor")));
			this.textEditFinalTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.textEditFinalTotal.Properties.AppearanceDisabled.Options.UseFont = true;
			this.textEditFinalTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.textEditFinalTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.textEditFinalTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.textEditFinalTotal.Properties.MaxLength = 80;
			this.textEditFinalTotal.TabStop = false;
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Name = "label12";
			// 
			// luEdtDocNoFormat
			// 
			resources.ApplyResources(this.luEdtDocNoFormat, "luEdtDocNoFormat");
			this.luEdtDocNoFormat.Name = "luEdtDocNoFormat";
			this.luEdtDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtDocNoFormat.Properties.Buttons"))))});
			this.luEdtDocNoFormat.Properties.NullText = resources.GetString("luEdtDocNoFormat.Properties.NullText");
			this.luEdtDocNoFormat.TabStop = false;
			this.luEdtDocNoFormat.EditValueChanged += new System.EventHandler(this.luEdtDocNoFormat_EditValueChanged);
			// 
			// sbtnFindDebtor
			// 
			this.sbtnFindDebtor.ImageIndex = 6;
			this.sbtnFindDebtor.ImageList = this.imageList1;
			resources.ApplyResources(this.sbtnFindDebtor, "sbtnFindDebtor");
			this.sbtnFindDebtor.Name = "sbtnFindDebtor";
			this.sbtnFindDebtor.TabStop = false;
			this.sbtnFindDebtor.Click += new System.EventHandler(this.sbtnFindDebtor_Click);
			// 
			// lblCancelled
			// 
			resources.ApplyResources(this.lblCancelled, "lblCancelled");
			this.lblCancelled.BackColor = System.Drawing.Color.Transparent;
			this.lblCancelled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblCancelled.ForeColor = System.Drawing.Color.Red;
			this.lblCancelled.Name = "lblCancelled";
			// 
			// panelBottom
			// 
			this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelBottom.Controls.Add(this.sbtnCancel);
			this.panelBottom.Controls.Add(this.sbtnCreditSale);
			this.panelBottom.Controls.Add(this.sbtnCancelDoc);
			this.panelBottom.Controls.Add(this.sbtnCreditCard);
			this.panelBottom.Controls.Add(this.sbtnDelete);
			this.panelBottom.Controls.Add(this.sbtnCash);
			this.panelBottom.Controls.Add(this.sbtnMultiPayment);
			this.panelBottom.Controls.Add(this.sbtnEdit);
			this.panelBottom.Controls.Add(this.navigator1);
			this.panelBottom.Controls.Add(this.chkedtSaveNew);
			this.panelBottom.Controls.Add(this.panelControl2);
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.Name = "panelBottom";
			// 
			// sbtnCancel
			// 
			resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
			this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnCancel.Name = "sbtnCancel";
			this.sbtnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// sbtnCreditSale
			// 
			resources.ApplyResources(this.sbtnCreditSale, "sbtnCreditSale");
			this.sbtnCreditSale.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnCreditSale.Name = "sbtnCreditSale";
			this.sbtnCreditSale.Click += new System.EventHandler(this.sbtnCredit_Click);
			// 
			// sbtnCancelDoc
			// 
			resources.ApplyResources(this.sbtnCancelDoc, "sbtnCancelDoc");
			this.sbtnCancelDoc.Name = "sbtnCancelDoc";
			this.sbtnCancelDoc.Click += new System.EventHandler(this.btnCancelDoc_Click);
			// 
			// sbtnCreditCard
			// 
			resources.ApplyResources(this.sbtnCreditCard, "sbtnCreditCard");
			this.sbtnCreditCard.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnCreditCard.Name = "sbtnCreditCard";
			this.sbtnCreditCard.Click += new System.EventHandler(this.sbtnCreditCard_Click);
			// 
			// sbtnDelete
			// 
			resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
			this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
			this.sbtnDelete.Appearance.Options.UseForeColor = true;
			this.sbtnDelete.Name = "sbtnDelete";
			this.sbtnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// sbtnCash
			// 
			resources.ApplyResources(this.sbtnCash, "sbtnCash");
			this.sbtnCash.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnCash.Name = "sbtnCash";
			this.sbtnCash.Click += new System.EventHandler(this.sbtnCash_Click);
			// 
			// sbtnMultiPayment
			// 
			resources.ApplyResources(this.sbtnMultiPayment, "sbtnMultiPayment");
			this.sbtnMultiPayment.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnMultiPayment.Name = "sbtnMultiPayment";
			this.sbtnMultiPayment.Click += new System.EventHandler(this.sbtnMulti_Click);
			// 
			// sbtnEdit
			// 
			resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
			this.sbtnEdit.Name = "sbtnEdit";
			this.sbtnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// navigator1
			// 
			resources.ApplyResources(this.navigator1, "navigator1");
			this.navigator1.Name = "navigator1";
			this.navigator1.TabStop = false;
			this.navigator1.ButtonClick += new CYDETOR.Controls.NavigatorButtonClickEventHandler(this.navigator1_ButtonClick);
			// 
			// chkedtSaveNew
			// 
			resources.ApplyResources(this.chkedtSaveNew, "chkedtSaveNew");
			this.chkedtSaveNew.Name = "chkedtSaveNew";
			this.chkedtSaveNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtSaveNew.Properties.Appearance.BackColor")));
			this.chkedtSaveNew.Properties.Appearance.Options.UseBackColor = true;
			this.chkedtSaveNew.Properties.Caption = resources.GetString("chkedtSaveNew.Properties.Caption");
			this.chkedtSaveNew.CheckedChanged += new System.EventHandler(this.chkedtSaveNew_CheckedChanged);
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.label11);
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.Name = "panelControl2";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// previewButton1
			// 
			resources.ApplyResources(this.previewButton1, "previewButton1");
			this.previewButton1.Name = "previewButton1";
			this.previewButton1.ReportType = "";
			this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
			// 
			// printButton1
			// 
			resources.ApplyResources(this.printButton1, "printButton1");
			this.printButton1.Name = "printButton1";
			this.printButton1.ReportType = "";
			this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.tabControl1);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem2,
            this.barButtonItem3,
            this.barSubItem2,
            this.bbiCopyFromOtherCashSale,
            this.bbiCopyToNewCashSale,
            this.barSubItem3,
            this.barButtonItem1,
            this.bbiTransferFromQuotation,
            this.barButtonItem5,
            this.barSubItem5,
            this.bbiCopyWholeDocument,
            this.bbiCopySelectedDetails,
            this.barButtonItem8,
            this.barButtonItem9,
            this.bbiPasteWholeDocument,
            this.bbiPasteItemDetailOnly,
            this.bbiTransferFromSalesOrder,
            this.bbiTransferFromDeliveryOrder,
            this.bbiUndoMaster,
            this.barSubItem6,
            this.barButtonItem7,
            this.barButtonItem10,
            this.barCheckItem1,
            this.barButtonItem11,
            this.barButtonItem12,
            this.barButtonItem13,
            this.barButtonItem14,
            this.bbiApplyAddress,
            this.bChkItmPostToGL,
            this.bChkItmPostToStock,
            this.barSubItem4,
            this.bbiRefreshAccNo,
            this.bbiProfitCalculator,
            this.barBtnSaveInKIV,
            this.bchkReallocateByProject,
            this.bbiShowPriceBookRules,
            this.bbiOpenDrawer,
            this.bbiCashSaleOption,
            this.bbiChangeUnitPrice,
            this.bbiPastEntry,
            this.bbiCopyAsTabDelimitedText,
            this.bChkItmCalcDiscountOnUnitPrice,
            this.barButtonItem_ShowTaxSummary,
            this.iSetTaxDate,
            this.barSubItemRoundingMethod,
            this.barChkItmWholeDocument_Ver1,
            this.barChkItmWholeDocument_Ver2,
            this.barChkItmLineByLine_Ver1,
            this.barChkItmWholeDocument_Ver3,
            this.barChkItmLineByLine_Ver2});
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 63;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 1";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4)});
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barSubItem5
			// 
			resources.ApplyResources(this.barSubItem5, "barSubItem5");
			this.barSubItem5.Id = 16;
			this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyWholeDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopySelectedDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyAsTabDelimitedText),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasteWholeDocument, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Caption, this.bbiPasteItemDetailOnly, "Paste Item Detail Only From Clipboard"),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiUndoMaster, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiApplyAddress, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem6, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSetTaxDate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemRoundingMethod),
            new DevExpress.XtraBars.LinkPersistInfo(this.bChkItmPostToGL),
            new DevExpress.XtraBars.LinkPersistInfo(this.bChkItmPostToStock),
            new DevExpress.XtraBars.LinkPersistInfo(this.bchkReallocateByProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.bChkItmCalcDiscountOnUnitPrice),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSaveInKIV)});
			this.barSubItem5.Name = "barSubItem5";
			this.barSubItem5.Popup += new System.EventHandler(this.barSubItem5_Popup);
			// 
			// bbiCopyWholeDocument
			// 
			resources.ApplyResources(this.bbiCopyWholeDocument, "bbiCopyWholeDocument");
			this.bbiCopyWholeDocument.Id = 17;
			this.bbiCopyWholeDocument.Name = "bbiCopyWholeDocument";
			this.bbiCopyWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyWholeDocument_ItemClick);
			// 
			// bbiCopySelectedDetails
			// 
			resources.ApplyResources(this.bbiCopySelectedDetails, "bbiCopySelectedDetails");
			this.bbiCopySelectedDetails.Id = 18;
			this.bbiCopySelectedDetails.Name = "bbiCopySelectedDetails";
			this.bbiCopySelectedDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopySelectedDetails_ItemClick);
			// 
			// bbiCopyAsTabDelimitedText
			// 
			resources.ApplyResources(this.bbiCopyAsTabDelimitedText, "bbiCopyAsTabDelimitedText");
			this.bbiCopyAsTabDelimitedText.Id = 53;
			this.bbiCopyAsTabDelimitedText.Name = "bbiCopyAsTabDelimitedText";
			this.bbiCopyAsTabDelimitedText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyAsTabDelimitedText_ItemClick);
			// 
			// bbiPasteWholeDocument
			// 
			resources.ApplyResources(this.bbiPasteWholeDocument, "bbiPasteWholeDocument");
			this.bbiPasteWholeDocument.Id = 21;
			this.bbiPasteWholeDocument.Name = "bbiPasteWholeDocument";
			this.bbiPasteWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteWholeDocument_ItemClick);
			// 
			// bbiPasteItemDetailOnly
			// 
			resources.ApplyResources(this.bbiPasteItemDetailOnly, "bbiPasteItemDetailOnly");
		}
	}
}
