/*
 * Lists knock-off links whose gain/loss date is earlier than the date of the knocking-off document
 * or of the document it knocks off. It covers AR and AP credit notes, payments and refunds, and
 * ARAP contras. The constructor builds the controls, gives the form a short height, attaches a
 * saved layout to the grid and sets the formats of the three date fields. Each click of the button
 * runs one query, binds the result to a read-only grid and makes the form taller so the grid
 * shows. Nothing is written back to the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Misc;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Fixes {
	public class FormCheckInconsistentKnockOffDate : XtraForm {
		/// <summary>
		/// Connection settings from the constructor. They are assigned before CustomizeGridLayout,
		/// InitForm and the query use them.
		/// </summary>
		private DBSetting myDBSetting;
		private System.ComponentModel.IContainer components;
		private SimpleButton btnCheckInconsistentKODate;
		private Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraGrid.GridControl gCtlKnockOff;
		private DevExpress.XtraGrid.Views.Grid.GridView gvKnockOff;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemChkedtTick;
		private DevExpress.XtraGrid.Columns.GridColumn colARAPDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colARAPDocType;
		private DevExpress.XtraGrid.Columns.GridColumn colARAPDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDocType;

		/// <summary>
		/// InitializeComponent must run first, because the layout helper and InitForm work on the
		/// grid view and controls it creates.
		/// </summary>
		public FormCheckInconsistentKnockOffDate(DBSetting dbSetting) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.myDBSetting = dbSetting;
			this.Icon = Application.Icon;

			// At this height only the header, label and button are meant to show until a check has
			// been run.
			this.Height = CalcNewY(170);
			// The new object is not stored anywhere; only its construction, with the form's Name
			// and the grid view, is needed.
			new CustomizeGridLayout(myDBSetting, this.Name, this.gvKnockOff);
			InitForm();
		}

		/// <summary>
		/// Registers the "Date2" format for the three date fields the query returns, then applies
		/// the registered fields to this form's controls. The names match the FieldName values of
		/// the grid columns.
		/// </summary>
		private void InitForm() {
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
			formControlUtil.AddField("DocDate", "Date2");
			formControlUtil.AddField("SourceDocDate", "Date2");
			formControlUtil.AddField("GainLossDate", "Date2");
			formControlUtil.InitControls(this);
		}

		/// <summary>
		/// The height is set after the query, so if the query throws, the form keeps its short
		/// height.
		/// </summary>
		private void btnCheckInconsistentKODate_Click(object sender, EventArgs e) {
			CheckInconsistentKODate();
			this.Height = CalcNewY(565);
		}
		
		/// <summary>
		/// Each of the 16 UNION ALL branches joins a document table (A) to its knock-off table (B)
		/// on DocKey, and joins B.KnockOffDocKey to one target table (C). DocNameType labels the
		/// kind of document in A. The outer WHERE keeps a row when GainLossDate is before either
		/// date. For example, with DocDate 10, SourceDocDate 1 and GainLossDate 5 (as days of one
		/// month), 5 &lt; 10 holds, so the row is listed. A NULL GainLossDate makes both
		/// comparisons unknown, so such rows are never listed.
		/// </summary>
		private void CheckInconsistentKODate() {
			string sql = @"Select * From (Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'AR Credit Note' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From ARCN A 
INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey
INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey
UNION ALL 
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'AR Credit Note' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From ARCN A 
INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey
INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey
UNION ALL
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'AR Payment' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From ARPayment A 
INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey
INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey
UNION ALL
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'AR Payment' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From ARPayment A 
INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey
INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey
UNION ALL
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'AR Refund' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From ARRefund A
INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey
INNER JOIN ARPayment C ON B.KnockOffDocKey = C.DocKey
UNION ALL
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'AR Refund' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From ARRefund A
INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey
INNER JOIN ARCN C ON B.KnockOffDocKey = C.DocKey
UNION ALL
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'AP Credit Note' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From APCN A
INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey
INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
UNION ALL 
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'AP Credit Note' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From APCN A
INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey
INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
UNION ALL 
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'AP Payment' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From APPayment A 
INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey
INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
UNION ALL
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'AP Payment' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From APPayment A 
INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey
INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
UNION ALL
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'AP Refund' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From APRefund A 
INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey
INNER JOIN APPayment C ON B.KnockOffDocKey = C.DocKey
UNION ALL
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'AP Refund' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From APRefund A 
INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey
INNER JOIN APCN C ON B.KnockOffDocKey = C.DocKey
UNION ALL 
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'ARAP Contra' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From ARAPContra A
INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey
INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey
UNION ALL 
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'ARAP Contra' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From ARAPContra A
INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey
INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey
UNION ALL 
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'ARAP Contra' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From ARAPContra A
INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey
INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
UNION ALL 
Select A.DocNo, A.DocDate, C.DocNo AS SourceDocNo, C.DocDate AS SourceDocDate, B.KnockOffKey, 'ARAP Contra' AS DocNameType
, B.KnockOffDocType, B.GainLossDate
From ARAPContra A
INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey
INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey)TempTable
Where GainLossDate < DocDate OR GainLossDate < SourceDocDate";
			
			// Each run binds a new table and replaces the previous result. An empty result leaves
			// the grid empty.
			DataTable dtGLDTL = myDBSetting.GetDataTable(sql, false);
			this.gCtlKnockOff.DataSource = dtGLDTL;

		}
		
		/// <summary>
		/// Multiplies a design value by AutoScaleDimensions.Height / 96 and rounds it. At 96 the
		/// value is unchanged. At 120, 170 gives 212.5, which Math.Round turns into 212 by rounding
		/// to even.
		/// </summary>
		private int CalcNewY(int y) {
			return Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height * y / 96));
		}

		/// <summary>
		/// Disposes the designer component container, if there is one, before the base form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Designer-built layout. Each column's FieldName must match an alias in the query (DocNo,
		/// DocDate, SourceDocNo, SourceDocDate, GainLossDate, DocNameType, KnockOffDocType), so
		/// renaming an alias needs the same change here. The view is not editable, and the
		/// navigator's edit buttons are hidden.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCheckInconsistentKnockOffDate));
            this.btnCheckInconsistentKODate = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gCtlKnockOff = new DevExpress.XtraGrid.GridControl();
            this.gvKnockOff = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colARAPDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colARAPDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colARAPDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemChkedtTick = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlKnockOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKnockOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemChkedtTick)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCheckInconsistentKODate
            // 
            resources.ApplyResources(this.btnCheckInconsistentKODate, "btnCheckInconsistentKODate");
            this.btnCheckInconsistentKODate.Name = "btnCheckInconsistentKODate";
            this.btnCheckInconsistentKODate.Click += new System.EventHandler(this.btnCheckInconsistentKODate_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // gCtlKnockOff
            // 
            // 
            // gCtlKnockOff.EmbeddedNavigator
            // 
            this.gCtlKnockOff.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlKnockOff.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlKnockOff.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlKnockOff.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlKnockOff.EmbeddedNavigator.Buttons.Remove.Visible = false;
            resources.ApplyResources(this.gCtlKnockOff, "gCtlKnockOff");
            this.gCtlKnockOff.MainView = this.gvKnockOff;
            this.gCtlKnockOff.Name = "gCtlKnockOff";
            this.gCtlKnockOff.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemChkedtTick});
            this.gCtlKnockOff.UseEmbeddedNavigator = true;
            this.gCtlKnockOff.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvKnockOff});
            // 
            // gvKnockOff
            // 
            this.gvKnockOff.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colARAPDocNo,
            this.colARAPDocDate,
            this.colDocNo,
            this.colDocDate,
            this.colKnockOffDate,
            this.colARAPDocType,
            this.colDocType});
            this.gvKnockOff.GridControl = this.gCtlKnockOff;
            this.gvKnockOff.Name = "gvKnockOff";
            this.gvKnockOff.OptionsBehavior.Editable = false;
            // 
            // colARAPDocNo
            // 
            resources.ApplyResources(this.colARAPDocNo, "colARAPDocNo");
            this.colARAPDocNo.FieldName = "DocNo";
            this.colARAPDocNo.Name = "colARAPDocNo";
            // 
            // colARAPDocDate
            // 
            resources.ApplyResources(this.colARAPDocDate, "colARAPDocDate");
            this.colARAPDocDate.FieldName = "DocDate";
            this.colARAPDocDate.Name = "colARAPDocDate";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "SourceDocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "SourceDocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colKnockOffDate
            // 
            resources.ApplyResources(this.colKnockOffDate, "colKnockOffDate");
            this.colKnockOffDate.FieldName = "GainLossDate";
            this.colKnockOffDate.Name = "colKnockOffDate";
            // 
            // colARAPDocType
            // 
            resources.ApplyResources(this.colARAPDocType, "colARAPDocType");
            this.colARAPDocType.FieldName = "DocNameType";
            this.colARAPDocType.Name = "colARAPDocType";
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "KnockOffDocType";
            this.colDocType.Name = "colDocType";
            // 
            // repositoryItemChkedtTick
            // 
            resources.ApplyResources(this.repositoryItemChkedtTick, "repositoryItemChkedtTick");
            this.repositoryItemChkedtTick.Name = "repositoryItemChkedtTick";
            this.repositoryItemChkedtTick.ValueChecked = "T";
            this.repositoryItemChkedtTick.ValueUnchecked = "F";
            // 
            // FormCheckInconsistentKnockOffDate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.gCtlKnockOff);
            this.Controls.Add(this.btnCheckInconsistentKODate);
            this.Controls.Add(this.panelHeader1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCheckInconsistentKnockOffDate";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.gCtlKnockOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKnockOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemChkedtTick)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
