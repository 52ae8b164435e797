using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
    partial class FormAutoGeneratePrp
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoGeneratePrp));
            this.gridctrPRP = new DevExpress.XtraGrid.GridControl();
            this.gvPRP = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFromDtlKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPCreditor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPRequestUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPRequestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPSummary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPRequestDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPIsAllowOPEdit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sbtnPurchaseRequest = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrPRP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPRP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridctrPRP
            // 
            resources.ApplyResources(this.gridctrPRP, "gridctrPRP");
            this.gridctrPRP.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrPRP.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrPRP.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrPRP.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrPRP.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrPRP.MainView = this.gvPRP;
            this.gridctrPRP.Name = "gridctrPRP";
            this.gridctrPRP.UseEmbeddedNavigator = true;
            this.gridctrPRP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPRP});
            // 
            // gvPRP
            // 
            this.gvPRP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFromDtlKey,
            this.colPRPCreditor,
            this.colPRPRequestUOM,
            this.colPRPRequestQty,
            this.colPRPDescription,
            this.colRemark,
            this.colPRPSummary,
            this.colPRPRequestDate,
            this.colPRPIsAllowOPEdit});
            this.gvPRP.GridControl = this.gridctrPRP;
            this.gvPRP.Name = "gvPRP";
            this.gvPRP.OptionsView.ShowGroupPanel = false;
            this.gvPRP.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPRP_FocusedRowChanged);
            // 
            // colFromDtlKey
            // 
            resources.ApplyResources(this.colFromDtlKey, "colFromDtlKey");
            this.colFromDtlKey.FieldName = "FromDtlKey";
            this.colFromDtlKey.Name = "colFromDtlKey";
            this.colFromDtlKey.OptionsColumn.ReadOnly = true;
            this.colFromDtlKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colPRPCreditor
            // 
            resources.ApplyResources(this.colPRPCreditor, "colPRPCreditor");
            this.colPRPCreditor.FieldName = "CreditorCode";
            this.colPRPCreditor.Name = "colPRPCreditor";
            this.colPRPCreditor.OptionsColumn.AllowEdit = false;
            this.colPRPCreditor.OptionsColumn.ReadOnly = true;
            // 
            // colPRPRequestUOM
            // 
            resources.ApplyResources(this.colPRPRequestUOM, "colPRPRequestUOM");
            this.colPRPRequestUOM.FieldName = "RequestUOM";
            this.colPRPRequestUOM.Name = "colPRPRequestUOM";
            this.colPRPRequestUOM.OptionsColumn.AllowEdit = false;
            this.colPRPRequestUOM.OptionsColumn.ReadOnly = true;
            // 
            // colPRPRequestQty
            // 
            resources.ApplyResources(this.colPRPRequestQty, "colPRPRequestQty");
            this.colPRPRequestQty.FieldName = "RequestQty";
            this.colPRPRequestQty.Name = "colPRPRequestQty";
            // 
            // colPRPDescription
            // 
            resources.ApplyResources(this.colPRPDescription, "colPRPDescription");
            this.colPRPDescription.FieldName = "Description";
            this.colPRPDescription.Name = "colPRPDescription";
            // 
            // colRemark
            // 
            resources.ApplyResources(this.colRemark, "colRemark");
            this.colRemark.FieldName = "Remark";
            this.colRemark.Name = "colRemark";
            // 
            // colPRPSummary
            // 
            resources.ApplyResources(this.colPRPSummary, "colPRPSummary");
            this.colPRPSummary.FieldName = "Summary";
            this.colPRPSummary.Name = "colPRPSummary";
            this.colPRPSummary.OptionsColumn.ReadOnly = true;
            // 
            // colPRPRequestDate
            // 
            resources.ApplyResources(this.colPRPRequestDate, "colPRPRequestDate");
            this.colPRPRequestDate.FieldName = "CreatedTimeStamp";
            this.colPRPRequestDate.Name = "colPRPRequestDate";
            this.colPRPRequestDate.OptionsColumn.AllowEdit = false;
            this.colPRPRequestDate.OptionsColumn.ReadOnly = true;
            // 
            // colPRPIsAllowOPEdit
            // 
            resources.ApplyResources(this.colPRPIsAllowOPEdit, "colPRPIsAllowOPEdit");
            this.colPRPIsAllowOPEdit.FieldName = "IsAllowOPEdit";
            this.colPRPIsAllowOPEdit.Name = "colPRPIsAllowOPEdit";
            this.colPRPIsAllowOPEdit.OptionsColumn.ReadOnly = true;
            this.colPRPIsAllowOPEdit.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // sbtnPurchaseRequest
            // 
            resources.ApplyResources(this.sbtnPurchaseRequest, "sbtnPurchaseRequest");
            this.sbtnPurchaseRequest.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnPurchaseRequest.Name = "sbtnPurchaseRequest";
            this.sbtnPurchaseRequest.Click += new System.EventHandler(this.sbtnPurchaseRequest_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.sbtnPurchaseRequest);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnDelete
            // 
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // FormAutoGeneratePrp
            // 
            this.AcceptButton = this.sbtnPurchaseRequest;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridctrPRP);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAutoGeneratePrp";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAutoGeneratePrp_Closing);
            this.Load += new System.EventHandler(this.FormAutoGeneratePrp_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrPRP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPRP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnPurchaseRequest;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDtlKey;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPCreditor;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPIsAllowOPEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPRequestDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPRequestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPRequestUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark;
        private DevExpress.XtraGrid.GridControl gridctrPRP;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPRP;
    }
}
