namespace CYDETOR.TelroNex.GL.LastYearBalance {
  partial class FormLastYearBalance {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLastYearBalance));
      this.panTop = new DevExpress.XtraEditors.PanelControl();
      this.panRight = new DevExpress.XtraEditors.PanelControl();
      this.panDept = new DevExpress.XtraEditors.PanelControl();
      this.txtDeptDesc = new DevExpress.XtraEditors.TextEdit();
      this.sBtnDept = new DevExpress.XtraEditors.SimpleButton();
      this.txtDeptNo = new DevExpress.XtraEditors.TextEdit();
      this.label2 = new System.Windows.Forms.Label();
      this.panProject = new DevExpress.XtraEditors.PanelControl();
      this.txtProjDesc = new DevExpress.XtraEditors.TextEdit();
      this.sBtnProject = new DevExpress.XtraEditors.SimpleButton();
      this.txtProjNo = new DevExpress.XtraEditors.TextEdit();
      this.lblProject = new System.Windows.Forms.Label();
      this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
      this.panFiscal = new DevExpress.XtraEditors.PanelControl();
      this.label1 = new System.Windows.Forms.Label();
      this.lookUpEdit_FiscalYear = new DevExpress.XtraEditors.LookUpEdit();
      this.panMiddle = new DevExpress.XtraEditors.PanelControl();
      this.treeListPBalance = new DevExpress.XtraTreeList.TreeList();
      this.treeListColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColAccNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColCurrencyCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColSpecialAccType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.Index = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.panBottom = new DevExpress.XtraEditors.PanelControl();
      this.checkEditZeroBal = new DevExpress.XtraEditors.CheckEdit();
      this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
      this.sBtnPrintReport = new DevExpress.XtraEditors.SimpleButton();
      this.sBtnPreviewReport = new DevExpress.XtraEditors.SimpleButton();
      this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.sBtnSave = new DevExpress.XtraEditors.SimpleButton();
      this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
      this.bar1 = new DevExpress.XtraBars.Bar();
      this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
      this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
      this.barBReportOption = new DevExpress.XtraBars.BarButtonItem();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
      ((System.ComponentModel.ISupportInitialize)(this.panTop)).BeginInit();
      this.panTop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panRight)).BeginInit();
      this.panRight.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panDept)).BeginInit();
      this.panDept.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtDeptDesc.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtDeptNo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panProject)).BeginInit();
      this.panProject.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtProjDesc.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtProjNo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panFiscal)).BeginInit();
      this.panFiscal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_FiscalYear.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panMiddle)).BeginInit();
      this.panMiddle.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.treeListPBalance)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
      this.panBottom.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditZeroBal.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      this.SuspendLayout();
      // 
      // panTop
      // 
      this.panTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panTop.Controls.Add(this.panRight);
      resources.ApplyResources(this.panTop, "panTop");
      this.panTop.Name = "panTop";
      // 
      // panRight
      // 
      this.panRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panRight.Controls.Add(this.panDept);
      this.panRight.Controls.Add(this.panProject);
      this.panRight.Controls.Add(this.sbtnInquiry);
      this.panRight.Controls.Add(this.panFiscal);
      resources.ApplyResources(this.panRight, "panRight");
      this.panRight.Name = "panRight";
      // 
      // panDept
      // 
      this.panDept.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panDept.Controls.Add(this.txtDeptDesc);
      this.panDept.Controls.Add(this.sBtnDept);
      this.panDept.Controls.Add(this.txtDeptNo);
      this.panDept.Controls.Add(this.label2);
      resources.ApplyResources(this.panDept, "panDept");
      this.panDept.Name = "panDept";
      // 
      // txtDeptDesc
      // 
      resources.ApplyResources(this.txtDeptDesc, "txtDeptDesc");
      this.txtDeptDesc.Name = "txtDeptDesc";
      this.txtDeptDesc.Properties.ReadOnly = true;
      // 
      // sBtnDept
      // 
      resources.ApplyResources(this.sBtnDept, "sBtnDept");
      this.sBtnDept.Name = "sBtnDept";
      this.sBtnDept.Click += new System.EventHandler(this.sBtnDept_Click);
      // 
      // txtDeptNo
      // 
      resources.ApplyResources(this.txtDeptNo, "txtDeptNo");
      this.txtDeptNo.Name = "txtDeptNo";
      this.txtDeptNo.Properties.ReadOnly = true;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // panProject
      // 
      this.panProject.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panProject.Controls.Add(this.txtProjDesc);
      this.panProject.Controls.Add(this.sBtnProject);
      this.panProject.Controls.Add(this.txtProjNo);
      this.panProject.Controls.Add(this.lblProject);
      resources.ApplyResources(this.panProject, "panProject");
      this.panProject.Name = "panProject";
      // 
      // txtProjDesc
      // 
      resources.ApplyResources(this.txtProjDesc, "txtProjDesc");
      this.txtProjDesc.Name = "txtProjDesc";
      this.txtProjDesc.Properties.ReadOnly = true;
      // 
      // sBtnProject
      // 
      resources.ApplyResources(this.sBtnProject, "sBtnProject");
      this.sBtnProject.Name = "sBtnProject";
      this.sBtnProject.Click += new System.EventHandler(this.sBtnProject_Click);
      // 
      // txtProjNo
      // 
      resources.ApplyResources(this.txtProjNo, "txtProjNo");
      this.txtProjNo.Name = "txtProjNo";
      this.txtProjNo.Properties.ReadOnly = true;
      // 
      // lblProject
      // 
      resources.ApplyResources(this.lblProject, "lblProject");
      this.lblProject.Name = "lblProject";
      // 
      // sbtnInquiry
      // 
      resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
      this.sbtnInquiry.Name = "sbtnInquiry";
      this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
      // 
      // panFiscal
      // 
      this.panFiscal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panFiscal.Controls.Add(this.label1);
      this.panFiscal.Controls.Add(this.lookUpEdit_FiscalYear);
      resources.ApplyResources(this.panFiscal, "panFiscal");
      this.panFiscal.Name = "panFiscal";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // lookUpEdit_FiscalYear
      // 
      resources.ApplyResources(this.lookUpEdit_FiscalYear, "lookUpEdit_FiscalYear");
      this.lookUpEdit_FiscalYear.Name = "lookUpEdit_FiscalYear";
      this.lookUpEdit_FiscalYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_FiscalYear.Properties.Buttons"))))});
      this.lookUpEdit_FiscalYear.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(((string)(resources.GetObject("lookUpEdit_FiscalYear.Properties.Columns"))), ((int)(resources.GetObject("lookUpEdit_FiscalYear.Properties.Columns1"))), ((string)(resources.GetObject("lookUpEdit_FiscalYear.Properties.Columns2")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(((string)(resources.GetObject("lookUpEdit_FiscalYear.Properties.Columns3"))), ((int)(resources.GetObject("lookUpEdit_FiscalYear.Properties.Columns4"))), ((string)(resources.GetObject("lookUpEdit_FiscalYear.Properties.Columns5")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(((string)(resources.GetObject("lookUpEdit_FiscalYear.Properties.Columns6"))), ((int)(resources.GetObject("lookUpEdit_FiscalYear.Properties.Columns7"))), ((string)(resources.GetObject("lookUpEdit_FiscalYear.Properties.Columns8"))))});
      this.lookUpEdit_FiscalYear.Properties.DisplayMember = "FiscalYearName";
      this.lookUpEdit_FiscalYear.Properties.NullText = resources.GetString("lookUpEdit_FiscalYear.Properties.NullText");
      this.lookUpEdit_FiscalYear.Properties.PopupWidth = 300;
      this.lookUpEdit_FiscalYear.Properties.ValueMember = "FiscalYearName";
      // 
      // panMiddle
      // 
      this.panMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panMiddle.Controls.Add(this.treeListPBalance);
      resources.ApplyResources(this.panMiddle, "panMiddle");
      this.panMiddle.Name = "panMiddle";
      // 
      // treeListPBalance
      // 
      this.treeListPBalance.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Empty.BackColor")));
      this.treeListPBalance.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Empty.ForeColor")));
      this.treeListPBalance.Appearance.Empty.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.Empty.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.EvenRow.BackColor")));
      this.treeListPBalance.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListPBalance.Appearance.EvenRow.GradientMode")));
      this.treeListPBalance.Appearance.EvenRow.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FocusedCell.BackColor")));
      this.treeListPBalance.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FocusedCell.ForeColor")));
      this.treeListPBalance.Appearance.FocusedCell.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.FocusedCell.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FocusedRow.BackColor")));
      this.treeListPBalance.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FocusedRow.BackColor2")));
      this.treeListPBalance.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FocusedRow.ForeColor")));
      this.treeListPBalance.Appearance.FocusedRow.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.FocusedRow.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FooterPanel.BackColor")));
      this.treeListPBalance.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FooterPanel.BackColor2")));
      this.treeListPBalance.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FooterPanel.BorderColor")));
      this.treeListPBalance.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FooterPanel.ForeColor")));
      this.treeListPBalance.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListPBalance.Appearance.FooterPanel.GradientMode")));
      this.treeListPBalance.Appearance.FooterPanel.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.FooterPanel.Options.UseBorderColor = true;
      this.treeListPBalance.Appearance.FooterPanel.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupButton.BackColor")));
      this.treeListPBalance.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupButton.BorderColor")));
      this.treeListPBalance.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupButton.ForeColor")));
      this.treeListPBalance.Appearance.GroupButton.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.GroupButton.Options.UseBorderColor = true;
      this.treeListPBalance.Appearance.GroupButton.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupFooter.BackColor")));
      this.treeListPBalance.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupFooter.BackColor2")));
      this.treeListPBalance.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupFooter.BorderColor")));
      this.treeListPBalance.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupFooter.ForeColor")));
      this.treeListPBalance.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListPBalance.Appearance.GroupFooter.GradientMode")));
      this.treeListPBalance.Appearance.GroupFooter.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.GroupFooter.Options.UseBorderColor = true;
      this.treeListPBalance.Appearance.GroupFooter.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HeaderPanel.BackColor")));
      this.treeListPBalance.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HeaderPanel.BackColor2")));
      this.treeListPBalance.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HeaderPanel.BorderColor")));
      this.treeListPBalance.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("treeListPBalance.Appearance.HeaderPanel.Font")));
      this.treeListPBalance.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HeaderPanel.ForeColor")));
      this.treeListPBalance.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListPBalance.Appearance.HeaderPanel.GradientMode")));
      this.treeListPBalance.Appearance.HeaderPanel.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.HeaderPanel.Options.UseBorderColor = true;
      this.treeListPBalance.Appearance.HeaderPanel.Options.UseFont = true;
      this.treeListPBalance.Appearance.HeaderPanel.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HideSelectionRow.BackColor")));
      this.treeListPBalance.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HideSelectionRow.ForeColor")));
      this.treeListPBalance.Appearance.HideSelectionRow.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.HideSelectionRow.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HorzLine.BackColor")));
      this.treeListPBalance.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HorzLine.ForeColor")));
      this.treeListPBalance.Appearance.HorzLine.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.HorzLine.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.OddRow.BackColor")));
      this.treeListPBalance.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.OddRow.ForeColor")));
      this.treeListPBalance.Appearance.OddRow.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.OddRow.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Preview.BackColor")));
      this.treeListPBalance.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Preview.BackColor2")));
      this.treeListPBalance.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("treeListPBalance.Appearance.Preview.Font")));
      this.treeListPBalance.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Preview.ForeColor")));
      this.treeListPBalance.Appearance.Preview.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.Preview.Options.UseFont = true;
      this.treeListPBalance.Appearance.Preview.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Row.BackColor")));
      this.treeListPBalance.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Row.ForeColor")));
      this.treeListPBalance.Appearance.Row.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.Row.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.SelectedRow.BackColor")));
      this.treeListPBalance.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.SelectedRow.ForeColor")));
      this.treeListPBalance.Appearance.SelectedRow.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.SelectedRow.Options.UseForeColor = true;
      this.treeListPBalance.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.VertLine.BackColor")));
      this.treeListPBalance.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.VertLine.ForeColor")));
      this.treeListPBalance.Appearance.VertLine.Options.UseBackColor = true;
      this.treeListPBalance.Appearance.VertLine.Options.UseForeColor = true;
      resources.ApplyResources(this.treeListPBalance, "treeListPBalance");
      this.treeListPBalance.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColDescription,
            this.treeListColAccNo,
            this.treeListColCurrencyCode,
            this.treeListColSpecialAccType,
            this.Index});
      this.treeListPBalance.KeyFieldName = "AccNo";
      this.treeListPBalance.Name = "treeListPBalance";
      this.treeListPBalance.OptionsBehavior.AllowIncrementalSearch = true;
      this.treeListPBalance.OptionsMenu.EnableFooterMenu = false;
      this.treeListPBalance.OptionsPrint.PrintRowFooterSummary = true;
      this.treeListPBalance.OptionsView.AutoWidth = false;
      this.treeListPBalance.OptionsView.EnableAppearanceEvenRow = true;
      this.treeListPBalance.OptionsView.EnableAppearanceOddRow = true;
      this.treeListPBalance.OptionsView.ShowSummaryFooter = true;
      this.treeListPBalance.ParentFieldName = "ParentAccNo";
      this.treeListPBalance.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListPBalance_FocusedNodeChanged);
      this.treeListPBalance.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeListPBalance_CellValueChanged);
      // 
      // treeListColDescription
      // 
      resources.ApplyResources(this.treeListColDescription, "treeListColDescription");
      this.treeListColDescription.FieldName = "Description";
      this.treeListColDescription.Name = "treeListColDescription";
      this.treeListColDescription.OptionsColumn.AllowEdit = false;
      this.treeListColDescription.OptionsColumn.AllowMove = false;
      this.treeListColDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.treeListColDescription.OptionsColumn.AllowSort = false;
      this.treeListColDescription.OptionsColumn.ReadOnly = true;
      // 
      // treeListColAccNo
      // 
      resources.ApplyResources(this.treeListColAccNo, "treeListColAccNo");
      this.treeListColAccNo.FieldName = "DisplayAccNo";
      this.treeListColAccNo.Name = "treeListColAccNo";
      this.treeListColAccNo.OptionsColumn.AllowEdit = false;
      this.treeListColAccNo.OptionsColumn.ReadOnly = true;
      // 
      // treeListColCurrencyCode
      // 
      resources.ApplyResources(this.treeListColCurrencyCode, "treeListColCurrencyCode");
      this.treeListColCurrencyCode.FieldName = "CurrencyCode";
      this.treeListColCurrencyCode.Name = "treeListColCurrencyCode";
      this.treeListColCurrencyCode.OptionsColumn.AllowEdit = false;
      this.treeListColCurrencyCode.OptionsColumn.ReadOnly = true;
      // 
      // treeListColSpecialAccType
      // 
      resources.ApplyResources(this.treeListColSpecialAccType, "treeListColSpecialAccType");
      this.treeListColSpecialAccType.FieldName = "SpecialAccType";
      this.treeListColSpecialAccType.Name = "treeListColSpecialAccType";
      this.treeListColSpecialAccType.OptionsColumn.AllowEdit = false;
      this.treeListColSpecialAccType.OptionsColumn.ReadOnly = true;
      // 
      // Index
      // 
      resources.ApplyResources(this.Index, "Index");
      this.Index.FieldName = "MainNodeIndex";
      this.Index.Name = "Index";
      this.Index.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // panBottom
      // 
      this.panBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panBottom.Controls.Add(this.checkEditZeroBal);
      this.panBottom.Controls.Add(this.sBtnClose);
      this.panBottom.Controls.Add(this.sBtnPrintReport);
      this.panBottom.Controls.Add(this.sBtnPreviewReport);
      this.panBottom.Controls.Add(this.sBtnCancel);
      this.panBottom.Controls.Add(this.sBtnSave);
      resources.ApplyResources(this.panBottom, "panBottom");
      this.panBottom.Name = "panBottom";
      // 
      // checkEditZeroBal
      // 
      resources.ApplyResources(this.checkEditZeroBal, "checkEditZeroBal");
      this.checkEditZeroBal.Name = "checkEditZeroBal";
      this.checkEditZeroBal.Properties.Caption = resources.GetString("checkEditZeroBal.Properties.Caption");
      this.checkEditZeroBal.CheckedChanged += new System.EventHandler(this.checkEditZeroBal_CheckedChanged);
      // 
      // sBtnClose
      // 
      resources.ApplyResources(this.sBtnClose, "sBtnClose");
      this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.sBtnClose.Name = "sBtnClose";
      this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
      // 
      // sBtnPrintReport
      // 
      resources.ApplyResources(this.sBtnPrintReport, "sBtnPrintReport");
      this.sBtnPrintReport.Name = "sBtnPrintReport";
      this.sBtnPrintReport.Click += new System.EventHandler(this.sBtnPrintReport_Click);
      // 
      // sBtnPreviewReport
      // 
      resources.ApplyResources(this.sBtnPreviewReport, "sBtnPreviewReport");
      this.sBtnPreviewReport.Name = "sBtnPreviewReport";
      this.sBtnPreviewReport.Click += new System.EventHandler(this.sBtnPreviewReport_Click);
      // 
      // sBtnCancel
      // 
      resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
      this.sBtnCancel.Name = "sBtnCancel";
      this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
      // 
      // sBtnSave
      // 
      resources.ApplyResources(this.sBtnSave, "sBtnSave");
      this.sBtnSave.Name = "sBtnSave";
      this.sBtnSave.Click += new System.EventHandler(this.sBtnSave_Click);
      // 
      // barManager1
      // 
      this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
      this.barManager1.DockControls.Add(this.barDockControlTop);
      this.barManager1.DockControls.Add(this.barDockControlBottom);
      this.barManager1.DockControls.Add(this.barDockControlLeft);
      this.barManager1.DockControls.Add(this.barDockControlRight);
      this.barManager1.Form = this;
      this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barBReportOption});
      this.barManager1.MainMenu = this.bar1;
      this.barManager1.MaxItemId = 3;
      // 
      // bar1
      // 
      this.bar1.BarName = "Custom 1";
      this.bar1.DockCol = 0;
      this.bar1.DockRow = 0;
      this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
      this.bar1.OptionsBar.AllowQuickCustomization = false;
      this.bar1.OptionsBar.DrawDragBorder = false;
      this.bar1.OptionsBar.MultiLine = true;
      this.bar1.OptionsBar.UseWholeRow = true;
      resources.ApplyResources(this.bar1, "bar1");
      // 
      // barSubItem1
      // 
      resources.ApplyResources(this.barSubItem1, "barSubItem1");
      this.barSubItem1.Id = 0;
      this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBReportOption, true)});
      this.barSubItem1.MergeOrder = 1;
      this.barSubItem1.Name = "barSubItem1";
      // 
      // barBtnDesignReport
      // 
      resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
      this.barBtnDesignReport.Id = 1;
      this.barBtnDesignReport.Name = "barBtnDesignReport";
      this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
      // 
      // barBReportOption
      // 
      resources.ApplyResources(this.barBReportOption, "barBReportOption");
      this.barBReportOption.Id = 2;
      this.barBReportOption.Name = "barBReportOption";
      this.barBReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBReportOption_ItemClick);
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
      // 
      // panelHeader1
      // 
      resources.ApplyResources(this.panelHeader1, "panelHeader1");
      this.panelHeader1.HelpTopicId = "Last_Year_Balance_Maintenance.htm";
      this.panelHeader1.Name = "panelHeader1";
      // 
      // FormLastYearBalance
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.sBtnClose;
      this.Controls.Add(this.panMiddle);
      this.Controls.Add(this.panTop);
      this.Controls.Add(this.panBottom);
      this.Controls.Add(this.panelHeader1);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "FormLastYearBalance";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Closing += new System.ComponentModel.CancelEventHandler(this.FormLastYearBalance_Closing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormLastYearBalance_FormClosed);
      this.Load += new System.EventHandler(this.FormLastYearBalance_Load);
      ((System.ComponentModel.ISupportInitialize)(this.panTop)).EndInit();
      this.panTop.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panRight)).EndInit();
      this.panRight.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panDept)).EndInit();
      this.panDept.ResumeLayout(false);
      this.panDept.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtDeptDesc.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtDeptNo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panProject)).EndInit();
      this.panProject.ResumeLayout(false);
      this.panProject.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtProjDesc.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtProjNo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panFiscal)).EndInit();
      this.panFiscal.ResumeLayout(false);
      this.panFiscal.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_FiscalYear.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panMiddle)).EndInit();
      this.panMiddle.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.treeListPBalance)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
      this.panBottom.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.checkEditZeroBal.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion


    private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColDescription;
    private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColAccNo;
    private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColCurrencyCode;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.Bar bar1;
    private DevExpress.XtraBars.BarSubItem barSubItem1;
    private DevExpress.XtraBars.BarButtonItem barBReportOption;
    private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
    private DevExpress.XtraTreeList.Columns.TreeListColumn Index;
    private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColSpecialAccType;
    private DevExpress.XtraEditors.PanelControl panTop;
    private DevExpress.XtraEditors.PanelControl panMiddle;
    private DevExpress.XtraEditors.PanelControl panBottom;
    private DevExpress.XtraEditors.SimpleButton sBtnPrintReport;
    private DevExpress.XtraEditors.SimpleButton sBtnPreviewReport;
    private DevExpress.XtraTreeList.TreeList treeListPBalance;
    private DevExpress.XtraEditors.SimpleButton sBtnCancel;
    private DevExpress.XtraEditors.SimpleButton sBtnSave;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraEditors.PanelControl panRight;
    private DevExpress.XtraEditors.SimpleButton sBtnDept;
    private DevExpress.XtraEditors.TextEdit txtDeptNo;
    private System.Windows.Forms.Label label2;
    private DevExpress.XtraEditors.PanelControl panProject;
    private DevExpress.XtraEditors.SimpleButton sBtnProject;
    private DevExpress.XtraEditors.TextEdit txtProjNo;
    private System.Windows.Forms.Label lblProject;
    private DevExpress.XtraEditors.PanelControl panDept;
    private Controls.PanelHeader myPanelHeader;
    private DevExpress.XtraEditors.TextEdit txtProjDesc;
    private DevExpress.XtraEditors.SimpleButton sBtnClose;
    private DevExpress.XtraEditors.CheckEdit checkEditZeroBal;
    private System.Windows.Forms.Label label1;
    private DevExpress.XtraEditors.PanelControl panFiscal;
    private DevExpress.XtraEditors.TextEdit txtDeptDesc;
    private DevExpress.XtraEditors.LookUpEdit lookUpEdit_FiscalYear;
    private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
    private Controls.PanelHeader panelHeader1;
  }
}
