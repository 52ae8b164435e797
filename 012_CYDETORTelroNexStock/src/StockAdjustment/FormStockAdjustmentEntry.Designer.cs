namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    public partial class FormStockAdjustmentEntry : DevExpress.XtraEditors.XtraForm
    {
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::CYDETOR.TelroNex.Stock.StockAdjustment.FormStockAdjustmentEntry));
			global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject = new global::DevExpress.Utils.SerializableAppearanceObject();
			this.panelHeader = new global::DevExpress.XtraEditors.PanelControl();
			this.txtEdtStockAdjustmentNo = new global::DevExpress.XtraEditors.TextEdit();
			this.lblCancelled = new global::System.Windows.Forms.Label();
			this.textEdtRefDocNo = new global::DevExpress.XtraEditors.TextEdit();
			this.dateEdtDate = new global::DevExpress.XtraEditors.DateEdit();
			this.lblRefDocNo = new global::System.Windows.Forms.Label();
			this.lblStockAdjNo = new global::System.Windows.Forms.Label();
			this.lblDate = new global::System.Windows.Forms.Label();
			this.lblDescription = new global::System.Windows.Forms.Label();
			this.mruEdtDescription = new global::DevExpress.XtraEditors.MRUEdit();
			this.luEdtDocNoFormat = new global::DevExpress.XtraEditors.LookUpEdit();
			this.sbtnInsertBefore = new global::DevExpress.XtraEditors.SimpleButton();
			this.imageList1 = new global::System.Windows.Forms.ImageList(this.components);
			this.sbtnAddDTL = new global::DevExpress.XtraEditors.SimpleButton();
			this.sbtnDeleteDTL = new global::DevExpress.XtraEditors.SimpleButton();
			this.sbtnDown = new global::DevExpress.XtraEditors.SimpleButton();
			this.sbtnUp = new global::DevExpress.XtraEditors.SimpleButton();
			this.panel2 = new global::DevExpress.XtraEditors.PanelControl();
			this.btnPrint = new global::CYDETOR.TelroNex.Controls.PrintButton();
			this.sbtnCancel = new global::DevExpress.XtraEditors.SimpleButton();
			this.sbtnSavePreview = new global::DevExpress.XtraEditors.SimpleButton();
			this.btnPreview = new global::CYDETOR.TelroNex.Controls.PreviewButton();
			this.sbtnCancelDoc = new global::DevExpress.XtraEditors.SimpleButton();
			this.sbtnDelete = new global::DevExpress.XtraEditors.SimpleButton();
			this.sbtnSave = new global::DevExpress.XtraEditors.SimpleButton();
			this.sbtnSavePrint = new global::DevExpress.XtraEditors.SimpleButton();
			this.navigator = new global::CYDETOR.Controls.Navigator();
			this.sbtnEdit = new global::DevExpress.XtraEditors.SimpleButton();
			this.chkedtNextRecord = new global::DevExpress.XtraEditors.CheckEdit();
			this.tabControl1 = new global::DevExpress.XtraTab.XtraTabControl();
			this.tabPageMain = new global::DevExpress.XtraTab.XtraTabPage();
			this.splitterControl1 = new global::DevExpress.XtraEditors.SplitterControl();
			this.myGridControl = new global::DevExpress.XtraGrid.GridControl();
			this.gridViewStockDetail = new global::DevExpress.XtraGrid.Views.Grid.GridView();
			this.colSeq = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colNumbering = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemCode = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.repItemLkEdt_ItemCode = new global::DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colLocation = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.repItemLkEdt_Location = new global::DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colBatchNo = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.repItemLkEdt_ItemBatch = new global::DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colDescription = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colFurtherDescription = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.repItemBtnEdt_FurtherDescription = new global::DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colProjNo = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.repItemLkEdt_ProjNo = new global::DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colDeptNo = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.repItemLkEdt_Dept = new global::DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colUOM = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.repItemLkEdt_ItemUOM = new global::DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colQty = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitCost = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colSubTotal = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colPrintOut = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.repItemCkEdt_General = new global::DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colSerialNoList = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.panel5 = new global::DevExpress.XtraEditors.PanelControl();
			this.sbtnShowInstantInfo = new global::DevExpress.XtraEditors.SimpleButton();
			this.sbtnSelectAll = new global::DevExpress.XtraEditors.SimpleButton();
			this.sbtnRangeSet = new global::DevExpress.XtraEditors.SimpleButton();
			this.sbtnUndo = new global::DevExpress.XtraEditors.SimpleButton();
			this.sbtnItemSearch = new global::DevExpress.XtraEditors.SimpleButton();
			this.sbtnSerialNo = new global::DevExpress.XtraEditors.SimpleButton();
			this.scanBarcodeControl1 = new CYDETOR.TelroNex.Stock.ScanBarcodeControl();
			this.panelBottom = new global::DevExpress.XtraEditors.PanelControl();
			this.ucInquiryStock = new global::CYDETOR.TelroNex.Inquiry.UserControls.UCInquiryStock();
			this.lblTotal = new global::System.Windows.Forms.Label();
			this.textEdtTotal = new global::DevExpress.XtraEditors.TextEdit();
			this.tabPageMoreHeader = new global::DevExpress.XtraTab.XtraTabPage();
			this.labelRemark4 = new global::System.Windows.Forms.Label();
			this.labelRemark3 = new global::System.Windows.Forms.Label();
			this.labelRemark2 = new global::System.Windows.Forms.Label();
			this.labelRemark1 = new global::System.Windows.Forms.Label();
			this.mruEdtRemark1 = new global::DevExpress.XtraEditors.MRUEdit();
			this.mruEdtRemark2 = new global::DevExpress.XtraEditors.MRUEdit();
			this.mruEdtRemark3 = new global::DevExpress.XtraEditors.MRUEdit();
			this.mruEdtRemark4 = new global::DevExpress.XtraEditors.MRUEdit();
			this.tabPageExternalLink = new global::DevExpress.XtraTab.XtraTabPage();
			this.externalLinkBox1 = new global::CYDETOR.Controls.ExternalLinkBox();
			this.tabPageNote = new global::DevExpress.XtraTab.XtraTabPage();
			this.memoEdtNote = new global::CYDETOR.Controls.MemoEdit();
			this.panelControl1 = new global::DevExpress.XtraEditors.PanelControl();
			this.barManager1 = new global::DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new global::DevExpress.XtraBars.Bar();
			this.barSubItem1 = new global::DevExpress.XtraBars.BarSubItem();
			this.barItemCopyWholeDocument = new global::DevExpress.XtraBars.BarButtonItem();
			this.barItemCopySelectedDetails = new global::DevExpress.XtraBars.BarButtonItem();
			this.barItemCopyAsTabDelimitedText = new global::DevExpress.XtraBars.BarButtonItem();
			this.barItemPasteWholeDocument = new global::DevExpress.XtraBars.BarButtonItem();
			this.barItemPasteItemDetailOnly = new global::DevExpress.XtraBars.BarButtonItem();
			this.iUndoMaster = new global::DevExpress.XtraBars.BarButtonItem();
			this.barBtnSaveInKIV = new global::DevExpress.XtraBars.BarButtonItem();
			this.barSubItem3 = new global::DevExpress.XtraBars.BarSubItem();
			this.iEditMRU = new global::DevExpress.XtraBars.BarButtonItem();
			this.iEditRemark1MRU = new global::DevExpress.XtraBars.BarButtonItem();
			this.iEditRemark2MRU = new global::DevExpress.XtraBars.BarButtonItem();
			this.iEditRemark3MRU = new global::DevExpress.XtraBars.BarButtonItem();
			this.iEditRemark4MRU = new global::DevExpress.XtraBars.BarButtonItem();
			this.barSubItem2 = new global::DevExpress.XtraBars.BarSubItem();
			this.barItemCopyFrom = new global::DevExpress.XtraBars.BarButtonItem();
			this.barItemCopyTo = new global::DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new global::DevExpress.XtraBars.BarDockControl();
			this.barStaticItem1 = new global::DevExpress.XtraBars.BarStaticItem();
			this.repositoryItemTextEdit1 = new global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTextEdit2 = new global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.timer1 = new global::System.Windows.Forms.Timer(this.components);
			this.timer2 = new global::System.Windows.Forms.Timer(this.components);
			((global::System.ComponentModel.ISupportInitialize)this.panelHeader).BeginInit();
			this.panelHeader.SuspendLayout();
			this.txtEdtStockAdjustmentNo.Properties.BeginInit();
			this.textEdtRefDocNo.Properties.BeginInit();
			this.dateEdtDate.Properties.CalendarTimeProperties.BeginInit();
			this.dateEdtDate.Properties.BeginInit();
			this.mruEdtDescription.Properties.BeginInit();
			this.luEdtDocNoFormat.Properties.BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.panel2).BeginInit();
			this.panel2.SuspendLayout();
			this.chkedtNextRecord.Properties.BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.tabControl1).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPageMain.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.myGridControl).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.gridViewStockDetail).BeginInit();
			this.repItemLkEdt_ItemCode.BeginInit();
			this.repItemLkEdt_Location.BeginInit();
			this.repItemLkEdt_ItemBatch.BeginInit();
			this.repItemBtnEdt_FurtherDescription.BeginInit();
			this.repItemLkEdt_ProjNo.BeginInit();
			this.repItemLkEdt_Dept.BeginInit();
			this.repItemLkEdt_ItemUOM.BeginInit();
			this.repItemCkEdt_General.BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.panel5).BeginInit();
			this.panel5.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.panelBottom).BeginInit();
			this.panelBottom.SuspendLayout();
			this.textEdtTotal.Properties.BeginInit();
			this.tabPageMoreHeader.SuspendLayout();
			this.mruEdtRemark1.Properties.BeginInit();
			this.mruEdtRemark2.Properties.BeginInit();
			this.mruEdtRemark3.Properties.BeginInit();
			this.mruEdtRemark4.Properties.BeginInit();
			this.tabPageExternalLink.SuspendLayout();
			this.tabPageNote.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.panelControl1).BeginInit();
			this.panelControl1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.barManager1).BeginInit();
			this.repositoryItemTextEdit1.BeginInit();
			this.repositoryItemTextEdit2.BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.panelHeader, "panelHeader");
			this.panelHeader.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelHeader.Controls.Add(this.txtEdtStockAdjustmentNo);
			this.panelHeader.Controls.Add(this.lblCancelled);
			this.panelHeader.Controls.Add(this.textEdtRefDocNo);
			this.panelHeader.Controls.Add(this.dateEdtDate);
			this.panelHeader.Controls.Add(this.lblRefDocNo);
			this.panelHeader.Controls.Add(this.lblStockAdjNo);
			this.panelHeader.Controls.Add(this.lblDate);
			this.panelHeader.Controls.Add(this.lblDescription);
			this.panelHeader.Controls.Add(this.mruEdtDescription);
			this.panelHeader.Controls.Add(this.luEdtDocNoFormat);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseDown);
			resources.ApplyResources(this.txtEdtStockAdjustmentNo, "txtEdtStockAdjustmentNo");
			this.txtEdtStockAdjustmentNo.Name = "txtEdtStockAdjustmentNo";
			this.txtEdtStockAdjustmentNo.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.txtEdtStockAdjustmentNo_KeyDown);
			this.txtEdtStockAdjustmentNo.Validated += new global::System.EventHandler(this.txtEdtStockAdjustmentNo_Validated);
			resources.ApplyResources(this.lblCancelled, "lblCancelled");
			this.lblCancelled.BackColor = global::System.Drawing.Color.Transparent;
			this.lblCancelled.ForeColor = global::System.Drawing.Color.Red;
			this.lblCancelled.Name = "lblCancelled";
			resources.ApplyResources(this.textEdtRefDocNo, "textEdtRefDocNo");
			this.textEdtRefDocNo.Name = "textEdtRefDocNo";
			resources.ApplyResources(this.dateEdtDate, "dateEdtDate");
			this.dateEdtDate.Name = "dateEdtDate";
			this.dateEdtDate.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateEdtDate.Properties.Buttons"))
			});
			this.dateEdtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateEdtDate.Properties.CalendarTimeProperties.Buttons"))
			});
			this.dateEdtDate.Properties.NullDate = "";
			this.dateEdtDate.EditValueChanged += new global::System.EventHandler(this.dateEdtDate_EditValueChanged);
			this.dateEdtDate.Validating += new global::System.ComponentModel.CancelEventHandler(this.dateEdtDate_Validating);
			this.dateEdtDate.Validated += new global::System.EventHandler(this.txtEdtStockAdjustmentNo_Validated);
			resources.ApplyResources(this.lblRefDocNo, "lblRefDocNo");
			this.lblRefDocNo.BackColor = global::System.Drawing.Color.Transparent;
			this.lblRefDocNo.Name = "lblRefDocNo";
			resources.ApplyResources(this.lblStockAdjNo, "lblStockAdjNo");
			this.lblStockAdjNo.BackColor = global::System.Drawing.Color.Transparent;
			this.lblStockAdjNo.Name = "lblStockAdjNo";
			resources.ApplyResources(this.lblDate, "lblDate");
			this.lblDate.BackColor = global::System.Drawing.Color.Transparent;
			this.lblDate.Name = "lblDate";
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.BackColor = global::System.Drawing.Color.Transparent;
			this.lblDescription.Name = "lblDescription";
			resources.ApplyResources(this.mruEdtDescription, "mruEdtDescription");
			this.mruEdtDescription.Name = "mruEdtDescription";
			this.mruEdtDescription.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("mruEdtDescription.Properties.Buttons"))
			});
			resources.ApplyResources(this.luEdtDocNoFormat, "luEdtDocNoFormat");
			this.luEdtDocNoFormat.Name = "luEdtDocNoFormat";
			this.luEdtDocNoFormat.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("luEdtDocNoFormat.Properties.Buttons"))
			});
			this.luEdtDocNoFormat.Properties.NullText = resources.GetString("luEdtDocNoFormat.Properties.NullText");
			this.luEdtDocNoFormat.TabStop = false;
			this.luEdtDocNoFormat.EditValueChanged += new global::System.EventHandler(this.luEdtDocNoFormat_EditValueChanged);
			resources.ApplyResources(this.sbtnInsertBefore, "sbtnInsertBefore");
			this.sbtnInsertBefore.ImageIndex = 2;
			this.sbtnInsertBefore.ImageList = this.imageList1;
			this.sbtnInsertBefore.ImageLocation = global::DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.sbtnInsertBefore.Name = "sbtnInsertBefore";
			this.sbtnInsertBefore.TabStop = false;
			this.sbtnInsertBefore.Click += new global::System.EventHandler(this.simpleButton1_Click);
			this.imageList1.ImageStream = (global::System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = global::System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.sbtnAddDTL.ImageIndex = 0;
			this.sbtnAddDTL.ImageList = this.imageList1;
			this.sbtnAddDTL.ImageLocation = global::DevExpress.XtraEditors.ImageLocation.TopCenter;
			resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
			this.sbtnAddDTL.Name = "sbtnAddDTL";
			this.sbtnAddDTL.TabStop = false;
			this.sbtnAddDTL.Click += new global::System.EventHandler(this.btnAdd_Click);
			resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
			this.sbtnDeleteDTL.ImageIndex = 1;
			this.sbtnDeleteDTL.ImageList = this.imageList1;
			this.sbtnDeleteDTL.ImageLocation = global::DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
			this.sbtnDeleteDTL.TabStop = false;
			this.sbtnDeleteDTL.Click += new global::System.EventHandler(this.sbtnDeleteDTL_Click);
			resources.ApplyResources(this.sbtnDown, "sbtnDown");
			this.sbtnDown.Image = (global::System.Drawing.Image)resources.GetObject("sbtnDown.Image");
			this.sbtnDown.ImageLocation = global::DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.sbtnDown.Name = "sbtnDown";
			this.sbtnDown.TabStop = false;
			this.sbtnDown.Click += new global::System.EventHandler(this.sbtnDown_Click);
			resources.ApplyResources(this.sbtnUp, "sbtnUp");
			this.sbtnUp.Image = (global::System.Drawing.Image)resources.GetObject("sbtnUp.Image");
			this.sbtnUp.ImageLocation = global::DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.sbtnUp.Name = "sbtnUp";
			this.sbtnUp.TabStop = false;
			this.sbtnUp.Click += new global::System.EventHandler(this.sbtnUp_Click);
			this.panel2.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel2.Controls.Add(this.btnPrint);
			this.panel2.Controls.Add(this.sbtnCancel);
			this.panel2.Controls.Add(this.sbtnSavePreview);
			this.panel2.Controls.Add(this.btnPreview);
			this.panel2.Controls.Add(this.sbtnCancelDoc);
			this.panel2.Controls.Add(this.sbtnDelete);
			this.panel2.Controls.Add(this.sbtnSave);
			this.panel2.Controls.Add(this.sbtnSavePrint);
			this.panel2.Controls.Add(this.navigator);
			this.panel2.Controls.Add(this.sbtnEdit);
			this.panel2.Controls.Add(this.chkedtNextRecord);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			resources.ApplyResources(this.btnPrint, "btnPrint");
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.ReportType = "";
			this.btnPrint.Print += new global::CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
			resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
			this.sbtnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.sbtnCancel.Name = "sbtnCancel";
			this.sbtnCancel.Click += new global::System.EventHandler(this.btnCancel_Click);
			resources.ApplyResources(this.sbtnSavePreview, "sbtnSavePreview");
			this.sbtnSavePreview.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			this.sbtnSavePreview.Name = "sbtnSavePreview";
			this.sbtnSavePreview.Click += new global::System.EventHandler(this.sbtnSavePreview_Click);
			resources.ApplyResources(this.btnPreview, "btnPreview");
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.ReportType = "";
			this.btnPreview.Preview += new global::CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
			resources.ApplyResources(this.sbtnCancelDoc, "sbtnCancelDoc");
			this.sbtnCancelDoc.Name = "sbtnCancelDoc";
			this.sbtnCancelDoc.Click += new global::System.EventHandler(this.btnCancelDoc_Click);
			resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
			this.sbtnDelete.Appearance.ForeColor = (global::System.Drawing.Color)resources.GetObject("sbtnDelete.Appearance.ForeColor");
			this.sbtnDelete.Appearance.Options.UseForeColor = true;
			this.sbtnDelete.Name = "sbtnDelete";
			this.sbtnDelete.Click += new global::System.EventHandler(this.btnDelete_Click);
			resources.ApplyResources(this.sbtnSave, "sbtnSave");
			this.sbtnSave.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			this.sbtnSave.Name = "sbtnSave";
			this.sbtnSave.Click += new global::System.EventHandler(this.sbtnSave_Click);
			resources.ApplyResources(this.sbtnSavePrint, "sbtnSavePrint");
			this.sbtnSavePrint.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			this.sbtnSavePrint.Name = "sbtnSavePrint";
			this.sbtnSavePrint.Click += new global::System.EventHandler(this.sbtnSavePrint_Click);
			resources.ApplyResources(this.navigator, "navigator");
			this.navigator.Name = "navigator";
			this.navigator.ButtonClick += new global::CYDETOR.Controls.NavigatorButtonClickEventHandler(this.navigator_ButtonClick);
			resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
			this.sbtnEdit.Name = "sbtnEdit";
			this.sbtnEdit.Click += new global::System.EventHandler(this.btnEdit_Click);
			resources.ApplyResources(this.chkedtNextRecord, "chkedtNextRecord");
			this.chkedtNextRecord.Name = "chkedtNextRecord";
			this.chkedtNextRecord.Properties.Caption = resources.GetString("chkedtNextRecord.Properties.Caption");
			this.chkedtNextRecord.CheckedChanged += new global::System.EventHandler(this.chkedtNextRecord_CheckedChanged);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabPage = this.tabPageMain;
			this.tabControl1.TabPages.AddRange(new global::DevExpress.XtraTab.XtraTabPage[]
			{
				this.tabPageMain,
				this.tabPageMoreHeader,
				this.tabPageExternalLink,
				this.tabPageNote
			});
			this.tabPageMain.Appearance.PageClient.BackColor = (global::System.Drawing.Color)resources.GetObject("tabPageMain.Appearance.PageClient.BackColor");
			this.tabPageMain.Appearance.PageClient.Options.UseBackColor = true;
			this.tabPageMain.Controls.Add(this.splitterControl1);
			this.tabPageMain.Controls.Add(this.myGridControl);
			this.tabPageMain.Controls.Add(this.panel5);
			this.tabPageMain.Controls.Add(this.scanBarcodeControl1);
			this.tabPageMain.Controls.Add(this.panelBottom);
			this.tabPageMain.Name = "tabPageMain";
			resources.ApplyResources(this.tabPageMain, "tabPageMain");
			resources.ApplyResources(this.splitterControl1, "splitterControl1");
			this.splitterControl1.Name = "splitterControl1";
			this.splitterControl1.TabStop = false;
			this.splitterControl1.SplitterMoved += new global::System.Windows.Forms.SplitterEventHandler(this.splitterControl1_SplitterMoved);
			resources.ApplyResources(this.myGridControl, "myGridControl");
			this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.myGridControl.MainView = this.gridViewStockDetail;
			this.myGridControl.Name = "myGridControl";
			this.myGridControl.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[]
			{
				this.repItemLkEdt_ItemCode,
				this.repItemLkEdt_Location,
				this.repItemLkEdt_ProjNo,
				this.repItemLkEdt_Dept,
				this.repItemLkEdt_ItemUOM,
				this.repItemLkEdt_ItemBatch,
				this.repItemBtnEdt_FurtherDescription,
				this.repItemCkEdt_General
			});
			this.myGridControl.UseEmbeddedNavigator = true;
			this.myGridControl.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[]
			{
				this.gridViewStockDetail
			});
			this.gridViewStockDetail.Columns.AddRange(new global::DevExpress.XtraGrid.Columns.GridColumn[]
			{
				this.colSeq,
				this.colNumbering,
				this.colItemCode,
				this.colLocation,
				this.colBatchNo,
				this.colDescription,
				this.colFurtherDescription,
				this.colProjNo,
				this.colDeptNo,
				this.colUOM,
				this.colQty,
				this.colUnitCost,
				this.colSubTotal,
				this.colPrintOut,
				this.colSerialNoList
			});
			this.gridViewStockDetail.GridControl = this.myGridControl;
			this.gridViewStockDetail.Name = "gridViewStockDetail";
			this.gridViewStockDetail.OptionsCustomization.AllowFilter = false;
			this.gridViewStockDetail.OptionsCustomization.AllowSort = false;
			this.gridViewStockDetail.OptionsSelection.InvertSelection = true;
			this.gridViewStockDetail.OptionsSelection.MultiSelect = true;
			this.gridViewStockDetail.OptionsView.ShowFilterPanelMode = global::DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridViewStockDetail.OptionsView.ShowGroupPanel = false;
			this.gridViewStockDetail.CustomDrawCell += new global::DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewStockDetail_CustomDrawCell);
			this.gridViewStockDetail.SelectionChanged += new global::DevExpress.Data.SelectionChangedEventHandler(this.gridViewStockDetail_SelectionChanged);
			this.gridViewStockDetail.CustomDrawEmptyForeground += new global::DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewStockDetail_CustomDrawEmptyForeground);
			this.gridViewStockDetail.ShowingEditor += new global::System.ComponentModel.CancelEventHandler(this.gridViewStockDetail_ShowingEditor);
			this.gridViewStockDetail.FocusedRowChanged += new global::DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewStockDetail_FocusedRowChanged);
			this.gridViewStockDetail.FocusedColumnChanged += new global::DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewStockDetail_FocusedColumnChanged);
			this.gridViewStockDetail.CellValueChanged += new global::DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewStockDetail_CellValueChanged);
			this.gridViewStockDetail.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.gridViewStockDetail_MouseDown);
			this.gridViewStockDetail.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.gridViewStockDetail_MouseUp);
			this.gridViewStockDetail.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.gridViewStockDetail_MouseMove);
			this.gridViewStockDetail.ValidatingEditor += new global::DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewStockDetail_ValidatingEditor);
			resources.ApplyResources(this.colSeq, "colSeq");
			this.colSeq.FieldName = "Seq";
			this.colSeq.Name = "colSeq";
			this.colSeq.OptionsColumn.ShowInCustomizationForm = false;
			resources.ApplyResources(this.colNumbering, "colNumbering");
			this.colNumbering.FieldName = "Numbering";
			this.colNumbering.Name = "colNumbering";
			resources.ApplyResources(this.colItemCode, "colItemCode");
			this.colItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
			this.colItemCode.FieldName = "ItemCode";
			this.colItemCode.Name = "colItemCode";
			resources.ApplyResources(this.repItemLkEdt_ItemCode, "repItemLkEdt_ItemCode");
			this.repItemLkEdt_ItemCode.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repItemLkEdt_ItemCode.Buttons"))
			});
			this.repItemLkEdt_ItemCode.Name = "repItemLkEdt_ItemCode";
			this.repItemLkEdt_ItemCode.ValidateOnEnterKey = true;
			this.repItemLkEdt_ItemCode.CloseUp += new global::DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemLookUpEditItem_CloseUp);
			this.repItemLkEdt_ItemCode.EditValueChanged += new global::System.EventHandler(this.repositoryItemLookUpEditItem_EditValueChanged);
			resources.ApplyResources(this.colLocation, "colLocation");
			this.colLocation.ColumnEdit = this.repItemLkEdt_Location;
			this.colLocation.FieldName = "Location";
			this.colLocation.Name = "colLocation";
			resources.ApplyResources(this.repItemLkEdt_Location, "repItemLkEdt_Location");
			this.repItemLkEdt_Location.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repItemLkEdt_Location.Buttons"))
			});
			this.repItemLkEdt_Location.Name = "repItemLkEdt_Location";
			resources.ApplyResources(this.colBatchNo, "colBatchNo");
			this.colBatchNo.ColumnEdit = this.repItemLkEdt_ItemBatch;
			this.colBatchNo.FieldName = "BatchNo";
			this.colBatchNo.Name = "colBatchNo";
			resources.ApplyResources(this.repItemLkEdt_ItemBatch, "repItemLkEdt_ItemBatch");
			this.repItemLkEdt_ItemBatch.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repItemLkEdt_ItemBatch.Buttons"))
			});
			this.repItemLkEdt_ItemBatch.Name = "repItemLkEdt_ItemBatch";
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
			this.colFurtherDescription.ColumnEdit = this.repItemBtnEdt_FurtherDescription;
			this.colFurtherDescription.FieldName = "FurtherDescription";
			this.colFurtherDescription.MinWidth = 21;
			this.colFurtherDescription.Name = "colFurtherDescription";
			resources.ApplyResources(this.repItemBtnEdt_FurtherDescription, "repItemBtnEdt_FurtherDescription");
			this.repItemBtnEdt_FurtherDescription.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons"), resources.GetString("repItemBtnEdt_FurtherDescription.Buttons1"), (int)resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons2"), (bool)resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons3"), (bool)resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons4"), (bool)resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons5"), (global::DevExpress.XtraEditors.ImageLocation)resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons6"), (global::System.Drawing.Image)resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons7"), new global::DevExpress.Utils.KeyShortcut(global::System.Windows.Forms.Keys.None), serializableAppearanceObject, resources.GetString("repItemBtnEdt_FurtherDescription.Buttons8"), resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons9"), (global::DevExpress.Utils.SuperToolTip)resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons10"), (bool)resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons11"))
			});
			this.repItemBtnEdt_FurtherDescription.DisplayFormat.FormatString = "BLOB";
			this.repItemBtnEdt_FurtherDescription.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Custom;
			this.repItemBtnEdt_FurtherDescription.Name = "repItemBtnEdt_FurtherDescription";
			this.repItemBtnEdt_FurtherDescription.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.repItemBtnEdt_FurtherDescription.ButtonClick += new global::DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditFurtherDescription_ButtonPressed);
			this.repItemBtnEdt_FurtherDescription.ButtonPressed += new global::DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditFurtherDescription_ButtonPressed);
			resources.ApplyResources(this.colProjNo, "colProjNo");
			this.colProjNo.ColumnEdit = this.repItemLkEdt_ProjNo;
			this.colProjNo.FieldName = "ProjNo";
			this.colProjNo.Name = "colProjNo";
			resources.ApplyResources(this.repItemLkEdt_ProjNo, "repItemLkEdt_ProjNo");
			this.repItemLkEdt_ProjNo.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repItemLkEdt_ProjNo.Buttons"))
			});
			this.repItemLkEdt_ProjNo.Name = "repItemLkEdt_ProjNo";
			resources.ApplyResources(this.colDeptNo, "colDeptNo");
			this.colDeptNo.ColumnEdit = this.repItemLkEdt_Dept;
			this.colDeptNo.FieldName = "DeptNo";
			this.colDeptNo.Name = "colDeptNo";
			resources.ApplyResources(this.repItemLkEdt_Dept, "repItemLkEdt_Dept");
			this.repItemLkEdt_Dept.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repItemLkEdt_Dept.Buttons"))
			});
			this.repItemLkEdt_Dept.Name = "repItemLkEdt_Dept";
			resources.ApplyResources(this.colUOM, "colUOM");
			this.colUOM.ColumnEdit = this.repItemLkEdt_ItemUOM;
			this.colUOM.FieldName = "UOM";
			this.colUOM.Name = "colUOM";
			resources.ApplyResources(this.repItemLkEdt_ItemUOM, "repItemLkEdt_ItemUOM");
			this.repItemLkEdt_ItemUOM.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repItemLkEdt_ItemUOM.Buttons"))
			});
			this.repItemLkEdt_ItemUOM.Name = "repItemLkEdt_ItemUOM";
			this.repItemLkEdt_ItemUOM.EditValueChanged += new global::System.EventHandler(this.repositoryItemLookUpEditItemUOM_EditValueChanged);
			resources.ApplyResources(this.colQty, "colQty");
			this.colQty.FieldName = "Qty";
			this.colQty.Name = "colQty";
			resources.ApplyResources(this.colUnitCost, "colUnitCost");
			this.colUnitCost.FieldName = "UnitCost";
			this.colUnitCost.Name = "colUnitCost";
			resources.ApplyResources(this.colSubTotal, "colSubTotal");
			this.colSubTotal.FieldName = "SubTotal";
			this.colSubTotal.Name = "colSubTotal";
			resources.ApplyResources(this.colPrintOut, "colPrintOut");
			this.colPrintOut.ColumnEdit = this.repItemCkEdt_General;
			this.colPrintOut.FieldName = "PrintOut";
			this.colPrintOut.Name = "colPrintOut";
			resources.ApplyResources(this.repItemCkEdt_General, "repItemCkEdt_General");
			this.repItemCkEdt_General.Name = "repItemCkEdt_General";
			this.repItemCkEdt_General.ValueChecked = "T";
			this.repItemCkEdt_General.ValueUnchecked = "F";
			resources.ApplyResources(this.colSerialNoList, "colSerialNoList");
			this.colSerialNoList.FieldName = "SerialNoList";
			this.colSerialNoList.Name = "colSerialNoList";
			this.colSerialNoList.OptionsColumn.AllowEdit = false;
			this.panel5.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel5.Controls.Add(this.sbtnShowInstantInfo);
			this.panel5.Controls.Add(this.sbtnSelectAll);
			this.panel5.Controls.Add(this.sbtnRangeSet);
			this.panel5.Controls.Add(this.sbtnUndo);
			this.panel5.Controls.Add(this.sbtnItemSearch);
			this.panel5.Controls.Add(this.sbtnAddDTL);
			this.panel5.Controls.Add(this.sbtnDeleteDTL);
			this.panel5.Controls.Add(this.sbtnDown);
			this.panel5.Controls.Add(this.sbtnUp);
			this.panel5.Controls.Add(this.sbtnInsertBefore);
			this.panel5.Controls.Add(this.sbtnSerialNo);
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			resources.ApplyResources(this.sbtnShowInstantInfo, "sbtnShowInstantInfo");
			this.sbtnShowInstantInfo.Name = "sbtnShowInstantInfo";
			this.sbtnShowInstantInfo.TabStop = false;
			this.sbtnShowInstantInfo.Click += new global::System.EventHandler(this.sbtnShowInstantInfo_Click);
			this.sbtnSelectAll.ImageIndex = 4;
			this.sbtnSelectAll.ImageList = this.imageList1;
			this.sbtnSelectAll.ImageLocation = global::DevExpress.XtraEditors.ImageLocation.TopCenter;
			resources.ApplyResources(this.sbtnSelectAll, "sbtnSelectAll");
			this.sbtnSelectAll.Name = "sbtnSelectAll";
			this.sbtnSelectAll.TabStop = false;
			this.sbtnSelectAll.Click += new global::System.EventHandler(this.sbtnSelectAll_Click);
			this.sbtnRangeSet.ImageIndex = 5;
			this.sbtnRangeSet.ImageList = this.imageList1;
			this.sbtnRangeSet.ImageLocation = global::DevExpress.XtraEditors.ImageLocation.TopCenter;
			resources.ApplyResources(this.sbtnRangeSet, "sbtnRangeSet");
			this.sbtnRangeSet.Name = "sbtnRangeSet";
			this.sbtnRangeSet.TabStop = false;
			this.sbtnRangeSet.Click += new global::System.EventHandler(this.sbtnRangeSet_Click);
			this.sbtnUndo.ImageIndex = 3;
			this.sbtnUndo.ImageList = this.imageList1;
			this.sbtnUndo.ImageLocation = global::DevExpress.XtraEditors.ImageLocation.TopCenter;
			resources.ApplyResources(this.sbtnUndo, "sbtnUndo");
			this.sbtnUndo.Name = "sbtnUndo";
			this.sbtnUndo.TabStop = false;
			this.sbtnUndo.Click += new global::System.EventHandler(this.sbtnUndo_Click);
			this.sbtnItemSearch.ImageIndex = 6;
			this.sbtnItemSearch.ImageList = this.imageList1;
			this.sbtnItemSearch.ImageLocation = global::DevExpress.XtraEditors.ImageLocation.TopCenter;
			resources.ApplyResources(this.sbtnItemSearch, "sbtnItemSearch");
			this.sbtnItemSearch.Name = "sbtnItemSearch";
			this.sbtnItemSearch.TabStop = false;
			this.sbtnItemSearch.Click += new global::System.EventHandler(this.sbtnItemSearch_Click);
			resources.ApplyResources(this.sbtnSerialNo, "sbtnSerialNo");
			this.sbtnSerialNo.Name = "sbtnSerialNo";
			this.sbtnSerialNo.TabStop = false;
			this.sbtnSerialNo.Click += new global::System.EventHandler(this.sbtnSerialNo_Click);
			resources.ApplyResources(this.scanBarcodeControl1, "scanBarcodeControl1");
			this.scanBarcodeControl1.Name = "scanBarcodeControl1";
			this.scanBarcodeControl1.OnBarCodeInput += new CYDETOR.TelroNex.Stock.BarCodeInputEventHandler(this.scanBarcodeControl1_OnBarCodeInput);
			this.panelBottom.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelBottom.Controls.Add(this.ucInquiryStock);
			this.panelBottom.Controls.Add(this.lblTotal);
			this.panelBottom.Controls.Add(this.textEdtTotal);
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.Name = "panelBottom";
			resources.ApplyResources(this.ucInquiryStock, "ucInquiryStock");
			this.ucInquiryStock.Name = "ucInquiryStock";
			this.ucInquiryStock.TabStop = false;
			resources.ApplyResources(this.lblTotal, "lblTotal");
			this.lblTotal.BackColor = global::System.Drawing.Color.Transparent;
			this.lblTotal.Name = "lblTotal";
			resources.ApplyResources(this.textEdtTotal, "textEdtTotal");
			this.textEdtTotal.Name = "textEdtTotal";
			this.textEdtTotal.TabStop = false;
			this.tabPageMoreHeader.Controls.Add(this.labelRemark4);
			this.tabPageMoreHeader.Controls.Add(this.labelRemark3);
			this.tabPageMoreHeader.Controls.Add(this.labelRemark2);
			this.tabPageMoreHeader.Controls.Add(this.labelRemark1);
			this.tabPageMoreHeader.Controls.Add(this.mruEdtRemark1);
			this.tabPageMoreHeader.Controls.Add(this.mruEdtRemark2);
			this.tabPageMoreHeader.Controls.Add(this.mruEdtRemark3);
			this.tabPageMoreHeader.Controls.Add(this.mruEdtRemark4);
			this.tabPageMoreHeader.Name = "tabPageMoreHeader";
			resources.ApplyResources(this.tabPageMoreHeader, "tabPageMoreHeader");
			resources.ApplyResources(this.labelRemark4, "labelRemark4");
			this.labelRemark4.BackColor = global::System.Drawing.Color.Transparent;
			this.labelRemark4.Name = "labelRemark4";
			resources.ApplyResources(this.labelRemark3, "labelRemark3");
			this.labelRemark3.BackColor = global::System.Drawing.Color.Transparent;
			this.labelRemark3.Name = "labelRemark3";
			resources.ApplyResources(this.labelRemark2, "labelRemark2");
			this.labelRemark2.BackColor = global::System.Drawing.Color.Transparent;
			this.labelRemark2.Name = "labelRemark2";
			resources.ApplyResources(this.labelRemark1, "labelRemark1");
			this.labelRemark1.BackColor = global::System.Drawing.Color.Transparent;
			this.labelRemark1.Name = "labelRemark1";
			resources.ApplyResources(this.mruEdtRemark1, "mruEdtRemark1");
			this.mruEdtRemark1.Name = "mruEdtRemark1";
			this.mruEdtRemark1.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("mruEdtRemark1.Properties.Buttons"))
			});
			resources.ApplyResources(this.mruEdtRemark2, "mruEdtRemark2");
			this.mruEdtRemark2.Name = "mruEdtRemark2";
			this.mruEdtRemark2.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("mruEdtRemark2.Properties.Buttons"))
			});
			resources.ApplyResources(this.mruEdtRemark3, "mruEdtRemark3");
			this.mruEdtRemark3.Name = "mruEdtRemark3";
			this.mruEdtRemark3.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("mruEdtRemark3.Properties.Buttons"))
			});
			this.mruEdtRemark3.Properties.Items.AddRange(new object[]
			{
				resources.GetString("mruEdtRemark3.Properties.Items")
			});
			resources.ApplyResources(this.mruEdtRemark4, "mruEdtRemark4");
			this.mruEdtRemark4.Name = "mruEdtRemark4";
			this.mruEdtRemark4.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("mruEdtRemark4.Properties.Buttons"))
			});
			this.mruEdtRemark4.Properties.Items.AddRange(new object[]
			{
				resources.GetString("mruEdtRemark4.Properties.Items")
			});
			this.tabPageExternalLink.Controls.Add(this.externalLinkBox1);
			this.tabPageExternalLink.Name = "tabPageExternalLink";
			resources.ApplyResources(this.tabPageExternalLink, "tabPageExternalLink");
			resources.ApplyResources(this.externalLinkBox1, "externalLinkBox1");
			this.externalLinkBox1.Name = "externalLinkBox1";
			this.tabPageNote.Controls.Add(this.memoEdtNote);
			this.tabPageNote.Name = "tabPageNote";
			resources.ApplyResources(this.tabPageNote, "tabPageNote");
			resources.ApplyResources(this.memoEdtNote, "memoEdtNote");
			this.memoEdtNote.Name = "memoEdtNote";
			this.panelControl1.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.tabControl1);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.Bars.AddRange(new global::DevExpress.XtraBars.Bar[]
			{
				this.bar1
			});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new global::DevExpress.XtraBars.BarItem[]
			{
				this.barSubItem1,
				this.barItemCopyWholeDocument,
				this.barItemPasteWholeDocument,
				this.barItemPasteItemDetailOnly,
				this.barSubItem2,
				this.barItemCopyFrom,
				this.barItemCopyTo,
				this.barItemCopySelectedDetails,
				this.barStaticItem1,
				this.iUndoMaster,
				this.iEditMRU,
				this.barBtnSaveInKIV,
				this.barSubItem3,
				this.iEditRemark1MRU,
				this.iEditRemark2MRU,
				this.iEditRemark3MRU,
				this.iEditRemark4MRU,
				this.barItemCopyAsTabDelimitedText
			});
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 22;
			this.barManager1.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[]
			{
				this.repositoryItemTextEdit1,
				this.repositoryItemTextEdit2
			});
			this.bar1.BarName = "Custom 1";
			this.bar1.CanDockStyle = global::DevExpress.XtraBars.BarCanDockStyle.Top;
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = global::DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
			{
				new global::DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)
			});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 0;
			this.barSubItem1.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
			{
				new global::DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyWholeDocument),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.barItemCopySelectedDetails),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyAsTabDelimitedText),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.barItemPasteWholeDocument, true),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.barItemPasteItemDetailOnly),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.iUndoMaster, true),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.barBtnSaveInKIV, true),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3, true)
			});
			this.barSubItem1.Name = "barSubItem1";
			this.barSubItem1.Popup += new global::System.EventHandler(this.barSubItem1_Popup);
			resources.ApplyResources(this.barItemCopyWholeDocument, "barItemCopyWholeDocument");
			this.barItemCopyWholeDocument.Id = 1;
			this.barItemCopyWholeDocument.Name = "barItemCopyWholeDocument";
			this.barItemCopyWholeDocument.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyWholeDocument_ItemClick);
			resources.ApplyResources(this.barItemCopySelectedDetails, "barItemCopySelectedDetails");
			this.barItemCopySelectedDetails.Id = 7;
			this.barItemCopySelectedDetails.Name = "barItemCopySelectedDetails";
			this.barItemCopySelectedDetails.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopySelectedDetails_ItemClick);
			resources.ApplyResources(this.barItemCopyAsTabDelimitedText, "barItemCopyAsTabDelimitedText");
			this.barItemCopyAsTabDelimitedText.Id = 21;
			this.barItemCopyAsTabDelimitedText.Name = "barItemCopyAsTabDelimitedText";
			this.barItemCopyAsTabDelimitedText.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyAsTabDelimitedText_ItemClick);
			resources.ApplyResources(this.barItemPasteWholeDocument, "barItemPasteWholeDocument");
			this.barItemPasteWholeDocument.Id = 2;
			this.barItemPasteWholeDocument.Name = "barItemPasteWholeDocument";
			this.barItemPasteWholeDocument.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteWholeDocument_ItemClick);
			resources.ApplyResources(this.barItemPasteItemDetailOnly, "barItemPasteItemDetailOnly");
			this.barItemPasteItemDetailOnly.Id = 3;
			this.barItemPasteItemDetailOnly.Name = "barItemPasteItemDetailOnly";
			this.barItemPasteItemDetailOnly.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteItemDetailOnly_ItemClick);
			resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
			this.iUndoMaster.Id = 12;
			this.iUndoMaster.Name = "iUndoMaster";
			this.iUndoMaster.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.iUndoMaster_ItemClick);
			resources.ApplyResources(this.barBtnSaveInKIV, "barBtnSaveInKIV");
			this.barBtnSaveInKIV.Id = 15;
			this.barBtnSaveInKIV.Name = "barBtnSaveInKIV";
			this.barBtnSaveInKIV.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSaveInKIV_ItemClick);
			resources.ApplyResources(this.barSubItem3, "barSubItem3");
			this.barSubItem3.Id = 16;
			this.barSubItem3.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
			{
				new global::DevExpress.XtraBars.LinkPersistInfo(this.iEditMRU),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.iEditRemark1MRU),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.iEditRemark2MRU),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.iEditRemark3MRU),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.iEditRemark4MRU)
			});
			this.barSubItem3.Name = "barSubItem3";
			resources.ApplyResources(this.iEditMRU, "iEditMRU");
			this.iEditMRU.Id = 14;
			this.iEditMRU.Name = "iEditMRU";
			this.iEditMRU.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.iEditMRU_ItemClick);
			resources.ApplyResources(this.iEditRemark1MRU, "iEditRemark1MRU");
			this.iEditRemark1MRU.Id = 17;
			this.iEditRemark1MRU.Name = "iEditRemark1MRU";
			this.iEditRemark1MRU.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.iEditRemark1MRU_ItemClick);
			resources.ApplyResources(this.iEditRemark2MRU, "iEditRemark2MRU");
			this.iEditRemark2MRU.Id = 18;
			this.iEditRemark2MRU.Name = "iEditRemark2MRU";
			this.iEditRemark2MRU.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.iEditRemark2MRU_ItemClick);
			resources.ApplyResources(this.iEditRemark3MRU, "iEditRemark3MRU");
			this.iEditRemark3MRU.Id = 19;
			this.iEditRemark3MRU.Name = "iEditRemark3MRU";
			this.iEditRemark3MRU.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.iEditRemark3MRU_ItemClick);
			resources.ApplyResources(this.iEditRemark4MRU, "iEditRemark4MRU");
			this.iEditRemark4MRU.Id = 20;
			this.iEditRemark4MRU.Name = "iEditRemark4MRU";
			this.iEditRemark4MRU.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.iEditRemark4MRU_ItemClick);
			resources.ApplyResources(this.barSubItem2, "barSubItem2");
			this.barSubItem2.Id = 4;
			this.barSubItem2.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
			{
				new global::DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyFrom),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyTo)
			});
			this.barSubItem2.Name = "barSubItem2";
			this.barSubItem2.Popup += new global::System.EventHandler(this.barSubItem2_Popup);
			resources.ApplyResources(this.barItemCopyFrom, "barItemCopyFrom");
			this.barItemCopyFrom.Id = 5;
			this.barItemCopyFrom.Name = "barItemCopyFrom";
			this.barItemCopyFrom.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyFrom_ItemClick);
			resources.ApplyResources(this.barItemCopyTo, "barItemCopyTo");
			this.barItemCopyTo.Id = 6;
			this.barItemCopyTo.Name = "barItemCopyTo";
			this.barItemCopyTo.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyTo_ItemClick);
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
			this.barStaticItem1.Id = 8;
			this.barStaticItem1.Name = "barStaticItem1";
			this.barStaticItem1.TextAlignment = global::System.Drawing.StringAlignment.Near;
			resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
			this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
			this.timer1.Interval = 30000;
			this.timer1.Tick += new global::System.EventHandler(this.timer1_Tick);
			this.timer2.Interval = 300000;
			this.timer2.Tick += new global::System.EventHandler(this.timer2_Tick);
			this.AllowDrop = true;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
			base.CancelButton = this.sbtnCancel;
			base.Controls.Add(this.panelControl1);
			base.Controls.Add(this.panelHeader);
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.barDockControlLeft);
			base.Controls.Add(this.barDockControlRight);
			base.Controls.Add(this.barDockControlBottom);
			base.Controls.Add(this.barDockControlTop);
			base.KeyPreview = true;
			base.Name = "FormStockAdjustmentEntry";
			base.ShowInTaskbar = false;
			this.Activated += new global::System.EventHandler(this.FormStockAdjustmentEntry_Activated);
			this.Closing += new global::System.ComponentModel.CancelEventHandler(this.FormStockAdjustmentEntry_Closing);
			this.Deactivate += new global::System.EventHandler(this.FormStockAdjustmentEntry_Deactivate);
			this.Load += new global::System.EventHandler(this.FormStockAdjustmentEntry_Load);
			this.VisibleChanged += new global::System.EventHandler(this.FormStockAdjustmentEntry_VisibleChanged);
			this.DragDrop += new global::System.Windows.Forms.DragEventHandler(this.FormStockAdjustmentEntry_DragDrop);
			this.DragOver += new global::System.Windows.Forms.DragEventHandler(this.FormStockAdjustmentEntry_DragOver);
			this.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.FormStockAdjustmentEntry_KeyDown);
			((global::System.ComponentModel.ISupportInitialize)this.panelHeader).EndInit();
			this.panelHeader.ResumeLayout(false);
			this.panelHeader.PerformLayout();
			this.txtEdtStockAdjustmentNo.Properties.EndInit();
			this.textEdtRefDocNo.Properties.EndInit();
			this.dateEdtDate.Properties.CalendarTimeProperties.EndInit();
			this.dateEdtDate.Properties.EndInit();
			this.mruEdtDescription.Properties.EndInit();
			this.luEdtDocNoFormat.Properties.EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.panel2).EndInit();
			this.panel2.ResumeLayout(false);
			this.chkedtNextRecord.Properties.EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.tabControl1).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPageMain.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.myGridControl).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.gridViewStockDetail).EndInit();
			this.repItemLkEdt_ItemCode.EndInit();
			this.repItemLkEdt_Location.EndInit();
			this.repItemLkEdt_ItemBatch.EndInit();
			this.repItemBtnEdt_FurtherDescription.EndInit();
			this.repItemLkEdt_ProjNo.EndInit();
			this.repItemLkEdt_Dept.EndInit();
			this.repItemLkEdt_ItemUOM.EndInit();
			this.repItemCkEdt_General.EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.panel5).EndInit();
			this.panel5.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.panelBottom).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.textEdtTotal.Properties.EndInit();
			this.tabPageMoreHeader.ResumeLayout(false);
			this.tabPageMoreHeader.PerformLayout();
			this.mruEdtRemark1.Properties.EndInit();
			this.mruEdtRemark2.Properties.EndInit();
			this.mruEdtRemark3.Properties.EndInit();
			this.mruEdtRemark4.Properties.EndInit();
			this.tabPageExternalLink.ResumeLayout(false);
			this.tabPageNote.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.panelControl1).EndInit();
			this.panelControl1.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.barManager1).EndInit();
			this.repositoryItemTextEdit1.EndInit();
			this.repositoryItemTextEdit2.EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
