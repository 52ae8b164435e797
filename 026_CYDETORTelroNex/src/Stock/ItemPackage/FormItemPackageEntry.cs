/*
 * Runs a DevExpress window for creating, viewing and editing an item package. The package has a
 * master record shown in header editors and a grid of detail lines, both held in the
 * ItemPackageMaintainance object's data tables. The constructor or StartForm passes the package to
 * SetItemPackage, which binds the controls, refreshes the lookup editors, builds two undo managers
 * and adds handlers to the package's grid-update and name-changed delegates. The grid buttons for
 * add, insert, delete, move, range set and item search run through ExecuteWithPauseUndo, and Save
 * checks the header values before calling the package's own Save. A script object receives
 * OnDataBinding, OnFormInitialize, OnSwitchToEditMode, OnFormShow and OnFormClosed calls carrying
 * the nested FormEventArgs types, and the keep-after-save checkbox is stored as a per-user
 * setting.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex;
using ActivityStream = CYDETOR.TelroNex.ActivityStream;
using DefaultLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.WinForms;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    /// <summary>
    /// Holds one package at a time in myItemPackage. Every switch of package (constructor,
    /// StartForm, save-and-new) goes through SetItemPackage, which skips all setup when it is
    /// handed the package it already holds.
    /// </summary>
    public class FormItemPackageEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created in the Load handler from the form name and the detail view, so it stays null
        /// until the form has loaded.
        /// </summary>
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myGridLayout;
        private DBSetting myDBSetting;
        /// <summary>
        /// Taken from the package inside SetItemPackage. The constructor and StartForm depend on it
        /// being set there before they assign AllOtherFormDataTable to it.
        /// </summary>
        private ItemPackageMaintainanceCommand myItemPackageCommand;
        private ItemPackageMaintainance myItemPackage;
        private ItemPackageMaintainanceDetail myItemPackageDetail;
        /// <summary>
        /// Tracks the header row with NetTotal and PurchaseNetTotal excluded. It is undone only
        /// from the iUndoMaster menu item.
        /// </summary>
        private CYDETOR.Application.UndoManager myMasterRecordUndo;
        /// <summary>
        /// Drives the enabled state of sbtnUndo. The undo button and Ctrl+Z reverse changes through
        /// this manager.
        /// </summary>
        private CYDETOR.Application.UndoManager myDetailRecordUndo;
        /// <summary>
        /// Set by the item-code lookup's CloseUp when a value is accepted. EditValueChanged clears
        /// it after using it to push a dropdown pick into the row at once.
        /// </summary>
        private bool myIsGetItemData = false;
        private ScriptObject myScriptObject;
        private FormItemPackageCmdDataTables myAllOtherFormDataTable;
        private DBRegistry myDBReg;
        /// <summary>
        /// Read from the database registry. When true, the ItemCode column uses the lookup editor.
        /// When false, the column is a plain cell checked by the partial-match logic in
        /// gridViewDetail_ValidatingEditor.
        /// </summary>
        private bool myUseLookupEditToInputItemCode;
        /// <summary>
        /// Cached between searches and reused by ItemSearch. timer2 disposes it after the form has
        /// been idle, and FormClosing disposes it for good.
        /// </summary>
        private FormItemSearch myFormItemSearch = null;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Supplies ShowProceedNewItemPackage, which decides together with the New action whether
        /// chkedtSaveNew is shown.
        /// </summary>
        private FormItemPackageEditOption myEditOption;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Guards Dispose so the lookup builders' event handlers are unlinked only once, even if
        /// Dispose runs more than once.
        /// </summary>
        private bool myHasUnlinkLookupEditEventHandlers;
        private ScanBarcodeControl scanBarcodeControl1;
        private CYDETOR.Controls.MemoEdit memoEditFurtherDescription;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem bbiCopyFrom;
        private DevExpress.XtraBars.BarButtonItem bbiCopyTo;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraEditors.CalcEdit calcEditNetTotal;
        private DevExpress.XtraEditors.CalcEdit calcEditPurchaseNetTotal;
        private DevExpress.XtraEditors.CheckEdit chkedtIsActive;
        private DevExpress.XtraEditors.CheckEdit chkedtSaveNew;
        private DevExpress.XtraEditors.DateEdit dateEdit_ExpiryDate;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelCancel;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelFooter_Parent;
        private DevExpress.XtraEditors.PanelControl panelFooter_Right;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.PanelControl panelNetTotal;
        private DevExpress.XtraEditors.PanelControl panelOK;
        private DevExpress.XtraEditors.PanelControl panelView;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit_longDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryIsActive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_AddToSubTotal;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_ForConsignment;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_PrintOut;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Transferable;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_AccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_BatchNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_DeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_ItemCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_Location;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_ProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_TaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_UOM;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnDown;
        private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
        private DevExpress.XtraEditors.SimpleButton sbtnUndo;
        private DevExpress.XtraEditors.SimpleButton sbtnUp;
        private DevExpress.XtraEditors.SimpleButton sbtnItemSearch;
        private DevExpress.XtraEditors.SimpleButton sbtnInsertBefore;
        private DevExpress.XtraEditors.TextEdit textEdit_Description;
        private DevExpress.XtraEditors.TextEdit textEdit_LimitedQty;
        private DevExpress.XtraEditors.TextEdit textEdit_OpeningQty;
        private DevExpress.XtraEditors.TextEdit textEdit_PackageCode;
        private DevExpress.XtraEditors.TextEdit textEdit_PurchasedQty;
        private DevExpress.XtraEditors.TextEdit textEdit_SoldQty;
        private DevExpress.XtraEditors.TextEdit textEdit_UserUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintOut;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchasePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.GridControl gridControlDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDetail;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage TabPageFurther;
        /// <summary>
        /// Set to this in the constructor and passed as the form in every script event args object.
        /// </summary>
        private FormItemPackageEntry myForm;
        private System.Windows.Forms.Label labelPurchaseNetTotal;
        private System.Windows.Forms.ImageList imageList_notePadIcon;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label labelNetTotal;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Its interval is set in InitializeComponent to 300000 ms, which is five minutes.
        /// ItemSearch stops it while the search dialog is open and restarts it afterwards.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.TextEdit textEdit_BarCode;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_PurchaseTaxType;

        /// <summary>
        /// Convenience overload that supplies a default FormItemPackageEditOption.
        /// </summary>
        public FormItemPackageEntry(DBSetting dbSetting, ItemPackageMaintainance itemPackage, FormItemPackageCmdDataTables otherformDataTableList)
            : this(dbSetting, itemPackage, otherformDataTableList, new FormItemPackageEditOption())
        {
        }

        public FormItemPackageEntry(DBSetting dbSetting, ItemPackageMaintainance itemPackage, FormItemPackageCmdDataTables otherformDataTableList, FormItemPackageEditOption editOption)
        {
            // These checks run before InitializeComponent, so a null argument throws before any
            // control is created. otherformDataTableList is not checked.
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            if (itemPackage == null)
                throw new ArgumentNullException("itemPackage");
            if (editOption == null)
                throw new ArgumentNullException("editOption");

            myEditOption = editOption;
           
            // Must run first, because every later step touches designer controls.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myForm = this;
            // Makes the grid create its view and columns now, before SetItemPackage reads
            // gridViewDetail.Columns["Seq"] to set the sort order.
            gridControlDetail.ForceInitialize();
            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myDBReg = DBRegistry.Create(dbSetting);
            // Must follow the creation of myDBReg because it reads the registry. It must also come
            // before SetupLookupEdit, which checks the flag set here.
            SetUseLookupEditToInputItemCode();
            myScriptObject = ScriptManager.CreateObject(dbSetting, "ItemPackageEntry");
            // Builds the lookup editors before SetItemPackage runs. RefreshLookupEdit, called from
            // SetItemPackage, refreshes the item-code lookup only if it already has columns.
            SetupLookupEdit();
            // Sets myItemPackageCommand, which the next two lines dereference.
            SetItemPackage(itemPackage);
            myAllOtherFormDataTable = otherformDataTableList;
            myItemPackageCommand.AllOtherFormDataTable = otherformDataTableList;
            memoEditFurtherDescription.SetDBSetting(myDBSetting);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "Item_Package.htm");
            // Only the Edit and View actions produce a log entry, so opening a new package is not
            // logged here.
            LogActivity(dbSetting, itemPackage);
        }
        /// <summary>
        /// Same as the four-argument overload, with a default edit option.
        /// </summary>
        [StartThreadForm]
        public void StartForm(DBSetting dbSetting, ItemPackageMaintainance itemPackage, FormItemPackageCmdDataTables otherformDataTableList)
        {
            StartForm(dbSetting, itemPackage, otherformDataTableList, new FormItemPackageEditOption());
        }
        /// <summary>
        /// Reuses an existing form instance for another package. The lookups, help topic and script
        /// object from the constructor stay in place. Only the edit option, registry, item-code
        /// editor choice, package binding and saved checkbox setting are refreshed.
        /// </summary>
        [StartThreadForm]
        public void StartForm(DBSetting dbSetting, ItemPackageMaintainance itemPackage, FormItemPackageCmdDataTables otherformDataTableList, FormItemPackageEditOption editOption)
        {
            myEditOption = editOption;
            myDBSetting = dbSetting;
            myDBReg = DBRegistry.Create(dbSetting);
            SetUseLookupEditToInputItemCode();
            // If the same package object is passed again, SetItemPackage does nothing, so the
            // bindings and undo state are kept.
            SetItemPackage(itemPackage);
            myAllOtherFormDataTable = otherformDataTableList;
            myItemPackageCommand.AllOtherFormDataTable = otherformDataTableList;
            // Reloads the keep-after-save choice here because the Load handler, which also loads
            // it, has already run for a form that is being reused.
            LoadLocalSetting();
            LogActivity(dbSetting, itemPackage);
        }
        /// <summary>
        /// Runs again on each StartForm call, since the registry is recreated for the given
        /// DBSetting. The item lookup is built only while it has no columns, so repeated calls do
        /// not rebuild it. With the flag off, the column's ColumnEdit is cleared and the grid falls
        /// back to its default in-place editor.
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());
            if (myUseLookupEditToInputItemCode)
            {
                if (repositoryItemLookUpEdit_ItemCode.Columns.Count == 0)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit_ItemCode, myDBSetting);
                colItemCode.ColumnEdit = repositoryItemLookUpEdit_ItemCode;
            }
            else
                colItemCode.ColumnEdit = null;
        }
        /// <summary>
        /// The message text comes from Localizer, with the login user ID and the package code as
        /// arguments.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, ItemPackageMaintainance itemPackage)
        {
            if (itemPackage.ItemPackageAction == Action.Edit)
            {
                ActivityStream.Activity.Log(dbSetting, "", itemPackage.DocKey, 0, Localizer.GetString(ItemPackageStringId.ViewItemPackageInEditMode, myUserAuthentication.LoginUserID, itemPackage.PackageCode.ToString()), "");
            }
            else if (itemPackage.ItemPackageAction == Action.View)
            {
                ActivityStream.Activity.Log(dbSetting, "", itemPackage.DocKey, 0, Localizer.GetString(ItemPackageStringId.ViewItemPackage, myUserAuthentication.LoginUserID, itemPackage.PackageCode.ToString()), "");
            }
        }
        /// <summary>
        /// Each builder is fetched through DefaultLookupEditBuilder.GetOrCreate for the current
        /// DBSetting. An AppException from any build stops the builds that follow it and is shown
        /// as an error message.
        /// </summary>
        private void SetupLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit_UOM, myDBSetting);
                // Uses the same Columns.Count check as SetUseLookupEditToInputItemCode. Whichever
                // of the two runs first builds the item lookup, and the other skips it.
                if (myUseLookupEditToInputItemCode && repositoryItemLookUpEdit_ItemCode.Columns.Count == 0)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit_ItemCode, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit_TaxType, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit_PurchaseTaxType, myDBSetting);
            }
            catch (AppException appEcx)
            {
                AppMessage.ShowErrorMessage(appEcx.Message);
            }
        }
        /// <summary>
        /// Called from SetItemPackage each time a different package is loaded. The item-code lookup
        /// is refreshed only when it is in use and already built. Only DataAccessException is
        /// caught here.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                if (myUseLookupEditToInputItemCode && repositoryItemLookUpEdit_ItemCode.Columns.Count > 0)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(repositoryItemLookUpEdit_ItemCode);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(repositoryItemLookUpEdit_UOM);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(repositoryItemLookUpEdit_TaxType);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEdit_PurchaseTaxType);
            }
            catch (DataAccessException e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);
            }
        }
        /// <summary>
        /// Used after save-and-new, so typing starts in the description field of the fresh package.
        /// </summary>
        private void FocusFirstControl()
        {
            textEdit_Description.Focus();
        }

        /// <summary>
        /// Called once from Dispose. It returns early when no DBSetting was ever assigned, since
        /// the builders are looked up by it. The item-code check matches the build condition, so
        /// handlers are unlinked only from an editor that was actually built.
        /// </summary>
        private void UnlinkLookupEdit()
        {
            if (myDBSetting == null)
                return;
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEdit_UOM);
            if (repositoryItemLookUpEdit_ItemCode != null && repositoryItemLookUpEdit_ItemCode.Columns.Count > 0)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEdit_ItemCode);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEdit_TaxType);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEdit_PurchaseTaxType);
        }

        /// <summary>
        /// Walks the control tree depth first, clearing the bindings on each control and then on
        /// its children.
        /// </summary>
        private void ClearDataBinding(IEnumerable controls)
        {
            foreach (Control c in controls)
            {
                c.DataBindings.Clear();
                if (c.Controls.Count > 0)
                    ClearDataBinding(c.Controls);
            }
        }
        /// <summary>
        /// Each binding is cleared before it is added, because binding the same property twice
        /// throws and this method runs again whenever SetItemPackage switches packages. Every
        /// editor binds EditValue to a column of the master table, so the header shows that table's
        /// current row.
        /// </summary>
        private void MasterDataBinding()
        {
            textEdit_PackageCode.DataBindings.Clear();
            textEdit_PackageCode.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "PackageCode");
            textEdit_Description.DataBindings.Clear();
            textEdit_Description.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "Description");
            textEdit_LimitedQty.DataBindings.Clear();
            textEdit_LimitedQty.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "LimitedQty");
            textEdit_PurchasedQty.DataBindings.Clear();
            textEdit_PurchasedQty.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "PurchasedQty");
            textEdit_SoldQty.DataBindings.Clear();
            textEdit_SoldQty.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "SoldQty");
            textEdit_OpeningQty.DataBindings.Clear();
            textEdit_OpeningQty.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "OpeningQty");
            textEdit_UserUOM.DataBindings.Clear();
            textEdit_UserUOM.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "UserUOM");
            textEdit_BarCode.DataBindings.Clear();
            textEdit_BarCode.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "BarCode");
            calcEditNetTotal.DataBindings.Clear();
            calcEditNetTotal.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "NetTotal");
            calcEditPurchaseNetTotal.DataBindings.Clear();
            calcEditPurchaseNetTotal.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "PurchaseNetTotal");
            dateEdit_ExpiryDate.DataBindings.Clear();
            dateEdit_ExpiryDate.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "ExpiryDate");
            memoEditFurtherDescription.DataBindings.Clear();
            memoEditFurtherDescription.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "FurtherDescription");
            chkedtIsActive.DataBindings.Clear();
            chkedtIsActive.DataBindings.Add("EditValue", myItemPackage.DataTableMaster, "IsActive");
            // The OnDataBinding script hook runs after all bindings are in place, so a script sees
            // the finished set and can add its own.
            FormDataBindingEventArgs dataBindingEventArgs = new FormDataBindingEventArgs(myForm, myItemPackage, panel1, gridControlDetail, tabControl1);
            myScriptObject.RunMethod("OnDataBinding", new Type[] { dataBindingEventArgs.GetType() }, new object[] { dataBindingEventArgs });
        }
        /// <summary>
        /// The whole body runs only when the package object changes. Passing the same instance
        /// again does nothing.
        /// </summary>
        private void SetItemPackage(ItemPackageMaintainance itemPackageMaintainance)
        {
            if (myItemPackage != itemPackageMaintainance)
            {
                myItemPackage = itemPackageMaintainance;
                myItemPackageCommand = myItemPackage.ItemPackageMaintainanceCommand;
                MasterDataBinding();
                // The grid shows the package's detail DataView rather than the raw detail table.
                gridControlDetail.DataSource = myItemPackage.DataViewDetail;
                // Rows are ordered by Seq. InitializeComponent turns off sorting for users, so
                // this order holds.
                gridViewDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                // Save-and-new is offered only for a new package, and only when the edit option
                // allows it. btnOK_Click also checks Visible, so a checkbox that is checked but
                // hidden has no effect.
                chkedtSaveNew.Visible = myItemPackage.ItemPackageAction == Action.New && myEditOption.ShowProceedNewItemPackage;
                SetupFormInterface();
                RefreshLookupEdit();
                // Builds new undo managers for the new package's tables, so undo history from the
                // previous package is dropped.
                InitUndoManager();
                // Adds this form's handlers to the new package's delegates. The guard above means
                // the same package is not subscribed twice in a row.
                InitDelegate();
                // Runs after the bindings are set, so the user-defined fields added to the master
                // tab can use the bound master table.
                CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                udfUtil.SetupGrid(gridViewDetail, "PackageDtl");
                udfUtil.SetupTabControl(tabControl1, "Package", myItemPackage.DataTableMaster);
                // OnFormInitialize is raised last, after the bindings, undo managers and UDF setup
                // are in place.
                FormInitialize();
            }
        }
        /// <summary>
        /// Shows both bottom panels first. ButtonAdjustment then hides whichever panel does not
        /// match the current action.
        /// </summary>
        private void SetupFormInterface()
        {
            panelOK.Visible = true;
            panelView.Visible = true;
            ButtonAdjustment();
            WindowCaptionAdjustment();
        }
        /// <summary>
        /// Recomputes control states from the action and the grid. View mode makes every control
        /// read-only, and buttons that act on existing rows also need at least one row. Example: in
        /// Edit mode with 0 rows, Add and Item Search are enabled, while Delete, Up, Down, Insert
        /// Before, Select All and Range Set stay disabled.
        /// </summary>
        private void ButtonAdjustment()
        {
            if (myItemPackage == null)
                return;
            bool isReadOnly = myItemPackage.ItemPackageAction == Action.View;
            bool RowCount = gridViewDetail.RowCount > 0;
            // Applies read-only to the whole control tree. The totals and SoldQty lines below run
            // after this call, so they stay read-only in Edit and New modes too.
            CYDETOR.Controls.Utils.SetReadOnly(base.Controls, isReadOnly);
            sbtnAddDTL.Enabled = !isReadOnly;
            sbtnDeleteDTL.Enabled = !isReadOnly & RowCount;
            sbtnUp.Enabled = !isReadOnly & RowCount;
            sbtnDown.Enabled = !isReadOnly & RowCount;
            sbtnInsertBefore.Enabled = !isReadOnly & RowCount;
            sbtnItemSearch.Enabled = !isReadOnly;
            calcEditNetTotal.Properties.ReadOnly = true;
            calcEditPurchaseNetTotal.Properties.ReadOnly = true;
            sbtnSelectAll.Enabled = !isReadOnly & RowCount;
            // Range Set also needs at least one selected row. gridViewDetail_SelectionChanged
            // keeps this up to date as the selection changes.
            sbtnRangeSet.Enabled = !isReadOnly & RowCount && gridViewDetail.SelectedRowsCount > 0;
            // In View mode the OK panel is hidden and the panel holding the Edit button is shown.
            // The cancel button is then relabelled Close.
            panelOK.Visible = !isReadOnly;
            panelView.Visible = isReadOnly;
            if (isReadOnly)
                btnCancel.Text = Localizer.GetString(ItemPackageStringId.Code_Close);
            else
                btnCancel.Text = Localizer.GetString(ItemPackageStringId.Code_Cancel);
            textEdit_SoldQty.Properties.ReadOnly = true;
        }
        /// <summary>
        /// Also subscribed to the package's ItemPackageNameChangedEvent through InitDelegate. For
        /// any action other than View, Edit or New, the title stays empty.
        /// </summary>
        private void WindowCaptionAdjustment()
        {
            if (myItemPackage == null)
                return;
            string title = "";
            if (myItemPackage.ItemPackageAction == Action.View)
                title = Localizer.GetString(ItemPackageStringId.Code_ViewItemPackage, myItemPackage.PackageCode);
            else if (myItemPackage.ItemPackageAction == Action.Edit)
                title = Localizer.GetString(ItemPackageStringId.Code_EditItemPackage, myItemPackage.PackageCode);
            else if (myItemPackage.ItemPackageAction == Action.New)
                title = Localizer.GetString(ItemPackageStringId.Code_NewItemPackage, myItemPackage.PackageCode);
            this.Text = FormHelper.SetUniqueWindowCaption(title, this);
        }
        /// <summary>
        /// Maps field names to format categories (quantity, price, purchase price, currency, date),
        /// which InitControls applies to the form's controls. It then sets localized tooltips on
        /// the grid buttons and the save and cancel buttons.
        /// </summary>
        private void InitFormControls()
        {
            XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("LimitedQty", "Quantity");
            formControlUtil.AddField("PurchasedQty", "Quantity");
            formControlUtil.AddField("SoldQty", "Quantity");
            formControlUtil.AddField("OpeningQty", "Quantity");
            formControlUtil.AddField("UnitPrice", "Price");
            formControlUtil.AddField("PurchasePrice", "PurchasePrice");
            formControlUtil.AddField("SubTotal", "Currency");
            formControlUtil.AddField("PurchaseSubTotal", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("PurchaseNetTotal", "Currency");
            formControlUtil.AddField("ExpiryDate", "Date");
            formControlUtil.InitControls(this);

            sbtnAddDTL.ToolTip = Localizer.GetString(CYDETOR.TelroNex.BaseStringId.AddButton);
            sbtnInsertBefore.ToolTip = Localizer.GetString(CYDETOR.TelroNex.BaseStringId.InsertButton);
            sbtnDeleteDTL.ToolTip = Localizer.GetString(CYDETOR.TelroNex.BaseStringId.DeleteButton);
            sbtnUp.ToolTip = Localizer.GetString(CYDETOR.TelroNex.BaseStringId.MoveUpButton);
            sbtnDown.ToolTip = Localizer.GetString(CYDETOR.TelroNex.BaseStringId.MoveDownButton);
            sbtnUndo.ToolTip = Localizer.GetString(CYDETOR.TelroNex.BaseStringId.UndolastChangesButton);
            sbtnSelectAll.ToolTip = Localizer.GetString(CYDETOR.TelroNex.BaseStringId.SelectAllButton);
            sbtnRangeSet.ToolTip = Localizer.GetString(CYDETOR.TelroNex.BaseStringId.RangeSetButton);
            sbtnItemSearch.ToolTip = Localizer.GetString(CYDETOR.TelroNex.BaseStringId.ItemSearchButton);
            sbtnSave.ToolTip = Localizer.GetString(CYDETOR.TelroNex.BaseStringId.SaveButton);
            btnCancel.ToolTip = Localizer.GetString(CYDETOR.TelroNex.BaseStringId.CancelButton);
        }
        /// <summary>
        /// NetTotal and PurchaseNetTotal are left out of master capture. The undo button starts
        /// enabled only if the detail manager already reports CanUndo. SaveState and
        /// KeepCurrentChanges are then called on both managers, after their handlers are attached.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable dtMaster = myItemPackage.DataTableMaster;
            DataTable dtDetail = myItemPackage.DataTableDetail;
            this.myMasterRecordUndo = new CYDETOR.Application.UndoManager(dtMaster, true);
            this.myMasterRecordUndo.ExcludeFields.Add("NetTotal");
            this.myMasterRecordUndo.ExcludeFields.Add("PurchaseNetTotal");
            this.myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            this.myDetailRecordUndo = new CYDETOR.Application.UndoManager(dtDetail, false);
            this.myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();			
        }
        /// <summary>
        /// Combines this form's methods into the package's MethodInvoker fields. When the package
        /// invokes them, this grid's BeginUpdate and EndUpdate and the caption update run here.
        /// </summary>
        private void InitDelegate(){
            myItemPackage.GridBeginUpdateEvent = (MethodInvoker)System.Delegate.Combine(myItemPackage.GridBeginUpdateEvent, new MethodInvoker(GridBeginUpdate));
            myItemPackage.GridEndUpdateEvent = (MethodInvoker)System.Delegate.Combine(myItemPackage.GridEndUpdateEvent, new MethodInvoker(GridEndUpdate));
            myItemPackage.ItemPackageNameChangedEvent = (MethodInvoker)System.Delegate.Combine(myItemPackage.ItemPackageNameChangedEvent, new MethodInvoker(WindowCaptionAdjustment));
        }
        /// <summary>
        /// Delegate.Remove matches on target and method, so the new MethodInvoker instances created
        /// here remove the ones that InitDelegate added.
        /// </summary>
        private void UnlinkDelegate()
        {
            myItemPackage.GridBeginUpdateEvent = (MethodInvoker)System.Delegate.Remove(myItemPackage.GridBeginUpdateEvent, new MethodInvoker(GridBeginUpdate));
            myItemPackage.GridEndUpdateEvent = (MethodInvoker)System.Delegate.Remove(myItemPackage.GridEndUpdateEvent, new MethodInvoker(GridEndUpdate));
            myItemPackage.ItemPackageNameChangedEvent = (MethodInvoker)System.Delegate.Remove(myItemPackage.ItemPackageNameChangedEvent, new MethodInvoker(WindowCaptionAdjustment));
        }
        private void GridBeginUpdate()
        {
            gridViewDetail.BeginUpdate();
        }
        private void GridEndUpdate()
        {
            gridViewDetail.EndUpdate();
        }
        /// <summary>
        /// The grid is on the first tab, so that tab is brought forward before adding. UpdateData
        /// posts any open cell edit first. The new row is then selected by its Seq, because row
        /// handles follow the Seq sort.
        /// </summary>
        private void AddNewDetail()
        {
            if (tabControl1.SelectedTabPageIndex != 0)
                tabControl1.SelectedTabPageIndex = 0;
            GridViewUtils.UpdateData(gridViewDetail);
            myItemPackageDetail = myItemPackage.AddDetail();
            XtraUtils.GridViewUtils.SelectRowBySeq(gridViewDetail, myItemPackageDetail.Seq);
        }
        /// <summary>
        /// Does nothing without a focused data row (a handle below 0). Detail undo capture is
        /// paused around the insert and resumed in finally, followed by SaveState. Focus and
        /// selection then return to the old row handle, and focus moves to the first visible
        /// column.
        /// </summary>
        private void InsertDetailBeforeRow()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewDetail);
            int focusedRowHandle = gridViewDetail.FocusedRowHandle;
            if (focusedRowHandle >= 0)
            {
                myDetailRecordUndo.PauseCapture();
                try
                {
                    myItemPackage.InsertDetailBefore(focusedRowHandle);
                }
                finally
                {
                    myDetailRecordUndo.ResumeCapture();
                    myDetailRecordUndo.SaveState();
                }
                gridViewDetail.FocusedRowHandle = focusedRowHandle;
                gridViewDetail.ClearSelection();
                gridViewDetail.SelectRow(focusedRowHandle);
                if (gridViewDetail.VisibleColumns.Count > 0)
                    gridViewDetail.FocusedColumn = gridViewDetail.VisibleColumns[0];
            }
        }
        /// <summary>
        /// With nothing selected but a row focused, the focused row is used. If exactly one row is
        /// listed, the focused row's DataRow is deleted; otherwise the selected rows are deleted
        /// through GridViewUtils. Example: rows 2 and 5 selected takes the multi-row path, while no
        /// selection with row 3 focused deletes row 3. Both paths run RegenerateAll with
        /// column-changed handling off, inside BeginUpdate and EndUpdate.
        /// </summary>
        private void Delete()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewDetail);
            int[] rows = gridViewDetail.GetSelectedRows();
            if (rows == null || (rows.Length == 0 && gridViewDetail.FocusedRowHandle >= 0))
                rows = new int[] { gridViewDetail.FocusedRowHandle };
            if (rows.Length == 1)
            {
                int rowHandle = gridViewDetail.FocusedRowHandle;
                DataRow dr = gridViewDetail.GetDataRow(rowHandle);
                if (dr != null)
                {
                    gridViewDetail.BeginUpdate();
                    myItemPackage.DisableColumnChanged();
                    dr.Delete();
                    myItemPackage.RegenerateAll();
                    myItemPackage.EnableColumnChanged();
                    gridViewDetail.EndUpdate();
                }
            }
            else
            {
                gridViewDetail.BeginUpdate();
                XtraUtils.GridViewUtils.DeleteSelectedRows(gridViewDetail);
                myItemPackage.DisableColumnChanged();
                myItemPackage.RegenerateAll();
                myItemPackage.EnableColumnChanged();
                gridViewDetail.EndUpdate();
            }
        }
        /// <summary>
        /// Column-changed handling is off for the whole operation. After the range-set call writes
        /// its values, each valid row is run through ItemCodeChanged_Detail and
        /// CalculateSubTotal_Detail by hand, and then RegenerateAll runs. The finally block turns
        /// handling back on and ends the grid update.
        /// </summary>
        private void RangeSet()
        {
            myItemPackage.DisableColumnChanged();
            try
            {
                FormItemPackageRangeSet.RangeSet(this, gridViewDetail, myDBSetting);
                gridViewDetail.BeginUpdate();
                foreach (DataRow dr in myItemPackage.GetValidDetailRows())
                {
                    myItemPackage.ItemCodeChanged_Detail(dr, false);
                    myItemPackage.CalculateSubTotal_Detail(dr);
                }
                myItemPackage.RegenerateAll();
            }
            finally
            {
                myItemPackage.EnableColumnChanged();
                gridViewDetail.EndUpdate();
            }
        }
        /// <summary>
        /// Stops timer2 so the cached dialog cannot be disposed while it is shown. Each result
        /// becomes a new detail through AddDetail, with its item code and UOM, plus its description
        /// and further description when they are not DBNull. lastSeq keeps the Seq of the last row
        /// added, and -1 means no row was added.
        /// </summary>
        private void ItemSearch()
        {
            timer2.Stop();
            int lastSeq = -1;
            if (myFormItemSearch == null)
                myFormItemSearch = new CYDETOR.TelroNex.Stock.Item.FormItemSearch(this.myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.MultiSelectSearch);
            myFormItemSearch.ShowDialog(this);
            if (myFormItemSearch.DialogResult == DialogResult.OK)
            {
                
                gridViewDetail.BeginUpdate();
                try
                {
                    foreach (StockItemListElement sListElement in myFormItemSearch.ResultList)
                    {
                        ItemPackageMaintainanceDetail itemPackageDetail = myItemPackage.AddDetail();
                        itemPackageDetail.ItemCode = sListElement.ItemCode.ToString();
                        itemPackageDetail.UOM = sListElement.UOM;
                        if (sListElement.Description != System.DBNull.Value)
                            itemPackageDetail.Description = sListElement.Description.ToString();
                        if (sListElement.FurtherDescription != System.DBNull.Value)
                            itemPackageDetail.FurtherDescription = sListElement.FurtherDescription.ToString();
                        lastSeq = itemPackageDetail.Seq;
                    }
                }
                finally
                {
                    gridViewDetail.EndUpdate();
                }
                if (lastSeq > -1)
                {
                    XtraUtils.GridViewUtils.SelectRowBySeq(gridViewDetail, lastSeq);
                    // The focused-row handler is called by hand, so UOM filtering, column
                    // editability and button states match the newly selected row.
                    gridViewDetail_FocusedRowChanged(gridViewDetail, new FocusedRowChangedEventArgs(gridViewDetail.FocusedRowHandle, gridViewDetail.FocusedRowHandle));
                }
            }
            timer2.Start();
        }
        /// <summary>
        /// Shows the wait cursor and pauses capture on both undo managers while the delegate runs.
        /// An AppException is shown as a message and swallowed. Any other exception still passes
        /// through finally, which resumes capture, calls SaveState on both managers and restores
        /// the previous cursor.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            System.Windows.Forms.Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            myMasterRecordUndo.PauseCapture();
            myDetailRecordUndo.PauseCapture();
            try
            {
                sDelegate();
            }
            catch (AppException appEx)
            {
                AppMessage.ShowErrorMessage(this,appEx.Message);
            }
            finally
            {
                myMasterRecordUndo.ResumeCapture();
                myMasterRecordUndo.SaveState();
                myDetailRecordUndo.ResumeCapture();
                myDetailRecordUndo.SaveState();
                Cursor.Current = currentCursor;
            }
        }
        /// <summary>
        /// Each failed check focuses the offending editor and returns false: empty package code,
        /// limited quantity exceeded, expiry date in the past. Then pending edits are posted, the
        /// user confirms an empty detail list or a zero net total, and the package saves. It also
        /// returns false on a declined confirmation, a row that fails UpdateCurrentRow, a
        /// concurrency conflict or an AppException.
        /// </summary>
        private bool Save(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
        {
            bool ret = true;
            if (textEdit_PackageCode.Text.Trim().Length == 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ItemPackageStringId.ErrorMessage_EnterPackageCode));
                textEdit_PackageCode.Focus();
                return false;
            }
            // A limited quantity of 0 skips the check. Example: limited 100, opening 40 and sold
            // 70 give 110, which exceeds 100 and blocks the save. Sold 60 gives exactly 100, which
            // passes.
            if (CYDETOR.Data.Convert.ToInt64(textEdit_LimitedQty.EditValue) != 0)
            {
                long limitedQty = CYDETOR.Data.Convert.ToInt64(textEdit_LimitedQty.EditValue);
                long compareQty = CYDETOR.Data.Convert.ToInt64(textEdit_OpeningQty.EditValue) + CYDETOR.Data.Convert.ToInt64(textEdit_SoldQty.EditValue);
                if (limitedQty < compareQty)
                {                    
                    AppMessage.ShowErrorMessage(Localizer.GetString(ItemPackageStringId.ErrorMessage_TotalSoldQtyCannotLargerThanLimitedQty));
                    textEdit_LimitedQty.Focus();
                    return false;
                }
            }
            // DateTime.MinValue is treated as no date entered and passes. Any date before today
            // fails.
            if (dateEdit_ExpiryDate.DateTime < DateTime.Today && dateEdit_ExpiryDate.DateTime != DateTime.MinValue)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ItemPackageStringId.ErrorMessage_EnterValidExpiryDate));
                dateEdit_ExpiryDate.Focus();
                return false;
            }
            // Writes pending grid and header edits into the data tables before DetailCount and the
            // save read them.
            GridViewUtils.UpdateData(gridViewDetail);
            textEdit_Description.BindingManager.EndCurrentEdit();
            if (myItemPackage.DetailCount < 1)
            {
                if (!(AppMessage.ShowConfirmMessage(this, Localizer.GetString(ItemPackageStringId.Code_Confirm), Localizer.GetString(ItemPackageStringId.ConfirmMessage_DetailItemNotSpecified))))
                    return false;
            }
            // A zero net total asks for confirmation instead of refusing the save outright.
            if (calcEditNetTotal.Value == 0.00M || calcEditNetTotal.Value.ToString() == string.Empty)
            {
                if (!(AppMessage.ShowConfirmMessage(this, Localizer.GetString(ItemPackageStringId.Code_Confirm), Localizer.GetString(ItemPackageStringId.ConfirmMessage_DocIsZeroAmount))))
                    return false;
            }
            // If UpdateCurrentRow returns false, the focused row could not be committed, so the
            // save is skipped and false is returned.
            if (gridControlDetail.MainView.UpdateCurrentRow())
            {
                try
                {
                    gridViewDetail.BeginUpdate();
                    myItemPackage.Save();
                }
                catch (DBConcurrencyException)
                {
                    ret = false;
                    // A DBConcurrencyException is reported with the record-deleted-or-modified
                    // message rather than the exception text.
                    AppMessage.ShowErrorMessage(Localizer.GetString(CYDETOR.TelroNex.Document.DocumentStringId.Error_Save_RecordDeletedOrModified));
                }
                catch (AppException ex)
                {
                    ret = false;
                    AppMessage.ShowErrorMessage(ex.Message);
                }
                finally
                {
                    ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemPackageStringId.CreatedItemPackage, myUserAuthentication.LoginUserID, myItemPackage.PackageCode), "");
                    gridViewDetail.EndUpdate();
                }
            }
            else
                ret = false;
            return ret;
        }
        private void sbtnRangeSet_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(RangeSet));
        }
        /// <summary>
        /// UpdateData runs before undo capture is paused, so the pending cell edit is applied while
        /// capture is still on.
        /// </summary>
        private void sbtnAddDTL_Click(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewDetail);
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }
        private void sbtnDeleteDTL_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(Delete));
        }
        private void simpleButtonInsertB4_Click(object sender, System.EventArgs e)
        {

            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBeforeRow));
        }
        /// <summary>
        /// Reverses detail changes only, since master changes go through iUndoMaster. Ignored in
        /// View mode or when no package is loaded.
        /// </summary>
        private void sbtnUndo_Click(object sender, System.EventArgs e)
        {
            if (myItemPackage == null || myItemPackage.ItemPackageAction == Action.View)
                return;
            myDetailRecordUndo.Undo();
        }
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Keeps the undo button in step with the detail manager.
        /// </summary>
        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
        }
        /// <summary>
        /// Posts the pending edit first. Row handle 0 cannot move up, so it returns without pausing
        /// undo.
        /// </summary>
        private void sbtnUp_Click(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewDetail);
            if (gridViewDetail.FocusedRowHandle == 0)
                return;
            ExecuteWithPauseUndo(new MethodInvoker(MoveUpRow));
        }
        /// <summary>
        /// The last data row, at DataRowCount - 1, cannot move down. Example: with 4 rows, handle 3
        /// returns early.
        /// </summary>
        private void sbtnDown_Click(object sender, System.EventArgs e)
        {
            if (gridViewDetail.FocusedRowHandle == gridViewDetail.DataRowCount - 1)
                return;
            ExecuteWithPauseUndo(new MethodInvoker(MoveDownRow));
        }
        /// <summary>
        /// Only when the UOM column is focused, the UOM lookup builder is filtered by the current
        /// row's ItemCode before the dropdown is used.
        /// </summary>
        private void FilterItemUOM()
        {
            if (gridViewDetail.FocusedColumn != null && gridViewDetail.FocusedColumn.FieldName == "UOM")
            {
                DataRow dr = gridViewDetail.GetDataRow(gridViewDetail.FocusedRowHandle);
                if (dr != null)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(dr["ItemCode"].ToString());
            }
        }
        /// <summary>
        /// MoveUp runs inside BeginUpdate and EndUpdate, so the grid repaints once after the move.
        /// </summary>
        private void MoveUpRow()
        {
            gridViewDetail.BeginUpdate();
            GridViewUtils.MoveUp(gridViewDetail);
            gridViewDetail.EndUpdate();
        }
        private void MoveDownRow()
        {
            gridViewDetail.BeginUpdate();
            GridViewUtils.MoveDown(gridViewDetail);
            gridViewDetail.EndUpdate();
        }
        /// <summary>
        /// Opens the rich-text editor on the FurtherDescription column of the detail table.
        /// GetDataSourceRowIndex turns the view's row handle into a table row index, which can
        /// differ from the handle because the view is sorted by Seq. In View mode the editor opens
        /// read-only. The event args are never read, which lets the Ctrl+F shortcut pass null.
        /// </summary>
        private void repositoryItemButtonEdit_longDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            bool editState = true;
            GridViewUtils.UpdateData(gridViewDetail);
            int rowIndex = gridViewDetail.GetDataSourceRowIndex(gridViewDetail.FocusedRowHandle);
            if (myItemPackage.ItemPackageAction == Action.View)
                editState = false;
            using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor frm = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(this.myDBSetting, myItemPackage.DataTableDetail, rowIndex, "FurtherDescription", Localizer.GetString(ItemPackageStringId.FurtherDescription), editState))
            {
                frm.ShowDialog(this);
            }
        }
        /// <summary>
        /// Focuses the grid so the selection is shown and keyboard input goes to it.
        /// </summary>
        private void sbtnSelectAll_Click(object sender, System.EventArgs e)
        {
            gridViewDetail.SelectAll();
            gridControlDetail.Focus();
        }
        private void simpleButtonAdvItemSearch_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(ItemSearch));
        }
        /// <summary>
        /// Posts pending edits and refilters the UOM lookup for the new row. In Edit and New every
        /// column is editable. In View only the further-description column is, so its button can
        /// still open the read-only rich-text editor. The row-dependent buttons are then reset from
        /// the row count.
        /// </summary>
        private void gridViewDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (myItemPackage == null)
                return;
            GridViewUtils.UpdateData(gridViewDetail);
            FilterItemUOM();
            if (myItemPackage.ItemPackageAction == Action.Edit || myItemPackage.ItemPackageAction == Action.New)
            {
                foreach (GridColumn gridColumn in gridViewDetail.Columns)
                    gridColumn.OptionsColumn.AllowEdit = true;
            }
            else
            {
                foreach (GridColumn gridColumn in gridViewDetail.Columns)
                    gridColumn.OptionsColumn.AllowEdit = (gridColumn == colFurtherDescription);
            }
            bool isReadOnly = myItemPackage.ItemPackageAction == Action.View;
            bool dCount = gridViewDetail.RowCount > 0;
            sbtnInsertBefore.Enabled = dCount && !isReadOnly;
            sbtnDeleteDTL.Enabled = dCount && !isReadOnly;
            sbtnUp.Enabled = dCount && !isReadOnly;
            sbtnDown.Enabled = dCount && !isReadOnly;
            sbtnSelectAll.Enabled = !isReadOnly & dCount;
        }
        /// <summary>
        /// Does the same UOM refresh as a row change, because moving into the UOM column needs the
        /// filter applied.
        /// </summary>
        private void gridViewDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            GridViewUtils.UpdateData(gridViewDetail);
            FilterItemUOM();
        }
        /// <summary>
        /// Range Set follows the selection: it is enabled outside View mode whenever at least one
        /// row is selected.
        /// </summary>
        private void gridViewDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (myItemPackage != null)
            {
                bool isReadOnly = myItemPackage.ItemPackageAction == Action.View;
                sbtnRangeSet.Enabled = !isReadOnly && gridViewDetail.SelectedRowsCount > 0;
            }
        }
        /// <summary>
        /// Loads the saved setting, initializes the scanner, applies field formats and button
        /// states, and finally creates the grid layout helper keyed by the form name.
        /// </summary>
        private void FormItemPackageEntry_Load(object sender, System.EventArgs e)
        {				
            LoadLocalSetting();
            this.scanBarcodeControl1.Initialize(this.myDBSetting);
            this.InitFormControls();
            this.SetupFormInterface();
            this.myGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(this.myDBSetting, base.Name, this.gridViewDetail);
        }
        /// <summary>
        /// Requires the STK_ITEMPKG_EDIT access right. Edit() is called on the package before the
        /// action and controls are updated. Scripts then get OnSwitchToEditMode and the switch is
        /// logged. A StandardApplicationException from any of these steps is shown as a message.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEMPKG_EDIT", this))
                return;
            try
            {
                myItemPackage.Edit();
                myItemPackage.ItemPackageAction = Action.Edit;
                WindowCaptionAdjustment();
                ButtonAdjustment();
                FormEventArgs formEventArgs = new FormEventArgs(this, myItemPackage, panelHeader, gridControlDetail, tabControl1);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { formEventArgs.GetType() }, new object[] { formEventArgs });
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", myItemPackage.DocKey, 0, Localizer.GetString(ItemPackageStringId.EditedItemPackage, myUserAuthentication.LoginUserID, myItemPackage.PackageCode.ToString()), "");
            }
            catch (CYDETOR.TelroNex.ContextException.StandardApplicationException appEx)
            {
                AppMessage.ShowErrorMessage(this, appEx.Message);
            }
        }
        /// <summary>
        /// After a successful save with save-and-new checked and visible, the command supplies a
        /// new master row, which is loaded into this same form. Otherwise the undo managers are
        /// rebuilt and the form closes. A null new row leaves the saved package on screen.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (this.Save(CYDETOR.TelroNex.Document.SaveDocumentAction.Save))
            {
                if (chkedtSaveNew.Checked && chkedtSaveNew.Visible)
                {
                    ItemPackageMaintainance newItemPackage = myItemPackageCommand.AddNewMasterRow();
                    if (newItemPackage != null)
                    {
                        this.SetItemPackage(newItemPackage);
                        this.FocusFirstControl();
                    }
                }
                else
                {
                    InitUndoManager();
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Closing raises FormClosing, which runs the OnFormClosed hook and saves the local
        /// setting.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Master undo, reached from the menu. Ignored in View mode.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myItemPackage.ItemPackageAction == Action.View)
                return;
            myMasterRecordUndo.Undo();
        }
        /// <summary>
        /// Works only in Edit or New. The first selected key is loaded through the command, and its
        /// data set is imported into this package. The grid's DataSource is null during the import
        /// and restored after, and totals are regenerated with column-changed handling off. A key
        /// of 0 or less is ignored.
        /// </summary>
        private void barButtonItemCopyFromOtherItemPackage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myItemPackage.ItemPackageAction == Action.Edit || myItemPackage.ItemPackageAction == Action.New)
            {
                using (FormItemPackageSearch formSearch = new FormItemPackageSearch(myDBSetting, myItemPackageCommand, false, false))
                {
                    formSearch.Text = Localizer.GetString(ItemPackageStringId.ShowMessage_SelectRecordToApply);
                    formSearch.ShowDialog(this);
                    if (formSearch.DialogResult == DialogResult.OK)
                    {
                        long docKey = formSearch.SelectedDocKeys[0];
                        if (docKey > 0)
                        {
                            ItemPackageMaintainance itemPackage = myItemPackage.ItemPackageMaintainanceCommand.Edit(docKey);
                            gridViewDetail.BeginUpdate();
                            this.gridControlDetail.DataSource = null;
                            myItemPackage.ImportFromDataSet(itemPackage.ItemPackageDataSet, true);
                            myItemPackage.DisableColumnChanged();
                            myItemPackage.RegenerateAll();
                            myItemPackage.EnableColumnChanged();
                            this.gridControlDetail.DataSource = myItemPackage.DataViewDetail;
                            gridViewDetail.EndUpdate();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Asks the command for a new master row, copies this package's data set into it and opens
        /// it in a separate entry form, leaving this form's package unchanged. Any exception while
        /// creating the row is shown, and no form opens.
        /// </summary>
        private void barButtonItem_CopyItemPackageToANewItemPackage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ItemPackageMaintainance newItemPackage;
            try
            {
                newItemPackage = myItemPackage.ItemPackageMaintainanceCommand.AddNewMasterRow();
            }
            catch(Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                newItemPackage = null;
            }
            if (newItemPackage != null)
            {
                newItemPackage.ImportFromDataSet(myItemPackage.ItemPackageDataSet, true);
                FormItemPackageMaintainanceCmd.StartEntryForm(newItemPackage, myDBSetting, this.myAllOtherFormDataTable);
            }
        }
        /// <summary>
        /// Acts only after a dropdown pick, when CloseUp has set the flag. The grid edit is posted
        /// at once and the flag cleared, so typed changes wait for the normal cell commit.
        /// </summary>
        private void repositoryItemLookUpEdit_ItemCode_EditValueChanged(object sender, System.EventArgs e)
        {
            if (myIsGetItemData)
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewDetail);
                myIsGetItemData = false;
            }
        }
        /// <summary>
        /// AcceptValue is false when the dropdown closes without a choice, which leaves the flag
        /// off.
        /// </summary>
        private void repositoryItemLookUpEdit_ItemCode_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.AcceptValue)
                myIsGetItemData = true;
        }

        /// <summary>
        /// Clicks Add, which uses the same undo pause as the button and focuses the new row. It
        /// then writes each value the scanner supplied into that focused row, and values that are
        /// absent are left untouched.
        /// </summary>
        private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
        {
            sbtnAddDTL.PerformClick();
            if (e.ItemCode.HasValue)
            {
                this.gridViewDetail.SetFocusedRowCellValue(this.colItemCode, e.ItemCode.ToString());
            }
            if (e.UOM.HasValue)
            {
                this.gridViewDetail.SetFocusedRowCellValue(this.colUOM, e.UOM.ToString());
            }
            if (e.Qty.HasValue)
            {
                this.gridViewDetail.SetFocusedRowCellValue(this.colQty, e.Qty);
            }
            if (e.UnitPrice.HasValue)
            {
                this.gridViewDetail.SetFocusedRowCellValue(this.colUnitPrice, e.UnitPrice);
            }
            if (e.SubTotal.HasValue)
            {
                this.gridViewDetail.SetFocusedRowCellValue(this.colSubTotal, e.SubTotal);
            }
        }
        /// <summary>
        /// Raised once per package load, at the end of SetItemPackage.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs formInitializeEventArgs = new FormInitializeEventArgs(myForm, myItemPackage, panel1, gridControlDetail, tabControl1);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { formInitializeEventArgs.GetType() }, new object[] { formInitializeEventArgs });
        }
        /// <summary>
        /// Timers are stopped and the cached search form is disposed even when closing is
        /// cancelled. The script hook and the setting save run only when closing goes ahead.
        /// </summary>
        private void FormItemPackageEntry_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Enabled = false;
            timer2.Enabled = false;
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
            if (!e.Cancel)
            {
                FormClosedEventArgs formClosedEventArgs = new FormClosedEventArgs(myForm, myItemPackage, panel1, gridControlDetail, tabControl1);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { formClosedEventArgs.GetType() }, new object[] { formClosedEventArgs });
                SaveLocalSetting();
            }
           
        }
        /// <summary>
        /// Fires OnFormShow each time the form becomes visible, which can happen more than once.
        /// </summary>
        private void FormItemPackageEntry_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                FormShowEventArgs formShowEventArgs = new FormShowEventArgs(myForm, myItemPackage, panel1, gridControlDetail, tabControl1);
                myScriptObject.RunMethod("OnFormShow", new Type[] { formShowEventArgs.GetType() }, new object[] { formShowEventArgs });
            }
        }

        /// <summary>
        /// Applies only to the ItemCode column, when the lookup editor is off and the typed code is
        /// non-empty and not a valid active item. If there are no partial matches, an error is
        /// shown and the edit is rejected. If there are matches, a picker opens: choosing one
        /// replaces the typed value, and cancelling rejects the edit with the not-found text.
        /// Example: a code matching some items opens the picker listing them.
        /// </summary>
        private void gridViewDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null)
                return;
            if (e.Value == null || e.Value == DBNull.Value)
                return;
            if (((GridView)sender).FocusedColumn.FieldName == "ItemCode"
                && !myUseLookupEditToInputItemCode && e.Value.ToString().Length > 0
                && !CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode.IsValidAndActiveItemCode(this.myDBSetting, e.Value.ToString()))
            {
                DataTable PartialMatchTable = CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode.GetPartialMatchItemCode(this.myDBSetting, e.Value.ToString());
                if (PartialMatchTable == null || PartialMatchTable.Rows.Count == 0)
                {
                    e.ErrorText = Localizer.GetString(CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCodeStringId.ItemCodeNotFound);
                    AppMessage.ShowErrorMessage(e.ErrorText);
                    e.Valid = false;
                    return;
                }
                else
                {
                    using (CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode partialMatchForm = new CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCode(myDBSetting, PartialMatchTable, e.Value.ToString(), true))
                    {
                        if (partialMatchForm.ShowDialog() == DialogResult.OK)
                        {
                            e.Value = partialMatchForm.SelectedItemCode;
                            return;
                        }
                        else
                        {
                            e.ErrorText = Localizer.GetString(CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCodeStringId.ItemCodeNotFound);
                            e.Valid = false;
                            return;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Fires five minutes after an item search restarts the timer, and disposes the cached
        /// search dialog. The next search then creates a new dialog.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }
        /// <summary>
        /// Stores only the keep-after-save flag, under the name FormItemPackageEntry.setting.
        /// </summary>
        private void SaveLocalSetting()
        {
            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(new ItemPackageSetting() { CheckKeepAfterSave = chkedtSaveNew.Checked }, "FormItemPackageEntry.setting");
        }
        /// <summary>
        /// Setting Checked raises CheckedChanged, which writes the same value back. If no setting
        /// is stored, the checkbox keeps its designer state.
        /// </summary>
        private void LoadLocalSetting()
        {
            ItemPackageSetting setting = (ItemPackageSetting)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("FormItemPackageEntry.setting");
            if (setting != null)
                this.chkedtSaveNew.Checked = setting.CheckKeepAfterSave;
        }

        /// <summary>
        /// Each toggle is saved at once.
        /// </summary>
        private void chkedtSaveNew_CheckedChanged(object sender, EventArgs e)
        {
            SaveLocalSetting();
        }

        /// <summary>
        /// KeyPreview is on, so this handler sees keys before the focused control does. Nothing is
        /// handled in View mode or without a package. Plain keys: Insert adds a line, F3 saves, F9
        /// runs item search, F12 runs range set. Alt+Shift+Up and Alt+Shift+Down move lines.
        /// Ctrl+Delete deletes, Ctrl+Insert inserts before, Ctrl+Z undoes, and Ctrl+F opens the
        /// further-description editor.
        /// </summary>
        private void FormItemPackageEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (myItemPackage == null)
                return;

            if (myItemPackage.ItemPackageAction != Action.View)
            {
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Insert:
                            // Calls AddNewDetail directly rather than clicking the add button.
                            AddNewDetail();
                            e.Handled = true;
                            break;
                        case Keys.F3:
                            sbtnSave.PerformClick();
                            e.Handled = true;
                            break;
                        case Keys.F9:
                            // Shortcuts that click a button check that the button is enabled and
                            // visible, so they follow the same row and mode rules. If the check
                            // fails, e.Handled stays false.
                            if (sbtnItemSearch.Enabled && sbtnItemSearch.Visible)
                            {
                                sbtnItemSearch.PerformClick();
                                e.Handled = true;
                            }

                            break;
                        case Keys.F12:
                            if (sbtnRangeSet.Enabled && sbtnRangeSet.Visible)
                            {
                                sbtnRangeSet.PerformClick();
                                e.Handled = true;
                            }
                            break;
                    }
                }
                else if (e.Alt && e.Shift)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Up:
                            if (sbtnUp.Enabled && sbtnUp.Visible)
                            {
                                sbtnUp.PerformClick();
                                e.Handled = true;
                            }
                            break;
                        case Keys.Down:
                            if (sbtnDown.Enabled && sbtnDown.Visible)
                            {
                                sbtnDown.PerformClick();
                                e.Handled = true;
                            }
                            break;
                    }
                }
                else if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Delete:
                            if (sbtnDeleteDTL.Enabled && sbtnDeleteDTL.Visible)
                            {
                                sbtnDeleteDTL.PerformClick();
                                e.Handled = true;
                            }
                            break;
                        case Keys.Insert:
                            // Not gated on a button state. InsertDetailBeforeRow does nothing
                            // without a focused row, and the grid takes focus afterwards.
                            InsertDetailBeforeRow();
                            gridControlDetail.Focus();
                            e.Handled = true;
                            break;
                        case Keys.Z:
                            if (sbtnUndo.Enabled && sbtnUndo.Visible)
                            {
                                sbtnUndo.PerformClick();
                                e.Handled = true;
                            }
                            break;
                        case Keys.F:
                            // Passes null event args, which the handler never reads.
                            repositoryItemButtonEdit_longDescription_ButtonPressed(this.repositoryItemButtonEdit_longDescription, null);
                            e.Handled = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Unlinks the lookup handlers before disposing components, whether or not disposing is
        /// true. The flag makes this happen only once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEdit();
                myHasUnlinkLookupEditEventHandlers = true;
            }
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It creates the controls, wires the event handlers, sets timer2 to
        /// 300000 ms, turns on KeyPreview and makes btnCancel the Esc button. Grid sorting,
        /// grouping and filtering are off, and multi-select is on. Several check editors map
        /// checked to "T" and unchecked to "F".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemPackageEntry));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.repositoryItemLookUpEdit_TaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlDetail = new DevExpress.XtraGrid.GridControl();
            this.gridViewDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_ItemCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit_longDescription = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_UOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_PrintOut = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemLookUpEdit_ProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit_DeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemCheckEdit_Transferable = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit_AddToSubTotal = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemLookUpEdit_Location = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit_BatchNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit_AccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemCheckEdit_ForConsignment = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryIsActive = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnItemSearch = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.sbtnInsertBefore = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDown = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUp = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAddDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUndo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRangeSet = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.panelFooter_Parent = new DevExpress.XtraEditors.PanelControl();
            this.panelFooter_Right = new DevExpress.XtraEditors.PanelControl();
            this.panelNetTotal = new DevExpress.XtraEditors.PanelControl();
            this.labelPurchaseNetTotal = new System.Windows.Forms.Label();
            this.calcEditPurchaseNetTotal = new DevExpress.XtraEditors.CalcEdit();
            this.labelNetTotal = new System.Windows.Forms.Label();
            this.calcEditNetTotal = new DevExpress.XtraEditors.CalcEdit();
            this.scanBarcodeControl1 = new ScanBarcodeControl();
            this.TabPageFurther = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditFurtherDescription = new CYDETOR.Controls.MemoEdit();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer();
            this.imageList_notePadIcon = new System.Windows.Forms.ImageList();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.panelView = new DevExpress.XtraEditors.PanelControl();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.panelOK = new DevExpress.XtraEditors.PanelControl();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.panelCancel = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtSaveNew = new DevExpress.XtraEditors.CheckEdit();
            this.timer1 = new System.Windows.Forms.Timer();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.label10 = new System.Windows.Forms.Label();
            this.textEdit_BarCode = new DevExpress.XtraEditors.TextEdit();
            this.chkedtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit_PurchasedQty = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.dateEdit_ExpiryDate = new DevExpress.XtraEditors.DateEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textEdit_LimitedQty = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_SoldQty = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.textEdit_Description = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textEdit_OpeningQty = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.textEdit_PackageCode = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.textEdit_UserUOM = new DevExpress.XtraEditors.TextEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.iUndoMaster = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.bbiCopyFrom = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyTo = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.timer2 = new System.Windows.Forms.Timer();
            this.colPurchaseTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_PurchaseTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_TaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_ItemCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_longDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_PrintOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_ProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_DeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Transferable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_AddToSubTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_Location)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_BatchNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_AccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_ForConsignment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryIsActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter_Parent)).BeginInit();
            this.panelFooter_Parent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter_Right)).BeginInit();
            this.panelFooter_Right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNetTotal)).BeginInit();
            this.panelNetTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditPurchaseNetTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditNetTotal.Properties)).BeginInit();
            this.TabPageFurther.SuspendLayout();
            this.memoEditFurtherDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelView)).BeginInit();
            this.panelView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOK)).BeginInit();
            this.panelOK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCancel)).BeginInit();
            this.panelCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSaveNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_BarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PurchasedQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_ExpiryDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_ExpiryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_LimitedQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_SoldQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_OpeningQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PackageCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_UserUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_PurchaseTaxType)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemLookUpEdit_TaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_TaxType, "repositoryItemLookUpEdit_TaxType");
            this.repositoryItemLookUpEdit_TaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_TaxType.Buttons"))))});
            this.repositoryItemLookUpEdit_TaxType.Name = "repositoryItemLookUpEdit_TaxType";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageMain;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMain,
            this.TabPageFurther});
            // 
            // tabPageMain
            // 
            this.tabPageMain.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageMain.Appearance.PageClient.BackColor")));
            this.tabPageMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageMain.Controls.Add(this.gridControlDetail);
            this.tabPageMain.Controls.Add(this.panel1);
            this.tabPageMain.Controls.Add(this.panelFooter_Parent);
            this.tabPageMain.Controls.Add(this.scanBarcodeControl1);
            this.tabPageMain.Name = "tabPageMain";
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            // 
            // gridControlDetail
            // 
            resources.ApplyResources(this.gridControlDetail, "gridControlDetail");
            this.gridControlDetail.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlDetail.MainView = this.gridViewDetail;
            this.gridControlDetail.Name = "gridControlDetail";
            this.gridControlDetail.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit_ItemCode,
            this.repositoryItemDateEdit1,
            this.repositoryItemLookUpEdit_ProjNo,
            this.repositoryItemLookUpEdit_DeptNo,
            this.repositoryItemCheckEdit_Transferable,
            this.repositoryItemCheckEdit_PrintOut,
            this.repositoryItemCheckEdit_AddToSubTotal,
            this.repositoryItemLookUpEdit_Location,
            this.repositoryItemLookUpEdit_TaxType,
            this.repositoryItemLookUpEdit_UOM,
            this.repositoryItemButtonEdit_longDescription,
            this.repositoryItemLookUpEdit_BatchNo,
            this.repositoryItemLookUpEdit_AccNo,
            this.repositoryItemCheckEdit_ForConsignment,
            this.repositoryIsActive,
            this.repositoryItemLookUpEdit_PurchaseTaxType});
            this.gridControlDetail.UseEmbeddedNavigator = true;
            this.gridControlDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDetail});
            // 
            // gridViewDetail
            // 
            this.gridViewDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colDescription,
            this.colFurtherDescription,
            this.colUOM,
            this.colQty,
            this.colUnitPrice,
            this.colTaxType,
            this.colPurchaseTaxType,
            this.colSubTotal,
            this.colPurchasePrice,
            this.colPurchaseSubTotal,
            this.colPrintOut,
            this.colSeq});
            this.gridViewDetail.CustomizationFormBounds = new System.Drawing.Rectangle(621, 508, 208, 156);
            this.gridViewDetail.GridControl = this.gridControlDetail;
            this.gridViewDetail.IndicatorWidth = 5;
            this.gridViewDetail.Name = "gridViewDetail";
            this.gridViewDetail.OptionsCustomization.AllowFilter = false;
            this.gridViewDetail.OptionsCustomization.AllowGroup = false;
            this.gridViewDetail.OptionsCustomization.AllowSort = false;
            this.gridViewDetail.OptionsSelection.InvertSelection = true;
            this.gridViewDetail.OptionsSelection.MultiSelect = true;
            this.gridViewDetail.OptionsView.RowAutoHeight = true;
            this.gridViewDetail.OptionsView.ShowGroupPanel = false;
            this.gridViewDetail.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewDetail_SelectionChanged);
            this.gridViewDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewDetail_FocusedRowChanged);
            this.gridViewDetail.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewDetail_FocusedColumnChanged);
            this.gridViewDetail.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewDetail_ValidatingEditor);
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.ColumnEdit = this.repositoryItemLookUpEdit_ItemCode;
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // repositoryItemLookUpEdit_ItemCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_ItemCode, "repositoryItemLookUpEdit_ItemCode");
            this.repositoryItemLookUpEdit_ItemCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_ItemCode.Buttons"))))});
            this.repositoryItemLookUpEdit_ItemCode.Name = "repositoryItemLookUpEdit_ItemCode";
            this.repositoryItemLookUpEdit_ItemCode.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemLookUpEdit_ItemCode_CloseUp);
            this.repositoryItemLookUpEdit_ItemCode.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEdit_ItemCode_EditValueChanged);
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colFurtherDescription
            // 
            resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
            this.colFurtherDescription.ColumnEdit = this.repositoryItemButtonEdit_longDescription;
            this.colFurtherDescription.DisplayFormat.FormatString = "BLOB";
            this.colFurtherDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colFurtherDescription.FieldName = "FurtherDescription";
            this.colFurtherDescription.Name = "colFurtherDescription";
            // 
            // repositoryItemButtonEdit_longDescription
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit_longDescription, "repositoryItemButtonEdit_longDescription");
            this.repositoryItemButtonEdit_longDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons"))), resources.GetString("repositoryItemButtonEdit_longDescription.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemButtonEdit_longDescription.Buttons8"), resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons10"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons11"))))});
            this.repositoryItemButtonEdit_longDescription.DisplayFormat.FormatString = "BLOB";
            this.repositoryItemButtonEdit_longDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemButtonEdit_longDescription.Name = "repositoryItemButtonEdit_longDescription";
            this.repositoryItemButtonEdit_longDescription.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit_longDescription.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit_longDescription_ButtonPressed);
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.ColumnEdit = this.repositoryItemLookUpEdit_UOM;
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // repositoryItemLookUpEdit_UOM
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_UOM, "repositoryItemLookUpEdit_UOM");
            this.repositoryItemLookUpEdit_UOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_UOM.Buttons"))))});
            this.repositoryItemLookUpEdit_UOM.Name = "repositoryItemLookUpEdit_UOM";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.ColumnEdit = this.repositoryItemLookUpEdit_TaxType;
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // colSubTotal
            // 
            resources.ApplyResources(this.colSubTotal, "colSubTotal");
            this.colSubTotal.FieldName = "SubTotal";
            this.colSubTotal.Name = "colSubTotal";
            // 
            // colPurchasePrice
            // 
            resources.ApplyResources(this.colPurchasePrice, "colPurchasePrice");
            this.colPurchasePrice.FieldName = "PurchasePrice";
            this.colPurchasePrice.Name = "colPurchasePrice";
            // 
            // colPurchaseSubTotal
            // 
            resources.ApplyResources(this.colPurchaseSubTotal, "colPurchaseSubTotal");
            this.colPurchaseSubTotal.FieldName = "PurchaseSubTotal";
            this.colPurchaseSubTotal.Name = "colPurchaseSubTotal";
            // 
            // colPrintOut
            // 
            resources.ApplyResources(this.colPrintOut, "colPrintOut");
            this.colPrintOut.ColumnEdit = this.repositoryItemCheckEdit_PrintOut;
            this.colPrintOut.FieldName = "PrintOut";
            this.colPrintOut.Name = "colPrintOut";
            // 
            // repositoryItemCheckEdit_PrintOut
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_PrintOut, "repositoryItemCheckEdit_PrintOut");
            this.repositoryItemCheckEdit_PrintOut.Name = "repositoryItemCheckEdit_PrintOut";
            this.repositoryItemCheckEdit_PrintOut.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_PrintOut.ValueChecked = "T";
            this.repositoryItemCheckEdit_PrintOut.ValueUnchecked = "F";
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            // 
            // repositoryItemDateEdit1
            // 
            resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // repositoryItemLookUpEdit_ProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_ProjNo, "repositoryItemLookUpEdit_ProjNo");
            this.repositoryItemLookUpEdit_ProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_ProjNo.Buttons"))))});
            this.repositoryItemLookUpEdit_ProjNo.Name = "repositoryItemLookUpEdit_ProjNo";
            // 
            // repositoryItemLookUpEdit_DeptNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_DeptNo, "repositoryItemLookUpEdit_DeptNo");
            this.repositoryItemLookUpEdit_DeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_DeptNo.Buttons"))))});
            this.repositoryItemLookUpEdit_DeptNo.Name = "repositoryItemLookUpEdit_DeptNo";
            // 
            // repositoryItemCheckEdit_Transferable
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Transferable, "repositoryItemCheckEdit_Transferable");
            this.repositoryItemCheckEdit_Transferable.Name = "repositoryItemCheckEdit_Transferable";
            this.repositoryItemCheckEdit_Transferable.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_Transferable.ValueChecked = "T";
            this.repositoryItemCheckEdit_Transferable.ValueUnchecked = "F";
            // 
            // repositoryItemCheckEdit_AddToSubTotal
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_AddToSubTotal, "repositoryItemCheckEdit_AddToSubTotal");
            this.repositoryItemCheckEdit_AddToSubTotal.Name = "repositoryItemCheckEdit_AddToSubTotal";
            this.repositoryItemCheckEdit_AddToSubTotal.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_AddToSubTotal.ValueChecked = "T";
            this.repositoryItemCheckEdit_AddToSubTotal.ValueUnchecked = "F";
            // 
            // repositoryItemLookUpEdit_Location
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_Location, "repositoryItemLookUpEdit_Location");
            this.repositoryItemLookUpEdit_Location.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_Location.Buttons"))))});
            this.repositoryItemLookUpEdit_Location.Name = "repositoryItemLookUpEdit_Location";
            // 
            // repositoryItemLookUpEdit_BatchNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_BatchNo, "repositoryItemLookUpEdit_BatchNo");
            this.repositoryItemLookUpEdit_BatchNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_BatchNo.Buttons"))))});
            this.repositoryItemLookUpEdit_BatchNo.Name = "repositoryItemLookUpEdit_BatchNo";
            // 
            // repositoryItemLookUpEdit_AccNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_AccNo, "repositoryItemLookUpEdit_AccNo");
            this.repositoryItemLookUpEdit_AccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_AccNo.Buttons"))))});
            this.repositoryItemLookUpEdit_AccNo.Name = "repositoryItemLookUpEdit_AccNo";
            // 
            // repositoryItemCheckEdit_ForConsignment
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_ForConsignment, "repositoryItemCheckEdit_ForConsignment");
            this.repositoryItemCheckEdit_ForConsignment.Name = "repositoryItemCheckEdit_ForConsignment";
            this.repositoryItemCheckEdit_ForConsignment.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_ForConsignment.ValueChecked = "T";
            this.repositoryItemCheckEdit_ForConsignment.ValueUnchecked = "F";
            // 
            // repositoryIsActive
            // 
            resources.ApplyResources(this.repositoryIsActive, "repositoryIsActive");
            this.repositoryIsActive.Name = "repositoryIsActive";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sbtnItemSearch);
            this.panel1.Controls.Add(this.sbtnInsertBefore);
            this.panel1.Controls.Add(this.sbtnDown);
            this.panel1.Controls.Add(this.sbtnUp);
            this.panel1.Controls.Add(this.sbtnAddDTL);
            this.panel1.Controls.Add(this.sbtnDeleteDTL);
            this.panel1.Controls.Add(this.sbtnUndo);
            this.panel1.Controls.Add(this.sbtnRangeSet);
            this.panel1.Controls.Add(this.sbtnSelectAll);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sbtnItemSearch
            // 
            this.sbtnItemSearch.ImageIndex = 6;
            this.sbtnItemSearch.ImageList = this.imageList1;
            this.sbtnItemSearch.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.sbtnItemSearch, "sbtnItemSearch");
            this.sbtnItemSearch.Name = "sbtnItemSearch";
            this.sbtnItemSearch.TabStop = false;
            this.sbtnItemSearch.Click += new System.EventHandler(this.simpleButtonAdvItemSearch_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            // 
            // sbtnInsertBefore
            // 
            this.sbtnInsertBefore.Image = ((System.Drawing.Image)(resources.GetObject("sbtnInsertBefore.Image")));
            this.sbtnInsertBefore.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.sbtnInsertBefore, "sbtnInsertBefore");
            this.sbtnInsertBefore.Name = "sbtnInsertBefore";
            this.sbtnInsertBefore.TabStop = false;
            this.sbtnInsertBefore.Click += new System.EventHandler(this.simpleButtonInsertB4_Click);
            // 
            // sbtnDown
            // 
            this.sbtnDown.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDown.Image")));
            this.sbtnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.sbtnDown, "sbtnDown");
            this.sbtnDown.Name = "sbtnDown";
            this.sbtnDown.TabStop = false;
            this.sbtnDown.Click += new System.EventHandler(this.sbtnDown_Click);
            // 
            // sbtnUp
            // 
            this.sbtnUp.Image = ((System.Drawing.Image)(resources.GetObject("sbtnUp.Image")));
            this.sbtnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.sbtnUp, "sbtnUp");
            this.sbtnUp.Name = "sbtnUp";
            this.sbtnUp.TabStop = false;
            this.sbtnUp.Click += new System.EventHandler(this.sbtnUp_Click);
            // 
            // sbtnAddDTL
            // 
            this.sbtnAddDTL.ImageIndex = 0;
            this.sbtnAddDTL.ImageList = this.imageList1;
            this.sbtnAddDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
            this.sbtnAddDTL.Name = "sbtnAddDTL";
            this.sbtnAddDTL.TabStop = false;
            this.sbtnAddDTL.Click += new System.EventHandler(this.sbtnAddDTL_Click);
            // 
            // sbtnDeleteDTL
            // 
            this.sbtnDeleteDTL.ImageIndex = 1;
            this.sbtnDeleteDTL.ImageList = this.imageList1;
            this.sbtnDeleteDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
            this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
            this.sbtnDeleteDTL.TabStop = false;
            this.sbtnDeleteDTL.Click += new System.EventHandler(this.sbtnDeleteDTL_Click);
            // 
            // sbtnUndo
            // 
            this.sbtnUndo.ImageIndex = 3;
            this.sbtnUndo.ImageList = this.imageList1;
            this.sbtnUndo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.sbtnUndo, "sbtnUndo");
            this.sbtnUndo.Name = "sbtnUndo";
            this.sbtnUndo.TabStop = false;
            this.sbtnUndo.Click += new System.EventHandler(this.sbtnUndo_Click);
            // 
            // sbtnRangeSet
            // 
            this.sbtnRangeSet.ImageIndex = 5;
            this.sbtnRangeSet.ImageList = this.imageList1;
            this.sbtnRangeSet.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.sbtnRangeSet, "sbtnRangeSet");
            this.sbtnRangeSet.Name = "sbtnRangeSet";
            this.sbtnRangeSet.TabStop = false;
            this.sbtnRangeSet.Click += new System.EventHandler(this.sbtnRangeSet_Click);
            // 
            // sbtnSelectAll
            // 
            this.sbtnSelectAll.ImageIndex = 4;
            this.sbtnSelectAll.ImageList = this.imageList1;
            this.sbtnSelectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.sbtnSelectAll, "sbtnSelectAll");
            this.sbtnSelectAll.Name = "sbtnSelectAll";
            this.sbtnSelectAll.TabStop = false;
            this.sbtnSelectAll.Click += new System.EventHandler(this.sbtnSelectAll_Click);
            // 
            // panelFooter_Parent
            // 
            this.panelFooter_Parent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooter_Parent.Controls.Add(this.panelFooter_Right);
            resources.ApplyResources(this.panelFooter_Parent, "panelFooter_Parent");
            this.panelFooter_Parent.Name = "panelFooter_Parent";
            // 
            // panelFooter_Right
            // 
            this.panelFooter_Right.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooter_Right.Controls.Add(this.panelNetTotal);
            resources.ApplyResources(this.panelFooter_Right, "panelFooter_Right");
            this.panelFooter_Right.Name = "panelFooter_Right";
            // 
            // panelNetTotal
            // 
            this.panelNetTotal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelNetTotal.Controls.Add(this.labelPurchaseNetTotal);
            this.panelNetTotal.Controls.Add(this.calcEditPurchaseNetTotal);
            this.panelNetTotal.Controls.Add(this.labelNetTotal);
            this.panelNetTotal.Controls.Add(this.calcEditNetTotal);
            resources.ApplyResources(this.panelNetTotal, "panelNetTotal");
            this.panelNetTotal.Name = "panelNetTotal";
            // 
            // labelPurchaseNetTotal
            // 
            resources.ApplyResources(this.labelPurchaseNetTotal, "labelPurchaseNetTotal");
            this.labelPurchaseNetTotal.BackColor = System.Drawing.Color.Transparent;
            this.labelPurchaseNetTotal.Name = "labelPurchaseNetTotal";
            // 
            // calcEditPurchaseNetTotal
            // 
            resources.ApplyResources(this.calcEditPurchaseNetTotal, "calcEditPurchaseNetTotal");
            this.calcEditPurchaseNetTotal.Name = "calcEditPurchaseNetTotal";
            this.calcEditPurchaseNetTotal.Properties.ReadOnly = true;
            // 
            // labelNetTotal
            // 
            resources.ApplyResources(this.labelNetTotal, "labelNetTotal");
            this.labelNetTotal.BackColor = System.Drawing.Color.Transparent;
            this.labelNetTotal.Name = "labelNetTotal";
            // 
            // calcEditNetTotal
            // 
            resources.ApplyResources(this.calcEditNetTotal, "calcEditNetTotal");
            this.calcEditNetTotal.Name = "calcEditNetTotal";
            this.calcEditNetTotal.Properties.ReadOnly = true;
            // 
            // scanBarcodeControl1
            // 
            resources.ApplyResources(this.scanBarcodeControl1, "scanBarcodeControl1");
            this.scanBarcodeControl1.EnableItemPackage = false;
            this.scanBarcodeControl1.Name = "scanBarcodeControl1";
            this.scanBarcodeControl1.OnBarCodeInput += new BarCodeInputEventHandler(this.scanBarcodeControl1_OnBarCodeInput);
            // 
            // TabPageFurther
            // 
            this.TabPageFurther.Controls.Add(this.memoEditFurtherDescription);
            this.TabPageFurther.Name = "TabPageFurther";
            resources.ApplyResources(this.TabPageFurther, "TabPageFurther");
            // 
            // memoEditFurtherDescription
            // 
            this.memoEditFurtherDescription.Controls.Add(this.popupControlContainer1);
            resources.ApplyResources(this.memoEditFurtherDescription, "memoEditFurtherDescription");
            this.memoEditFurtherDescription.Name = "memoEditFurtherDescription";
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.popupControlContainer1, "popupControlContainer1");
            this.popupControlContainer1.Name = "popupControlContainer1";
            // 
            // imageList_notePadIcon
            // 
            this.imageList_notePadIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_notePadIcon.ImageStream")));
            this.imageList_notePadIcon.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList_notePadIcon.Images.SetKeyName(0, "");
            this.imageList_notePadIcon.Images.SetKeyName(1, "");
            this.imageList_notePadIcon.Images.SetKeyName(2, "");
            this.imageList_notePadIcon.Images.SetKeyName(3, "");
            this.imageList_notePadIcon.Images.SetKeyName(4, "");
            this.imageList_notePadIcon.Images.SetKeyName(5, "");
            this.imageList_notePadIcon.Images.SetKeyName(6, "");
            this.imageList_notePadIcon.Images.SetKeyName(7, "");
            this.imageList_notePadIcon.Images.SetKeyName(8, "");
            this.imageList_notePadIcon.Images.SetKeyName(9, "");
            this.imageList_notePadIcon.Images.SetKeyName(10, "");
            this.imageList_notePadIcon.Images.SetKeyName(11, "");
            this.imageList_notePadIcon.Images.SetKeyName(12, "");
            this.imageList_notePadIcon.Images.SetKeyName(13, "");
            this.imageList_notePadIcon.Images.SetKeyName(14, "");
            this.imageList_notePadIcon.Images.SetKeyName(15, "");
            this.imageList_notePadIcon.Images.SetKeyName(16, "");
            this.imageList_notePadIcon.Images.SetKeyName(17, "");
            this.imageList_notePadIcon.Images.SetKeyName(18, "");
            this.imageList_notePadIcon.Images.SetKeyName(19, "");
            this.imageList_notePadIcon.Images.SetKeyName(20, "");
            this.imageList_notePadIcon.Images.SetKeyName(21, "");
            this.imageList_notePadIcon.Images.SetKeyName(22, "");
            this.imageList_notePadIcon.Images.SetKeyName(23, "");
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.panelView);
            this.panelBottom.Controls.Add(this.panelOK);
            this.panelBottom.Controls.Add(this.panelCancel);
            this.panelBottom.Controls.Add(this.chkedtSaveNew);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // panelView
            // 
            this.panelView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelView.Controls.Add(this.btnEdit);
            resources.ApplyResources(this.panelView, "panelView");
            this.panelView.Name = "panelView";
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // panelOK
            // 
            this.panelOK.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelOK.Controls.Add(this.sbtnSave);
            resources.ApplyResources(this.panelOK, "panelOK");
            this.panelOK.Name = "panelOK";
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelCancel
            // 
            this.panelCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCancel.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panelCancel, "panelCancel");
            this.panelCancel.Name = "panelCancel";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkedtSaveNew
            // 
            resources.ApplyResources(this.chkedtSaveNew, "chkedtSaveNew");
            this.chkedtSaveNew.Name = "chkedtSaveNew";
            this.chkedtSaveNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtSaveNew.Properties.Appearance.BackColor")));
            this.chkedtSaveNew.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtSaveNew.Properties.Caption = resources.GetString("chkedtSaveNew.Properties.Caption");
            this.chkedtSaveNew.CheckedChanged += new System.EventHandler(this.chkedtSaveNew_CheckedChanged);
            // 
            // panelHeader
            // 
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.label10);
            this.panelHeader.Controls.Add(this.textEdit_BarCode);
            this.panelHeader.Controls.Add(this.chkedtIsActive);
            this.panelHeader.Controls.Add(this.textEdit_PurchasedQty);
            this.panelHeader.Controls.Add(this.label9);
            this.panelHeader.Controls.Add(this.dateEdit_ExpiryDate);
            this.panelHeader.Controls.Add(this.label6);
            this.panelHeader.Controls.Add(this.label4);
            this.panelHeader.Controls.Add(this.textEdit_LimitedQty);
            this.panelHeader.Controls.Add(this.textEdit_SoldQty);
            this.panelHeader.Controls.Add(this.label8);
            this.panelHeader.Controls.Add(this.textEdit_Description);
            this.panelHeader.Controls.Add(this.label1);
            this.panelHeader.Controls.Add(this.label2);
            this.panelHeader.Controls.Add(this.label3);
            this.panelHeader.Controls.Add(this.textEdit_OpeningQty);
            this.panelHeader.Controls.Add(this.label5);
            this.panelHeader.Controls.Add(this.textEdit_PackageCode);
            this.panelHeader.Controls.Add(this.label7);
            this.panelHeader.Controls.Add(this.textEdit_UserUOM);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Name = "label10";
            // 
            // textEdit_BarCode
            // 
            resources.ApplyResources(this.textEdit_BarCode, "textEdit_BarCode");
            this.textEdit_BarCode.Name = "textEdit_BarCode";
            // 
            // chkedtIsActive
            // 
            resources.ApplyResources(this.chkedtIsActive, "chkedtIsActive");
            this.chkedtIsActive.Name = "chkedtIsActive";
            this.chkedtIsActive.Properties.Caption = resources.GetString("chkedtIsActive.Properties.Caption");
            this.chkedtIsActive.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkedtIsActive.Properties.ValueChecked = "T";
            this.chkedtIsActive.Properties.ValueUnchecked = "F";
            // 
            // textEdit_PurchasedQty
            // 
            resources.ApplyResources(this.textEdit_PurchasedQty, "textEdit_PurchasedQty");
            this.textEdit_PurchasedQty.Name = "textEdit_PurchasedQty";
            this.textEdit_PurchasedQty.Properties.ReadOnly = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Name = "label9";
            // 
            // dateEdit_ExpiryDate
            // 
            resources.ApplyResources(this.dateEdit_ExpiryDate, "dateEdit_ExpiryDate");
            this.dateEdit_ExpiryDate.Name = "dateEdit_ExpiryDate";
            this.dateEdit_ExpiryDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dateEdit_ExpiryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit_ExpiryDate.Properties.Buttons"))))});
            this.dateEdit_ExpiryDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit_ExpiryDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdit_ExpiryDate.Properties.MaxValue = new System.DateTime(9999, 12, 31, 0, 0, 0, 0);
            this.dateEdit_ExpiryDate.Properties.MinValue = new System.DateTime(1973, 1, 1, 0, 0, 0, 0);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // textEdit_LimitedQty
            // 
            resources.ApplyResources(this.textEdit_LimitedQty, "textEdit_LimitedQty");
            this.textEdit_LimitedQty.Name = "textEdit_LimitedQty";
            // 
            // textEdit_SoldQty
            // 
            resources.ApplyResources(this.textEdit_SoldQty, "textEdit_SoldQty");
            this.textEdit_SoldQty.Name = "textEdit_SoldQty";
            this.textEdit_SoldQty.Properties.ReadOnly = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // textEdit_Description
            // 
            resources.ApplyResources(this.textEdit_Description, "textEdit_Description");
            this.textEdit_Description.Name = "textEdit_Description";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // textEdit_OpeningQty
            // 
            resources.ApplyResources(this.textEdit_OpeningQty, "textEdit_OpeningQty");
            this.textEdit_OpeningQty.Name = "textEdit_OpeningQty";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // textEdit_PackageCode
            // 
            resources.ApplyResources(this.textEdit_PackageCode, "textEdit_PackageCode");
            this.textEdit_PackageCode.Name = "textEdit_PackageCode";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // textEdit_UserUOM
            // 
            resources.ApplyResources(this.textEdit_UserUOM, "textEdit_UserUOM");
            this.textEdit_UserUOM.Name = "textEdit_UserUOM";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barSubItem2,
            this.iUndoMaster,
            this.bbiCopyFrom,
            this.bbiCopyTo});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 5;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iUndoMaster)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // iUndoMaster
            // 
            resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
            this.iUndoMaster.Id = 2;
            this.iUndoMaster.Name = "iUndoMaster";
            this.iUndoMaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndoMaster_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 1;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyFrom),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyTo)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // bbiCopyFrom
            // 
            resources.ApplyResources(this.bbiCopyFrom, "bbiCopyFrom");
            this.bbiCopyFrom.Id = 3;
            this.bbiCopyFrom.Name = "bbiCopyFrom";
            this.bbiCopyFrom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyFromOtherItemPackage_ItemClick);
            // 
            // bbiCopyTo
            // 
            resources.ApplyResources(this.bbiCopyTo, "bbiCopyTo");
            this.bbiCopyTo.Id = 4;
            this.bbiCopyTo.Name = "bbiCopyTo";
            this.bbiCopyTo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_CopyItemPackageToANewItemPackage_ItemClick);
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
            // timer2
            // 
            this.timer2.Interval = 300000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // colPurchaseTaxType
            // 
            resources.ApplyResources(this.colPurchaseTaxType, "colPurchaseTaxType");
            this.colPurchaseTaxType.ColumnEdit = this.repositoryItemLookUpEdit_PurchaseTaxType;
            this.colPurchaseTaxType.FieldName = "PurchaseTaxType";
            this.colPurchaseTaxType.Name = "colPurchaseTaxType";
            // 
            // repositoryItemLookUpEdit_PurchaseTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_PurchaseTaxType, "repositoryItemLookUpEdit_PurchaseTaxType");
            this.repositoryItemLookUpEdit_PurchaseTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_PurchaseTaxType.Buttons"))))});
            this.repositoryItemLookUpEdit_PurchaseTaxType.Name = "repositoryItemLookUpEdit_PurchaseTaxType";
            // 
            // FormItemPackageEntry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormItemPackageEntry";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormItemPackageEntry_FormClosing);
            this.Load += new System.EventHandler(this.FormItemPackageEntry_Load);
            this.VisibleChanged += new System.EventHandler(this.FormItemPackageEntry_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemPackageEntry_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_TaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_ItemCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_longDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_PrintOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_ProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_DeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Transferable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_AddToSubTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_Location)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_BatchNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_AccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_ForConsignment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryIsActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter_Parent)).EndInit();
            this.panelFooter_Parent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter_Right)).EndInit();
            this.panelFooter_Right.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelNetTotal)).EndInit();
            this.panelNetTotal.ResumeLayout(false);
            this.panelNetTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditPurchaseNetTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditNetTotal.Properties)).EndInit();
            this.TabPageFurther.ResumeLayout(false);
            this.memoEditFurtherDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelView)).EndInit();
            this.panelView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelOK)).EndInit();
            this.panelOK.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCancel)).EndInit();
            this.panelCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSaveNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_BarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PurchasedQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_ExpiryDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_ExpiryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_LimitedQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_SoldQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_OpeningQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PackageCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_UserUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_PurchaseTaxType)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Carries the form, the package, the header panel, the grid and the tab control to script
        /// hooks. MasterTable and DetailTable read through the package on each access rather than
        /// being stored.
        /// </summary>
        public class FormEventArgs
        {
            private FormItemPackageEntry myForm;
            private ItemPackageMaintainance myItemPackage;
            private DevExpress.XtraEditors.PanelControl myHeaderPanel;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private DevExpress.XtraTab.XtraTabControl myTabControl;

            public FormEventArgs(FormItemPackageEntry form, ItemPackageMaintainance doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
            {
                myForm = form;
                myItemPackage = doc;
                myHeaderPanel = headerPanel;
                myGridControl = gridControl;
                myTabControl = tabControl;
            }

            public FormItemPackageEntry Form
            {
                get { return myForm; }
            }

            public DevExpress.XtraEditors.PanelControl HeaderPanel
            {
                get { return myHeaderPanel; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myGridControl; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myTabControl; }
            }

            public ItemPackageMaintainance ItemPackage
            {
                get { return myItemPackage; }
            }

            public DataTable MasterTable
            {
                get { return myItemPackage.DataTableMaster; }
            }

            public DataTable DetailTable
            {
                get { return myItemPackage.DataTableDetail; }
            }
        }

        /// <summary>
        /// Adds no members. The distinct type is what the type array passed to RunMethod names for
        /// OnFormInitialize.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormItemPackageEntry form, ItemPackageMaintainance doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
                : base(form, doc, headerPanel, gridControl, tabControl)
            {
            }
        }

        /// <summary>
        /// Argument type for the OnDataBinding script call made at the end of MasterDataBinding.
        /// </summary>
        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormItemPackageEntry form, ItemPackageMaintainance doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
                : base(form, doc, headerPanel, gridControl, tabControl)
            {
            }
        }

        /// <summary>
        /// Argument type for the OnFormShow script call made when the form becomes visible.
        /// </summary>
        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormItemPackageEntry form, ItemPackageMaintainance doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
                : base(form, doc, headerPanel, gridControl, tabControl)
            {
            }
        }

        /// <summary>
        /// Argument type for the OnFormClosed script call, made only when closing is not cancelled.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormItemPackageEntry form, ItemPackageMaintainance doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
                : base(form, doc, headerPanel, gridControl, tabControl)
            {
            }
        }
    }
}
