using CYDETOR.TelroNex.Controls;
namespace CYDETOR.TelroNex.ForeignCurrencyRevaluation {
	partial class FormForeignCurrencyRevaluation {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (!myHasUnlinkLookupEditEventHandlers) {
				UnlinkLookupEditEventHandlers();
				myHasUnlinkLookupEditEventHandlers = true;
			}
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
    		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormForeignCurrencyRevaluation));
    		this.panelHeader = new DevExpress.XtraEditors.PanelControl();
    		this.sbtnRevalue = new DevExpress.XtraEditors.SimpleButton();
    		this.label2 = new System.Windows.Forms.Label();
    		this.gcCurrency = new DevExpress.XtraGrid.GridControl();
    		this.gvCurrency = new DevExpress.XtraGrid.Views.Grid.GridView();
    		this.colRevalueCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colRevalueBankBuyRate = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colRevalueBankSellRate = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
    		this.luEdtUnrealizedLossAccount = new DevExpress.XtraEditors.LookUpEdit();
    		this.lblUnrealizedLossAccount = new System.Windows.Forms.Label();
    		this.luEdtUnrealizedGainAccount = new DevExpress.XtraEditors.LookUpEdit();
    		this.lblUnrealizedGainAccount = new System.Windows.Forms.Label();
    		this.label1 = new System.Windows.Forms.Label();
    		this.luEdtJournalType = new DevExpress.XtraEditors.LookUpEdit();
    		this.mruEdtDescription = new DevExpress.XtraEditors.MRUEdit();
    		this.edtDate = new DevExpress.XtraEditors.DateEdit();
    		this.txtEdtDocNo = new DevExpress.XtraEditors.TextEdit();
    		this.lblDocNo = new System.Windows.Forms.Label();
    		this.lblDate = new System.Windows.Forms.Label();
    		this.lblDescription = new System.Windows.Forms.Label();
    		this.luEdtDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
    		this.panelFooter = new DevExpress.XtraEditors.PanelControl();
    		this.panelView = new DevExpress.XtraEditors.PanelControl();
    		this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
    		this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
    		this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
    		this.panelOK = new DevExpress.XtraEditors.PanelControl();
    		this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
    		this.panelCancel = new DevExpress.XtraEditors.PanelControl();
    		this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
    		this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
    		this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
    		this.myGridControl = new DevExpress.XtraGrid.GridControl();
    		this.gvDocument = new DevExpress.XtraGrid.Views.Grid.GridView();
    		this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colRevalueRate = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colGainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.repositoryItemLookUpEditProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
    		this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.repositoryItemLookUpEditDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
    		this.tabPageGLAccount = new DevExpress.XtraTab.XtraTabPage();
    		this.myGLAccountGridControl = new DevExpress.XtraGrid.GridControl();
    		this.myGLAccountGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
    		this.col2AccNo = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.col2CurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.col2RevalueRate = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.col2Balance = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.col2NewHomeBalance = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.col2HomeBalance = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.col2GainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
    		this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
    		this.memoEdtNote = new CYDETOR.Controls.MemoEdit();
    		this.panelBody = new DevExpress.XtraEditors.PanelControl();
    		((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
    		this.panelHeader.SuspendLayout();
    		((System.ComponentModel.ISupportInitialize)(this.gcCurrency)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.gvCurrency)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
    		this.groupControl1.SuspendLayout();
    		((System.ComponentModel.ISupportInitialize)(this.luEdtUnrealizedLossAccount.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.luEdtUnrealizedGainAccount.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.luEdtJournalType.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.mruEdtDescription.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.edtDate.Properties.CalendarTimeProperties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.edtDate.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.panelFooter)).BeginInit();
    		this.panelFooter.SuspendLayout();
    		((System.ComponentModel.ISupportInitialize)(this.panelView)).BeginInit();
    		this.panelView.SuspendLayout();
    		((System.ComponentModel.ISupportInitialize)(this.panelOK)).BeginInit();
    		this.panelOK.SuspendLayout();
    		((System.ComponentModel.ISupportInitialize)(this.panelCancel)).BeginInit();
    		this.panelCancel.SuspendLayout();
    		((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
    		this.tabControl1.SuspendLayout();
    		this.tabPageMain.SuspendLayout();
    		((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.gvDocument)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).BeginInit();
    		this.tabPageGLAccount.SuspendLayout();
    		((System.ComponentModel.ISupportInitialize)(this.myGLAccountGridControl)).BeginInit();
    		((System.ComponentModel.ISupportInitialize)(this.myGLAccountGridView)).BeginInit();
    		this.tabPageNote.SuspendLayout();
    		((System.ComponentModel.ISupportInitialize)(this.panelBody)).BeginInit();
    		this.panelBody.SuspendLayout();
    		this.SuspendLayout();
    		// 
    		// panelHeader
    		// 
    		resources.ApplyResources(this.panelHeader, "panelHeader");
    		this.panelHeader.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("panelHeader.Appearance.ForeColor")));
    		this.panelHeader.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelHeader.Appearance.GradientMode")));
    		this.panelHeader.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panelHeader.Appearance.Image")));
    		this.panelHeader.Appearance.Options.UseForeColor = true;
    		this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    		this.panelHeader.Controls.Add(this.sbtnRevalue);
    		this.panelHeader.Controls.Add(this.label2);
    		this.panelHeader.Controls.Add(this.gcCurrency);
    		this.panelHeader.Controls.Add(this.groupControl1);
    		this.panelHeader.Controls.Add(this.mruEdtDescription);
    		this.panelHeader.Controls.Add(this.edtDate);
    		this.panelHeader.Controls.Add(this.txtEdtDocNo);
    		this.panelHeader.Controls.Add(this.lblDocNo);
    		this.panelHeader.Controls.Add(this.lblDate);
    		this.panelHeader.Controls.Add(this.lblDescription);
    		this.panelHeader.Controls.Add(this.luEdtDocNoFormat);
    		this.panelHeader.Name = "panelHeader";
    		// 
    		// sbtnRevalue
    		// 
    		resources.ApplyResources(this.sbtnRevalue, "sbtnRevalue");
    		this.sbtnRevalue.DialogResult = System.Windows.Forms.DialogResult.OK;
    		this.sbtnRevalue.Name = "sbtnRevalue";
    		this.sbtnRevalue.Click += new System.EventHandler(this.sbtnRevalue_Click);
    		// 
    		// label2
    		// 
    		resources.ApplyResources(this.label2, "label2");
    		this.label2.BackColor = System.Drawing.Color.Transparent;
    		this.label2.Name = "label2";
    		// 
    		// gcCurrency
    		// 
    		resources.ApplyResources(this.gcCurrency, "gcCurrency");
    		// 
    		// gcCurrency.EmbeddedNavigator
    		// 
    		this.gcCurrency.EmbeddedNavigator.AccessibleDescription = resources.GetString("gcCurrency.EmbeddedNavigator.AccessibleDescription");
    		this.gcCurrency.EmbeddedNavigator.AccessibleName = resources.GetString("gcCurrency.EmbeddedNavigator.AccessibleName");
    		this.gcCurrency.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gcCurrency.EmbeddedNavigator.AllowHtmlTextInToolTip")));
    		this.gcCurrency.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gcCurrency.EmbeddedNavigator.Anchor")));
    		this.gcCurrency.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gcCurrency.EmbeddedNavigator.BackgroundImage")));
    		this.gcCurrency.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gcCurrency.EmbeddedNavigator.BackgroundImageLayout")));
    		this.gcCurrency.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gcCurrency.EmbeddedNavigator.ImeMode")));
    		this.gcCurrency.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gcCurrency.EmbeddedNavigator.MaximumSize")));
    		this.gcCurrency.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gcCurrency.EmbeddedNavigator.TextLocation")));
    		this.gcCurrency.EmbeddedNavigator.ToolTip = resources.GetString("gcCurrency.EmbeddedNavigator.ToolTip");
    		this.gcCurrency.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gcCurrency.EmbeddedNavigator.ToolTipIconType")));
    		this.gcCurrency.EmbeddedNavigator.ToolTipTitle = resources.GetString("gcCurrency.EmbeddedNavigator.ToolTipTitle");
    		this.gcCurrency.MainView = this.gvCurrency;
    		this.gcCurrency.Name = "gcCurrency";
    		this.gcCurrency.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            		this.gvCurrency});
    		// 
    		// gvCurrency
    		// 
    		resources.ApplyResources(this.gvCurrency, "gvCurrency");
    		this.gvCurrency.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            		this.colRevalueCurrencyCode,
            		this.colRevalueBankBuyRate,
            		this.colRevalueBankSellRate});
    		this.gvCurrency.GridControl = this.gcCurrency;
    		this.gvCurrency.Name = "gvCurrency";
    		this.gvCurrency.OptionsCustomization.AllowColumnMoving = false;
    		this.gvCurrency.OptionsCustomization.AllowColumnResizing = false;
    		this.gvCurrency.OptionsCustomization.AllowFilter = false;
    		this.gvCurrency.OptionsCustomization.AllowGroup = false;
    		this.gvCurrency.OptionsCustomization.AllowSort = false;
    		this.gvCurrency.OptionsView.ShowGroupPanel = false;
    		// 
    		// colRevalueCurrencyCode
    		// 
    		resources.ApplyResources(this.colRevalueCurrencyCode, "colRevalueCurrencyCode");
    		this.colRevalueCurrencyCode.FieldName = "CurrencyCode";
    		this.colRevalueCurrencyCode.Name = "colRevalueCurrencyCode";
    		this.colRevalueCurrencyCode.OptionsColumn.AllowEdit = false;
    		this.colRevalueCurrencyCode.OptionsColumn.ReadOnly = true;
    		// 
    		// colRevalueBankBuyRate
    		// 
    		resources.ApplyResources(this.colRevalueBankBuyRate, "colRevalueBankBuyRate");
    		this.colRevalueBankBuyRate.FieldName = "BankBuyRate";
    		this.colRevalueBankBuyRate.Name = "colRevalueBankBuyRate";
    		// 
    		// colRevalueBankSellRate
    		// 
    		resources.ApplyResources(this.colRevalueBankSellRate, "colRevalueBankSellRate");
    		this.colRevalueBankSellRate.FieldName = "BankSellRate";
    		this.colRevalueBankSellRate.Name = "colRevalueBankSellRate";
    		// 
    		// groupControl1
    		// 
    		resources.ApplyResources(this.groupControl1, "groupControl1");
    		this.groupControl1.Controls.Add(this.luEdtUnrealizedLossAccount);
    		this.groupControl1.Controls.Add(this.lblUnrealizedLossAccount);
    		this.groupControl1.Controls.Add(this.luEdtUnrealizedGainAccount);
    		this.groupControl1.Controls.Add(this.lblUnrealizedGainAccount);
    		this.groupControl1.Controls.Add(this.label1);
    		this.groupControl1.Controls.Add(this.luEdtJournalType);
    		this.groupControl1.Name = "groupControl1";
    		// 
    		// luEdtUnrealizedLossAccount
    		// 
    		resources.ApplyResources(this.luEdtUnrealizedLossAccount, "luEdtUnrealizedLossAccount");
    		this.luEdtUnrealizedLossAccount.Name = "luEdtUnrealizedLossAccount";
    		this.luEdtUnrealizedLossAccount.Properties.AccessibleDescription = resources.GetString("luEdtUnrealizedLossAccount.Properties.AccessibleDescription");
    		this.luEdtUnrealizedLossAccount.Properties.AccessibleName = resources.GetString("luEdtUnrealizedLossAccount.Properties.AccessibleName");
    		this.luEdtUnrealizedLossAccount.Properties.AutoHeight = ((bool)(resources.GetObject("luEdtUnrealizedLossAccount.Properties.AutoHeight")));
    		this.luEdtUnrealizedLossAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            		new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtUnrealizedLossAccount.Properties.Buttons"))))});
    		this.luEdtUnrealizedLossAccount.Properties.NullValuePrompt = resources.GetString("luEdtUnrealizedLossAccount.Properties.NullValuePrompt");
    		this.luEdtUnrealizedLossAccount.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luEdtUnrealizedLossAccount.Properties.NullValuePromptShowForEmptyValue")));
    		// 
    		// lblUnrealizedLossAccount
    		// 
    		resources.ApplyResources(this.lblUnrealizedLossAccount, "lblUnrealizedLossAccount");
    		this.lblUnrealizedLossAccount.BackColor = System.Drawing.Color.Transparent;
    		this.lblUnrealizedLossAccount.Name = "lblUnrealizedLossAccount";
    		// 
    		// luEdtUnrealizedGainAccount
    		// 
    		resources.ApplyResources(this.luEdtUnrealizedGainAccount, "luEdtUnrealizedGainAccount");
    		this.luEdtUnrealizedGainAccount.Name = "luEdtUnrealizedGainAccount";
    		this.luEdtUnrealizedGainAccount.Properties.AccessibleDescription = resources.GetString("luEdtUnrealizedGainAccount.Properties.AccessibleDescription");
    		this.luEdtUnrealizedGainAccount.Properties.AccessibleName = resources.GetString("luEdtUnrealizedGainAccount.Properties.AccessibleName");
    		this.luEdtUnrealizedGainAccount.Properties.AutoHeight = ((bool)(resources.GetObject("luEdtUnrealizedGainAccount.Properties.AutoHeight")));
    		this.luEdtUnrealizedGainAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            		new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtUnrealizedGainAccount.Properties.Buttons"))))});
    		this.luEdtUnrealizedGainAccount.Properties.NullValuePrompt = resources.GetString("luEdtUnrealizedGainAccount.Properties.NullValuePrompt");
    		this.luEdtUnrealizedGainAccount.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luEdtUnrealizedGainAccount.Properties.NullValuePromptShowForEmptyValue")));
    		// 
    		// lblUnrealizedGainAccount
    		// 
    		resources.ApplyResources(this.lblUnrealizedGainAccount, "lblUnrealizedGainAccount");
    		this.lblUnrealizedGainAccount.BackColor = System.Drawing.Color.Transparent;
    		this.lblUnrealizedGainAccount.Name = "lblUnrealizedGainAccount";
    		// 
    		// label1
    		// 
    		resources.ApplyResources(this.label1, "label1");
    		this.label1.BackColor = System.Drawing.Color.Transparent;
    		this.label1.Name = "label1";
    		// 
    		// luEdtJournalType
    		// 
    		resources.ApplyResources(this.luEdtJournalType, "luEdtJournalType");
    		this.luEdtJournalType.Name = "luEdtJournalType";
    		this.luEdtJournalType.Properties.AccessibleDescription = resources.GetString("luEdtJournalType.Properties.AccessibleDescription");
    		this.luEdtJournalType.Properties.AccessibleName = resources.GetString("luEdtJournalType.Properties.AccessibleName");
    		this.luEdtJournalType.Properties.AutoHeight = ((bool)(resources.GetObject("luEdtJournalType.Properties.AutoHeight")));
    		this.luEdtJournalType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            		new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtJournalType.Properties.Buttons"))))});
    		this.luEdtJournalType.Properties.MaxLength = 10;
    		this.luEdtJournalType.Properties.NullText = resources.GetString("luEdtJournalType.Properties.NullText");
    		this.luEdtJournalType.Properties.NullValuePrompt = resources.GetString("luEdtJournalType.Properties.NullValuePrompt");
    		this.luEdtJournalType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luEdtJournalType.Properties.NullValuePromptShowForEmptyValue")));
    		// 
    		// mruEdtDescription
    		// 
    		resources.ApplyResources(this.mruEdtDescription, "mruEdtDescription");
    		this.mruEdtDescription.Name = "mruEdtDescription";
    		this.mruEdtDescription.Properties.AccessibleDescription = resources.GetString("mruEdtDescription.Properties.AccessibleDescription");
    		this.mruEdtDescription.Properties.AccessibleName = resources.GetString("mruEdtDescription.Properties.AccessibleName");
    		this.mruEdtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("mruEdtDescription.Properties.AutoHeight")));
    		this.mruEdtDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            		new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdtDescription.Properties.Buttons"))))});
    		this.mruEdtDescription.Properties.Items.AddRange(new object[] {
            		resources.GetString("mruEdtDescription.Properties.Items")});
    		this.mruEdtDescription.Properties.NullValuePrompt = resources.GetString("mruEdtDescription.Properties.NullValuePrompt");
    		this.mruEdtDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("mruEdtDescription.Properties.NullValuePromptShowForEmptyValue")));
    		// 
    		// edtDate
    		// 
    		resources.ApplyResources(this.edtDate, "edtDate");
    		this.edtDate.Name = "edtDate";
    		this.edtDate.Properties.AccessibleDescription = resources.GetString("edtDate.Properties.AccessibleDescription");
    		this.edtDate.Properties.AccessibleName = resources.GetString("edtDate.Properties.AccessibleName");
    		this.edtDate.Properties.AutoHeight = ((bool)(resources.GetObject("edtDate.Properties.AutoHeight")));
    		this.edtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            		new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtDate.Properties.Buttons"))))});
    		this.edtDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("edtDate.Properties.CalendarTimeProperties.AccessibleDescription");
    		this.edtDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("edtDate.Properties.CalendarTimeProperties.AccessibleName");
    		this.edtDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("edtDate.Properties.CalendarTimeProperties.AutoHeight")));
    		this.edtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            		new DevExpress.XtraEditors.Controls.EditorButton()});
    		this.edtDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
    		this.edtDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
    		this.edtDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("edtDate.Properties.CalendarTimeProperties.Mask.EditMask");
    		this.edtDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
    		this.edtDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDate.Properties.CalendarTimeProperties.Mask.MaskType")));
    		this.edtDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
    		this.edtDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
    		this.edtDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
    		this.edtDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
    		this.edtDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("edtDate.Properties.CalendarTimeProperties.NullValuePrompt");
    		this.edtDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
    		this.edtDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDate.Properties.Mask.AutoComplete")));
    		this.edtDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDate.Properties.Mask.BeepOnError")));
    		this.edtDate.Properties.Mask.EditMask = resources.GetString("edtDate.Properties.Mask.EditMask");
    		this.edtDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDate.Properties.Mask.IgnoreMaskBlank")));
    		this.edtDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDate.Properties.Mask.MaskType")));
    		this.edtDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDate.Properties.Mask.PlaceHolder")));
    		this.edtDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDate.Properties.Mask.SaveLiteral")));
    		this.edtDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDate.Properties.Mask.ShowPlaceHolders")));
    		this.edtDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDate.Properties.Mask.UseMaskAsDisplayFormat")));
    		this.edtDate.Properties.NullDate = "";
    		this.edtDate.Properties.NullValuePrompt = resources.GetString("edtDate.Properties.NullValuePrompt");
    		this.edtDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDate.Properties.NullValuePromptShowForEmptyValue")));
    		// 
    		// txtEdtDocNo
    		// 
    		resources.ApplyResources(this.txtEdtDocNo, "txtEdtDocNo");
    		this.txtEdtDocNo.Name = "txtEdtDocNo";
    		this.txtEdtDocNo.Properties.AccessibleDescription = resources.GetString("txtEdtDocNo.Properties.AccessibleDescription");
    		this.txtEdtDocNo.Properties.AccessibleName = resources.GetString("txtEdtDocNo.Properties.AccessibleName");
    		this.txtEdtDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("txtEdtDocNo.Properties.AutoHeight")));
    		this.txtEdtDocNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtEdtDocNo.Properties.Mask.AutoComplete")));
    		this.txtEdtDocNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtEdtDocNo.Properties.Mask.BeepOnError")));
    		this.txtEdtDocNo.Properties.Mask.EditMask = resources.GetString("txtEdtDocNo.Properties.Mask.EditMask");
    		this.txtEdtDocNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtEdtDocNo.Properties.Mask.IgnoreMaskBlank")));
    		this.txtEdtDocNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtEdtDocNo.Properties.Mask.MaskType")));
    		this.txtEdtDocNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtEdtDocNo.Properties.Mask.PlaceHolder")));
    		this.txtEdtDocNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtEdtDocNo.Properties.Mask.SaveLiteral")));
    		this.txtEdtDocNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtEdtDocNo.Properties.Mask.ShowPlaceHolders")));
    		this.txtEdtDocNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtEdtDocNo.Properties.Mask.UseMaskAsDisplayFormat")));
    		this.txtEdtDocNo.Properties.NullValuePrompt = resources.GetString("txtEdtDocNo.Properties.NullValuePrompt");
    		this.txtEdtDocNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtEdtDocNo.Properties.NullValuePromptShowForEmptyValue")));
    		// 
    		// lblDocNo
    		// 
    		resources.ApplyResources(this.lblDocNo, "lblDocNo");
    		this.lblDocNo.BackColor = System.Drawing.Color.Transparent;
    		this.lblDocNo.Name = "lblDocNo";
    		// 
    		// lblDate
    		// 
    		resources.ApplyResources(this.lblDate, "lblDate");
    		this.lblDate.BackColor = System.Drawing.Color.Transparent;
    		this.lblDate.Name = "lblDate";
    		// 
    		// lblDescription
    		// 
    		resources.ApplyResources(this.lblDescription, "lblDescription");
    		this.lblDescription.BackColor = System.Drawing.Color.Transparent;
    		this.lblDescription.Name = "lblDescription";
    		// 
    		// luEdtDocNoFormat
    		// 
    		resources.ApplyResources(this.luEdtDocNoFormat, "luEdtDocNoFormat");
    		this.luEdtDocNoFormat.Name = "luEdtDocNoFormat";
    		this.luEdtDocNoFormat.Properties.AccessibleDescription = resources.GetString("luEdtDocNoFormat.Properties.AccessibleDescription");
    		this.luEdtDocNoFormat.Properties.AccessibleName = resources.GetString("luEdtDocNoFormat.Properties.AccessibleName");
    		this.luEdtDocNoFormat.Properties.AutoHeight = ((bool)(resources.GetObject("luEdtDocNoFormat.Properties.AutoHeight")));
    		this.luEdtDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            		new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtDocNoFormat.Properties.Buttons"))))});
    		this.luEdtDocNoFormat.Properties.NullText = resources.GetString("luEdtDocNoFormat.Properties.NullText");
    		this.luEdtDocNoFormat.Properties.NullValuePrompt = resources.GetString("luEdtDocNoFormat.Properties.NullValuePrompt");
    		this.luEdtDocNoFormat.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luEdtDocNoFormat.Properties.NullValuePromptShowForEmptyValue")));
    		this.luEdtDocNoFormat.TabStop = false;
    		// 
    		// panelFooter
    		// 
    		resources.ApplyResources(this.panelFooter, "panelFooter");
    		this.panelFooter.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelFooter.Appearance.BackColor")));
    		this.panelFooter.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelFooter.Appearance.GradientMode")));
    		this.panelFooter.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panelFooter.Appearance.Image")));
    		this.panelFooter.Appearance.Options.UseBackColor = true;
    		this.panelFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    		this.panelFooter.Controls.Add(this.panelView);
    		this.panelFooter.Controls.Add(this.panelOK);
    		this.panelFooter.Controls.Add(this.panelCancel);
    		this.panelFooter.Name = "panelFooter";
    		// 
    		// panelView
    		// 
    		resources.ApplyResources(this.panelView, "panelView");
    		this.panelView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    		this.panelView.Controls.Add(this.printButton);
    		this.panelView.Controls.Add(this.previewButton);
    		this.panelView.Controls.Add(this.btnDelete);
    		this.panelView.Name = "panelView";
    		// 
    		// printButton
    		// 
    		resources.ApplyResources(this.printButton, "printButton");
    		this.printButton.Name = "printButton";
    		this.printButton.ReportType = "";
    		this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
    		// 
    		// previewButton
    		// 
    		resources.ApplyResources(this.previewButton, "previewButton");
    		this.previewButton.Name = "previewButton";
    		this.previewButton.ReportType = "";
    		this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
    		// 
    		// btnDelete
    		// 
    		resources.ApplyResources(this.btnDelete, "btnDelete");
    		this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
    		this.btnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnDelete.Appearance.GradientMode")));
    		this.btnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Appearance.Image")));
    		this.btnDelete.Appearance.Options.UseForeColor = true;
    		this.btnDelete.Name = "btnDelete";
    		this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
    		// 
    		// panelOK
    		// 
    		resources.ApplyResources(this.panelOK, "panelOK");
    		this.panelOK.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    		this.panelOK.Controls.Add(this.sbtnSave);
    		this.panelOK.Name = "panelOK";
    		// 
    		// sbtnSave
    		// 
    		resources.ApplyResources(this.sbtnSave, "sbtnSave");
    		this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
    		this.sbtnSave.Name = "sbtnSave";
    		this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
    		// 
    		// panelCancel
    		// 
    		resources.ApplyResources(this.panelCancel, "panelCancel");
    		this.panelCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    		this.panelCancel.Controls.Add(this.btnCancel);
    		this.panelCancel.Name = "panelCancel";
    		// 
    		// btnCancel
    		// 
    		resources.ApplyResources(this.btnCancel, "btnCancel");
    		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    		this.btnCancel.Name = "btnCancel";
    		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
    		// 
    		// tabControl1
    		// 
    		resources.ApplyResources(this.tabControl1, "tabControl1");
    		this.tabControl1.Name = "tabControl1";
    		this.tabControl1.SelectedTabPage = this.tabPageMain;
    		this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            		this.tabPageMain,
            		this.tabPageGLAccount,
            		this.tabPageNote});
    		// 
    		// tabPageMain
    		// 
    		resources.ApplyResources(this.tabPageMain, "tabPageMain");
    		this.tabPageMain.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageMain.Appearance.PageClient.BackColor")));
    		this.tabPageMain.Appearance.PageClient.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("tabPageMain.Appearance.PageClient.GradientMode")));
    		this.tabPageMain.Appearance.PageClient.Image = ((System.Drawing.Image)(resources.GetObject("tabPageMain.Appearance.PageClient.Image")));
    		this.tabPageMain.Appearance.PageClient.Options.UseBackColor = true;
    		this.tabPageMain.Controls.Add(this.myGridControl);
    		this.tabPageMain.Name = "tabPageMain";
    		// 
    		// myGridControl
    		// 
    		resources.ApplyResources(this.myGridControl, "myGridControl");
    		// 
    		// myGridControl.EmbeddedNavigator
    		// 
    		this.myGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myGridControl.EmbeddedNavigator.AccessibleDescription");
    		this.myGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myGridControl.EmbeddedNavigator.AccessibleName");
    		this.myGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("myGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
    		this.myGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myGridControl.EmbeddedNavigator.Anchor")));
    		this.myGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myGridControl.EmbeddedNavigator.BackgroundImage")));
    		this.myGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myGridControl.EmbeddedNavigator.BackgroundImageLayout")));
    		this.myGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Append.Hint");
    		this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
    		this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
    		this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
    		this.myGridControl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Edit.Hint");
    		this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
    		this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint");
    		this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
    		this.myGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
    		this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
    		this.myGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myGridControl.EmbeddedNavigator.ImeMode")));
    		this.myGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myGridControl.EmbeddedNavigator.MaximumSize")));
    		this.myGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myGridControl.EmbeddedNavigator.TextLocation")));
    		this.myGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myGridControl.EmbeddedNavigator.ToolTip");
    		this.myGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myGridControl.EmbeddedNavigator.ToolTipIconType")));
    		this.myGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myGridControl.EmbeddedNavigator.ToolTipTitle");
    		this.myGridControl.MainView = this.gvDocument;
    		this.myGridControl.Name = "myGridControl";
    		this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            		this.repositoryItemLookUpEditDeptNo,
            		this.repositoryItemLookUpEditProjNo});
    		this.myGridControl.UseEmbeddedNavigator = true;
    		this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            		this.gvDocument});
    		// 
    		// gvDocument
    		// 
    		resources.ApplyResources(this.gvDocument, "gvDocument");
    		this.gvDocument.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            		this.colCategory,
            		this.colDocType,
            		this.colDocDate,
            		this.colDocNo,
            		this.colAccNo,
            		this.colCompanyName,
            		this.colCurrencyCode,
            		this.colRevalueRate,
            		this.colCurrencyRate,
            		this.colOutstanding,
            		this.colGainLoss,
            		this.colProjNo,
            		this.colDeptNo});
    		this.gvDocument.GridControl = this.myGridControl;
    		this.gvDocument.Name = "gvDocument";
    		this.gvDocument.OptionsCustomization.AllowFilter = false;
    		this.gvDocument.OptionsCustomization.AllowSort = false;
    		this.gvDocument.OptionsSelection.InvertSelection = true;
    		this.gvDocument.OptionsSelection.MultiSelect = true;
    		this.gvDocument.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
    		this.gvDocument.OptionsView.ShowFooter = true;
    		// 
    		// colCategory
    		// 
    		resources.ApplyResources(this.colCategory, "colCategory");
    		this.colCategory.FieldName = "Category";
    		this.colCategory.Name = "colCategory";
    		this.colCategory.OptionsColumn.AllowEdit = false;
    		this.colCategory.OptionsColumn.ReadOnly = true;
    		// 
    		// colDocType
    		// 
    		resources.ApplyResources(this.colDocType, "colDocType");
    		this.colDocType.FieldName = "DocType";
    		this.colDocType.Name = "colDocType";
    		this.colDocType.OptionsColumn.AllowEdit = false;
    		this.colDocType.OptionsColumn.ReadOnly = true;
    		this.colDocType.OptionsColumn.ShowInCustomizationForm = false;
    		// 
    		// colDocDate
    		// 
    		resources.ApplyResources(this.colDocDate, "colDocDate");
    		this.colDocDate.FieldName = "DocDate";
    		this.colDocDate.Name = "colDocDate";
    		this.colDocDate.OptionsColumn.AllowEdit = false;
    		this.colDocDate.OptionsColumn.ReadOnly = true;
    		// 
    		// colDocNo
    		// 
    		resources.ApplyResources(this.colDocNo, "colDocNo");
    		this.colDocNo.FieldName = "DocNo";
    		this.colDocNo.Name = "colDocNo";
    		this.colDocNo.OptionsColumn.AllowEdit = false;
    		this.colDocNo.OptionsColumn.ReadOnly = true;
    		// 
    		// colAccNo
    		// 
    		resources.ApplyResources(this.colAccNo, "colAccNo");
    		this.colAccNo.FieldName = "AccNo";
    		this.colAccNo.Name = "colAccNo";
    		this.colAccNo.OptionsColumn.AllowEdit = false;
    		this.colAccNo.OptionsColumn.ReadOnly = true;
    		// 
    		// colCompanyName
    		// 
    		resources.ApplyResources(this.colCompanyName, "colCompanyName");
    		this.colCompanyName.FieldName = "CompanyName";
    		this.colCompanyName.Name = "colCompanyName";
    		this.colCompanyName.OptionsColumn.AllowEdit = false;
    		this.colCompanyName.OptionsColumn.ReadOnly = true;
    		// 
    		// colCurrencyCode
    		// 
    		resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
    		this.colCurrencyCode.FieldName = "CurrencyCode";
    		this.colCurrencyCode.Name = "colCurrencyCode";
    		this.colCurrencyCode.OptionsColumn.AllowEdit = false;
    		this.colCurrencyCode.OptionsColumn.ReadOnly = true;
    		// 
    		// colRevalueRate
    		// 
    		resources.ApplyResources(this.colRevalueRate, "colRevalueRate");
    		this.colRevalueRate.FieldName = "RevalueRate";
    		this.colRevalueRate.Name = "colRevalueRate";
    		this.colRevalueRate.OptionsColumn.AllowEdit = false;
    		this.colRevalueRate.OptionsColumn.ReadOnly = true;
    		// 
    		// colCurrencyRate
    		// 
    		resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
    		this.colCurrencyRate.FieldName = "CurrencyRate";
    		this.colCurrencyRate.Name = "colCurrencyRate";
    		this.colCurrencyRate.OptionsColumn.AllowEdit = false;
    		this.colCurrencyRate.OptionsColumn.ReadOnly = true;
    		// 
    		// colOutstanding
    		// 
    		resources.ApplyResources(this.colOutstanding, "colOutstanding");
    		this.colOutstanding.FieldName = "Outstanding";
    		this.colOutstanding.Name = "colOutstanding";
    		this.colOutstanding.OptionsColumn.AllowEdit = false;
    		this.colOutstanding.OptionsColumn.ReadOnly = true;
    		// 
    		// colGainLoss
    		// 
    		resources.ApplyResources(this.colGainLoss, "colGainLoss");
    		this.colGainLoss.FieldName = "GainLoss";
    		this.colGainLoss.Name = "colGainLoss";
    		this.colGainLoss.OptionsColumn.AllowEdit = false;
    		this.colGainLoss.OptionsColumn.ReadOnly = true;
    		this.colGainLoss.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            		new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colGainLoss.Summary"))))});
    		// 
    		// colProjNo
    		// 
    		resources.ApplyResources(this.colProjNo, "colProjNo");
    		this.colProjNo.ColumnEdit = this.repositoryItemLookUpEditProjNo;
    		this.colProjNo.FieldName = "ProjNo";
    		this.colProjNo.Name = "colProjNo";
    		// 
    		// repositoryItemLookUpEditProjNo
    		// 
    		resources.ApplyResources(this.repositoryItemLookUpEditProjNo, "repositoryItemLookUpEditProjNo");
    		this.repositoryItemLookUpEditProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            		new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditProjNo.Buttons"))))});
    		this.repositoryItemLookUpEditProjNo.Name = "repositoryItemLookUpEditProjNo";
    		// 
    		// colDeptNo
    		// 
    		resources.ApplyResources(this.colDeptNo, "colDeptNo");
    		this.colDeptNo.ColumnEdit = this.repositoryItemLookUpEditDeptNo;
    		this.colDeptNo.FieldName = "DeptNo";
    		this.colDeptNo.Name = "colDeptNo";
    		// 
    		// repositoryItemLookUpEditDeptNo
    		// 
    		resources.ApplyResources(this.repositoryItemLookUpEditDeptNo, "repositoryItemLookUpEditDeptNo");
    		this.repositoryItemLookUpEditDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            		new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDeptNo.Buttons"))))});
    		this.repositoryItemLookUpEditDeptNo.Name = "repositoryItemLookUpEditDeptNo";
    		// 
    		// tabPageGLAccount
    		// 
    		resources.ApplyResources(this.tabPageGLAccount, "tabPageGLAccount");
    		this.tabPageGLAccount.Controls.Add(this.myGLAccountGridControl);
    		this.tabPageGLAccount.Name = "tabPageGLAccount";
    		// 
    		// myGLAccountGridControl
    		// 
    		resources.ApplyResources(this.myGLAccountGridControl, "myGLAccountGridControl");
    		// 
    		// myGLAccountGridControl.EmbeddedNavigator
    		// 
    		this.myGLAccountGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myGLAccountGridControl.EmbeddedNavigator.AccessibleDescription");
    		this.myGLAccountGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myGLAccountGridControl.EmbeddedNavigator.AccessibleName");
    		this.myGLAccountGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("myGLAccountGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
    		this.myGLAccountGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myGLAccountGridControl.EmbeddedNavigator.Anchor")));
    		this.myGLAccountGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myGLAccountGridControl.EmbeddedNavigator.BackgroundImage")));
    		this.myGLAccountGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myGLAccountGridControl.EmbeddedNavigator.BackgroundImageLayout")));
    		this.myGLAccountGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myGLAccountGridControl.EmbeddedNavigator.Buttons.Append.Hint");
    		this.myGLAccountGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
    		this.myGLAccountGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myGLAccountGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
    		this.myGLAccountGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
    		this.myGLAccountGridControl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myGLAccountGridControl.EmbeddedNavigator.Buttons.Edit.Hint");
    		this.myGLAccountGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
    		this.myGLAccountGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myGLAccountGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint");
    		this.myGLAccountGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
    		this.myGLAccountGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myGLAccountGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
    		this.myGLAccountGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
    		this.myGLAccountGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myGLAccountGridControl.EmbeddedNavigator.ImeMode")));
    		this.myGLAccountGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myGLAccountGridControl.EmbeddedNavigator.MaximumSize")));
    		this.myGLAccountGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myGLAccountGridControl.EmbeddedNavigator.TextLocation")));
    		this.myGLAccountGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myGLAccountGridControl.EmbeddedNavigator.ToolTip");
    		this.myGLAccountGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myGLAccountGridControl.EmbeddedNavigator.ToolTipIconType")));
    		this.myGLAccountGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myGLAccountGridControl.EmbeddedNavigator.ToolTipTitle");
    		this.myGLAccountGridControl.MainView = this.myGLAccountGridView;
    		this.myGLAccountGridControl.Name = "myGLAccountGridControl";
    		this.myGLAccountGridControl.UseEmbeddedNavigator = true;
    		this.myGLAccountGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            		this.myGLAccountGridView});
    		// 
    		// myGLAccountGridView
    		// 
    		resources.ApplyResources(this.myGLAccountGridView, "myGLAccountGridView");
    		this.myGLAccountGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            		this.col2AccNo,
            		this.col2CurrencyCode,
            		this.col2RevalueRate,
            		this.col2Balance,
            		this.col2NewHomeBalance,
            		this.col2HomeBalance,
            		this.col2GainLoss});
    		this.myGLAccountGridView.GridControl = this.myGLAccountGridControl;
    		this.myGLAccountGridView.Name = "myGLAccountGridView";
    		this.myGLAccountGridView.OptionsBehavior.Editable = false;
    		this.myGLAccountGridView.OptionsCustomization.AllowFilter = false;
    		this.myGLAccountGridView.OptionsCustomization.AllowSort = false;
    		this.myGLAccountGridView.OptionsSelection.InvertSelection = true;
    		this.myGLAccountGridView.OptionsSelection.MultiSelect = true;
    		this.myGLAccountGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
    		this.myGLAccountGridView.OptionsView.ShowFooter = true;
    		// 
    		// col2AccNo
    		// 
    		resources.ApplyResources(this.col2AccNo, "col2AccNo");
    		this.col2AccNo.FieldName = "AccNo";
    		this.col2AccNo.Name = "col2AccNo";
    		// 
    		// col2CurrencyCode
    		// 
    		resources.ApplyResources(this.col2CurrencyCode, "col2CurrencyCode");
    		this.col2CurrencyCode.FieldName = "CurrencyCode";
    		this.col2CurrencyCode.Name = "col2CurrencyCode";
    		// 
    		// col2RevalueRate
    		// 
    		resources.ApplyResources(this.col2RevalueRate, "col2RevalueRate");
    		this.col2RevalueRate.FieldName = "RevalueRate";
    		this.col2RevalueRate.Name = "col2RevalueRate";
    		// 
    		// col2Balance
    		// 
    		resources.ApplyResources(this.col2Balance, "col2Balance");
    		this.col2Balance.FieldName = "Balance";
    		this.col2Balance.Name = "col2Balance";
    		// 
    		// col2NewHomeBalance
    		// 
    		resources.ApplyResources(this.col2NewHomeBalance, "col2NewHomeBalance");
    		this.col2NewHomeBalance.FieldName = "NewHomeBalance";
    		this.col2NewHomeBalance.Name = "col2NewHomeBalance";
    		// 
    		// col2HomeBalance
    		// 
    		resources.ApplyResources(this.col2HomeBalance, "col2HomeBalance");
    		this.col2HomeBalance.FieldName = "HomeBalance";
    		this.col2HomeBalance.Name = "col2HomeBalance";
    		// 
    		// col2GainLoss
    		// 
    		resources.ApplyResources(this.col2GainLoss, "col2GainLoss");
    		this.col2GainLoss.FieldName = "GainLoss";
    		this.col2GainLoss.Name = "col2GainLoss";
    		this.col2GainLoss.OptionsColumn.ReadOnly = true;
    		this.col2GainLoss.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            		new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("col2GainLoss.Summary"))))});
    		// 
    		// tabPageNote
    		// 
    		resources.ApplyResources(this.tabPageNote, "tabPageNote");
    		this.tabPageNote.Controls.Add(this.memoEdtNote);
    		this.tabPageNote.Name = "tabPageNote";
    		// 
    		// memoEdtNote
    		// 
    		resources.ApplyResources(this.memoEdtNote, "memoEdtNote");
    		this.memoEdtNote.Name = "memoEdtNote";
    		// 
    		// panelBody
    		// 
    		resources.ApplyResources(this.panelBody, "panelBody");
    		this.panelBody.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    		this.panelBody.Controls.Add(this.tabControl1);
    		this.panelBody.Name = "panelBody";
    		// 
    		// $this
    		// 
    		resources.ApplyResources(this, "$this");
    		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
    		this.CancelButton = this.btnCancel;
    		this.Controls.Add(this.panelBody);
    		this.Controls.Add(this.panelFooter);
    		this.Controls.Add(this.panelHeader);
    		this.Name = "FormForeignCurrencyRevaluation";
    		this.Load += new System.EventHandler(this.FormForeignCurrencyRevaluation_Load);
    		((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
    		this.panelHeader.ResumeLayout(false);
    		this.panelHeader.PerformLayout();
    		((System.ComponentModel.ISupportInitialize)(this.gcCurrency)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.gvCurrency)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
    		this.groupControl1.ResumeLayout(false);
    		this.groupControl1.PerformLayout();
    		((System.ComponentModel.ISupportInitialize)(this.luEdtUnrealizedLossAccount.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.luEdtUnrealizedGainAccount.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.luEdtJournalType.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.mruEdtDescription.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.edtDate.Properties.CalendarTimeProperties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.edtDate.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.panelFooter)).EndInit();
    		this.panelFooter.ResumeLayout(false);
    		((System.ComponentModel.ISupportInitialize)(this.panelView)).EndInit();
    		this.panelView.ResumeLayout(false);
    		((System.ComponentModel.ISupportInitialize)(this.panelOK)).EndInit();
    		this.panelOK.ResumeLayout(false);
    		((System.ComponentModel.ISupportInitialize)(this.panelCancel)).EndInit();
    		this.panelCancel.ResumeLayout(false);
    		((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
    		this.tabControl1.ResumeLayout(false);
    		this.tabPageMain.ResumeLayout(false);
    		((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.gvDocument)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
    		this.tabPageGLAccount.ResumeLayout(false);
    		((System.ComponentModel.ISupportInitialize)(this.myGLAccountGridControl)).EndInit();
    		((System.ComponentModel.ISupportInitialize)(this.myGLAccountGridView)).EndInit();
    		this.tabPageNote.ResumeLayout(false);
    		((System.ComponentModel.ISupportInitialize)(this.panelBody)).EndInit();
    		this.panelBody.ResumeLayout(false);
    		this.ResumeLayout(false);
		}

		
		#endregion

		private DevExpress.XtraGrid.Columns.GridColumn colRevalueCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colRevalueBankBuyRate;
		private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocType;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colRevalueRate;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
		private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
		private DevExpress.XtraGrid.Columns.GridColumn colGainLoss;
		private DevExpress.XtraGrid.Columns.GridColumn colCategory;
		private DevExpress.XtraGrid.Views.Grid.GridView gvCurrency;
		private DevExpress.XtraGrid.Views.Grid.GridView gvDocument;
		private DevExpress.XtraGrid.Views.Grid.GridView myGLAccountGridView;
		private DevExpress.XtraGrid.Columns.GridColumn col2AccNo;
		private DevExpress.XtraGrid.Columns.GridColumn col2RevalueRate;
		private DevExpress.XtraGrid.Columns.GridColumn col2Balance;
		private DevExpress.XtraGrid.Columns.GridColumn col2NewHomeBalance;
		private DevExpress.XtraGrid.Columns.GridColumn col2GainLoss;
		private DevExpress.XtraGrid.Columns.GridColumn col2HomeBalance;
		private DevExpress.XtraGrid.Columns.GridColumn col2CurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn colRevalueBankSellRate;
		private DevExpress.XtraEditors.PanelControl panelHeader;
		private DevExpress.XtraEditors.MRUEdit mruEdtDescription;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblUnrealizedGainAccount;
		private DevExpress.XtraEditors.LookUpEdit luEdtUnrealizedGainAccount;
		private DevExpress.XtraEditors.TextEdit txtEdtDocNo;
		private System.Windows.Forms.Label lblDocNo;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblDescription;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LookUpEdit luEdtUnrealizedLossAccount;
		private System.Windows.Forms.Label lblUnrealizedLossAccount;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
		private DevExpress.XtraEditors.PanelControl panelView;
		private CYDETOR.TelroNex.Controls.PrintButton printButton;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.PanelControl panelOK;
		private DevExpress.XtraEditors.PanelControl panelCancel;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.PanelControl panelFooter;
		private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraTab.XtraTabPage tabPageMain;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private DevExpress.XtraTab.XtraTabPage tabPageNote;
		private CYDETOR.Controls.MemoEdit memoEdtNote;
		private DevExpress.XtraEditors.PanelControl panelBody;
		private DevExpress.XtraEditors.SimpleButton sbtnSave;
		private DevExpress.XtraEditors.SimpleButton sbtnRevalue;
		private DevExpress.XtraEditors.LookUpEdit luEdtJournalType;
		private DevExpress.XtraGrid.GridControl gcCurrency;
		private DevExpress.XtraEditors.DateEdit edtDate;
		private DevExpress.XtraTab.XtraTabPage tabPageGLAccount;
		private DevExpress.XtraGrid.GridControl myGLAccountGridControl;
	}
}
