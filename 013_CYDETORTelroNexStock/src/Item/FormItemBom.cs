/*
 * Shows a master-detail grid of bills of material: each header row in ItemBomTable expands through
 * the "ItemBomRelation" relation into its SubItemBomTable rows. On Load, F5 or Refresh, the list
 * is loaded with ItemBomDataAccess.LoadCmdData, and the New, Edit and Delete buttons each check an
 * access right first. Each constructed form stays in a static list until disposed, so the static
 * RecordUpdated can merge a saved entry DataSet into every loaded form's grid data on that form's
 * own thread. Script hooks OnFormInitialize, OnFormLoadData and OnFormClosed get event-arg objects
 * exposing the form's data access, top button panel, grid and DB setting.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Stock.Item {
    [CYDETOR.Application.SingleInstanceThreadForm]
	public class FormItemBom :  DevExpress.XtraEditors.XtraForm {
		#region Private Members--------------------------------------------------
      private DBSetting myDBSetting;
      private ItemBomDataAccess myItemBomDataAccess;
      /// <summary>
      /// Null until the first successful RefreshGrid; RecordUpdated skips any form whose data set
      /// is still null.
      /// </summary>
      private System.Data.DataSet myCmdDataSet;
      /// <summary>
      /// Shared by all instances: the constructor adds each form and Dispose removes it, and
      /// RecordUpdated walks this list to reach every open grid.
      /// </summary>
      private static System.Collections.ArrayList myInstance = new System.Collections.ArrayList();
      private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;

      private ScriptObject myScriptObject;
      private UserAuthentication myUserAuthentication;


        #endregion

        #region Form Script Object Definition-------------------------------------------
        /// <summary>
        /// Passed to script methods so they can reach the form's private members; each property
        /// reads the form's field when called, so a script sees the current value rather than a
        /// copy taken at construction.
        /// </summary>
        public class FormEventArgs {
            private FormItemBom myForm;

            public FormEventArgs(FormItemBom form) {
                this.myForm=form;
            }

            public ItemBomDataAccess Command {
                get { return myForm.myItemBomDataAccess; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton {
                get { return myForm.pnTop; }
            }

            public DevExpress.XtraGrid.GridControl GridControl {
                get { return myForm.gridctrItemBom; }
            }

            public FormItemBom Form {
                get { return myForm; }
            }

            public DBSetting DBSetting {
                get { return myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormItemBom form)
                : base(form) {
            }
        }

        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(FormItemBom form)
                : base(form) {
            }
        }

        /// <summary>
        /// Adds the ItemBomTable that RefreshGrid has just bound, so an OnFormLoadData script can
        /// inspect or adjust the loaded rows.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs {
            private System.Data.DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormItemBom form, System.Data.DataTable gridDataTable)
                : base(form) {

                myGridDataTable = gridDataTable;
            }

            public System.Data.DataTable GridDataTable {
                get { return myGridDataTable; }
            }
        }
        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;        
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraEditors.PanelControl pnBottom;        
        private DevExpress.XtraGrid.Views.Grid.GridView gvItemBom;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSubItemBom;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colAssemblyCost;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalBalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;

        private DevExpress.XtraGrid.Columns.GridColumn colDtlItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDtlSubItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDtlQty;
        private DevExpress.XtraGrid.Columns.GridColumn colDtlOverheadCost;
        private DevExpress.XtraGrid.Columns.GridColumn colDtlDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDtlSubDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDtlTotalBalQty;
		private DevExpress.XtraGrid.GridControl gridctrItemBom;
		private DevExpress.XtraEditors.PanelControl pnTop;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnNew;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraGrid.Columns.GridColumn colSNFormatName;
        private DevExpress.XtraGrid.Columns.GridColumn colFinishGoodCost;
        private DevExpress.XtraEditors.SimpleButton sbtnUpdateItemBomCost;
        private DevExpress.XtraGrid.Columns.GridColumn colLastUpdate;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wraps the same field that RefreshGrid replaces; setting it does not rebind
        /// gridctrItemBom.
        /// </summary>
        public System.Data.DataSet GridDataSet {
          get { return myCmdDataSet; }
          set { myCmdDataSet = value; }
        }

		/// <summary>
		/// Order matters: InitializeComponent must create the grid views before UDF setup,
		/// MouseDownHelper and the layout helper touch them, and myDBSetting must be set before
		/// InitFormControls reads it.
		/// </summary>
		public FormItemBom(DBSetting dbSetting) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myScriptObject = ScriptManager.CreateObject(dbSetting, "ItemBOMCommandForm");

      myDBSetting = dbSetting;

      myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
      myItemBomDataAccess = ItemBomDataAccess.Create(myDBSetting);
      new TelroNex.UDF.UDFUtil(myDBSetting).SetupReadOnlyGrid(gvSubItemBom, "ItemBOM", false);

      // Registered before any data is loaded; until RefreshGrid runs, GridDataSet is null and
      // RecordUpdated passes this form over.
      myInstance.Add(this);

      InitFormControls();

      myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
      myMouseDownHelper.Init(gvItemBom);
      myMouseDownHelper.Init(gvSubItemBom);

      var customizeGridLayout = new CustomizeGridLayout(myDBSetting, base.Name, gvItemBom);
      TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Bill_of_Material.htm");
      CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(ItemBomString.OpenedItemBomListingWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Tags each data field with a format category, Quantity or Cost, so InitControls can apply
        /// that format wherever the field appears on this form.
        /// </summary>
        private void InitFormControls() {
            var formControlUtil = new TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("AssemblyCost", "Cost");
            formControlUtil.AddField("OverheadCost", "Cost");
            formControlUtil.AddField("TotalBalQty", "Quantity");
            formControlUtil.AddField("FinishGoodCost", "Cost");
            formControlUtil.InitControls(this);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
            if (disposing) {

                // Removing the form here keeps RecordUpdated from calling into a disposed form.
                myInstance.Remove(this);

                if (components != null) {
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
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemBom));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvSubItemBom = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDtlItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDtlDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDtlSubItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDtlSubDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDtlQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDtlOverheadCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDtlTotalBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridctrItemBom = new DevExpress.XtraGrid.GridControl();
            this.gvItemBom = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssemblyCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSNFormatName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinishGoodCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUpdateItemBomCost = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNew = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubItemBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrItemBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvSubItemBom
            // 
            this.gvSubItemBom.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDtlItemCode,
            this.colDtlDescription,
            this.colDtlSubItemCode,
            this.colDtlSubDescription,
            this.colDtlQty,
            this.colDtlOverheadCost,
            this.colDtlTotalBalQty,
            this.colSeq});
            this.gvSubItemBom.GridControl = this.gridctrItemBom;
            this.gvSubItemBom.Name = "gvSubItemBom";
            this.gvSubItemBom.OptionsBehavior.Editable = false;
            this.gvSubItemBom.OptionsView.ShowGroupPanel = false;
            this.gvSubItemBom.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colDtlItemCode
            // 
            resources.ApplyResources(this.colDtlItemCode, "colDtlItemCode");
            this.colDtlItemCode.FieldName = "ItemCode";
            this.colDtlItemCode.Name = "colDtlItemCode";
            // 
            // colDtlDescription
            // 
            resources.ApplyResources(this.colDtlDescription, "colDtlDescription");
            this.colDtlDescription.FieldName = "Description";
            this.colDtlDescription.Name = "colDtlDescription";
            // 
            // colDtlSubItemCode
            // 
            resources.ApplyResources(this.colDtlSubItemCode, "colDtlSubItemCode");
            this.colDtlSubItemCode.FieldName = "SubItemCode";
            this.colDtlSubItemCode.Name = "colDtlSubItemCode";
            // 
            // colDtlSubDescription
            // 
            resources.ApplyResources(this.colDtlSubDescription, "colDtlSubDescription");
            this.colDtlSubDescription.FieldName = "SubItemDesc";
            this.colDtlSubDescription.Name = "colDtlSubDescription";
            // 
            // colDtlQty
            // 
            resources.ApplyResources(this.colDtlQty, "colDtlQty");
            this.colDtlQty.FieldName = "Qty";
            this.colDtlQty.Name = "colDtlQty";
            // 
            // colDtlOverheadCost
            // 
            resources.ApplyResources(this.colDtlOverheadCost, "colDtlOverheadCost");
            this.colDtlOverheadCost.FieldName = "OverheadCost";
            this.colDtlOverheadCost.Name = "colDtlOverheadCost";
            // 
            // colDtlTotalBalQty
            // 
            resources.ApplyResources(this.colDtlTotalBalQty, "colDtlTotalBalQty");
            this.colDtlTotalBalQty.FieldName = "TotalBalQty";
            this.colDtlTotalBalQty.Name = "colDtlTotalBalQty";
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            // 
            // gridctrItemBom
            // 
            resources.ApplyResources(this.gridctrItemBom, "gridctrItemBom");
            gridLevelNode1.LevelTemplate = this.gvSubItemBom;
            gridLevelNode1.RelationName = "ItemBomRelation";
            this.gridctrItemBom.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridctrItemBom.MainView = this.gvItemBom;
            this.gridctrItemBom.Name = "gridctrItemBom";
            this.gridctrItemBom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvItemBom,
            this.gvSubItemBom});
            this.gridctrItemBom.DoubleClick += new System.EventHandler(this.gridctrItemBom_DoubleClick);
            // 
            // gvItemBom
            // 
            this.gvItemBom.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colDescription,
            this.colAssemblyCost,
            this.colSNFormatName,
            this.colTotalBalQty,
            this.colFinishGoodCost,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colLastUpdate});
            this.gvItemBom.GridControl = this.gridctrItemBom;
            this.gvItemBom.Name = "gvItemBom";
            this.gvItemBom.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvItemBom.OptionsBehavior.Editable = false;
            this.gvItemBom.OptionsDetail.AllowZoomDetail = false;
            this.gvItemBom.OptionsDetail.ShowDetailTabs = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colAssemblyCost
            // 
            resources.ApplyResources(this.colAssemblyCost, "colAssemblyCost");
            this.colAssemblyCost.FieldName = "AssemblyCost";
            this.colAssemblyCost.Name = "colAssemblyCost";
            // 
            // colSNFormatName
            // 
            resources.ApplyResources(this.colSNFormatName, "colSNFormatName");
            this.colSNFormatName.FieldName = "SNFormatName";
            this.colSNFormatName.Name = "colSNFormatName";
            // 
            // colTotalBalQty
            // 
            resources.ApplyResources(this.colTotalBalQty, "colTotalBalQty");
            this.colTotalBalQty.FieldName = "TotalBalQty";
            this.colTotalBalQty.Name = "colTotalBalQty";
            // 
            // colFinishGoodCost
            // 
            resources.ApplyResources(this.colFinishGoodCost, "colFinishGoodCost");
            this.colFinishGoodCost.FieldName = "FinishGoodCost";
            this.colFinishGoodCost.Name = "colFinishGoodCost";
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            // 
            // colLastUpdate
            // 
            resources.ApplyResources(this.colLastUpdate, "colLastUpdate");
            this.colLastUpdate.FieldName = "LastUpdate";
            this.colLastUpdate.Name = "colLastUpdate";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 0;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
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
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // pnTop
            // 
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.sbtnUpdateItemBomCost);
            this.pnTop.Controls.Add(this.sbtnRefresh);
            this.pnTop.Controls.Add(this.sbtnDelete);
            this.pnTop.Controls.Add(this.sbtnEdit);
            this.pnTop.Controls.Add(this.sbtnNew);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // sbtnUpdateItemBomCost
            // 
            resources.ApplyResources(this.sbtnUpdateItemBomCost, "sbtnUpdateItemBomCost");
            this.sbtnUpdateItemBomCost.Name = "sbtnUpdateItemBomCost";
            this.sbtnUpdateItemBomCost.Click += new System.EventHandler(this.sbtnUpdateItemBomCost_Click);
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.Click += new System.EventHandler(this.sbtnRefresh_Click);
            // 
            // sbtnDelete
            // 
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // sbtnNew
            // 
            resources.ApplyResources(this.sbtnNew, "sbtnNew");
            this.sbtnNew.Name = "sbtnNew";
            this.sbtnNew.Click += new System.EventHandler(this.sbtnNew_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Bill_of_Material.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.gridctrItemBom);
            this.Controls.Add(this.pnTop);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormItemBom";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormItemBom_FormClosed);
            this.Load += new System.EventHandler(this.FormItemBom_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemBom_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvSubItemBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrItemBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Edits the focused BOM header: a negative FocusedRowHandle means no data row is focused,
		/// so nothing happens. When LoadData throws, its message is shown and itemBomEntity stays
		/// null, so the not-found message is shown after it as well.
		/// </summary>
		private void sbtnEdit_Click(object sender, System.EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_BOM_EDIT", true)) return;

			if (gvItemBom.FocusedRowHandle >= 0) {
				ItemBomEntity itemBomEntity = null;
          
				try{					
                    itemBomEntity = myItemBomDataAccess.LoadData(gvItemBom.GetFocusedRowCellValue(colItemCode).ToString(),ItemBomEntryAction.Edit);
				} catch (DataAccessException ex) {
					CYDETOR.Application.AppMessage.ShowErrorMessage(this,ex.Message);
				}

				if (itemBomEntity != null) {
                    // The entry dialog is modal; this method does not refresh the grid after it
                    // closes.
                    using (var formItemBomEntry = new FormItemBomEntry(itemBomEntity, myDBSetting)) {
                        formItemBomEntry.ShowDialog();
                    }
				}else {
					CYDETOR.Application.AppMessage.ShowErrorMessage(this,CYDETOR.Localization.Localizer.GetString(ItemBomStringId.ErrorMessage_ItemBOMNotFound));
				}
			}
		}
		
		private void sbtnClose_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Deletes on the server first and only then removes the rows locally; on a
		/// DataAccessException it returns, so the grid still shows the BOM.
		/// </summary>
		private void sbtnDelete_Click(object sender, System.EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_BOM_DELETE", true)) return;

			if (gvItemBom.FocusedRowHandle >= 0) {
				var dr = gvItemBom.GetDataRow(gvItemBom.FocusedRowHandle);

                if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(ItemBomStringId.ConfirmMessage_DeleteBOM, dr["ItemCode"]))) {
					return;
				}

                System.Windows.Forms.Cursor c = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;					
				try{
                    myItemBomDataAccess.Delete(dr["ItemCode"].ToString());
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(ItemBomString.DeletedItemBom, myUserAuthentication.LoginUserID, dr["ItemCode"].ToString()), "");
				} catch (DataAccessException ex) {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
				} finally {
                    System.Windows.Forms.Cursor.Current = c;
                }	

				// Children go first, while dr is still a current row whose relation can be
				// followed. The deleted rows stay in the data set, marked Deleted, until an
				// AcceptChanges commits them.
				foreach (System.Data.DataRow r0 in dr.GetChildRows("ItemBomRelation")) {
					r0.Delete();
				}

				dr.Delete();
			}
		}

		/// <summary>
		/// Asks the data access layer for a blank entity by passing an empty item code with the New
		/// action; if that fails, no dialog opens.
		/// </summary>
		private void sbtnNew_Click(object sender, System.EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_BOM_NEW", true)) return;

			ItemBomEntity itemBomEntity = null;
		
			try{
				itemBomEntity = myItemBomDataAccess.LoadData("", ItemBomEntryAction.New);
			} catch (DataAccessException ex) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(this,ex.Message);
				return;
			}

			using (var formItemBomEntry = new FormItemBomEntry(itemBomEntity, myDBSetting)) {
				formItemBomEntry.ShowDialog();
			}
		}

		private void sbtnRefresh_Click(object sender, System.EventArgs e) {
			RefreshGrid();
		}

    private delegate void OnRecordDeleteDelegate(string[] itemCodeList, System.Data.DataSet cmdDataSet,DevExpress.XtraGrid.GridControl gridctrCmd);

    /// <summary>
    /// Matches OnRecordUpdated so Control.Invoke can run it on the form's UI thread.
    /// </summary>
    private delegate void OnRecordUpdatedDelegate(System.Data.DataSet entryDataSet, System.Data.DataSet cmdDataSet, ItemBomEntryAction itemBomEntryAction,DevExpress.XtraGrid.GridControl gridctrCmd);
    /// <summary>
    /// Pushes one saved BOM into every open listing. Invoke blocks until the form's thread has
    /// applied the change, so on return all loaded forms are updated.
    /// </summary>
    public static void RecordUpdated(System.Data.DataSet entryDataSet, ItemBomEntryAction itemBomEntryAction) {
      for(int i = 0;i < myInstance.Count;i ++) {
        FormItemBom form = (FormItemBom)myInstance[i];
        if (form.GridDataSet != null) {
          if (form.InvokeRequired) {
            form.Invoke(new OnRecordUpdatedDelegate(OnRecordUpdated), entryDataSet, form.GridDataSet, itemBomEntryAction, form.gridctrItemBom);
          } else {
            OnRecordUpdated(entryDataSet,form.GridDataSet,itemBomEntryAction,form.gridctrItemBom);
          }
        }
      }
    }

    /// <summary>
    /// Merges the first header row of the entry data set into cmdDataSet. New appends the header
    /// and its details. Edit overwrites the matching header by ItemCode (Rows.Find needs a primary
    /// key on the table), replaces its details, or adds the BOM if this grid never had it. Either
    /// way the grid is then focused on that item.
    /// </summary>
    private static void OnRecordUpdated(System.Data.DataSet entryDataSet, System.Data.DataSet cmdDataSet, ItemBomEntryAction itemBomEntryAction,DevExpress.XtraGrid.GridControl gridctrCmd) {
      // The entry data set must hold at least one header row, or indexing Rows[0] throws.
      System.Data.DataRow getRItemBom = entryDataSet.Tables["ItemBomTable"].Rows[0];
      if (itemBomEntryAction == ItemBomEntryAction.New) {
        AddUpdateRecord(cmdDataSet, entryDataSet, getRItemBom);
        FocusUpdateRecord(gridctrCmd, getRItemBom);

      } else if (itemBomEntryAction == ItemBomEntryAction.Edit) { 
				//1.1 edit
        System.Data.DataRow dr = cmdDataSet.Tables["ItemBomTable"].Rows.Find(getRItemBom["ItemCode"]);
				if (dr != null) {
					dr.BeginEdit();
					foreach (System.Data.DataColumn c in dr.Table.Columns) {
						// Copies by column name, so every column of the grid table must also exist
						// in the entry table.
						dr[c.ColumnName] = getRItemBom[c.ColumnName];
					}
					dr.EndEdit();
			
          foreach (System.Data.DataRow r in dr.GetChildRows("ItemBomRelation")) {
				r.Delete();
				}

        foreach (System.Data.DataRow r in entryDataSet.Tables["SubItemBomTable"].Rows)  {
					CopyNewDetailUpdateRecord(cmdDataSet, entryDataSet, r);
				}
        } else if (cmdDataSet.Tables["ItemBomTable"].Rows.Contains(getRItemBom["ItemCode"]) == false) {
					//1.2 add
				AddUpdateRecord(cmdDataSet, entryDataSet, getRItemBom);		
				}
				// Commits the whole data set, dropping the detail rows just deleted and any rows
				// left in Deleted state by sbtnDelete_Click. In the New branch the added rows keep
				// their Added state.
				cmdDataSet.AcceptChanges();
				FocusUpdateRecord(gridctrCmd,getRItemBom);
			}
		}

    /// <summary>
    /// Builds a header row by copying each column by name, adds it ahead of its details, then
    /// copies the detail rows.
    /// </summary>
    private static void AddUpdateRecord(System.Data.DataSet cmdDataSet, System.Data.DataSet entryDataSet, System.Data.DataRow rItemBom) {
			System.Data.DataRow r1 = cmdDataSet.Tables["ItemBomTable"].NewRow();			

			r1.BeginEdit();
			foreach (System.Data.DataColumn c1 in r1.Table.Columns) {
				r1[c1.ColumnName] = rItemBom[c1.ColumnName];
			}
			r1.EndEdit();
			cmdDataSet.Tables["ItemBomTable"].Rows.Add(r1);			

			// Select() with no filter returns current rows only, so detail rows marked Deleted in
			// the entry set are not copied.
			System.Data.DataRow[] r2 = entryDataSet.Tables["SubItemBomTable"].Select();

			foreach (System.Data.DataRow drDetail in r2) {
				CopyNewDetailUpdateRecord(cmdDataSet, entryDataSet, drDetail);
			}
		}

    private static void CopyNewDetailUpdateRecord(System.Data.DataSet cmdDataSet, System.Data.DataSet entryDataSet, System.Data.DataRow row) {
			System.Data.DataRow r4 = cmdDataSet.Tables["SubItemBomTable"].NewRow();			

			r4.BeginEdit();
			foreach (System.Data.DataColumn c4 in r4.Table.Columns) {								
				// Makes the key column nullable before the copy so a detail row without a key
				// value can be added. The change stays on the column for every later row.
				if (c4.ColumnName == "ItemBOMKey") {
					c4.AllowDBNull = true;
				}
				r4[c4.ColumnName] = row[c4.ColumnName];
			}
			r4.EndEdit();
			cmdDataSet.Tables["SubItemBomTable"].Rows.Add(r4);
		}
    /// <summary>
    /// Finds the row whose displayed ItemCode text matches, starting from row 0, then focuses and
    /// selects it and moves keyboard focus to the grid. If no row matches, the returned handle is
    /// invalid and nothing usable is focused.
    /// </summary>
    private static void FocusUpdateRecord(DevExpress.XtraGrid.GridControl gridctrCmd, System.Data.DataRow rItemBom) {
			DevExpress.XtraGrid.Views.Grid.GridView gv = (DevExpress.XtraGrid.Views.Grid.GridView) gridctrCmd.MainView;
			int h = gv.LocateByDisplayText(0, gv.Columns["ItemCode"], rItemBom["ItemCode"].ToString());
			gv.ClearSelection();
			gv.FocusedRowHandle = h;
			gv.SelectRow(h);
			gv.FocusedColumn = gv.Columns["ItemCode"];
			gridctrCmd.Focus();
      }

    /// <summary>
    /// Acts only on a left-button double-click, as tracked by MouseDownHelper, and routes through
    /// the Edit button, so its access check still applies.
    /// </summary>
    private void gridctrItemBom_DoubleClick(object sender, System.EventArgs e) {
      if (myMouseDownHelper.IsLeftMouseDown == false)
        return;

      sbtnEdit.PerformClick();
    }

    /// <summary>
    /// Reloads the whole list and rebinds the grid. If LoadCmdData throws, myCmdDataSet keeps its
    /// previous value. On the first load it is still null, so the method returns early. On later
    /// loads OnFormLoadData then runs again on the old table.
    /// </summary>
    private void RefreshGrid() {

      System.Windows.Forms.Cursor currentCursor = System.Windows.Forms.Cursor.Current;
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

      try {
        myCmdDataSet = myItemBomDataAccess.LoadCmdData();
        
        gridctrItemBom.DataSource = myCmdDataSet.Tables["ItemBomTable"];
      } catch (DataAccessException ex) {
        CYDETOR.Application.AppMessage.ShowErrorMessage(this,ex.Message);
      } finally {
        System.Windows.Forms.Cursor.Current = currentCursor;
      }

      if (myCmdDataSet == null)
        return;

      var e = new FormLoadDataEventArgs(this, myCmdDataSet.Tables["ItemBomTable"]);
      // Runs only after data is bound, so the script receives the table the grid actually shows.
      myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
    }

    /// <summary>
    /// KeyPreview is on, so the form sees these keys before the grid. Insert, Delete and F2 go
    /// through their buttons only while the button is enabled, which keeps the buttons' access
    /// checks in play. F5 always refreshes.
    /// </summary>
    private void FormItemBom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      if (e.KeyCode == System.Windows.Forms.Keys.Insert) { 
				if (this.sbtnNew.Enabled) {
					this.sbtnNew.PerformClick();			
				}

			} else if (e.KeyCode == System.Windows.Forms.Keys.Delete) { 
				if (this.sbtnDelete.Enabled) {
					this.sbtnDelete.PerformClick();
				}

			} else if (e.KeyCode == System.Windows.Forms.Keys.F2) { 
				if (this.sbtnEdit.Enabled) {
					this.sbtnEdit.PerformClick();
				}
			} else if (e.KeyCode == System.Windows.Forms.Keys.F5) { 
				this.RefreshGrid();
			}
		}

    private void FormItemBom_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
      var eventArg = new FormClosedEventArgs(this);
      myScriptObject.RunMethod("OnFormClosed", new Type[] { eventArg.GetType() }, new object[] { eventArg });
    }

    /// <summary>
    /// OnFormInitialize runs before the first data load, so a script can set up the form before
    /// OnFormLoadData fires.
    /// </summary>
    private void FormItemBom_Load(object sender, EventArgs e) {

      FormInitialize();
      RefreshGrid();
    }

    private void FormInitialize() {
      var eventArg = new FormInitializeEventArgs(this);
      myScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArg.GetType() }, new object[] { eventArg });
    }
    /// <summary>
    /// Refreshes after the cost dialog closes whatever its result, so recalculated costs show in
    /// the grid.
    /// </summary>
    private void sbtnUpdateItemBomCost_Click(object sender, EventArgs e)
    {
        using (FormUpdateItemBOMCost form = new FormUpdateItemBOMCost(myDBSetting))
        {
            form.ShowDialog(this);                            
            RefreshGrid();
        }
    }
  }

  }
