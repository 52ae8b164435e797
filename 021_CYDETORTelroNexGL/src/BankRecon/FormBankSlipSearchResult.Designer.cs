#pragma warning disable 1591

namespace CYDETOR.TelroNex.GL.BankRecon {
    partial class FormBankSlipSearchResult {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
				components.Dispose();
			}
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBankSlipSearchResult));
			this.panTick = new DevExpress.XtraEditors.PanelControl();
			this.sbtnCheckAll = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
			this.gCtlBankTrans = new DevExpress.XtraGrid.GridControl();
			this.gvBankTrans = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEditTick = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBankSlipDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBankSlipDocNoOriginal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBankSlipDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.panBottom = new DevExpress.XtraEditors.PanelControl();
			this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.panTick)).BeginInit();
			this.panTick.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gCtlBankTrans)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvBankTrans)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditTick)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
			this.panBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panTick
			// 
			this.panTick.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panTick.Controls.Add(this.sbtnCheckAll);
			this.panTick.Controls.Add(this.sbtnUncheckAll);
			resources.ApplyResources(this.panTick, "panTick");
			this.panTick.Name = "panTick";
			// 
			// sbtnCheckAll
			// 
			resources.ApplyResources(this.sbtnCheckAll, "sbtnCheckAll");
			this.sbtnCheckAll.Name = "sbtnCheckAll";
			this.sbtnCheckAll.Click += new System.EventHandler(this.sbtnCheckAll_Click);
			// 
			// sbtnUncheckAll
			// 
			resources.ApplyResources(this.sbtnUncheckAll, "sbtnUncheckAll");
			this.sbtnUncheckAll.Name = "sbtnUncheckAll";
			this.sbtnUncheckAll.Click += new System.EventHandler(this.sbtnUncheckAll_Click);
			// 
			// gCtlBankTrans
			// 
			resources.ApplyResources(this.gCtlBankTrans, "gCtlBankTrans");
			this.gCtlBankTrans.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gCtlBankTrans.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gCtlBankTrans.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gCtlBankTrans.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gCtlBankTrans.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gCtlBankTrans.MainView = this.gvBankTrans;
			this.gCtlBankTrans.Name = "gCtlBankTrans";
			this.gCtlBankTrans.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemCheckEditTick});
			this.gCtlBankTrans.UseEmbeddedNavigator = true;
			this.gCtlBankTrans.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBankTrans});
			// 
			// gvBankTrans
			// 
			this.gvBankTrans.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.ColumnFilterButtonActive.BackColor")));
			this.gvBankTrans.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.ColumnFilterButtonActive.BackColor2")));
			this.gvBankTrans.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.ColumnFilterButtonActive.BorderColor")));
			this.gvBankTrans.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			this.gvBankTrans.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.DetailTip.BackColor")));
			this.gvBankTrans.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.DetailTip.ForeColor")));
			this.gvBankTrans.Appearance.DetailTip.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.DetailTip.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.Empty.BackColor")));
			this.gvBankTrans.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.Empty.ForeColor")));
			this.gvBankTrans.Appearance.Empty.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.Empty.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.EvenRow.BackColor")));
			this.gvBankTrans.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvBankTrans.Appearance.EvenRow.GradientMode")));
			this.gvBankTrans.Appearance.EvenRow.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FilterCloseButton.BackColor")));
			this.gvBankTrans.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FilterCloseButton.BackColor2")));
			this.gvBankTrans.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FilterCloseButton.BorderColor")));
			this.gvBankTrans.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FilterCloseButton.ForeColor")));
			this.gvBankTrans.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvBankTrans.Appearance.FilterCloseButton.GradientMode")));
			this.gvBankTrans.Appearance.FilterCloseButton.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			this.gvBankTrans.Appearance.FilterCloseButton.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FilterPanel.BackColor")));
			this.gvBankTrans.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FilterPanel.BackColor2")));
			this.gvBankTrans.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FilterPanel.ForeColor")));
			this.gvBankTrans.Appearance.FilterPanel.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.FilterPanel.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FixedLine.BackColor")));
			this.gvBankTrans.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FixedLine.ForeColor")));
			this.gvBankTrans.Appearance.FixedLine.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.FixedLine.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FocusedCell.BackColor")));
			this.gvBankTrans.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FocusedCell.ForeColor")));
			this.gvBankTrans.Appearance.FocusedCell.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.FocusedCell.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FocusedRow.BackColor")));
			this.gvBankTrans.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FocusedRow.BackColor2")));
			this.gvBankTrans.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FocusedRow.ForeColor")));
			this.gvBankTrans.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FooterPanel.BackColor")));
			this.gvBankTrans.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FooterPanel.BackColor2")));
			this.gvBankTrans.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FooterPanel.BorderColor")));
			this.gvBankTrans.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.FooterPanel.ForeColor")));
			this.gvBankTrans.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvBankTrans.Appearance.FooterPanel.GradientMode")));
			this.gvBankTrans.Appearance.FooterPanel.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.gvBankTrans.Appearance.FooterPanel.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupButton.BackColor")));
			this.gvBankTrans.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupButton.BorderColor")));
			this.gvBankTrans.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupButton.ForeColor")));
			this.gvBankTrans.Appearance.GroupButton.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.GroupButton.Options.UseBorderColor = true;
			this.gvBankTrans.Appearance.GroupButton.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupFooter.BackColor")));
			this.gvBankTrans.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupFooter.BackColor2")));
			this.gvBankTrans.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupFooter.BorderColor")));
			this.gvBankTrans.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupFooter.ForeColor")));
			this.gvBankTrans.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvBankTrans.Appearance.GroupFooter.GradientMode")));
			this.gvBankTrans.Appearance.GroupFooter.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.gvBankTrans.Appearance.GroupFooter.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupPanel.BackColor")));
			this.gvBankTrans.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupPanel.BackColor2")));
			this.gvBankTrans.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvBankTrans.Appearance.GroupPanel.Font")));
			this.gvBankTrans.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupPanel.ForeColor")));
			this.gvBankTrans.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvBankTrans.Appearance.GroupPanel.GradientMode")));
			this.gvBankTrans.Appearance.GroupPanel.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.GroupPanel.Options.UseFont = true;
			this.gvBankTrans.Appearance.GroupPanel.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupRow.BackColor")));
			this.gvBankTrans.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupRow.BackColor2")));
			this.gvBankTrans.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.GroupRow.ForeColor")));
			this.gvBankTrans.Appearance.GroupRow.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.GroupRow.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.HeaderPanel.BackColor")));
			this.gvBankTrans.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.HeaderPanel.BackColor2")));
			this.gvBankTrans.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.HeaderPanel.BorderColor")));
			this.gvBankTrans.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvBankTrans.Appearance.HeaderPanel.Font")));
			this.gvBankTrans.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.HeaderPanel.ForeColor")));
			this.gvBankTrans.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvBankTrans.Appearance.HeaderPanel.GradientMode")));
			this.gvBankTrans.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.gvBankTrans.Appearance.HeaderPanel.Options.UseFont = true;
			this.gvBankTrans.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.HideSelectionRow.BackColor")));
			this.gvBankTrans.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.HideSelectionRow.ForeColor")));
			this.gvBankTrans.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.HorzLine.BackColor")));
			this.gvBankTrans.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.HorzLine.ForeColor")));
			this.gvBankTrans.Appearance.HorzLine.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.HorzLine.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.OddRow.BackColor")));
			this.gvBankTrans.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.OddRow.ForeColor")));
			this.gvBankTrans.Appearance.OddRow.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.OddRow.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.Preview.BackColor")));
			this.gvBankTrans.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.Preview.BackColor2")));
			this.gvBankTrans.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvBankTrans.Appearance.Preview.Font")));
			this.gvBankTrans.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.Preview.ForeColor")));
			this.gvBankTrans.Appearance.Preview.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.Preview.Options.UseFont = true;
			this.gvBankTrans.Appearance.Preview.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.Row.BackColor")));
			this.gvBankTrans.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.Row.ForeColor")));
			this.gvBankTrans.Appearance.Row.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.Row.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.RowSeparator.BackColor")));
			this.gvBankTrans.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.RowSeparator.ForeColor")));
			this.gvBankTrans.Appearance.RowSeparator.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.RowSeparator.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.SelectedRow.BackColor")));
			this.gvBankTrans.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.SelectedRow.ForeColor")));
			this.gvBankTrans.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.SelectedRow.Options.UseForeColor = true;
			this.gvBankTrans.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.VertLine.BackColor")));
			this.gvBankTrans.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBankTrans.Appearance.VertLine.ForeColor")));
			this.gvBankTrans.Appearance.VertLine.Options.UseBackColor = true;
			this.gvBankTrans.Appearance.VertLine.Options.UseForeColor = true;
			this.gvBankTrans.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colPaymentAmt,
            this.colChequeNo,
            this.colDocNo,
            this.colDocDate,
            this.colDescription,
            this.colBankSlipDocNo,
            this.colBankSlipDocNoOriginal,
            this.colBankSlipDocKey});
			this.gvBankTrans.GridControl = this.gCtlBankTrans;
			this.gvBankTrans.Name = "gvBankTrans";
			this.gvBankTrans.OptionsBehavior.AllowIncrementalSearch = true;
			this.gvBankTrans.OptionsCustomization.AllowFilter = false;
			this.gvBankTrans.OptionsView.EnableAppearanceEvenRow = true;
			this.gvBankTrans.OptionsView.EnableAppearanceOddRow = true;
			this.gvBankTrans.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gvBankTrans.OptionsView.ShowFooter = true;
			this.gvBankTrans.OptionsView.ShowGroupPanel = false;
			// 
			// colTick
			// 
			resources.ApplyResources(this.colTick, "colTick");
			this.colTick.ColumnEdit = this.repositoryItemCheckEditTick;
			this.colTick.FieldName = "Tick";
			this.colTick.Name = "colTick";
			this.colTick.OptionsColumn.AllowIncrementalSearch = false;
			this.colTick.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colTick.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// repositoryItemCheckEditTick
			// 
			resources.ApplyResources(this.repositoryItemCheckEditTick, "repositoryItemCheckEditTick");
			this.repositoryItemCheckEditTick.Name = "repositoryItemCheckEditTick";
			this.repositoryItemCheckEditTick.ValueChecked = "T";
			this.repositoryItemCheckEditTick.ValueUnchecked = "F";
			this.repositoryItemCheckEditTick.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditTick_CheckedChanged);
			// 
			// colPaymentAmt
			// 
			resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
			this.colPaymentAmt.FieldName = "PaymentAmt";
			this.colPaymentAmt.Name = "colPaymentAmt";
			this.colPaymentAmt.OptionsColumn.AllowEdit = false;
			// 
			// colChequeNo
			// 
			resources.ApplyResources(this.colChequeNo, "colChequeNo");
			this.colChequeNo.FieldName = "ChequeNo";
			this.colChequeNo.Name = "colChequeNo";
			this.colChequeNo.OptionsColumn.AllowEdit = false;
			// 
			// colDocNo
			// 
			resources.ApplyResources(this.colDocNo, "colDocNo");
			this.colDocNo.FieldName = "DocNo";
			this.colDocNo.Name = "colDocNo";
			this.colDocNo.OptionsColumn.AllowEdit = false;
			// 
			// colDocDate
			// 
			resources.ApplyResources(this.colDocDate, "colDocDate");
			this.colDocDate.FieldName = "DocDate";
			this.colDocDate.Name = "colDocDate";
			this.colDocDate.OptionsColumn.AllowEdit = false;
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.OptionsColumn.AllowEdit = false;
			// 
			// colBankSlipDocNo
			// 
			resources.ApplyResources(this.colBankSlipDocNo, "colBankSlipDocNo");
			this.colBankSlipDocNo.FieldName = "BankSlipDocNo";
			this.colBankSlipDocNo.Name = "colBankSlipDocNo";
			this.colBankSlipDocNo.OptionsColumn.AllowEdit = false;
			// 
			// colBankSlipDocNoOriginal
			// 
			resources.ApplyResources(this.colBankSlipDocNoOriginal, "colBankSlipDocNoOriginal");
			this.colBankSlipDocNoOriginal.FieldName = "BankSlipDocNoOriginal";
			this.colBankSlipDocNoOriginal.Name = "colBankSlipDocNoOriginal";
			this.colBankSlipDocNoOriginal.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// colBankSlipDocKey
			// 
			resources.ApplyResources(this.colBankSlipDocKey, "colBankSlipDocKey");
			this.colBankSlipDocKey.FieldName = "BankSlipDocKey";
			this.colBankSlipDocKey.Name = "colBankSlipDocKey";
			this.colBankSlipDocKey.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// repositoryItemLookUpEditAccNo
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditAccNo, "repositoryItemLookUpEditAccNo");
			this.repositoryItemLookUpEditAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAccNo.Buttons"))))});
			this.repositoryItemLookUpEditAccNo.Name = "repositoryItemLookUpEditAccNo";
			this.repositoryItemLookUpEditAccNo.ValidateOnEnterKey = true;
			// 
			// panBottom
			// 
			this.panBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panBottom.Controls.Add(this.sBtnOK);
			resources.ApplyResources(this.panBottom, "panBottom");
			this.panBottom.Name = "panBottom";
			// 
			// sBtnOK
			// 
			resources.ApplyResources(this.sBtnOK, "sBtnOK");
			this.sBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sBtnOK.Name = "sBtnOK";
			this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
			// 
			// FormBankSlipSearchResult
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gCtlBankTrans);
			this.Controls.Add(this.panBottom);
			this.Controls.Add(this.panTick);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FormBankSlipSearchResult";
			((System.ComponentModel.ISupportInitialize)(this.panTick)).EndInit();
			this.panTick.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gCtlBankTrans)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvBankTrans)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditTick)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
			this.panBottom.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl panTick;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAll;
        private DevExpress.XtraGrid.GridControl gCtlBankTrans;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBankTrans;
        private DevExpress.XtraGrid.Columns.GridColumn colTick;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditTick;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colBankSlipDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBankSlipDocNoOriginal;
        private DevExpress.XtraGrid.Columns.GridColumn colBankSlipDocKey;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
        private DevExpress.XtraEditors.PanelControl panBottom;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
    }
}

#pragma warning restore 1591
