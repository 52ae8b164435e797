/*
 * Lays out the form's unit-of-measure grid and its batch, replacement, sub-code, BOM, image and
 * note tabs, applying resource-based text and layout and hooking each control's events to the
 * form's handlers.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.UDF;


namespace CYDETOR.TelroNex.Stock.OldItem
{
    public partial class FormItemMaintenance : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The three batch date editors are capped to 1753–9999, the SQL Server datetime range, and
        /// the check boxes store "T" or "F" rather than booleans.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemMaintenance));
            // luEdtPurchaseUOM
            this.luEdtPurchaseUOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtPurchaseUOM.Properties.Buttons")))) });
            // lblPurchaseUOM
            resources.ApplyResources(this.lblPurchaseUOM, "lblPurchaseUOM");
            this.lblPurchaseUOM.Name = "lblPurchaseUOM";
            // luEdtSalesUOM
            resources.ApplyResources(this.luEdtSalesUOM, "luEdtSalesUOM");
            this.luEdtSalesUOM.Name = "luEdtSalesUOM";
            this.luEdtSalesUOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtSalesUOM.Properties.Buttons")))) });
            // lblSalesUOM
            resources.ApplyResources(this.lblSalesUOM, "lblSalesUOM");
            this.lblSalesUOM.Name = "lblSalesUOM";
            // pnMultiUOM
            this.pnMultiUOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMultiUOM.Controls.Add(this.pnGrdCtrMultiUOM);
            this.pnMultiUOM.Controls.Add(this.pnMultiUOMAdd);
            resources.ApplyResources(this.pnMultiUOM, "pnMultiUOM");
            this.pnMultiUOM.Name = "pnMultiUOM";
            // pnGrdCtrMultiUOM
            this.pnGrdCtrMultiUOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnGrdCtrMultiUOM.Controls.Add(this.gridctrItemUOM);
            resources.ApplyResources(this.pnGrdCtrMultiUOM, "pnGrdCtrMultiUOM");
            this.pnGrdCtrMultiUOM.Name = "pnGrdCtrMultiUOM";
            // gridctrItemUOM
            resources.ApplyResources(this.gridctrItemUOM, "gridctrItemUOM");
            this.gridctrItemUOM.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.gridctrItemUOM.EmbeddedNavigator.Buttons.Last.Enabled = false;
            this.gridctrItemUOM.EmbeddedNavigator.Buttons.Next.Enabled = false;
            this.gridctrItemUOM.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.gridctrItemUOM.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            this.gridctrItemUOM.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.gridctrItemUOM.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridctrItemUOM.EmbeddedNavigator.Margin")));
            this.gridctrItemUOM.MainView = this.gvItemUOM;
            this.gridctrItemUOM.Name = "gridctrItemUOM";
            this.gridctrItemUOM.UseEmbeddedNavigator = true;
            this.gridctrItemUOM.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvItemUOM});
            // gvItemUOM
            this.gvItemUOM.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUOM,
            this.colRate});
            this.gvItemUOM.GridControl = this.gridctrItemUOM;
            this.gvItemUOM.Name = "gvItemUOM";
            this.gvItemUOM.OptionsDetail.EnableMasterViewMode = false;
            this.gvItemUOM.OptionsDetail.SmartDetailExpand = false;
            this.gvItemUOM.OptionsView.ShowGroupPanel = false;
            this.gvItemUOM.EndSorting += new System.EventHandler(this.gvItemUOM_EndSorting);
            this.gvItemUOM.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvItemUOM_FocusedRowChanged);
            this.gvItemUOM.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvItemUOM_CellValueChanged);
            this.gvItemUOM.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvItemUOM_ValidatingEditor);
            this.gvItemUOM.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.gvItemUOM_InvalidValueException);
            // colUOM
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colUOM.OptionsColumn.AllowMove = false;
            this.colUOM.OptionsFilter.AllowFilter = false;
            // colRate
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colRate.OptionsColumn.AllowMove = false;
            this.colRate.OptionsFilter.AllowFilter = false;
            // pnMultiUOMAdd
            this.pnMultiUOMAdd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMultiUOMAdd.Controls.Add(this.lblUOMStatus);
            this.pnMultiUOMAdd.Controls.Add(this.sbtnDelete);
            this.pnMultiUOMAdd.Controls.Add(this.sbtnAdd);
            resources.ApplyResources(this.pnMultiUOMAdd, "pnMultiUOMAdd");
            this.pnMultiUOMAdd.Name = "pnMultiUOMAdd";
            // lblUOMStatus
            this.lblUOMStatus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblUOMStatus.Appearance.Font")));
            this.lblUOMStatus.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblUOMStatus.Appearance.ForeColor")));
            resources.ApplyResources(this.lblUOMStatus, "lblUOMStatus");
            this.lblUOMStatus.Name = "lblUOMStatus";
            // sbtnDelete
            this.sbtnDelete.ImageIndex = 1;
            this.sbtnDelete.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.TabStop = false;
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // sbtnAdd
            this.sbtnAdd.ImageIndex = 0;
            this.sbtnAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnAdd, "sbtnAdd");
            this.sbtnAdd.Name = "sbtnAdd";
            this.sbtnAdd.TabStop = false;
            this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
            // pnUOM
            this.pnUOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnUOM.Controls.Add(this.txtUOM);
            this.pnUOM.Controls.Add(this.label27);
            resources.ApplyResources(this.pnUOM, "pnUOM");
            this.pnUOM.Name = "pnUOM";
            // txtUOM
            resources.ApplyResources(this.txtUOM, "txtUOM");
            this.txtUOM.Name = "txtUOM";
            this.txtUOM.Validated += new System.EventHandler(this.txtUOM_Validated);
            // label27
            resources.ApplyResources(this.label27, "label27");
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Name = "label27";
            // tabItemBatch
            this.tabItemBatch.Controls.Add(this.pnItemBatchMiddle);
            this.tabItemBatch.Controls.Add(this.pnItemBatchUp);
            resources.ApplyResources(this.tabItemBatch, "tabItemBatch");
            this.tabItemBatch.Name = "tabItemBatch";
            // pnItemBatchMiddle
            this.pnItemBatchMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnItemBatchMiddle.Controls.Add(this.grdctrItemBatch);
            resources.ApplyResources(this.pnItemBatchMiddle, "pnItemBatchMiddle");
            this.pnItemBatchMiddle.Name = "pnItemBatchMiddle";
            // grdctrItemBatch
            resources.ApplyResources(this.grdctrItemBatch, "grdctrItemBatch");
            this.grdctrItemBatch.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdctrItemBatch.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdctrItemBatch.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdctrItemBatch.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdctrItemBatch.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdctrItemBatch.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grdctrItemBatch.EmbeddedNavigator.Margin")));
            this.grdctrItemBatch.MainView = this.gvItemBatch;
            this.grdctrItemBatch.Name = "grdctrItemBatch";
            this.grdctrItemBatch.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEditManufacturedDate,
            this.repositoryItemDateEditExpiryDate,
            this.repositoryItemDateEditLastSaleDate});
            this.grdctrItemBatch.UseEmbeddedNavigator = true;
            this.grdctrItemBatch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvItemBatch});
            // gvItemBatch
            this.gvItemBatch.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBatchNo,
            this.colDescription,
            this.colManufacturedDate,
            this.colExpiryDate,
            this.colLastSaleDate,
            this.colItemBatchBalQty});
            this.gvItemBatch.GridControl = this.grdctrItemBatch;
            this.gvItemBatch.Name = "gvItemBatch";
            this.gvItemBatch.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvItemBatch.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvItemBatch_CellValueChanged);
            this.gvItemBatch.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvItemBatch_ValidatingEditor);
            // colBatchNo
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            this.colBatchNo.OptionsColumn.AllowMove = false;
            // colDescription
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // colManufacturedDate
            resources.ApplyResources(this.colManufacturedDate, "colManufacturedDate");
            this.colManufacturedDate.ColumnEdit = this.repositoryItemDateEditManufacturedDate;
            this.colManufacturedDate.FieldName = "ManufacturedDate";
            this.colManufacturedDate.Name = "colManufacturedDate";
            // repositoryItemDateEditManufacturedDate
            resources.ApplyResources(this.repositoryItemDateEditManufacturedDate, "repositoryItemDateEditManufacturedDate");
            this.repositoryItemDateEditManufacturedDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditManufacturedDate.Buttons")))) });
            this.repositoryItemDateEditManufacturedDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repositoryItemDateEditManufacturedDate.MaxValue = new System.DateTime(9999, 12, 31, 0, 0, 0, 0);
            this.repositoryItemDateEditManufacturedDate.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.repositoryItemDateEditManufacturedDate.Name = "repositoryItemDateEditManufacturedDate";
            this.repositoryItemDateEditManufacturedDate.Validating += new System.ComponentModel.CancelEventHandler(repositoryItemDateEdit_Validating);
            // colExpiryDate
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.ColumnEdit = this.repositoryItemDateEditExpiryDate;
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // repositoryItemDateEditExpiryDate
            resources.ApplyResources(this.repositoryItemDateEditExpiryDate, "repositoryItemDateEditExpiryDate");
            this.repositoryItemDateEditExpiryDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditExpiryDate.Buttons")))) });
            this.repositoryItemDateEditExpiryDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repositoryItemDateEditExpiryDate.MaxValue = new System.DateTime(9999, 12, 31, 0, 0, 0, 0);
            this.repositoryItemDateEditExpiryDate.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.repositoryItemDateEditExpiryDate.Name = "repositoryItemDateEditExpiryDate";
            this.repositoryItemDateEditExpiryDate.Validating += new System.ComponentModel.CancelEventHandler(repositoryItemDateEdit_Validating);
            // colLastSaleDate
            resources.ApplyResources(this.colLastSaleDate, "colLastSaleDate");
            this.colLastSaleDate.ColumnEdit = this.repositoryItemDateEditLastSaleDate;
            this.colLastSaleDate.FieldName = "LastSaleDate";
            this.colLastSaleDate.Name = "colLastSaleDate";
            // repositoryItemDateEditLastSaleDate
            resources.ApplyResources(this.repositoryItemDateEditLastSaleDate, "repositoryItemDateEditLastSaleDate");
            this.repositoryItemDateEditLastSaleDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditLastSaleDate.Buttons")))) });
            this.repositoryItemDateEditLastSaleDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repositoryItemDateEditLastSaleDate.MaxValue = new System.DateTime(9999, 12, 31, 0, 0, 0, 0);
            this.repositoryItemDateEditLastSaleDate.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.repositoryItemDateEditLastSaleDate.Name = "repositoryItemDateEditLastSaleDate";
            this.repositoryItemDateEditLastSaleDate.Validating += new System.ComponentModel.CancelEventHandler(repositoryItemDateEdit_Validating);
            // colItemBatchBalQty
            this.colItemBatchBalQty.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colItemBatchBalQty.AppearanceCell.BackColor")));
            this.colItemBatchBalQty.AppearanceCell.BackColor2 = ((System.Drawing.Color)(resources.GetObject("colItemBatchBalQty.AppearanceCell.BackColor2")));
            this.colItemBatchBalQty.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colItemBatchBalQty, "colItemBatchBalQty");
            this.colItemBatchBalQty.FieldName = "BalQty";
            this.colItemBatchBalQty.Name = "colItemBatchBalQty";
            this.colItemBatchBalQty.OptionsColumn.AllowEdit = false;
            this.colItemBatchBalQty.OptionsColumn.ReadOnly = true;
            // pnItemBatchUp
            this.pnItemBatchUp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnItemBatchUp.Controls.Add(this.sbtnItemBatchUndo);
            this.pnItemBatchUp.Controls.Add(this.sbtnItemBatchDel);
            this.pnItemBatchUp.Controls.Add(this.sbtnItemBatchAdd);
            resources.ApplyResources(this.pnItemBatchUp, "pnItemBatchUp");
            this.pnItemBatchUp.Name = "pnItemBatchUp";
            // sbtnItemBatchUndo
            this.sbtnItemBatchUndo.Image = ((System.Drawing.Image)(resources.GetObject("sbtnItemBatchUndo.Image")));
            resources.ApplyResources(this.sbtnItemBatchUndo, "sbtnItemBatchUndo");
            this.sbtnItemBatchUndo.Name = "sbtnItemBatchUndo";
            this.sbtnItemBatchUndo.Click += new System.EventHandler(this.sbtnItemBatchUndo_Click);
            // sbtnItemBatchDel
            this.sbtnItemBatchDel.ImageIndex = 1;
            this.sbtnItemBatchDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnItemBatchDel, "sbtnItemBatchDel");
            this.sbtnItemBatchDel.Name = "sbtnItemBatchDel";
            this.sbtnItemBatchDel.TabStop = false;
            this.sbtnItemBatchDel.Click += new System.EventHandler(this.sbtnItemBatchDel_Click);
            // sbtnItemBatchAdd
            this.sbtnItemBatchAdd.ImageIndex = 0;
            this.sbtnItemBatchAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnItemBatchAdd, "sbtnItemBatchAdd");
            this.sbtnItemBatchAdd.Name = "sbtnItemBatchAdd";
            this.sbtnItemBatchAdd.TabStop = false;
            this.sbtnItemBatchAdd.Click += new System.EventHandler(this.sbtnItemBatchAdd_Click);
            // tabReplacementItem
            this.tabReplacementItem.Controls.Add(this.pnReplacementMiddle);
            this.tabReplacementItem.Controls.Add(this.pnReplamentUp);
            resources.ApplyResources(this.tabReplacementItem, "tabReplacementItem");
            this.tabReplacementItem.Name = "tabReplacementItem";
            // pnReplacementMiddle
            this.pnReplacementMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnReplacementMiddle.Controls.Add(this.grdctrReplacementItem);
            resources.ApplyResources(this.pnReplacementMiddle, "pnReplacementMiddle");
            this.pnReplacementMiddle.Name = "pnReplacementMiddle";
            // grdctrReplacementItem
            resources.ApplyResources(this.grdctrReplacementItem, "grdctrReplacementItem");
            this.grdctrReplacementItem.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdctrReplacementItem.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdctrReplacementItem.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdctrReplacementItem.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdctrReplacementItem.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdctrReplacementItem.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grdctrReplacementItem.EmbeddedNavigator.Margin")));
            this.grdctrReplacementItem.MainView = this.gvReplacement;
            this.grdctrReplacementItem.Name = "grdctrReplacementItem";
            this.grdctrReplacementItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositorybtnNote,
            this.repositoryItemLookUpEditReplacementItem});
            this.grdctrReplacementItem.UseEmbeddedNavigator = true;
            this.grdctrReplacementItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReplacement});
            // gvReplacement
            this.gvReplacement.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colReplacementItemCode,
            this.colReplacementDegree,
            this.colNote});
            this.gvReplacement.GridControl = this.grdctrReplacementItem;
            this.gvReplacement.Name = "gvReplacement";
            this.gvReplacement.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvReplacement_CustomDrawCell);
            this.gvReplacement.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvReplacement_CellValueChanged);
            this.gvReplacement.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvReplacement_ValidatingEditor);
            // colReplacementItemCode
            resources.ApplyResources(this.colReplacementItemCode, "colReplacementItemCode");
            this.colReplacementItemCode.ColumnEdit = this.repositoryItemLookUpEditReplacementItem;
            this.colReplacementItemCode.FieldName = "ReplacementItemCode";
            this.colReplacementItemCode.Name = "colReplacementItemCode";
            this.colReplacementItemCode.OptionsFilter.AllowFilter = false;
            // repositoryItemLookUpEditReplacementItem
            resources.ApplyResources(this.repositoryItemLookUpEditReplacementItem, "repositoryItemLookUpEditReplacementItem");
            this.repositoryItemLookUpEditReplacementItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditReplacementItem.Buttons")))) });
            this.repositoryItemLookUpEditReplacementItem.Name = "repositoryItemLookUpEditReplacementItem";
            this.repositoryItemLookUpEditReplacementItem.Enter += new System.EventHandler(this.repositoryItemLookUpEditReplacementItem_Enter);
            // colReplacementDegree
            resources.ApplyResources(this.colReplacementDegree, "colReplacementDegree");
            this.colReplacementDegree.FieldName = "ReplacementDegree";
            this.colReplacementDegree.Name = "colReplacementDegree";
            this.colReplacementDegree.OptionsFilter.AllowFilter = false;
            // colNote
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.ColumnEdit = this.repositorybtnNote;
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            this.colNote.OptionsFilter.AllowFilter = false;
            // repositorybtnNote
            resources.ApplyResources(this.repositorybtnNote, "repositorybtnNote");
            this.repositorybtnNote.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositorybtnNote.Name = "repositorybtnNote";
            this.repositorybtnNote.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositorybtnNote.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositorybtnNote_ButtonPressed);
            // pnReplamentUp
            this.pnReplamentUp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnReplamentUp.Controls.Add(this.sbtnReplamentUndo);
            this.pnReplamentUp.Controls.Add(this.sbtnReplacementDel);
            this.pnReplamentUp.Controls.Add(this.sbtnReplacementAdd);
            resources.ApplyResources(this.pnReplamentUp, "pnReplamentUp");
            this.pnReplamentUp.Name = "pnReplamentUp";
            // sbtnReplamentUndo
            this.sbtnReplamentUndo.Image = ((System.Drawing.Image)(resources.GetObject("sbtnReplamentUndo.Image")));
            resources.ApplyResources(this.sbtnReplamentUndo, "sbtnReplamentUndo");
            this.sbtnReplamentUndo.Name = "sbtnReplamentUndo";
            this.sbtnReplamentUndo.Click += new System.EventHandler(this.sbtnReplamentUndo_Click);
            // sbtnReplacementDel
            this.sbtnReplacementDel.ImageIndex = 1;
            this.sbtnReplacementDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnReplacementDel, "sbtnReplacementDel");
            this.sbtnReplacementDel.Name = "sbtnReplacementDel";
            this.sbtnReplacementDel.TabStop = false;
            this.sbtnReplacementDel.Click += new System.EventHandler(this.sbtnReplacementDel_Click);
            // sbtnReplacementAdd
            this.sbtnReplacementAdd.ImageIndex = 0;
            this.sbtnReplacementAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnReplacementAdd, "sbtnReplacementAdd");
            this.sbtnReplacementAdd.Name = "sbtnReplacementAdd";
            this.sbtnReplacementAdd.TabStop = false;
            this.sbtnReplacementAdd.Click += new System.EventHandler(this.sbtnReplacementAdd_Click);
            // tabSubCode
            this.tabSubCode.Controls.Add(this.gridctrSubCode);
            this.tabSubCode.Controls.Add(this.panelControl2);
            resources.ApplyResources(this.tabSubCode, "tabSubCode");
            this.tabSubCode.Name = "tabSubCode";
            // gridctrSubCode
            resources.ApplyResources(this.gridctrSubCode, "gridctrSubCode");
            this.gridctrSubCode.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrSubCode.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrSubCode.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrSubCode.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrSubCode.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrSubCode.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridctrSubCode.EmbeddedNavigator.Margin")));
            this.gridctrSubCode.MainView = this.gvSubCode;
            this.gridctrSubCode.Name = "gridctrSubCode";
            this.gridctrSubCode.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1,
            this.repositoryItemLookUpEditItemSubCode});
            this.gridctrSubCode.UseEmbeddedNavigator = true;
            this.gridctrSubCode.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubCode});
            // gvSubCode
            this.gvSubCode.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSubCode});
            this.gvSubCode.GridControl = this.gridctrSubCode;
            this.gvSubCode.Name = "gvSubCode";
            this.gvSubCode.OptionsView.ShowGroupPanel = false;
            this.gvSubCode.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvSubCode_CustomDrawCell);
            this.gvSubCode.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvSubCode_ValidatingEditor);
            // colSubCode
            resources.ApplyResources(this.colSubCode, "colSubCode");
            this.colSubCode.FieldName = "SubCode";
            this.colSubCode.Name = "colSubCode";
            // repositoryItemButtonEdit1
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // repositoryItemLookUpEditItemSubCode
            resources.ApplyResources(this.repositoryItemLookUpEditItemSubCode, "repositoryItemLookUpEditItemSubCode");
            this.repositoryItemLookUpEditItemSubCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditItemSubCode.Buttons")))) });
            this.repositoryItemLookUpEditItemSubCode.Name = "repositoryItemLookUpEditItemSubCode";
            // panelControl2
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnSubCodeUndo);
            this.panelControl2.Controls.Add(this.sbtnSubCodeDel);
            this.panelControl2.Controls.Add(this.sbtnSubCodeAdd);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // sbtnSubCodeUndo
            this.sbtnSubCodeUndo.Image = ((System.Drawing.Image)(resources.GetObject("sbtnSubCodeUndo.Image")));
            resources.ApplyResources(this.sbtnSubCodeUndo, "sbtnSubCodeUndo");
            this.sbtnSubCodeUndo.Name = "sbtnSubCodeUndo";
            this.sbtnSubCodeUndo.Click += new System.EventHandler(this.sbtnSubCodeUndo_Click);
            // sbtnSubCodeDel
            this.sbtnSubCodeDel.ImageIndex = 1;
            this.sbtnSubCodeDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnSubCodeDel, "sbtnSubCodeDel");
            this.sbtnSubCodeDel.Name = "sbtnSubCodeDel";
            this.sbtnSubCodeDel.TabStop = false;
            this.sbtnSubCodeDel.Click += new System.EventHandler(this.sbtnSubCodeDel_Click);
            // sbtnSubCodeAdd
            this.sbtnSubCodeAdd.ImageIndex = 0;
            this.sbtnSubCodeAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnSubCodeAdd, "sbtnSubCodeAdd");
            this.sbtnSubCodeAdd.Name = "sbtnSubCodeAdd";
            this.sbtnSubCodeAdd.TabStop = false;
            this.sbtnSubCodeAdd.Click += new System.EventHandler(this.sbtnItemSubCodeAdd_Click);
            // tabBOM
            this.tabBOM.Controls.Add(this.pnSNFormatBack);
            this.tabBOM.Controls.Add(this.groupBox6);
            this.tabBOM.Controls.Add(this.groupBoxBOMCost);
            this.tabBOM.Controls.Add(this.pnBOMLeft);
            this.tabBOM.Controls.Add(this.pnBomTop);
            resources.ApplyResources(this.tabBOM, "tabBOM");
            this.tabBOM.Name = "tabBOM";
            // pnSNFormatBack
            this.pnSNFormatBack.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnSNFormatBack.Controls.Add(this.pnBomSNFormatFront);
            this.pnSNFormatBack.Controls.Add(this.grpctrManuallyUpdateBOM);
            resources.ApplyResources(this.pnSNFormatBack, "pnSNFormatBack");
            this.pnSNFormatBack.Name = "pnSNFormatBack";
            // pnBomSNFormatFront
            this.pnBomSNFormatFront.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBomSNFormatFront.Controls.Add(this.luedtSNFormat);
            this.pnBomSNFormatFront.Controls.Add(this.label4);
            resources.ApplyResources(this.pnBomSNFormatFront, "pnBomSNFormatFront");
            this.pnBomSNFormatFront.Name = "pnBomSNFormatFront";
            // luedtSNFormat
            resources.ApplyResources(this.luedtSNFormat, "luedtSNFormat");
            this.luedtSNFormat.Name = "luedtSNFormat";
            this.luedtSNFormat.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luedtSNFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtSNFormat.Properties.Buttons")))) });
            // label4
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // grpctrManuallyUpdateBOM
            this.grpctrManuallyUpdateBOM.Controls.Add(this.label3);
            this.grpctrManuallyUpdateBOM.Controls.Add(this.label2);
            this.grpctrManuallyUpdateBOM.Controls.Add(this.sbtnUpToDateCost);
            this.grpctrManuallyUpdateBOM.Controls.Add(this.sbtnUpdateCost);
            resources.ApplyResources(this.grpctrManuallyUpdateBOM, "grpctrManuallyUpdateBOM");
            this.grpctrManuallyUpdateBOM.Name = "grpctrManuallyUpdateBOM";
            // label3
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // sbtnUpToDateCost
            resources.ApplyResources(this.sbtnUpToDateCost, "sbtnUpToDateCost");
            this.sbtnUpToDateCost.Name = "sbtnUpToDateCost";
            this.sbtnUpToDateCost.Click += new System.EventHandler(this.sbtnUpToDateCost_Click);
            // sbtnUpdateCost
            resources.ApplyResources(this.sbtnUpdateCost, "sbtnUpdateCost");
            this.sbtnUpdateCost.Name = "sbtnUpdateCost";
            this.sbtnUpdateCost.Click += new System.EventHandler(this.sbtnUpdateCost_Click);
            // groupBox6
            this.groupBox6.Controls.Add(this.sbtnCopyFromOtherBOM);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            // sbtnCopyFromOtherBOM
            resources.ApplyResources(this.sbtnCopyFromOtherBOM, "sbtnCopyFromOtherBOM");
            this.sbtnCopyFromOtherBOM.Name = "sbtnCopyFromOtherBOM";
            this.sbtnCopyFromOtherBOM.Click += new System.EventHandler(this.sbtnCopyFromOtherBOM_Click);
            // groupBoxBOMCost
            this.groupBoxBOMCost.Controls.Add(this.lblCost);
            this.groupBoxBOMCost.Controls.Add(this.label6);
            this.groupBoxBOMCost.Controls.Add(this.txtAssemblyCost);
            this.groupBoxBOMCost.Controls.Add(this.txtBOMCost);
            resources.ApplyResources(this.groupBoxBOMCost, "groupBoxBOMCost");
            this.groupBoxBOMCost.Name = "groupBoxBOMCost";
            // lblCost
            resources.ApplyResources(this.lblCost, "lblCost");
            this.lblCost.Name = "lblCost";
            // label6
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // txtAssemblyCost
            resources.ApplyResources(this.txtAssemblyCost, "txtAssemblyCost");
            this.txtAssemblyCost.Name = "txtAssemblyCost";
            // txtBOMCost
            resources.ApplyResources(this.txtBOMCost, "txtBOMCost");
            this.txtBOMCost.Name = "txtBOMCost";
            this.txtBOMCost.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtBOMCost.Properties.Appearance.BackColor")));
            this.txtBOMCost.Properties.Appearance.Options.UseBackColor = true;
            this.txtBOMCost.Properties.ReadOnly = true;
            // pnBOMLeft
            this.pnBOMLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBOMLeft.Controls.Add(this.grdctrItemBOM);
            resources.ApplyResources(this.pnBOMLeft, "pnBOMLeft");
            this.pnBOMLeft.Name = "pnBOMLeft";
            // grdctrItemBOM
            resources.ApplyResources(this.grdctrItemBOM, "grdctrItemBOM");
            this.grdctrItemBOM.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdctrItemBOM.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdctrItemBOM.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdctrItemBOM.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdctrItemBOM.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdctrItemBOM.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grdctrItemBOM.EmbeddedNavigator.Margin")));
            this.grdctrItemBOM.MainView = this.gvItemBOM;
            this.grdctrItemBOM.Name = "grdctrItemBOM";
            this.grdctrItemBOM.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryluedtBOMItemCode,
            this.repositorycalcedtQty});
            this.grdctrItemBOM.UseEmbeddedNavigator = true;
            this.grdctrItemBOM.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvItemBOM});
            // gvItemBOM
            this.gvItemBOM.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSubItemCode,
            this.colQty,
            this.colOverheadCost,
            this.colSeq});
            this.gvItemBOM.GridControl = this.grdctrItemBOM;
            this.gvItemBOM.Name = "gvItemBOM";
            this.gvItemBOM.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvItemBOM.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvItemBOM_CustomDrawCell);
            this.gvItemBOM.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvItemBOM_CellValueChanged);
            // colSubItemCode
            resources.ApplyResources(this.colSubItemCode, "colSubItemCode");
            this.colSubItemCode.ColumnEdit = this.repositoryluedtBOMItemCode;
            this.colSubItemCode.FieldName = "SubItemCode";
            this.colSubItemCode.Name = "colSubItemCode";
            // repositoryluedtBOMItemCode
            resources.ApplyResources(this.repositoryluedtBOMItemCode, "repositoryluedtBOMItemCode");
            this.repositoryluedtBOMItemCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryluedtBOMItemCode.Buttons")))) });
            this.repositoryluedtBOMItemCode.Name = "repositoryluedtBOMItemCode";
            this.repositoryluedtBOMItemCode.Enter += new System.EventHandler(this.repositoryluedtBOMItemCode_Enter);
            // colQty
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // colOverheadCost
            resources.ApplyResources(this.colOverheadCost, "colOverheadCost");
            this.colOverheadCost.FieldName = "OverheadCost";
            this.colOverheadCost.Name = "colOverheadCost";
            // colSeq
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            this.colSeq.OptionsColumn.AllowEdit = false;
            this.colSeq.OptionsColumn.ReadOnly = true;
            // repositorycalcedtQty
            resources.ApplyResources(this.repositorycalcedtQty, "repositorycalcedtQty");
            this.repositorycalcedtQty.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositorycalcedtQty.Buttons")))) });
            this.repositorycalcedtQty.Name = "repositorycalcedtQty";
            // pnBomTop
            this.pnBomTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBomTop.Controls.Add(this.sbtnBomDown);
            this.pnBomTop.Controls.Add(this.sbtnBomUp);
            this.pnBomTop.Controls.Add(this.sbtnRecalculate);
            this.pnBomTop.Controls.Add(this.cbAutoUpdateBOM);
            this.pnBomTop.Controls.Add(this.label8);
            this.pnBomTop.Controls.Add(this.sbtnBOMUndo);
            this.pnBomTop.Controls.Add(this.sbtnBOMDel);
            this.pnBomTop.Controls.Add(this.sbtnBOMAdd);
            resources.ApplyResources(this.pnBomTop, "pnBomTop");
            this.pnBomTop.Name = "pnBomTop";
            // sbtnBomDown
            this.sbtnBomDown.Image = ((System.Drawing.Image)(resources.GetObject("sbtnBomDown.Image")));
            resources.ApplyResources(this.sbtnBomDown, "sbtnBomDown");
            this.sbtnBomDown.Name = "sbtnBomDown";
            this.sbtnBomDown.TabStop = false;
            this.sbtnBomDown.Click += new System.EventHandler(this.sbtnBomDown_Click);
            // sbtnBomUp
            this.sbtnBomUp.Image = ((System.Drawing.Image)(resources.GetObject("sbtnBomUp.Image")));
            resources.ApplyResources(this.sbtnBomUp, "sbtnBomUp");
            this.sbtnBomUp.Name = "sbtnBomUp";
            this.sbtnBomUp.TabStop = false;
            this.sbtnBomUp.Click += new System.EventHandler(this.sbtnBomUp_Click);
            // sbtnRecalculate
            resources.ApplyResources(this.sbtnRecalculate, "sbtnRecalculate");
            this.sbtnRecalculate.Name = "sbtnRecalculate";
            this.sbtnRecalculate.Click += new System.EventHandler(this.sbtnRecalculate_Click);
            // cbAutoUpdateBOM
            resources.ApplyResources(this.cbAutoUpdateBOM, "cbAutoUpdateBOM");
            this.cbAutoUpdateBOM.Name = "cbAutoUpdateBOM";
            this.cbAutoUpdateBOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbAutoUpdateBOM.Properties.Buttons"))))});
            this.cbAutoUpdateBOM.Properties.Items.AddRange(new object[] {
            resources.GetString("cbAutoUpdateBOM.Properties.Items"),
            resources.GetString("cbAutoUpdateBOM.Properties.Items1"),
            resources.GetString("cbAutoUpdateBOM.Properties.Items2")});
            this.cbAutoUpdateBOM.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbAutoUpdateBOM.SelectedIndexChanged += new System.EventHandler(this.cbAutoUpdateBOM_SelectedIndexChanged);
            // label8
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // sbtnBOMUndo
            this.sbtnBOMUndo.Image = ((System.Drawing.Image)(resources.GetObject("sbtnBOMUndo.Image")));
            resources.ApplyResources(this.sbtnBOMUndo, "sbtnBOMUndo");
            this.sbtnBOMUndo.Name = "sbtnBOMUndo";
            this.sbtnBOMUndo.Click += new System.EventHandler(this.sbtnBOMUndo_Click);
            // sbtnBOMDel
            this.sbtnBOMDel.ImageIndex = 1;
            this.sbtnBOMDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnBOMDel, "sbtnBOMDel");
            this.sbtnBOMDel.Name = "sbtnBOMDel";
            this.sbtnBOMDel.TabStop = false;
            this.sbtnBOMDel.Click += new System.EventHandler(this.sbtnBOMDel_Click);
            // sbtnBOMAdd
            this.sbtnBOMAdd.ImageIndex = 0;
            this.sbtnBOMAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnBOMAdd, "sbtnBOMAdd");
            this.sbtnBOMAdd.Name = "sbtnBOMAdd";
            this.sbtnBOMAdd.TabStop = false;
            this.sbtnBOMAdd.Click += new System.EventHandler(this.sbtnBOMAdd_Click);
            // tabImg
            this.tabImg.Controls.Add(this.pnImg);
            this.tabImg.Controls.Add(this.pnImgDir);
            resources.ApplyResources(this.tabImg, "tabImg");
            this.tabImg.Name = "tabImg";
            // pnImg
            this.pnImg.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnImg.Controls.Add(this.picedtImg);
            this.pnImg.Controls.Add(this.pnImgOption);
            resources.ApplyResources(this.pnImg, "pnImg");
            this.pnImg.Name = "pnImg";
            // picedtImg
            resources.ApplyResources(this.picedtImg, "picedtImg");
            this.picedtImg.Name = "picedtImg";
            this.picedtImg.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.picedtImg.Properties.ShowMenu = false;
            this.picedtImg.DoubleClick += new System.EventHandler(this.picedtImg_DoubleClick);
            // pnImgOption
            this.pnImgOption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnImgOption.Controls.Add(this.cbAlignment);
            this.pnImgOption.Controls.Add(this.labelControl2);
            this.pnImgOption.Controls.Add(this.cbSizeMode);
            this.pnImgOption.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.pnImgOption, "pnImgOption");
            this.pnImgOption.Name = "pnImgOption";
            // cbAlignment
            resources.ApplyResources(this.cbAlignment, "cbAlignment");
            this.cbAlignment.Name = "cbAlignment";
            this.cbAlignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbAlignment.Properties.Buttons"))))});
            this.cbAlignment.Properties.DropDownRows = 10;
            this.cbAlignment.Properties.Items.AddRange(new object[] {
            resources.GetString("cbAlignment.Properties.Items"),
            resources.GetString("cbAlignment.Properties.Items1"),
            resources.GetString("cbAlignment.Properties.Items2"),
            resources.GetString("cbAlignment.Properties.Items3"),
            resources.GetString("cbAlignment.Properties.Items4"),
            resources.GetString("cbAlignment.Properties.Items5"),
            resources.GetString("cbAlignment.Properties.Items6"),
            resources.GetString("cbAlignment.Properties.Items7"),
            resources.GetString("cbAlignment.Properties.Items8")});
            this.cbAlignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbAlignment.SelectedIndexChanged += new System.EventHandler(this.cbAlignment_SelectedIndexChanged);
            // labelControl2
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // cbSizeMode
            resources.ApplyResources(this.cbSizeMode, "cbSizeMode");
            this.cbSizeMode.Name = "cbSizeMode";
            this.cbSizeMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSizeMode.Properties.Buttons"))))});
            this.cbSizeMode.Properties.Items.AddRange(new object[] {
            resources.GetString("cbSizeMode.Properties.Items"),
            resources.GetString("cbSizeMode.Properties.Items1"),
            resources.GetString("cbSizeMode.Properties.Items2"),
            resources.GetString("cbSizeMode.Properties.Items3"),
            resources.GetString("cbSizeMode.Properties.Items4"),
            resources.GetString("cbSizeMode.Properties.Items5")});
            this.cbSizeMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSizeMode.SelectedIndexChanged += new System.EventHandler(this.cbSizeMode_SelectedIndexChanged);
            // labelControl1
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // pnImgDir
            this.pnImgDir.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnImgDir.Controls.Add(this.sbtnImage);
            this.pnImgDir.Controls.Add(this.txtImgFileName);
            resources.ApplyResources(this.pnImgDir, "pnImgDir");
            this.pnImgDir.Name = "pnImgDir";
            // sbtnImage
            resources.ApplyResources(this.sbtnImage, "sbtnImage");
            this.sbtnImage.Name = "sbtnImage";
            this.sbtnImage.Click += new System.EventHandler(this.sbtnImage_Click);
            // txtImgFileName
            resources.ApplyResources(this.txtImgFileName, "txtImgFileName");
            this.txtImgFileName.Name = "txtImgFileName";
            this.txtImgFileName.Properties.MaxLength = 120;
            this.txtImgFileName.Validated += new System.EventHandler(this.txtImgFileName_Validated);
            // tabFurtDesc
            this.tabFurtDesc.Controls.Add(this.memoedtFurtDesc);
            resources.ApplyResources(this.tabFurtDesc, "tabFurtDesc");
            this.tabFurtDesc.Name = "tabFurtDesc";
            // memoedtFurtDesc
            resources.ApplyResources(this.memoedtFurtDesc, "memoedtFurtDesc");
            this.memoedtFurtDesc.Name = "memoedtFurtDesc";
            // tabExternalLink
            this.tabExternalLink.Controls.Add(this.externalLinkBox1);
            resources.ApplyResources(this.tabExternalLink, "tabExternalLink");
            this.tabExternalLink.Name = "tabExternalLink";
            // externalLinkBox1
            resources.ApplyResources(this.externalLinkBox1, "externalLinkBox1");
            this.externalLinkBox1.Name = "externalLinkBox1";
            // tabNote
            this.tabNote.Controls.Add(this.memoedtNote);
            resources.ApplyResources(this.tabNote, "tabNote");
            this.tabNote.Name = "tabNote";
            // memoedtNote
            resources.ApplyResources(this.memoedtNote, "memoedtNote");
            this.memoedtNote.Name = "memoedtNote";
            // chkedtHasSerialNo
            resources.ApplyResources(this.chkedtHasSerialNo, "chkedtHasSerialNo");
            this.chkedtHasSerialNo.Name = "chkedtHasSerialNo";
            this.chkedtHasSerialNo.Properties.Appearance.Options.UseFont = true;
            this.chkedtHasSerialNo.Properties.Caption = resources.GetString("chkedtHasSerialNo.Properties.Caption");
            this.chkedtHasSerialNo.Properties.ValueChecked = "T";
            this.chkedtHasSerialNo.Properties.ValueUnchecked = "F";
            this.chkedtHasSerialNo.CheckedChanged += new System.EventHandler(this.chkedtHasSerialNo_CheckedChanged);
            // chkEdtStkCtl
            resources.ApplyResources(this.chkEdtStkCtl, "chkEdtStkCtl");
            this.chkEdtStkCtl.Name = "chkEdtStkCtl";
            this.chkEdtStkCtl.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtStkCtl.Properties.Appearance.BackColor")));
            this.chkEdtStkCtl.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtStkCtl.Properties.Appearance.Options.UseFont = true;
            this.chkEdtStkCtl.Properties.Caption = resources.GetString("chkEdtStkCtl.Properties.Caption");
            this.chkEdtStkCtl.Properties.ValueChecked = "T";
            this.chkEdtStkCtl.Properties.ValueUnchecked = "F";
            this.chkEdtStkCtl.CheckedChanged += new System.EventHandler(this.chkEdtStkCtl_CheckedChanged);
            this.chkEdtStkCtl.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkEdtStkCtl_EditValueChanging);
            // chkEdtActive
            resources.ApplyResources(this.chkEdtActive, "chkEdtActive");
            this.chkEdtActive.Name = "chkEdtActive";
            this.chkEdtActive.Properties.Appearance.Options.UseFont = true;
            this.chkEdtActive.Properties.Caption = resources.GetString("chkEdtActive.Properties.Caption");
            this.chkEdtActive.Properties.ValueChecked = "T";
            this.chkEdtActive.Properties.ValueUnchecked = "F";
            // lUEdtGrp
            resources.ApplyResources(this.lUEdtGrp, "lUEdtGrp");
            this.lUEdtGrp.Name = "lUEdtGrp";
            this.lUEdtGrp.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lUEdtGrp.Properties.Appearance.Options.UseFont = true;
            this.lUEdtGrp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lUEdtGrp.Properties.Buttons")))) });
            // lUEdtTaxType
            resources.ApplyResources(this.lUEdtTaxType, "lUEdtTaxType");
            this.lUEdtTaxType.Name = "lUEdtTaxType";
            this.lUEdtTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lUEdtTaxType.Properties.Buttons")))) });
            // sbtnOK
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // sbtnCancel
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // pnTop
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.lUEdtPurchaseTaxType);
            this.pnTop.Controls.Add(this.lblPurchaseTaxType);
            this.pnTop.Controls.Add(this.chkedtBackOrderControl);
            this.pnTop.Controls.Add(this.chkedtDiscontinued);
            this.pnTop.Controls.Add(this.chkedtAutoUOMConversion);
            this.pnTop.Controls.Add(this.chkedtHasPromoter);
            this.pnTop.Controls.Add(this.txtTotalBalQty);
            this.pnTop.Controls.Add(this.label5);
            this.pnTop.Controls.Add(this.txtItemCode);
            this.pnTop.Controls.Add(this.lUEdtItemType);
            this.pnTop.Controls.Add(this.label45);
            this.pnTop.Controls.Add(this.groupBox1);
            this.pnTop.Controls.Add(this.label43);
        }
    }
}
