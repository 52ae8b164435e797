/*
 * Builds the form's layout: a help header, a button panel with Add, Edit, Delete and Manage, and a
 * read-only grid that is filled later with document number formats. The grid is grouped by
 * Category and then DocType, because GroupCount takes its first two sort columns. Each button and
 * the grid's double-click are wired to handlers in FormDocumentNoMaintenance. Three text
 * repository items reformat the flag and DocType values for display.
 */
#region Using Directives

using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.Controls;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Help;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using DevExpress.Data;

#endregion

namespace CYDETOR.TelroNex.GeneralMaint.DocumentNoFormat
{
	partial class FormDocumentNoMaintenance
	{
        /// <summary>
        /// Designer container; Dispose releases it together with the components it holds.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colFormat;
        private DevExpress.XtraGrid.Columns.GridColumn colIsDefault;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colNextNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colOneMonthOneSet;
        private DevExpress.XtraGrid.Columns.GridColumn colSample;
        /// <summary>
        /// Its embedded navigator hides the append, edit and remove buttons, so rows change only
        /// through the form's buttons.
        /// </summary>
        private DevExpress.XtraGrid.GridControl myGridControl;
        /// <summary>
        /// Grouped by Category and DocType, so its focused row handle can be a negative group-row
        /// handle.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Formats IsDefault with the same handler as repositoryItemTextEdit2, so both flag columns
        /// display alike.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        /// <summary>
        /// Attached to the DocType column and shows each stored code as its localized name.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.SimpleButton sbtnManage;
        /// <summary>
        /// Header whose help topic is set both here and again in the constructor.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container is released only on an explicit Dispose, not when disposing is false.
			if (disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDocumentNoMaintenance));
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnManage = new DevExpress.XtraEditors.SimpleButton();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.myGridControl = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colNextNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFormat = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsDefault = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colOneMonthOneSet = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colSample = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.sbtnManage);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnEdit);
			this.panel1.Controls.Add(this.btnAdd);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// sbtnManage
			// 
			resources.ApplyResources(this.sbtnManage, "sbtnManage");
			this.sbtnManage.Name = "sbtnManage";
			this.sbtnManage.Click += new System.EventHandler(this.sbtnManage_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
			this.btnDelete.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Click += new System.EventHandler(this.myDeleteButton_Click);
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Click += new System.EventHandler(this.myEditButton_Click);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// myGridControl
			// 
			resources.ApplyResources(this.myGridControl, "myGridControl");
			// 
			// 
			// 
			this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.myGridControl.MainView = this.gridView1;
			this.myGridControl.Name = "myGridControl";
			this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3});
			this.myGridControl.UseEmbeddedNavigator = true;
			this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			this.myGridControl.DoubleClick += new System.EventHandler(this.myGridControl_DoubleClick);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colDocType,
            this.colNextNumber,
            this.colFormat,
            this.colIsDefault,
            this.colOneMonthOneSet,
            this.colSample,
            this.colCategory});
			this.gridView1.GridControl = this.myGridControl;
			this.gridView1.GroupCount = 2;
			this.gridView1.Name = "gridView1";
			this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCategory, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocType, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			this.colName.OptionsColumn.AllowEdit = false;
			this.colName.OptionsColumn.ReadOnly = true;
			this.colName.OptionsFilter.AllowFilter = false;
			// 
			// colDocType
			// 
			resources.ApplyResources(this.colDocType, "colDocType");
			this.colDocType.ColumnEdit = this.repositoryItemTextEdit3;
			this.colDocType.FieldName = "DocType";
			this.colDocType.Name = "colDocType";
			this.colDocType.OptionsColumn.AllowEdit = false;
			this.colDocType.OptionsColumn.ReadOnly = true;
			// 
			// repositoryItemTextEdit3
			// 
			resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
			this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
			this.repositoryItemTextEdit3.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit3_FormatEditValue);
			// 
			// colNextNumber
			// 
			resources.ApplyResources(this.colNextNumber, "colNextNumber");
			this.colNextNumber.FieldName = "NextNumber";
			this.colNextNumber.Name = "colNextNumber";
			this.colNextNumber.OptionsColumn.AllowEdit = false;
			this.colNextNumber.OptionsColumn.ReadOnly = true;
			// 
			// colFormat
			// 
			resources.ApplyResources(this.colFormat, "colFormat");
			this.colFormat.FieldName = "Format";
			this.colFormat.Name = "colFormat";
			this.colFormat.OptionsColumn.AllowEdit = false;
			this.colFormat.OptionsColumn.ReadOnly = true;
			// 
			// colIsDefault
			// 
			resources.ApplyResources(this.colIsDefault, "colIsDefault");
			this.colIsDefault.ColumnEdit = this.repositoryItemTextEdit1;
			this.colIsDefault.FieldName = "IsDefault";
			this.colIsDefault.Name = "colIsDefault";
			this.colIsDefault.OptionsColumn.AllowEdit = false;
			this.colIsDefault.OptionsColumn.ReadOnly = true;
			// 
			// repositoryItemTextEdit1
			// 
			resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit2_FormatEditValue);
			// 
			// colOneMonthOneSet
			// 
			resources.ApplyResources(this.colOneMonthOneSet, "colOneMonthOneSet");
			this.colOneMonthOneSet.ColumnEdit = this.repositoryItemTextEdit2;
			this.colOneMonthOneSet.FieldName = "OneMonthOneSet";
			this.colOneMonthOneSet.Name = "colOneMonthOneSet";
			this.colOneMonthOneSet.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemTextEdit2
			// 
			resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
			this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
			this.repositoryItemTextEdit2.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit2_FormatEditValue);
			// 
			// colSample
			// 
			resources.ApplyResources(this.colSample, "colSample");
			this.colSample.FieldName = "Sample";
			this.colSample.Name = "colSample";
			this.colSample.OptionsColumn.AllowEdit = false;
			this.colSample.OptionsColumn.ReadOnly = true;
			// 
			// colCategory
			// 
			resources.ApplyResources(this.colCategory, "colCategory");
			this.colCategory.FieldName = "Category";
			this.colCategory.Name = "colCategory";
			this.colCategory.OptionsColumn.AllowEdit = false;
			this.colCategory.OptionsColumn.ReadOnly = true;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.ValueChecked = "T";
			this.repositoryItemCheckEdit1.ValueUnchecked = "F";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Document_Numbering_Format_Main.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormDocumentNoMaintenance
			// 
			resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.myGridControl);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelHeader1);
			this.KeyPreview = true;
			this.Name = "FormDocumentNoMaintenance";
			this.Load += new System.EventHandler(this.FormDocumentNoMaintenance_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDocumentNoMaintenance_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			this.ResumeLayout(false);

        }
		#endregion
	}
}
