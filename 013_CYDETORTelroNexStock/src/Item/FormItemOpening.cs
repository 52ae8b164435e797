/*
 * Runs a maximized DevExpress form where users view and edit item opening balance rows in a grid,
 * filtered by item, item group, item type and location. The constructor restores the user's saved
 * filter criteria, hands its filter objects to the four selector controls, creates the data access
 * object and sets up the lookups and the columns that depend on which modules are enabled. Nothing
 * is loaded until the Filter button runs ReloadDataSource, which asks the data access for a new
 * entities object and binds its table's DefaultView to the grid. Copy, delete, auto-generate,
 * reorder and serial number edits all go through that entities object, and Save checks the grid
 * rows before passing the entities back to the data access. myItemOpeningEntities stays null until
 * the first load, and the buttons and handlers that need it check for that; Dispose saves the
 * criteria before CleanUp clears them.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.Item
{
	[SingleInstanceThreadForm]
	public class FormItemOpening : DevExpress.XtraEditors.XtraForm 
	{
        /// <summary>
        /// Key under which LoadCriteria reads and SaveCriteria writes the user's filter criteria;
        /// changing it means previously saved filters are no longer found and defaults are used.
        /// </summary>
        private const string CriteriaFileName = "FormItemOpeningBalance.Criteria";

        #region "Fields"
        CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Stays null until the first Filter click and is replaced by every ReloadDataSource;
        /// SetControlState, Save and the close and filter prompts all test it for null.
        /// </summary>
        ItemOpeningEntities myItemOpeningEntities;
        ItemOpeningDataAccess myItemOpeningDataAccess;
        /// <summary>
        /// The same object whose filter members are handed to the four selector controls in the
        /// constructor; the Filter and Auto Generate handlers read this object directly and never
        /// copy values back from the selectors.
        /// </summary>
        ItemOpeningCriteria myItemOpeningCriteria;
        /// <summary>
        /// Kept as a field, unlike the shared builders from DefaultLookupEditBuilder, because it is
        /// created per form in SetupLookupEdit and must be refreshed on that same instance in
        /// RefreshLookupEdit.
        /// </summary>
        CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemSelectorLookupEditBuilder myItemLookupEdit;

        #endregion
        private System.Windows.Forms.ImageList imageList1;
		private DevExpress.XtraEditors.PanelControl pnOBalAdd;
		private DevExpress.XtraEditors.SimpleButton sbtnDown;
		private DevExpress.XtraEditors.SimpleButton sbtnUp;
		private DevExpress.XtraEditors.SimpleButton sbtnOpenBalDel;
		private DevExpress.XtraGrid.Columns.GridColumn colLocation;
		private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
		private DevExpress.XtraGrid.Columns.GridColumn colQty;
		private DevExpress.XtraGrid.Columns.GridColumn colCost;
		private DevExpress.XtraGrid.Columns.GridColumn colSeq;
		private DevExpress.XtraGrid.Columns.GridColumn colUom;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditSerialNo;
		private DevExpress.XtraEditors.PanelControl pnFunction;
		private DevExpress.XtraEditors.PanelControl pnBottom;
		private DevExpress.XtraEditors.SimpleButton sbtnSave;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraGrid.GridControl gridctrItemOpening;
        private DevExpress.XtraGrid.Views.Grid.GridView gvItemOpening;
		private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditItemCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditUom;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditLocation;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditItemBatch;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOpeningKey;
		private DevExpress.XtraEditors.SimpleButton sbtnOpenBalCopy;
		private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
		private DevExpress.XtraEditors.SimpleButton sbtnFilter;
		private DevExpress.XtraEditors.SimpleButton sbtnAutoGenerate;
		private DevExpress.XtraEditors.CheckEdit chkedtAutoCorrectSequence;
		private System.Windows.Forms.Label lblLocation;
		private DevExpress.XtraEditors.GroupControl grpctrFilterBy;
		private DevExpress.XtraGrid.Columns.GridColumn colRate;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
		private DevExpress.XtraEditors.SimpleButton sbtnOpenBalDelAll;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
		private System.ComponentModel.IContainer components;

        #region "Constructor"
        /// <summary>
        /// The order matters: LoadCriteria must run before the selectors are initialized because
        /// they receive the criteria's filter objects, and the data access must exist before any
        /// reload or save. The grid stays empty until the user clicks Filter.
        /// </summary>
        public FormItemOpening(CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();
			this.AfterInitializeComponent();

            myDBSetting = dbSetting;
            LoadCriteria();

            this.ucItemSelector1.Initialize(myDBSetting, myItemOpeningCriteria.ItemCodeFilter);
            this.ucItemGroupSelector1.Initialize(myDBSetting, myItemOpeningCriteria.ItemGroupFilter);
            this.ucItemTypeSelector1.Initialize(myDBSetting, myItemOpeningCriteria.ItemTypeFilter);
            this.ucLocationSelector1.Initialize(myDBSetting, myItemOpeningCriteria.LocationFilter);

            myItemOpeningDataAccess = ItemOpeningDataAccess.Create(myDBSetting);
            // Serial number quantity mismatches found by the data access are answered through the
            // static handler on FormSerialNumberNotMatch, not by this form.
            myItemOpeningDataAccess.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);

            SetupLookupEdit();
			InitFormControls();

            InitModuleController();
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvItemOpening);
            
            // Must match the HelpTopicId given to panelHeader1 in InitializeComponent.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Item_Opening_Balance_Maintenan.htm");

            // Logs that this window was opened, with the login user ID of this DBSetting.
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(ItemOpeningString.OpenedItemOpeningWindow, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
		}
        
        /// <summary>
        /// Loads a new entities object for the current criteria and binds it to the grid. The
        /// auto-correct checkbox value is read first, because the checkbox is still bound to the
        /// old entities object, and is then written onto the new object before the binding is
        /// rebuilt, so the user's choice survives each reload.
        /// </summary>
        private void ReloadDataSource()
        {
            bool autoCorrectSequence = this.chkedtAutoCorrectSequence.Checked;
            // The old binding has to be cleared before the entities object is replaced, or the
            // checkbox would stay tied to the discarded object.
            this.chkedtAutoCorrectSequence.DataBindings.Clear();
            // A Copy() of the criteria is passed. sbtnAutoGenerate_Click later compares the
            // entities' criteria with the live myItemOpeningCriteria to find out whether the
            // filters changed after this load.
            myItemOpeningEntities = myItemOpeningDataAccess.LoadItemOpening(myItemOpeningCriteria.Copy());
            this.gridctrItemOpening.DataSource = myItemOpeningEntities.ItemOpeningTable.DefaultView;
            // Handlers are attached on every new entities object. CleanUp detaches them only from
            // the object held at that time.
            myItemOpeningEntities.IncorrectSequenceEvent += new ItemOpeningEntities.IncorrectSequenceDelegate(CheckSequence);
            myItemOpeningEntities.ShowSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(myItemOpeningEntities_ShowSerialNumberEntryFormEvent);
            myItemOpeningEntities.AutoCorrectSequence = autoCorrectSequence;
            this.chkedtAutoCorrectSequence.DataBindings.Add("EditValue", myItemOpeningEntities, "AutoCorrectSequence");
            // Applies the fixed five-column sort, which replaces the sort order set up in the
            // designer.
            SortGridView();
        }

        /// <summary>
        /// Queues the real handler through BeginInvoke, so the modal serial number form opens from
        /// the UI message loop after the code that raised the event has returned, and not in the
        /// middle of it.
        /// </summary>
        void myItemOpeningEntities_ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), dtlKey);
        }

        void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            // The row is looked up again by key because the queued call runs later and the row may
            // have been deleted by then; if no row matches, nothing happens.
            DataRow[] rows = myItemOpeningEntities.ItemOpeningTable.Select("ItemOpeningKey = " + dtlKey.ToString());
            if (rows.Length == 0) {
                return;
            }

            DataRow dr = rows[0];
            // Only items that InvoicingHelper reports as serial-numbered get the entry form.
            if (dr != null && InvoicingHelper.HasSerialNo(myDBSetting, dr["ItemCode"].ToString()))
            {
                ShowSerialNumberEntryForm(dr);
            }
        }
		/// <summary>
		/// Binds each grid lookup editor to its data. The item code builder is a new instance for
		/// this form, while the other builders are shared per DBSetting through GetOrCreate.
		/// RefreshLookupEdit refreshes the same list, so a lookup added here also needs a refresh
		/// call there.
		/// </summary>
		private void SetupLookupEdit()
		{
            myItemLookupEdit = ItemSelectorLookupEditBuilder.Create();
            myItemLookupEdit.BuildLookupEdit(this.repositoryItemLookUpEditItemCode, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditUom, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditLocation, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditItemBatch, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDeptNo, myDBSetting);
		}

        /// <summary>
        /// Registers numeric and date formats for grid fields by kind; Rate uses the Quantity
        /// format, not a rate format of its own.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formCtrl = new FormControlUtil(myDBSetting);
            formCtrl.AddField("Qty", "Quantity");
            formCtrl.AddField("Rate", "Quantity");
            formCtrl.AddField("Cost", "Cost");
            formCtrl.AddField("Seq", "Integer");
            formCtrl.AddField("DocDate", "Date");
            formCtrl.InitControls(this);
        }
        #endregion
        /// <summary>
        /// Restores the last saved filter criteria for this user, or starts with a new
        /// ItemOpeningCriteria when nothing is stored. The cast throws if a different type was
        /// saved under the same key.
        /// </summary>
        private void LoadCriteria()
        {
            object criteria = PersistenceUtil.LoadUserSetting(CriteriaFileName);
            if (criteria != null)
            {
                myItemOpeningCriteria = (ItemOpeningCriteria)criteria;
            }
            else
            {
                myItemOpeningCriteria = new ItemOpeningCriteria();
            }
        }

        /// <summary>
        /// Called from Dispose before CleanUp sets myItemOpeningCriteria to null; in the reverse
        /// order there would be nothing left to save.
        /// </summary>
        private void SaveCriteria()
        {
            PersistenceUtil.SaveUserSetting(myItemOpeningCriteria, CriteriaFileName);
        }

        #region "Modules Control"
        /// <summary>
        /// Applies the module settings once now and then again on every change reported by the
        /// module controller.
        /// </summary>
        private void InitModuleController()
        {
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
        }

        /// <summary>
        /// The listener call is marshalled onto the form's thread with BeginInvoke before any
        /// columns or layout are touched.
        /// </summary>
        void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides the location, serial number and batch columns according to the enabled
        /// modules, and controls whether the project and department columns appear in the
        /// customization form. It then resizes the filter group to end after the last visible
        /// selector row.
        /// </summary>
        void SetModuleFeature()
        {
            ModuleController mControl = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            this.colLocation.Visible = mControl.MultiLocationStock.Enable;
            this.colSerialNo.Visible = mControl.SerialNo.Enable;
            this.colSerialNo.OptionsColumn.ShowInCustomizationForm = mControl.SerialNo.Enable;
            this.colBatchNo.Visible = mControl.BatchNo.Enable;
            this.colProjNo.OptionsColumn.ShowInCustomizationForm = mControl.Project.Enable;
            this.colDeptNo.OptionsColumn.ShowInCustomizationForm = mControl.Department.Enable;

            // With multi-location stock turned off, the location selector row is cut off by sizing
            // the group up to the item type row; otherwise the group reaches the location row. For
            // example, a location selector at Top 100 with Height 20 gives a Filter button Top of
            // 98 and a group height of 126.
            if (!mControl.MultiLocationStock.Enable)
            {
                this.sbtnFilter.Top = this.ucItemTypeSelector1.Top - 2;
                this.grpctrFilterBy.Height = this.ucItemTypeSelector1.Top + this.ucItemGroupSelector1.Height + 6;
            }
            else
            {
                this.sbtnFilter.Top = this.ucLocationSelector1.Top - 2;
                this.grpctrFilterBy.Height = this.ucLocationSelector1.Top + this.ucLocationSelector1.Height+ 6;
            }

            // The function panel grows or shrinks with the group plus a 6-pixel margin, so the
            // grid below it is resized to match.
            this.pnFunction.Height = this.grpctrFilterBy.Top + this.grpctrFilterBy.Height + 6;
        }
        #endregion
        /// <summary>
        /// Detaches this form's handlers from the current entities object, lets it prepare for
        /// disposal, releases the data access and the grid data source, clears the four filter
        /// references and removes every data binding on the form, including the checkbox binding.
        /// </summary>
        private void CleanUp()
        {
            if (myItemOpeningEntities != null)
            {
                myItemOpeningEntities.IncorrectSequenceEvent -= new ItemOpeningEntities.IncorrectSequenceDelegate(CheckSequence);
                myItemOpeningEntities.ShowSerialNumberEntryFormEvent -= new ShowSerialNumberEntryFormEventHandler(myItemOpeningEntities_ShowSerialNumberEntryFormEvent);                
                myItemOpeningEntities.PrepareForDispose();
            }
            myItemOpeningEntities = null;
            myItemOpeningDataAccess = null;

            this.gridctrItemOpening.DataSource = null;

            myItemOpeningCriteria.ItemCodeFilter = null;
            myItemOpeningCriteria.ItemGroupFilter = null;
            myItemOpeningCriteria.ItemTypeFilter = null;
            myItemOpeningCriteria.LocationFilter = null;
            myItemOpeningCriteria = null;

            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);
        }

        /// <summary>
        /// Saves the criteria first, then cleans up, then disposes the designer components; CleanUp
        /// sets the criteria to null, so SaveCriteria must come before it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SaveCriteria();

                CleanUp();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Designer-built layout and event wiring. Note that the copy button's Click is wired to
		/// sbtnOpenBalAdd_Click, and that KeyPreview is turned on so FormItemOpening_KeyDown sees
		/// keys before the grid does.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemOpening));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnOBalAdd = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOpenBalDelAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAutoGenerate = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDown = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUp = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOpenBalDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOpenBalCopy = new DevExpress.XtraEditors.SimpleButton();
            this.gridctrItemOpening = new DevExpress.XtraGrid.GridControl();
            this.gvItemOpening = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemOpeningKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditItemCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colUom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditUom = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditLocation = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditItemBatch = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEditDocDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditSerialNo = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtAutoCorrectSequence = new DevExpress.XtraEditors.CheckEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.grpctrFilterBy = new DevExpress.XtraEditors.GroupControl();
            this.sbtnFilter = new DevExpress.XtraEditors.SimpleButton();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.lblLocation = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.pnFunction = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.pnOBalAdd)).BeginInit();
            this.pnOBalAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrItemOpening)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemOpening)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditUom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemBatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditDocDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditDocDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditSerialNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoCorrectSequence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpctrFilterBy)).BeginInit();
            this.grpctrFilterBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFunction)).BeginInit();
            this.pnFunction.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // pnOBalAdd
            // 
            resources.ApplyResources(this.pnOBalAdd, "pnOBalAdd");
            this.pnOBalAdd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOBalAdd.Controls.Add(this.sbtnOpenBalDelAll);
            this.pnOBalAdd.Controls.Add(this.sbtnAutoGenerate);
            this.pnOBalAdd.Controls.Add(this.sbtnDown);
            this.pnOBalAdd.Controls.Add(this.sbtnUp);
            this.pnOBalAdd.Controls.Add(this.sbtnOpenBalDel);
            this.pnOBalAdd.Controls.Add(this.sbtnOpenBalCopy);
            this.pnOBalAdd.Name = "pnOBalAdd";
            // 
            // sbtnOpenBalDelAll
            // 
            resources.ApplyResources(this.sbtnOpenBalDelAll, "sbtnOpenBalDelAll");
            this.sbtnOpenBalDelAll.Name = "sbtnOpenBalDelAll";
            this.sbtnOpenBalDelAll.TabStop = false;
            this.sbtnOpenBalDelAll.Click += new System.EventHandler(this.sbtnOpenBalDelAll_Click);
            // 
            // sbtnAutoGenerate
            // 
            resources.ApplyResources(this.sbtnAutoGenerate, "sbtnAutoGenerate");
            this.sbtnAutoGenerate.Name = "sbtnAutoGenerate";
            this.sbtnAutoGenerate.TabStop = false;
            this.sbtnAutoGenerate.Click += new System.EventHandler(this.sbtnAutoGenerate_Click);
            // 
            // sbtnDown
            // 
            resources.ApplyResources(this.sbtnDown, "sbtnDown");
            this.sbtnDown.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDown.Image")));
            this.sbtnDown.Name = "sbtnDown";
            this.sbtnDown.TabStop = false;
            this.sbtnDown.Click += new System.EventHandler(this.sbtnDown_Click);
            // 
            // sbtnUp
            // 
            resources.ApplyResources(this.sbtnUp, "sbtnUp");
            this.sbtnUp.Image = ((System.Drawing.Image)(resources.GetObject("sbtnUp.Image")));
            this.sbtnUp.Name = "sbtnUp";
            this.sbtnUp.TabStop = false;
            this.sbtnUp.Click += new System.EventHandler(this.sbtnUp_Click);
            // 
            // sbtnOpenBalDel
            // 
            resources.ApplyResources(this.sbtnOpenBalDel, "sbtnOpenBalDel");
            this.sbtnOpenBalDel.ImageIndex = 1;
            this.sbtnOpenBalDel.ImageList = this.imageList1;
            this.sbtnOpenBalDel.Name = "sbtnOpenBalDel";
            this.sbtnOpenBalDel.TabStop = false;
            this.sbtnOpenBalDel.Click += new System.EventHandler(this.sbtnOpenBalDel_Click);
            // 
            // sbtnOpenBalCopy
            // 
            resources.ApplyResources(this.sbtnOpenBalCopy, "sbtnOpenBalCopy");
            this.sbtnOpenBalCopy.ImageIndex = 2;
            this.sbtnOpenBalCopy.ImageList = this.imageList1;
            this.sbtnOpenBalCopy.Name = "sbtnOpenBalCopy";
            this.sbtnOpenBalCopy.TabStop = false;
            this.sbtnOpenBalCopy.Click += new System.EventHandler(this.sbtnOpenBalAdd_Click);
            // 
            // gridctrItemOpening
            // 
            resources.ApplyResources(this.gridctrItemOpening, "gridctrItemOpening");
            // 
            // gridctrItemOpening.EmbeddedNavigator
            // 
            this.gridctrItemOpening.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridctrItemOpening.EmbeddedNavigator.AccessibleDescription");
            this.gridctrItemOpening.EmbeddedNavigator.AccessibleName = resources.GetString("gridctrItemOpening.EmbeddedNavigator.AccessibleName");
            this.gridctrItemOpening.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridctrItemOpening.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridctrItemOpening.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridctrItemOpening.EmbeddedNavigator.Anchor")));
            this.gridctrItemOpening.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridctrItemOpening.EmbeddedNavigator.BackgroundImage")));
            this.gridctrItemOpening.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridctrItemOpening.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridctrItemOpening.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridctrItemOpening.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridctrItemOpening.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrItemOpening.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridctrItemOpening.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridctrItemOpening.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrItemOpening.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridctrItemOpening.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridctrItemOpening.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrItemOpening.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridctrItemOpening.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridctrItemOpening.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrItemOpening.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridctrItemOpening.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridctrItemOpening.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrItemOpening.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridctrItemOpening.EmbeddedNavigator.ImeMode")));
            this.gridctrItemOpening.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridctrItemOpening.EmbeddedNavigator.MaximumSize")));
            this.gridctrItemOpening.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridctrItemOpening.EmbeddedNavigator.TextLocation")));
            this.gridctrItemOpening.EmbeddedNavigator.ToolTip = resources.GetString("gridctrItemOpening.EmbeddedNavigator.ToolTip");
            this.gridctrItemOpening.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridctrItemOpening.EmbeddedNavigator.ToolTipIconType")));
            this.gridctrItemOpening.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridctrItemOpening.EmbeddedNavigator.ToolTipTitle");
            this.gridctrItemOpening.MainView = this.gvItemOpening;
            this.gridctrItemOpening.Name = "gridctrItemOpening";
            this.gridctrItemOpening.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditLocation,
            this.repositoryItemLookUpEditItemBatch,
            this.repositoryItemButtonEditSerialNo,
            this.repositoryItemLookUpEditItemCode,
            this.repositoryItemLookUpEditUom,
            this.repositoryItemDateEditDocDate,
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditDeptNo});
            this.gridctrItemOpening.UseEmbeddedNavigator = true;
            this.gridctrItemOpening.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvItemOpening});
            // 
            // gvItemOpening
            // 
            resources.ApplyResources(this.gvItemOpening, "gvItemOpening");
            this.gvItemOpening.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemOpeningKey,
            this.colItemCode,
            this.colUom,
            this.colRate,
            this.colLocation,
            this.colBatchNo,
            this.colDocDate,
            this.colQty,
            this.colCost,
            this.colSerialNo,
            this.colSeq,
            this.colDescription,
            this.colDesc2,
            this.colProjNo,
            this.colDeptNo});
            this.gvItemOpening.GridControl = this.gridctrItemOpening;
            this.gvItemOpening.Name = "gvItemOpening";
            this.gvItemOpening.OptionsCustomization.AllowSort = false;
            this.gvItemOpening.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemCode, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colUom, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSeq, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colLocation, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBatchNo, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvItemOpening.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvItemOpening_CustomDrawCell);
            this.gvItemOpening.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvItemOpening_FocusedRowChanged);
            this.gvItemOpening.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvItemOpening_FocusedColumnChanged);
            this.gvItemOpening.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvItemOpening_CellValueChanged);
            this.gvItemOpening.RowCountChanged += new System.EventHandler(this.gvItemOpening_RowCountChanged);
            this.gvItemOpening.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.gvItemOpening_InvalidValueException);
            // 
            // colItemOpeningKey
            // 
            resources.ApplyResources(this.colItemOpeningKey, "colItemOpeningKey");
            this.colItemOpeningKey.FieldName = "ItemOpeningKey";
            this.colItemOpeningKey.Name = "colItemOpeningKey";
            this.colItemOpeningKey.OptionsColumn.AllowEdit = false;
            this.colItemOpeningKey.OptionsColumn.ReadOnly = true;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.ColumnEdit = this.repositoryItemLookUpEditItemCode;
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemLookUpEditItemCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditItemCode, "repositoryItemLookUpEditItemCode");
            this.repositoryItemLookUpEditItemCode.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEditItemCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditItemCode.Buttons"))))});
            this.repositoryItemLookUpEditItemCode.Name = "repositoryItemLookUpEditItemCode";
            // 
            // colUom
            // 
            resources.ApplyResources(this.colUom, "colUom");
            this.colUom.ColumnEdit = this.repositoryItemLookUpEditUom;
            this.colUom.FieldName = "UOM";
            this.colUom.Name = "colUom";
            this.colUom.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemLookUpEditUom
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditUom, "repositoryItemLookUpEditUom");
            this.repositoryItemLookUpEditUom.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEditUom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditUom.Buttons"))))});
            this.repositoryItemLookUpEditUom.Name = "repositoryItemLookUpEditUom";
            this.repositoryItemLookUpEditUom.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemLookUpEdit_EditValueChanging);
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.OptionsColumn.AllowEdit = false;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.ColumnEdit = this.repositoryItemLookUpEditLocation;
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemLookUpEditLocation
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditLocation, "repositoryItemLookUpEditLocation");
            this.repositoryItemLookUpEditLocation.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEditLocation.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditLocation.Buttons"))))});
            this.repositoryItemLookUpEditLocation.Name = "repositoryItemLookUpEditLocation";
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.ColumnEdit = this.repositoryItemLookUpEditItemBatch;
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            this.colBatchNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemLookUpEditItemBatch
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditItemBatch, "repositoryItemLookUpEditItemBatch");
            this.repositoryItemLookUpEditItemBatch.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditItemBatch.Buttons"))))});
            this.repositoryItemLookUpEditItemBatch.Name = "repositoryItemLookUpEditItemBatch";
            this.repositoryItemLookUpEditItemBatch.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemLookUpEdit_EditValueChanging);
            this.repositoryItemLookUpEditItemBatch.Enter += new System.EventHandler(this.repositoryItemLookUpEditItemBatch_Enter);
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.ColumnEdit = this.repositoryItemDateEditDocDate;
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // repositoryItemDateEditDocDate
            // 
            resources.ApplyResources(this.repositoryItemDateEditDocDate, "repositoryItemDateEditDocDate");
            this.repositoryItemDateEditDocDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditDocDate.Buttons"))))});
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.AccessibleDescription = resources.GetString("repositoryItemDateEditDocDate.CalendarTimeProperties.AccessibleDescription");
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.AccessibleName = resources.GetString("repositoryItemDateEditDocDate.CalendarTimeProperties.AccessibleName");
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("repositoryItemDateEditDocDate.CalendarTimeProperties.AutoHeight")));
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditDocDate.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.AutoComplete")));
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.BeepOnError")));
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.EditMask = resources.GetString("repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.EditMask");
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.MaskType")));
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.PlaceHolder")));
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.SaveLiteral")));
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEditDocDate.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.NullValuePrompt = resources.GetString("repositoryItemDateEditDocDate.CalendarTimeProperties.NullValuePrompt");
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("repositoryItemDateEditDocDate.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.repositoryItemDateEditDocDate.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEditDocDate.Mask.AutoComplete")));
            this.repositoryItemDateEditDocDate.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEditDocDate.Mask.BeepOnError")));
            this.repositoryItemDateEditDocDate.Mask.EditMask = resources.GetString("repositoryItemDateEditDocDate.Mask.EditMask");
            this.repositoryItemDateEditDocDate.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEditDocDate.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEditDocDate.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEditDocDate.Mask.MaskType")));
            this.repositoryItemDateEditDocDate.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEditDocDate.Mask.PlaceHolder")));
            this.repositoryItemDateEditDocDate.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEditDocDate.Mask.SaveLiteral")));
            this.repositoryItemDateEditDocDate.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEditDocDate.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEditDocDate.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEditDocDate.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEditDocDate.Name = "repositoryItemDateEditDocDate";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colCost
            // 
            resources.ApplyResources(this.colCost, "colCost");
            this.colCost.FieldName = "Cost";
            this.colCost.Name = "colCost";
            this.colCost.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colSerialNo
            // 
            resources.ApplyResources(this.colSerialNo, "colSerialNo");
            this.colSerialNo.ColumnEdit = this.repositoryItemButtonEditSerialNo;
            this.colSerialNo.FieldName = "SerialNo";
            this.colSerialNo.Name = "colSerialNo";
            this.colSerialNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemButtonEditSerialNo
            // 
            resources.ApplyResources(this.repositoryItemButtonEditSerialNo, "repositoryItemButtonEditSerialNo");
            this.repositoryItemButtonEditSerialNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditSerialNo.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemButtonEditSerialNo.Mask.AutoComplete")));
            this.repositoryItemButtonEditSerialNo.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemButtonEditSerialNo.Mask.BeepOnError")));
            this.repositoryItemButtonEditSerialNo.Mask.EditMask = resources.GetString("repositoryItemButtonEditSerialNo.Mask.EditMask");
            this.repositoryItemButtonEditSerialNo.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemButtonEditSerialNo.Mask.IgnoreMaskBlank")));
            this.repositoryItemButtonEditSerialNo.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemButtonEditSerialNo.Mask.MaskType")));
            this.repositoryItemButtonEditSerialNo.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemButtonEditSerialNo.Mask.PlaceHolder")));
            this.repositoryItemButtonEditSerialNo.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemButtonEditSerialNo.Mask.SaveLiteral")));
            this.repositoryItemButtonEditSerialNo.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemButtonEditSerialNo.Mask.ShowPlaceHolders")));
            this.repositoryItemButtonEditSerialNo.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemButtonEditSerialNo.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemButtonEditSerialNo.Name = "repositoryItemButtonEditSerialNo";
            this.repositoryItemButtonEditSerialNo.ReadOnly = true;
            this.repositoryItemButtonEditSerialNo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditSerialNo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditSerialNo_ButtonClick);
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            this.colDesc2.OptionsColumn.AllowEdit = false;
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
            // pnBottom
            // 
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnSave);
            this.pnBottom.Controls.Add(this.sbtnCancel);
            this.pnBottom.Controls.Add(this.chkedtAutoCorrectSequence);
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // chkedtAutoCorrectSequence
            // 
            resources.ApplyResources(this.chkedtAutoCorrectSequence, "chkedtAutoCorrectSequence");
            this.chkedtAutoCorrectSequence.Name = "chkedtAutoCorrectSequence";
            this.chkedtAutoCorrectSequence.Properties.AccessibleDescription = resources.GetString("chkedtAutoCorrectSequence.Properties.AccessibleDescription");
            this.chkedtAutoCorrectSequence.Properties.AccessibleName = resources.GetString("chkedtAutoCorrectSequence.Properties.AccessibleName");
            this.chkedtAutoCorrectSequence.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtAutoCorrectSequence.Properties.AutoHeight")));
            this.chkedtAutoCorrectSequence.Properties.Caption = resources.GetString("chkedtAutoCorrectSequence.Properties.Caption");
            this.chkedtAutoCorrectSequence.Properties.DisplayValueChecked = resources.GetString("chkedtAutoCorrectSequence.Properties.DisplayValueChecked");
            this.chkedtAutoCorrectSequence.Properties.DisplayValueGrayed = resources.GetString("chkedtAutoCorrectSequence.Properties.DisplayValueGrayed");
            this.chkedtAutoCorrectSequence.Properties.DisplayValueUnchecked = resources.GetString("chkedtAutoCorrectSequence.Properties.DisplayValueUnchecked");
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
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // grpctrFilterBy
            // 
            resources.ApplyResources(this.grpctrFilterBy, "grpctrFilterBy");
            this.grpctrFilterBy.Controls.Add(this.sbtnFilter);
            this.grpctrFilterBy.Controls.Add(this.ucLocationSelector1);
            this.grpctrFilterBy.Controls.Add(this.ucItemGroupSelector1);
            this.grpctrFilterBy.Controls.Add(this.ucItemTypeSelector1);
            this.grpctrFilterBy.Controls.Add(this.lblLocation);
            this.grpctrFilterBy.Controls.Add(this.label3);
            this.grpctrFilterBy.Controls.Add(this.label2);
            this.grpctrFilterBy.Controls.Add(this.label1);
            this.grpctrFilterBy.Controls.Add(this.ucItemSelector1);
            this.grpctrFilterBy.Name = "grpctrFilterBy";
            // 
            // sbtnFilter
            // 
            resources.ApplyResources(this.sbtnFilter, "sbtnFilter");
            this.sbtnFilter.Name = "sbtnFilter";
            this.sbtnFilter.Click += new System.EventHandler(this.sbtnFilter_Click);
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.SelectLocation;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // lblLocation
            // 
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.Name = "lblLocation";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // pnFunction
            // 
            resources.ApplyResources(this.pnFunction, "pnFunction");
            this.pnFunction.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFunction.Controls.Add(this.grpctrFilterBy);
            this.pnFunction.Name = "pnFunction";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Item_Opening_Balance_Maintenan.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridctrItemOpening);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.pnOBalAdd);
            this.Controls.Add(this.pnFunction);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormItemOpening";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormItemOpening_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormItemOpening_Closing);
            this.Load += new System.EventHandler(this.FormItemOpening_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemOpening_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pnOBalAdd)).EndInit();
            this.pnOBalAdd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrItemOpening)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemOpening)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditUom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemBatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditDocDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditDocDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditSerialNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoCorrectSequence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpctrFilterBy)).EndInit();
            this.grpctrFilterBy.ResumeLayout(false);
            this.grpctrFilterBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFunction)).EndInit();
            this.pnFunction.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #region "Business Event Handler"

        /// <summary>
        /// Refreshes every lookup each time the form is activated, so data changed in other windows
        /// shows up when the user switches back.
        /// </summary>
        private void FormItemOpening_Activated(object sender, EventArgs e)
        {
            RefreshLookupEdit();
        }

        /// <summary>
        /// Refreshes the grid lookups and the four filter selectors. A DataAccessException stops
        /// the sequence at the failing call and is shown to the user; any other exception type
        /// propagates out.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                if (myItemLookupEdit != null)
                {
                    myItemLookupEdit.Refresh(this.repositoryItemLookUpEditItemCode);
                }
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(this.repositoryItemLookUpEditUom);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(this.repositoryItemLookUpEditLocation);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder.Refresh(this.repositoryItemLookUpEditItemBatch);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(this.repositoryItemLookUpEditProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(this.repositoryItemLookUpEditDeptNo);
                this.ucItemSelector1.RefreshLookupEditBuilder();
                this.ucItemGroupSelector1.RefreshLookupEditBuilder();
                this.ucItemTypeSelector1.RefreshLookupEditBuilder();
                this.ucLocationSelector1.RefreshLookupEditBuilder();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Wired to the copy button and to Ctrl+Insert. UpdateData commits the cell being edited,
        /// so the copy includes the value just typed. Row handles below zero do not refer to data
        /// rows, so the copy is refused with a message.
        /// </summary>
        private void sbtnOpenBalAdd_Click(object sender, System.EventArgs e)
        {
            //call it to make current cell end edit.
            this.gvItemOpening.UpdateData();
            if (this.gvItemOpening.FocusedRowHandle >= 0)
            {
                myItemOpeningEntities.CopyToNewItemOpening(this.gvItemOpening.GetDataRow(this.gvItemOpening.FocusedRowHandle));
            }
            else
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_SelectRecordToCopy));
            }
        }

        /// <summary>
        /// Deletes the focused row by its ItemOpeningKey through the entities object after the user
        /// confirms. When no data row is focused, nothing happens and no message is shown.
        /// </summary>
        private void sbtnOpenBalDel_Click(object sender, System.EventArgs e)
        {
            //call it to make current cell end edit.
            this.gvItemOpening.UpdateData();
            if (this.gvItemOpening.FocusedRowHandle >= 0)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ItemOpeningStringId.ConfirmMessage_DeleteItemOpening)))
                {
                    myItemOpeningEntities.DeleteItemOpening(Convert.ToInt64(this.gvItemOpening.GetFocusedRowCellValue(this.colItemOpeningKey)));
                }
            }
        }

        /// <summary>
        /// Reacts to edits by field name, compared without regard to case. Changing any field that
        /// the sort order uses re-sorts the grid, so the edited row moves to its place among rows
        /// with the same item, UOM, location and batch.
        /// </summary>
        private void gvItemOpening_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            //call it to make current cell end edit.
            this.gvItemOpening.UpdateData();

            if (String.Compare(e.Column.FieldName, "ItemCode", true) == 0)
            {
                DataRow dataRow = gvItemOpening.GetDataRow(gvItemOpening.FocusedRowHandle);
                if (dataRow != null)
                {
                    // A new item code makes the old UOM and batch meaningless, so both are
                    // cleared. The description is copied from the item lookup's table when the
                    // code is found there; Rate is not reset here.
                    dataRow.BeginEdit();
                    dataRow["UOM"] = String.Empty;
                    dataRow["BatchNo"] = DBNull.Value;
                    string itemCode = dataRow["ItemCode"].ToString();
                    // The item code goes through StringHelper.ToSingleQuoteString before it is
                    // placed inside the quoted Select expression.
                    DataRow[] results = ((DataTable)this.repositoryItemLookUpEditItemCode.DataSource).Select(String.Format("ItemCode = '{0}'", StringHelper.ToSingleQuoteString(itemCode)));
                    if (results.Length > 0)
                    {
                        dataRow["Description"] = results[0]["Description"].ToString();
                    }
                    dataRow.EndEdit();
                }

                SortGridView();
            }
            else if (String.Compare(e.Column.FieldName, "UOM", true) == 0)
            {
                DataRow dataRow = gvItemOpening.GetDataRow(gvItemOpening.FocusedRowHandle);
                if (dataRow != null)
                {
                    DataTable dtUOM = (DataTable)this.repositoryItemLookUpEditUom.DataSource;
                    // Rows.Find needs a primary key, so the (ItemCode, UOM) key is set on the
                    // shared UOM lookup table the first time it has no two-column key. For
                    // example, item A with UOM BOX finds its row and copies that row's Rate; with
                    // no match, the row's Rate stays as it was.
                    if (dtUOM.PrimaryKey.Length != 2)
                    {
                        dtUOM.PrimaryKey = new DataColumn[] { dtUOM.Columns["ItemCode"], dtUOM.Columns["UOM"] };
                    }
                    DataRow row = dtUOM.Rows.Find(new object[] { dataRow["ItemCode"], dataRow["UOM"] });
                    if (row != null)
                    {
                        dataRow.BeginEdit();
                        dataRow["Rate"] = row["Rate"];
                        dataRow.EndEdit();
                    }
                }
                SortGridView();
            }
            else if (String.Compare(e.Column.FieldName, "Location", true) == 0)
            {
                SortGridView();
            }
            else if (String.Compare(e.Column.FieldName, "BatchNo", true) == 0)
            {
                SortGridView();
            }
            else if (String.Compare(e.Column.FieldName, "Seq", true) == 0)
            {
                SortGridView();
            }
        }

        /// <summary>
        /// Sorts by ItemCode, UOM, Location, BatchNo and then Seq, so rows of one item, UOM and
        /// location sit next to each other in Seq order. sbtnUp_Click and sbtnDown_Click depend on
        /// this, because they compare a row only with the row directly before or after it.
        /// </summary>
        private void SortGridView()
        {
            DevExpress.XtraGrid.Views.Grid.GridView gv = gridctrItemOpening.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
            gv.SortInfo.ClearAndAddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[]{
                        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gv.Columns["ItemCode"], DevExpress.Data.ColumnSortOrder.Ascending),
                        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gv.Columns["UOM"], DevExpress.Data.ColumnSortOrder.Ascending),
                        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gv.Columns["Location"], DevExpress.Data.ColumnSortOrder.Ascending),
                        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gv.Columns["BatchNo"], DevExpress.Data.ColumnSortOrder.Ascending),
                        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gv.Columns["Seq"], DevExpress.Data.ColumnSortOrder.Ascending)});
            
        }

        /// <summary>
        /// When there are unsaved changes, Yes saves first and stops if the save fails, Cancel
        /// stops, and No reloads and discards the edits. With all four filters set to All, the user
        /// must confirm before a load of every record. The wait cursor is restored in finally even
        /// if the load throws.
        /// </summary>
        private void sbtnFilter_Click(object sender, System.EventArgs e)
        {
            if ( myItemOpeningEntities != null &&myItemOpeningEntities.HasChanged())
            {
                DialogResult msgResult = AppMessage.ShowConfirmSaveChangesMessage(this);
                if (msgResult == DialogResult.Yes)
                {
                    if (!Save())
                    {
                        return;
                    }
                }
                else if (msgResult == DialogResult.Cancel)
                {
                    return;
                }
            }
            
            if (myItemOpeningCriteria.ItemCodeFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.All &&
                myItemOpeningCriteria.ItemGroupFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.All &&
                myItemOpeningCriteria.ItemTypeFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.All &&
                myItemOpeningCriteria.LocationFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.All)
            {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ItemOpeningStringId.ConfirmMessage_WithoutSelectFilter)))
                {
                    return;
                }
            }

            Cursor defaultCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ReloadDataSource();
            }
            finally
            {
                Cursor.Current = defaultCursor;
            }

            SetControlState();
        }

        /// <summary>
        /// Needs a loaded entities object whose criteria still equal the live criteria; otherwise
        /// the generated rows would not match what the grid shows. Above 2000 candidate rows the
        /// user is asked to confirm, so 2001 rows prompt and 2000 do not. The return inside try
        /// still restores the cursor through finally.
        /// </summary>
        private void sbtnAutoGenerate_Click(object sender, System.EventArgs e)
        {
            //call it to make current cell end edit.
            this.gvItemOpening.UpdateData();

            if (myItemOpeningEntities == null)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_SelectFilter));
                return;
            }

            if (!myItemOpeningEntities.ItemOpeningCriteria.Equals(myItemOpeningCriteria))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_FilterCriteriaChange));
                return;
            }

            Cursor defaultCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DataTable dtTo = myItemOpeningDataAccess.LoadAutoGenerateTable(myItemOpeningCriteria.Copy());
                if (dtTo.Rows.Count > 2000)
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ItemOpeningStringId.ConfirmMessage_TotalGenerate, dtTo.Rows.Count.ToString())))
                    {
                        return;
                    }
                }
                myItemOpeningEntities.AddAutoGenerate(dtTo);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = defaultCursor;
            }
        }
        #endregion

        /// <summary>
        /// Draws the stored UOM and batch values as plain text rather than the lookup's display
        /// text, so a value still shows when the lookup list, narrowed per item by FilterItemCode,
        /// does not contain it.
        /// </summary>
        private void gvItemOpening_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "UOM")
            {
                if (e.CellValue != null)
                {
                   e.DisplayText = e.CellValue.ToString();
                }
            }
            else if (e.Column.FieldName == "BatchNo")
            {
                if (e.CellValue != null)
                {
                    e.DisplayText = e.CellValue.ToString();
                }
            }
        }

        /// <summary>
        /// At load no entities exist yet, so SetControlState disables everything except Filter,
        /// Save and Cancel.
        /// </summary>
        private void FormItemOpening_Load(object sender, EventArgs e)
        {
            SetControlState();
        }

        /// <summary>
        /// Answers the entities' IncorrectSequenceEvent with the user's reply to a confirmation
        /// that names the item, UOM, location and batch; the entities object decides what true or
        /// false leads to.
        /// </summary>
        private bool CheckSequence(string curItemCode, string curUOM, string curLocation, string curBatchNo)
        {
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ItemOpeningStringId.ConfirmMessage_AutoCorrect, curItemCode, curUOM, curLocation, curBatchNo)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the row again by the display text of its key, because re-sorting after a Seq swap
        /// changes its row handle. It then makes that row the only selected one, focuses the given
        /// column and gives the grid input focus.
        /// </summary>
        private int FocusRow(long itemOpeningKey, DevExpress.XtraGrid.Columns.GridColumn col)
        {
            int rowHandle = this.gvItemOpening.LocateByDisplayText(0, this.colItemOpeningKey, itemOpeningKey.ToString());
            this.gvItemOpening.ClearSelection();
            this.gvItemOpening.FocusedRowHandle = rowHandle;
            this.gvItemOpening.SelectRow(rowHandle);
            this.gvItemOpening.FocusedColumn = col;
            this.gridctrItemOpening.Focus();
            return rowHandle;
        }

        /// <summary>
        /// The previous row is at handle minus one, so the first row (handle 0) and non-data
        /// handles are refused with a message.
        /// </summary>
        private void sbtnUp_Click(object sender, EventArgs e)
        {
            //call it to make current cell end edit.
            this.gvItemOpening.UpdateData();

            if (this.gvItemOpening.FocusedRowHandle >= 1)
            {
                DataRow rCurrent = this.gvItemOpening.GetDataRow(this.gvItemOpening.FocusedRowHandle);
                DataRow rPrevious = this.gvItemOpening.GetDataRow(this.gvItemOpening.FocusedRowHandle - 1);
                SwapSequence(rCurrent, rPrevious);
            }
            else
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_SelectRecord));
            }
        }

        /// <summary>
        /// Swaps Seq only between rows with the same item code, UOM and location; BatchNo is not
        /// compared. For example, current Seq 3 and previous Seq 2 become 2 and 3, the rows change
        /// places once sorted, and FocusRow follows the current row by its key. When both Seq
        /// values are equal, an error is shown and the Seq column is focused, but the swap still
        /// runs and leaves both values unchanged.
        /// </summary>
        private void SwapSequence(DataRow rCurrent, DataRow rPrevious)
        {
            if (rCurrent != null && rPrevious != null &&
                rCurrent["ItemCode"].ToString() == rPrevious["ItemCode"].ToString() &&
                rCurrent["UOM"].ToString() == rPrevious["UOM"].ToString() &&
                rCurrent["Location"].ToString() == rPrevious["Location"].ToString())
            {
                if (Convert.ToInt32(rCurrent["Seq"]) == Convert.ToInt32(rPrevious["Seq"]))
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_UnableMove));
                    this.gvItemOpening.FocusedColumn = this.colSeq;
                }

                object tempSeqValue = rCurrent["Seq"];

                rCurrent.BeginEdit();
                rCurrent["Seq"] = rPrevious["Seq"];
                rCurrent.EndEdit();

                rPrevious.BeginEdit();
                rPrevious["Seq"] = tempSeqValue;
                rPrevious.EndEdit();

                FocusRow(Convert.ToInt64(rCurrent["ItemOpeningKey"]), this.colItemCode);
            }
        }

        /// <summary>
        /// Despite its name, rPrevious here is the row after the focused one. On the last row there
        /// is no next data row, and SwapSequence does nothing when either row is null.
        /// </summary>
        private void sbtnDown_Click(object sender, EventArgs e)
        {
            //call it to make current cell end edit.
            this.gvItemOpening.UpdateData();

            if (this.gvItemOpening.FocusedRowHandle >= 0)
            {
                DataRow rCurrent = this.gvItemOpening.GetDataRow(this.gvItemOpening.FocusedRowHandle);
                DataRow rPrevious = this.gvItemOpening.GetDataRow(this.gvItemOpening.FocusedRowHandle + 1);
                SwapSequence(rCurrent, rPrevious);
            }
            else
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_SelectRecord));
            }
        }

        /// <summary>
        /// Shows the grid editor's validation error text in the application's own error dialog.
        /// </summary>
        private void gvItemOpening_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            AppMessage.ShowErrorMessage(this, e.ErrorText);
        }

        /// <summary>
        /// Narrows the shared UOM lookup to the current row's item when the UOM column gets focus,
        /// so only that item's UOMs are offered.
        /// </summary>
        private void FilterItemCode()
        {
            if (this.gvItemOpening.FocusedColumn != null)
            {
                if (this.gvItemOpening.FocusedColumn.FieldName == "UOM")
                {
                    DataRow currentRow = gvItemOpening.GetDataRow(gvItemOpening.FocusedRowHandle);
                    if (currentRow != null)
                    {
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(currentRow["ItemCode"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the UOM and batch lookups: a value cannot be chosen until the row has an item
        /// code, and the change is cancelled with a message.
        /// </summary>
        private void repositoryItemLookUpEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (gvItemOpening.FocusedRowHandle >= 0 && gvItemOpening.GetDataRow(gvItemOpening.FocusedRowHandle)["ItemCode"].ToString().Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_SelectItemCode));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Commits the pending edit, then opens the serial number form for the focused row, but
        /// only when the entities object reports that the row's item uses serial numbers.
        /// </summary>
        private void repositoryItemButtonEditSerialNo_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.gvItemOpening.UpdateData();

            DataRow dr = this.gvItemOpening.GetDataRow(gvItemOpening.FocusedRowHandle);
            if (dr == null)
                return;
            
            if (!myItemOpeningEntities.HasSerialNo(dr["ItemCode"].ToString()))
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_SerialNoUnable));
                return;
            }

            ShowSerialNumberEntryForm(dr);
        }

        private void ShowSerialNumberEntryForm(DataRow dtRow)
        {
            if (dtRow == null)
            {
                return;
            }
            // The serial count limit is quantity times rate, rounded: Qty 2 at Rate 12 allows 24
            // serial numbers. A limit of 0 or more counts as positive.
            decimal rate = Convert.ToDecimal(dtRow["Rate"]);
            int qtyLimit = System.Convert.ToInt32(DecimalSetting.GetOrCreate(myDBSetting).RoundQuantity(Convert.ToDecimal(dtRow["Qty"]) * rate));
            
            bool needToUpdateQty = true;
            bool qtyIsPostive = qtyLimit > -1;

            // The dialog edits the entities' ItemSerialNoTable for this row's key and reports
            // whether Qty should be updated and whether it is positive; those reports replace the
            // defaults set above.
            using (CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntryForSA frm = new CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntryForSA(myDBSetting, Convert.ToInt64(dtRow["DocKey"]), dtRow["ItemCode"].ToString(), dtRow["Description"].ToString(), myItemOpeningEntities.ItemSerialNoTable, false, qtyLimit, Convert.ToInt64(dtRow["ItemOpeningKey"])))
            {
                frm.ShowDialog(this);
                needToUpdateQty = frm.NeedToUpdateQty;
                qtyIsPostive = frm.QtyIsPostive;
            }

            // Qty is derived back from the serial count: 24 serial numbers at Rate 12 give Qty 2,
            // or -2 when the dialog reports a negative quantity.
            if (needToUpdateQty)
            {
                long sCount = myItemOpeningEntities.GetSerialNumberCount(Convert.ToInt64(dtRow["ItemOpeningKey"]));
                if (qtyIsPostive)
                {
                    dtRow["Qty"] = DecimalSetting.GetOrCreate(myDBSetting).RoundQuantity((decimal)sCount / rate);
                }
                else
                {
                    dtRow["Qty"] = DecimalSetting.GetOrCreate(myDBSetting).RoundQuantity((decimal)(-sCount) / rate);
                }
            }
        }

        /// <summary>
        /// Before saving, each grid row with a non-zero Qty must have a DocDate earlier than the
        /// fiscal ActualDataStartDate; a date equal to the start date is rejected. The first
        /// failing row is focused on its DocDate cell and the save is abandoned. Rows with Qty zero
        /// are not checked.
        /// </summary>
        private void sbtnSave_Click(object sender, System.EventArgs e)
        {
            if (myItemOpeningEntities == null)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_FilterCriteria));
                return;
            }
            
            //call it to make current cell end edit.
            this.gvItemOpening.UpdateData();

            for (int i = 0; i < this.gvItemOpening.RowCount; i++)
            {
                DataRow dr = this.gvItemOpening.GetDataRow(i);

                if (!(Convert.ToDecimal(dr["Qty"]) == decimal.Zero))
                {
                    DateTime actualDataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
                    if (dr["DocDate"].ToString().TrimEnd().Length == 0)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(FormItemOpeningStringId.FillDocDate));
                        this.gvItemOpening.FocusedRowHandle = i;
                        this.gvItemOpening.SelectRow(i);
                        this.gvItemOpening.FocusedColumn = this.colDocDate;
                        return;
                    }
                    if (Convert.ToDateTime(dr["DocDate"]) >= actualDataStartDate)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(FormItemOpeningStringId.EnterDocDateBeforeStartPeriod, actualDataStartDate.ToString("dd/MM/yyy")));
                        this.gvItemOpening.FocusedRowHandle = i;
                        this.gvItemOpening.SelectRow(i);
                        this.gvItemOpening.FocusedColumn = this.colDocDate;
                        return;
                    }
                }
            }

            // The success message and the activity log entry appear only when Save returns true.
            if (Save())
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(ItemOpeningString.ItemOpeningSavedSuccessfully));
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemOpeningString.SavedItemOpening, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
            }
        }

        /// <summary>
        /// Shared by the save button, the filter prompt and the close prompt. It runs
        /// SaveValidation and then the data access Save. Known failures are shown and return false;
        /// a concurrency conflict also reloads from the database, which discards the user's unsaved
        /// edits. Exception types not caught here propagate to the caller.
        /// </summary>
        private bool Save()
        {
            if (!SaveValidation())
            {
                return false;
            }

            Cursor defaultCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                myItemOpeningDataAccess.Save(myItemOpeningEntities);
            }
            catch (ItemValidationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            catch (CYDETOR.TelroNex.SerialNumber2.InvalidSerialNumberQtyException ex)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_SerialNoError) + " " + ex.Message);
                return false;
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_RecordModified));
                ReloadDataSource();
                return false;
            }
            catch (CYDETOR.Application.AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            finally
            {
                Cursor.Current = defaultCursor;
            }

            return true;
        }

        /// <summary>
        /// For each grid row, reports the first empty one of item code, UOM and location in that
        /// order, then focuses that cell and stops at the first bad row. DBNull cell values give an
        /// empty string through ToString and so count as missing.
        /// </summary>
        private bool SaveValidation()
        {
            for (int i = 0; i < this.gvItemOpening.RowCount; i++)
            {
                DevExpress.XtraGrid.Columns.GridColumn errorCol = null;
                if (this.gvItemOpening.GetRowCellValue(i, this.colItemCode).ToString().Length == 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_FillItemCode));
                    errorCol = this.colItemCode;
                }
                else if (this.gvItemOpening.GetRowCellValue(i, this.colUom).ToString().Length == 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_FillUOM));
                    errorCol = this.colUom;
                }
                else if (this.gvItemOpening.GetRowCellValue(i, this.colLocation).ToString().Length == 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ItemOpeningStringId.ErrorMessage_FillLocation));
                    errorCol = this.colLocation;
                }

                if (errorCol != null)
                {
                    this.gvItemOpening.ClearSelection();
                    this.gvItemOpening.FocusedRowHandle = i;
                    this.gvItemOpening.SelectRow(i);
                    this.gvItemOpening.FocusedColumn = errorCol;
                    this.gridctrItemOpening.Focus();
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Escape closes the form, which still goes through the unsaved changes prompt in
        /// FormItemOpening_Closing. F3 with no modifier saves, Ctrl+Delete deletes the focused row,
        /// and Ctrl+Insert copies it and then returns focus to the grid.
        /// </summary>
        private void FormItemOpening_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }
            
            if (!e.Shift && !e.Control && !e.Alt)
            {
                if (e.KeyCode == Keys.F3)
                {
                    this.sbtnSave.PerformClick();
                    e.Handled = true;
                }
            }
            else if (e.Control)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    this.sbtnOpenBalDel.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Insert)
                {
                    this.sbtnOpenBalCopy.PerformClick();
                    this.gridctrItemOpening.Focus();
                    e.Handled = true;
                }
            }
			
        }

        private void gvItemOpening_RowCountChanged(object sender, EventArgs e)
        {
            SetControlState();
        }

        /// <summary>
        /// The delete buttons need at least one grid row. Auto generate, move up and down, and copy
        /// need only a loaded entities object, even when it has no rows.
        /// </summary>
        private void SetControlState()
        {
            if (this.gvItemOpening.RowCount > 0)
            {
                this.sbtnOpenBalDel.Enabled = true;
                this.sbtnOpenBalDelAll.Enabled = true;
            }
            else
            {
                this.sbtnOpenBalDel.Enabled = false;
                this.sbtnOpenBalDelAll.Enabled = false;
            }
            bool hasRecord = myItemOpeningEntities != null;
            this.sbtnAutoGenerate.Enabled = hasRecord;
            this.sbtnDown.Enabled = hasRecord;
            this.sbtnUp.Enabled = hasRecord;
            this.sbtnOpenBalCopy.Enabled = hasRecord;
        }

        /// <summary>
        /// Commits the pending edit and asks about unsaved changes: Yes closes only if the save
        /// succeeds, No closes and discards, and any other answer keeps the form open.
        /// </summary>
        private void FormItemOpening_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.gvItemOpening.UpdateData();
            
            if (myItemOpeningEntities != null && myItemOpeningEntities.HasChanged())
            {
                DialogResult msgResult = AppMessage.ShowConfirmSaveChangesMessage(this);
                if (msgResult == DialogResult.Yes)
                {
                    e.Cancel = !Save();
                }
                else if (msgResult == DialogResult.No)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = false;
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Deletes from the last row handle down to 0, for example 2, 1 and then 0 with three rows.
        /// Removing a row shifts the handles of the rows after it, so counting upward would skip
        /// rows.
        /// </summary>
        private void sbtnOpenBalDelAll_Click(object sender, EventArgs e)
        {
            //call it to make current cell end edit.
            this.gvItemOpening.UpdateData();
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ItemOpeningStringId.ConfirmMessage_DeleteAllItemOpenings)))
            {
                for (int i = this.gvItemOpening.RowCount - 1; i >= 0; i--)
                {
                    myItemOpeningEntities.DeleteItemOpening(Convert.ToInt64(this.gvItemOpening.GetRowCellValue(i, this.colItemOpeningKey)));
                }
            }            
        }

        /// <summary>
        /// Commits the edit and narrows the UOM lookup for the newly focused column.
        /// </summary>
        private void gvItemOpening_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            //call it to make current cell end edit.
            this.gvItemOpening.UpdateData();

            FilterItemCode();
        }

        private void gvItemOpening_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Ignores events raised by views that are not a GridView.
            if(!(sender is DevExpress.XtraGrid.Views.Grid.GridView))
                return;
            
            //call it to make current cell end edit.
            this.gvItemOpening.UpdateData();

            FilterItemCode();
        }

        /// <summary>
        /// On entering the batch editor, the shared batch lookup is narrowed to the row's item; a
        /// row without an item code passes an empty string instead. A negative row handle leaves
        /// the filter unchanged.
        /// </summary>
        private void repositoryItemLookUpEditItemBatch_Enter(object sender, System.EventArgs e)
        {
            this.gvItemOpening.UpdateData();
            if (this.gvItemOpening.FocusedRowHandle >= 0)
            {
                DataRow currentRow = gvItemOpening.GetDataRow(gvItemOpening.FocusedRowHandle);

                if (currentRow["ItemCode"].ToString().Length != 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder.FilterItemCode(currentRow["ItemCode"].ToString());
                }
                else
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchForReceiveLookupEditBuilder.FilterItemCode("");
                }
            }
        }

    }
}
