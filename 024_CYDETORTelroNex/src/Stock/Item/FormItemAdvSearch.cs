/*
 * Collects item search input from text boxes, yes/no combo boxes and two selector controls, then
 * hands it to the ItemSearch supplied at construction and closes itself. The constructor creates
 * the item group and item type Filter objects and passes them to the selectors, so the selectors,
 * the search call and the Criteria text all use the same two instances. The module controller's
 * BOM, BatchNo and SerialNo flags control whether those combos are shown, both when the form is
 * built and whenever the controller notifies its listeners; the search also checks the flags
 * before it uses those combos. Dispose unregisters that listener.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Localization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.FilterUI;

namespace CYDETOR.TelroNex.Stock.Item
{
    public class FormItemAdvSearch : DevExpress.XtraEditors.XtraForm
    {

        #region Private Members

        /// <summary>
        /// Target of the SearchItem call in sbtnSearch_Click, and so in ReloadColumn too; it stays
        /// null until the constructor assigns it.
        /// </summary>
        private ItemSearch myItemSearch = null;
        /// <summary>
        /// Built in the constructor and passed to ucItemGroupSelector1.Initialize; the same
        /// instance goes to SearchItem and to the Criteria text.
        /// </summary>
        private Filter itemGroupFilter;
        private Filter itemTypeFilter;
        /// <summary>
        /// Column format passed unchanged to SearchItem; the Columns setter can replace it before
        /// ReloadColumn runs the search again.
        /// </summary>
        private string myColumns;
        private DBSetting myDBSetting;
        /// <summary>
        /// When true, the search sends hasBom "Yes" whatever cbBOM shows and whatever the BOM
        /// module flag is.
        /// </summary>
        private bool bomItemOnly;
        private bool myIsDiscontinuedItem = false;
        /// <summary>
        /// Holds the delegate registered in the constructor so that Dispose can pass it to
        /// RemoveListener.
        /// </summary>
        private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// BaseUOM unless the four-argument constructor passes another value; sent as-is to
        /// SearchItem.
        /// </summary>
        private ItemSearchUOMType myItemSearchUOMType = ItemSearchUOMType.BaseUOM;

        /// <summary>
        /// Taken from GetOrCreate for the form's DBSetting; its ModuleController flags decide
        /// whether the serial, batch and BOM options count.
        /// </summary>
        private LicenseControl.ModuleControl myModuleControl = null;
        #region Windows Form Designer generated fields

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit chkKeepResult;
        private DevExpress.XtraEditors.ComboBoxEdit cbBOM;
        private DevExpress.XtraEditors.ComboBoxEdit cbHasBatchNo;
        private DevExpress.XtraEditors.ComboBoxEdit cbHasSerialNo;
        private DevExpress.XtraEditors.ComboBoxEdit cbIsActive;
        private DevExpress.XtraEditors.ComboBoxEdit cbMatchingMethod;
        private DevExpress.XtraEditors.ComboBoxEdit cbStockControl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.LabelControl labelFurtherDescription;
        private DevExpress.XtraEditors.LabelControl labelSupplierCustomerItemCode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblBatchNo;
        private System.Windows.Forms.Label lblBOM;
        private System.Windows.Forms.Label lblSerialNo;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private DevExpress.XtraEditors.TextEdit txtBarcode;
        private DevExpress.XtraEditors.TextEdit txtDesc;
        private DevExpress.XtraEditors.TextEdit txtDesc2;
        private DevExpress.XtraEditors.TextEdit txtFurtherDesc;
        private DevExpress.XtraEditors.TextEdit txtItemCode;
        private DevExpress.XtraEditors.TextEdit txtNote;
        private DevExpress.XtraEditors.TextEdit txtSubcode;
        private DevExpress.XtraEditors.TextEdit txtSuppCustItemCode;
        private DevExpress.XtraEditors.TextEdit txtUdf;
        private UCItemGroupSelector ucItemGroupSelector1;
        private UCItemTypeSelector ucItemTypeSelector1;
        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        /// Exposes the keep-result check box so callers can read or preset Checked;
        /// sbtnSearch_Click passes its Checked value to SearchItem in two argument positions.
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit SetChkKeepResult
        {
            get
            {
                return this.chkKeepResult;
            }
            set
            {
                this.chkKeepResult = value;
            }
        }
        public string ItemCode
        {
            get { return this.txtItemCode.Text; }
        }

        public Filter ItemGroup
        {
            get { return this.itemGroupFilter; }
        }

        public Filter ItemType
        {
            get { return this.itemTypeFilter; }
        }

        public string Description
        {
            get { return this.txtDesc.Text; }
        }
        public string Desc2
        {
            get { return this.txtDesc2.Text; }
        }
        public string Note
        {
            get { return this.txtNote.Text; }
        }
        public string FurtherDesc
        {
            get { return this.txtFurtherDesc.Text; }
        }
        public string SuppCustItemCode
        {
            get { return this.txtSuppCustItemCode.Text; }
        }

        /// <summary>
        /// Raw combo index. In sbtnSearch_Click index 1 maps to "Yes" and 2 to "No" for stock
        /// control, active, serial and batch; any other index adds no restriction.
        /// </summary>
        public int StockControl
        {
            get { return cbStockControl.SelectedIndex; }
        }

        public int IsActive
        {
            get { return cbIsActive.SelectedIndex; }
        }

        public int HasSerialNo
        {
            get { return cbHasSerialNo.SelectedIndex; }
        }

        public int HasBatchNo
        {
            get { return this.cbHasBatchNo.SelectedIndex; }
        }

        /// <summary>
        /// The BOM combo is read the other way round from the others: index 1 sends "No" and index
        /// 2 sends "Yes".
        /// </summary>
        public int HasBom
        {
            get { return this.cbBOM.SelectedIndex; }
        }

        /// <summary>
        /// Index 0 makes the search combine keywords with OR; any other index gives AND.
        /// </summary>
        public int MatchingMethod
        {
            get { return this.cbMatchingMethod.SelectedIndex; }
        }

        public bool BomItemOnly
        {
            get { return this.bomItemOnly; }
            set { this.bomItemOnly = value; }
        }

        /// <summary>
        /// Write-only; the value is read only when sbtnSearch_Click builds the SearchItem call.
        /// </summary>
        public string Columns
        {
            set { myColumns = value; }
        }
        public bool IsDiscontinuedItem
        {
            get { return myIsDiscontinuedItem; }
            set { myIsDiscontinuedItem = value; }
        }

        #endregion
        
        #region  Constructor

        #region Obsolete Constructor
                
        /// <summary>
        /// Same as the four-argument constructor with ItemSearchUOMType.BaseUOM.
        /// </summary>
        public FormItemAdvSearch(ItemSearch aItemSearch, string columns, DBSetting aDBSetting) : this (aItemSearch, columns, aDBSetting, ItemSearchUOMType.BaseUOM)
        {
           
        }
        #endregion

        #region New Constructor

        /// <summary>
        /// Create FormItemAdvSearch Object Instance
        /// </summary>
        /// <param name="aItemSearch">ItemSearch Object Instance</param>
        /// <param name="columns">The List Column format which will be shown</param>
        /// <param name="dbSetting">Database Setting</param>
        /// <param name="aItemSearchUOMType">Item UOM option</param>
        public FormItemAdvSearch(ItemSearch aItemSearch, string columns, DBSetting dbSetting, ItemSearchUOMType aItemSearchUOMType)
        {
            // Must run first, because every later line reads or initializes controls it creates.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            this.myItemSearch = aItemSearch;
            this.myColumns = columns;
            this.myItemSearchUOMType = aItemSearchUOMType;

            // Obtained before the filters and the module setup below, which both depend on it.
            myModuleControl = LicenseControl.ModuleControl.GetOrCreate(myDBSetting);

            //Add Filter at constructor
            this.itemGroupFilter = new Filter("", "ItemGroup", Localizer.GetString((Enum)ItemStringId.ItemGroup), FilterControlType.ItemGroup);
            // Both filters exist before the selectors' Initialize calls, which receive them.
            this.itemTypeFilter = new Filter("", "ItemType", Localizer.GetString((Enum)ItemStringId.ItemType), FilterControlType.ItemType);

            // The selectors are bound to the form's own filter fields, so what the user picks is
            // reflected in the instances read by Criteria and sent to SearchItem.
            this.ucItemGroupSelector1.Initialize(myDBSetting, this.itemGroupFilter);
            this.ucItemTypeSelector1.Initialize(myDBSetting, this.itemTypeFilter);
           
            this.Icon = Application.Icon;              

            // Applies the current module flags once, because registering the listener alone would
            // leave the combos in their designer state until the controller next notifies.
            SetModuleFeature(myModuleControl.ModuleController);       
            
            myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(SetModuleFeature);
            // From here the controller holds a reference to this form's method; Dispose removes
            // it.
            myModuleControl.ModuleController.AddListener(myModuleDelegate);
        }

        #endregion

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Runs the whole search again with the current inputs and myColumns; like the button it
        /// ends by closing the form.
        /// </summary>
        public void ReloadColumn()
        {
            this.sbtnSearch_Click(null, null);
        }

        #region Perform Search

        /// <summary>
        /// Converts the controls into the positional, keyed and string arguments SearchItem takes,
        /// calls it under a wait cursor, then closes the form.
        /// </summary>
        private void sbtnSearch_Click(object sender, System.EventArgs e)
        {
            string matchingMethod;

            // Only index 0 gives OR; index 1, or -1 when nothing is selected, gives AND.
            if (this.cbMatchingMethod.SelectedIndex == 0)
            {
                matchingMethod = "OR";
            }
            else
            {
                matchingMethod = "AND";
            }

            // The entries have no names, so each one's meaning is its position: item code, two
            // empty slots, note, further description, description, description 2,
            // supplier/customer item code, UDF, barcode, subcode. Inserting or reordering entries
            // shifts every later field.
            System.Collections.ArrayList frmTxtBoxKeyWords = new System.Collections.ArrayList();
            frmTxtBoxKeyWords.Add(txtItemCode.Text);
            frmTxtBoxKeyWords.Add("");
            frmTxtBoxKeyWords.Add("");
            frmTxtBoxKeyWords.Add(txtNote.Text);
            frmTxtBoxKeyWords.Add(txtFurtherDesc.Text);
            frmTxtBoxKeyWords.Add(txtDesc.Text);
            frmTxtBoxKeyWords.Add(txtDesc2.Text);
            frmTxtBoxKeyWords.Add(txtSuppCustItemCode.Text);
            frmTxtBoxKeyWords.Add(txtUdf.Text);
            frmTxtBoxKeyWords.Add(txtBarcode.Text);
            frmTxtBoxKeyWords.Add(txtSubcode.Text);

            // A key is added only when its option restricts the result; index 0 leaves the key
            // absent, and each key is added at most once, so Hashtable.Add never meets a
            // duplicate.
            System.Collections.Hashtable frmCbxKeyWords = new System.Collections.Hashtable();
            if (this.cbIsActive.SelectedIndex == 1)
                frmCbxKeyWords.Add("IsActive", "Yes");
            else if (this.cbIsActive.SelectedIndex == 2)
                frmCbxKeyWords.Add("IsActive", "No");
            // The serial option counts only while the SerialNo module is on; when it is off,
            // SetModuleFeature has already hidden the combo and reset it to 0.
            if (myModuleControl.ModuleController.SerialNo.Enable == true)
            {
                if (this.cbHasSerialNo.SelectedIndex == 1)
                    frmCbxKeyWords.Add("HasSerialNo", "Yes");
                else if (this.cbHasSerialNo.SelectedIndex == 2)
                    frmCbxKeyWords.Add("HasSerialNo", "No");
            }
            if (this.cbStockControl.SelectedIndex == 1)
                frmCbxKeyWords.Add("StockControl", "Yes");
            else if (this.cbStockControl.SelectedIndex == 2)
                frmCbxKeyWords.Add("StockControl", "No");
            if (myModuleControl.ModuleController.BatchNo.Enable == true)
            {
                if (this.cbHasBatchNo.SelectedIndex == 1)
                    frmCbxKeyWords.Add("HasBatchNo", "Yes");
                else if (this.cbHasBatchNo.SelectedIndex == 2)
                    frmCbxKeyWords.Add("HasBatchNo", "No");
            }

            // An empty string means no BOM restriction. Example: bomItemOnly false, BOM module on,
            // cbBOM index 2 gives "Yes"; with the module off the string stays empty whatever the
            // combo shows.
            string hasBom = string.Empty;
            if (this.bomItemOnly == false)
            {
                if (myModuleControl.ModuleController.BOM.Enable == true)
                {
                    if (this.cbBOM.SelectedIndex == 1)
                        hasBom = "No";
                    else if (this.cbBOM.SelectedIndex == 2)
                        hasBom = "Yes";
                }
            }
            else
            {
                hasBom = "Yes";
            }

            // Fixed sort filter on ItemCode of Char type, passed together with the two user
            // filters.
            SearchFilter.Filter groupSortingFilter = new SearchFilter.Filter("", "ItemCode");
            groupSortingFilter.Type = FilterType.Char;

            // The previous cursor is saved so the finally block can restore it even if SearchItem
            // throws; in that case Close below is skipped and the form stays open.
            System.Windows.Forms.Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            try
            {
                myItemSearch.SearchItem(frmTxtBoxKeyWords, frmCbxKeyWords, hasBom, 
                    this.myColumns, matchingMethod, this.chkKeepResult.Checked, 
                    itemGroupFilter, groupSortingFilter, itemTypeFilter,
                    this.chkKeepResult.Checked, myItemSearchUOMType,this.myIsDiscontinuedItem);
            }
            finally
            {
                Cursor.Current = cursor;
            }
            // The form closes after every search that returns; the designer also gives sbtnSearch
            // DialogResult OK.
            this.Close();
        }

        #endregion

        #region Generate Item Search Criteria

        /// <summary>
        /// Marks each text field as searched when it is non-empty after TrimEnd, so "   " counts as
        /// empty. Group and type are always searched. The combo indexes are cast straight to
        /// YesNoOption and BOMOption, so those enums' numeric values must follow the order of the
        /// combo items.
        /// </summary>
        private ItemSearchCriteria GetItemSearchCriteria()
        {
            ItemSearchCriteria criteria = new ItemSearchCriteria();
            criteria.SearchByItemCode = (this.txtItemCode.Text.TrimEnd(null).Length > 0);
            criteria.SearchByItemGroup = true;
            criteria.SearchByItemType = true; 
            criteria.SearchByDescription = (txtDesc.Text.TrimEnd(null).Length > 0);
            criteria.SearchByUDF = (this.txtUdf.Text.TrimEnd(null).Length > 0);
            criteria.SearchByDesc2 = (this.txtDesc2.Text.TrimEnd(null).Length > 0);
            criteria.SearchByNote = (this.txtNote.Text.TrimEnd(null).Length > 0);
            criteria.SearchByFurtherDescription = (this.txtFurtherDesc.Text.TrimEnd(null).Length > 0);
            criteria.SearchByCustomerSupplierItemCode = (this.txtSuppCustItemCode.Text.TrimEnd(null).Length > 0);
            criteria.SearchByBarCode = (this.txtBarcode.Text.TrimEnd(null).Length > 0);
            criteria.SearchBySubCode = (this.txtSubcode.Text.TrimEnd(null).Length > 0);
            criteria.StockControlOption = (YesNoOption)this.cbStockControl.SelectedIndex;
            criteria.HasBatchNoOption = (YesNoOption)this.cbHasBatchNo.SelectedIndex;
            criteria.HasSerialNoOption = (YesNoOption)this.cbHasSerialNo.SelectedIndex;
            criteria.IsActiveOption = (YesNoOption)this.cbIsActive.SelectedIndex;
            criteria.BOMOption = (BOMOption)this.cbBOM.SelectedIndex;

            return criteria;
        }

        #endregion

        #region Generate Item Search Keyword
        
        /// <summary>
        /// Copies the text fields with trailing whitespace removed, leaves ItemGroup and ItemType
        /// as empty strings, and takes the two filters from the selector controls' Filter
        /// properties rather than from the form's fields.
        /// </summary>
        private ItemSearchKeyword GetItemSearchKeyword()
        {
            ItemSearchKeyword keyword = new ItemSearchKeyword();
            keyword.ItemCode = this.txtItemCode.Text.TrimEnd(null);
            keyword.ItemGroup = "";
            keyword.ItemType = "";
            keyword.Description = txtDesc.Text.TrimEnd(null);
            keyword.UDF = this.txtUdf.Text.TrimEnd(null);
            keyword.Desc2 = this.txtDesc2.Text.TrimEnd(null);
            keyword.Note = this.txtNote.Text.TrimEnd(null);
            keyword.FurtherDescription = this.txtFurtherDesc.Text.TrimEnd(null);
            keyword.CustomerSupplierItemCode = this.txtSuppCustItemCode.Text.TrimEnd(null);
            keyword.BarCode = this.txtBarcode.Text.TrimEnd(null);
            keyword.SubCode = this.txtSubcode.Text.TrimEnd(null);

            //Filters
            keyword.ItemGroupFilter = this.ucItemGroupSelector1.Filter;
            keyword.ItemTypeFilter = this.ucItemTypeSelector1.Filter;

            return keyword;
        }

        #endregion

        #region Build Criteria Text
        
        /// <summary>
        /// Builds the readable summary of the current input, one entry per line, each indented by
        /// fifteen spaces. The filter lines appear only when BuildReadableText returns non-empty
        /// text.
        /// </summary>
        public ArrayList Criteria
        {
            get
            {
                string criteria;
                ArrayList aList = new ArrayList();
                
                criteria = this.itemGroupFilter.BuildReadableText(false);
                if (criteria.Length > 0)
                {
                    aList.Add("               " + criteria);
                }

                criteria = this.itemTypeFilter.BuildReadableText(false);
                if (criteria.Length > 0)
                {
                    aList.Add("               " + criteria);
                }

                // Text fields are checked by raw Length without trimming, so whitespace-only input
                // is listed here even though GetItemSearchCriteria treats it as empty.
                if (this.txtItemCode.Text.Length != 0)
                {
                    aList.Add("               ItemCode LIKE " + this.txtItemCode.Text);
                }
                if (this.txtDesc.Text.Length != 0)
                {
                    aList.Add("               Description LIKE " + this.txtDesc.Text);
                }
                if (this.txtDesc2.Text.Length != 0)
                {
                    aList.Add("               Description2 LIKE " + this.txtDesc2.Text);
                }
                
                if (this.txtNote.Text.Length != 0)
                {
                    aList.Add("               Note LIKE " + this.txtNote.Text);
                }
                if (this.txtFurtherDesc.Text.Length != 0)
                {
                    aList.Add("               Further Description LIKE " + this.txtFurtherDesc.Text);
                }

                if (this.txtSuppCustItemCode.Text.Length != 0)
                {
                    aList.Add("               Supplier / Customer ItemCode LIKE " + this.txtSuppCustItemCode.Text);
                }

                if (this.txtBarcode.Text.Length != 0)
                {
                    aList.Add("               Bar Code LIKE " + this.txtBarcode.Text);
                }

                if (this.txtSubcode.Text.Length != 0)
                {
                    aList.Add("               Sub Code LIKE " + this.txtSubcode.Text);
                }

                // Every combo contributes a line even at index 0. Any index other than 0 or 1,
                // including -1, falls to the third wording. The active flag and the UOM type are
                // not described.
                if (this.cbStockControl.SelectedIndex == 0)
                    aList.Add("               All Stock Controls");
                else if (this.cbStockControl.SelectedIndex == 1)
                    aList.Add("               Is Stock Controls Only");
                else
                    aList.Add("               Not Stock Controls Only");

                if (this.cbHasBatchNo.SelectedIndex == 0)
                    aList.Add("               All Batch");
                else if (this.cbHasBatchNo.SelectedIndex == 1)
                    aList.Add("               Have Batch Only");
                else
                    aList.Add("               Don't Have Batch Only");

                if (this.cbHasSerialNo.SelectedIndex == 0)
                    aList.Add("               All Serial No");
                else if (this.cbHasSerialNo.SelectedIndex == 1)
                    aList.Add("               Have Serial No Only");
                else
                    aList.Add("               Don't Have Serial No Only");

                // The wording follows the same reversed mapping as the search: index 1 is "Not BOM
                // Only" and index 2 is "Is BOM Only".
                if (this.cbBOM.SelectedIndex == 0)
                    aList.Add("               All BOM");
                else if (this.cbBOM.SelectedIndex == 1)
                    aList.Add("               Not BOM Only");
                else
                    aList.Add("               Is BOM Only");

                if (this.cbMatchingMethod.SelectedIndex == 0)
                    aList.Add("               Match either one of the above criteria (OR)");
                else
                    aList.Add("               Match all of the above criteria (AND)");

                return aList;
            }
        }
        #endregion

        #region Reset Control Data
        
        /// <summary>
        /// Sets every combo back to index 0, which adds no restriction in the search, and resets
        /// the two selectors so their filters no longer restrict either.
        /// </summary>
        private void sbtnClear_Click(object sender, System.EventArgs e)
        {
            this.txtItemCode.Text = "";
            this.cbStockControl.SelectedIndex = 0;
            this.cbIsActive.SelectedIndex = 0;
            this.cbHasSerialNo.SelectedIndex = 0;
            this.cbHasBatchNo.SelectedIndex = 0;
            this.cbBOM.SelectedIndex = 0;
            this.txtDesc.Text = "";
            this.txtDesc2.Text = "";
            this.txtNote.Text = "";
            this.txtFurtherDesc.Text = "";
            this.txtSuppCustItemCode.Text = "";
            this.txtUdf.Text = "";
            this.txtBarcode.Text = "";
            this.txtSubcode.Text = "";
            this.chkKeepResult.Checked = false;
            this.cbMatchingMethod.SelectedIndex = 0;

            this.ucItemGroupSelector1.Reset();
            this.ucItemTypeSelector1.Reset();
        }

        #endregion

        #region LookupEdit - Item Type & Group Refresh

        /// <summary>
        /// Runs each time the form becomes active, so the group selector is refreshed whenever the
        /// dialog regains focus.
        /// </summary>
        private void FormItemAdvSearch_Activated(object sender, System.EventArgs e)
        {
            this.ucItemGroupSelector1.Refresh();
        }

        #endregion

        #region Module Feature

        /// <summary>
        /// Called once by the constructor and then by the module controller for every notification.
        /// A disabled feature has its combo reset to index 0 before it is hidden, so a hidden combo
        /// carries no restriction into the public properties or the Criteria text.
        /// </summary>
        private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            // BOM.Enable, BatchNo.Enable and SerialNo.Enable
            if (controller.BOM.Enable == true)
            {
                lblBOM.Visible = true;
                cbBOM.Visible = true;
            }
            else
            {
                lblBOM.Visible = false;
                cbBOM.SelectedIndex = 0;
                cbBOM.Visible = false;
            }
            if (controller.BatchNo.Enable == true)
            {
                lblBatchNo.Visible = true;
                cbHasBatchNo.Visible = true;
            }
            else
            {
                lblBatchNo.Visible = false;
                cbHasBatchNo.SelectedIndex = 0;
                cbHasBatchNo.Visible = false;
            }
            if (controller.SerialNo.Enable == true)
            {
                lblSerialNo.Visible = true;
                cbHasSerialNo.Visible = true;
            }
            else
            {
                lblSerialNo.Visible = false;
                cbHasSerialNo.SelectedIndex = 0;
                cbHasSerialNo.Visible = false;
            }
        }

        #endregion

        #region Key Down - to exit when press "Esc"

        /// <summary>
        /// KeyPreview is set in the designer, so the form receives Escape even while a child editor
        /// has focus. Setting DialogResult closes a modally shown form without running a search.
        /// </summary>
        private void FormItemAdvSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Close Form

        /// <summary>
        /// Unregisters from the module controller before the components are released, so the
        /// controller drops its reference to this form. The controller is looked up again through
        /// GetOrCreate rather than read from myModuleControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController != null)
                LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            
            // Designer-created components are released only on an explicit dispose, not when
            // running from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        
        #endregion
        
        #region DLL Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemAdvSearch));
            this.txtSubcode = new DevExpress.XtraEditors.TextEdit();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.cbBOM = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtBarcode = new DevExpress.XtraEditors.TextEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.txtUdf = new DevExpress.XtraEditors.TextEdit();
            this.cbHasBatchNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbHasSerialNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbStockControl = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.lblBOM = new System.Windows.Forms.Label();
            this.lblBatchNo = new System.Windows.Forms.Label();
            this.lblSerialNo = new System.Windows.Forms.Label();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.txtSuppCustItemCode = new DevExpress.XtraEditors.TextEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.txtFurtherDesc = new DevExpress.XtraEditors.TextEdit();
            this.txtNote = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.txtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDesc = new DevExpress.XtraEditors.TextEdit();
            this.labelFurtherDescription = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtItemCode = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.cbIsActive = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelSupplierCustomerItemCode = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new System.Windows.Forms.Label();
            this.chkKeepResult = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cbMatchingMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubcode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarcode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUdf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasSerialNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStockControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppCustItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFurtherDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMatchingMethod.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSubcode
            // 
            resources.ApplyResources(this.txtSubcode, "txtSubcode");
            this.txtSubcode.Name = "txtSubcode";
            // 
            // ucItemTypeSelector1
            // 
            this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // cbBOM
            // 
            resources.ApplyResources(this.cbBOM, "cbBOM");
            this.cbBOM.Name = "cbBOM";
            this.cbBOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbBOM.Properties.Buttons"))))});
            this.cbBOM.Properties.Items.AddRange(new object[] {
            resources.GetString("cbBOM.Properties.Items"),
            resources.GetString("cbBOM.Properties.Items1"),
            resources.GetString("cbBOM.Properties.Items2")});
            this.cbBOM.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // txtBarcode
            // 
            resources.ApplyResources(this.txtBarcode, "txtBarcode");
            this.txtBarcode.Name = "txtBarcode";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // txtUdf
            // 
            resources.ApplyResources(this.txtUdf, "txtUdf");
            this.txtUdf.Name = "txtUdf";
            // 
            // cbHasBatchNo
            // 
            resources.ApplyResources(this.cbHasBatchNo, "cbHasBatchNo");
            this.cbHasBatchNo.Name = "cbHasBatchNo";
            this.cbHasBatchNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbHasBatchNo.Properties.Buttons"))))});
            this.cbHasBatchNo.Properties.Items.AddRange(new object[] {
            resources.GetString("cbHasBatchNo.Properties.Items"),
            resources.GetString("cbHasBatchNo.Properties.Items1"),
            resources.GetString("cbHasBatchNo.Properties.Items2")});
            this.cbHasBatchNo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbHasSerialNo
            // 
            resources.ApplyResources(this.cbHasSerialNo, "cbHasSerialNo");
            this.cbHasSerialNo.Name = "cbHasSerialNo";
            this.cbHasSerialNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbHasSerialNo.Properties.Buttons"))))});
            this.cbHasSerialNo.Properties.Items.AddRange(new object[] {
            resources.GetString("cbHasSerialNo.Properties.Items"),
            resources.GetString("cbHasSerialNo.Properties.Items1"),
            resources.GetString("cbHasSerialNo.Properties.Items2")});
            this.cbHasSerialNo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbStockControl
            // 
            resources.ApplyResources(this.cbStockControl, "cbStockControl");
            this.cbStockControl.Name = "cbStockControl";
            this.cbStockControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStockControl.Properties.Buttons"))))});
            this.cbStockControl.Properties.Items.AddRange(new object[] {
            resources.GetString("cbStockControl.Properties.Items"),
            resources.GetString("cbStockControl.Properties.Items1"),
            resources.GetString("cbStockControl.Properties.Items2")});
            this.cbStockControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // lblBOM
            // 
            resources.ApplyResources(this.lblBOM, "lblBOM");
            this.lblBOM.Name = "lblBOM";
            // 
            // lblBatchNo
            // 
            resources.ApplyResources(this.lblBatchNo, "lblBatchNo");
            this.lblBatchNo.Name = "lblBatchNo";
            // 
            // lblSerialNo
            // 
            resources.ApplyResources(this.lblSerialNo, "lblSerialNo");
            this.lblSerialNo.Name = "lblSerialNo";
            // 
            // sbtnSearch
            // 
            this.sbtnSearch.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
            this.sbtnSearch.Name = "sbtnSearch";
            this.sbtnSearch.Click += new System.EventHandler(this.sbtnSearch_Click);
            // 
            // sbtnClear
            // 
            resources.ApplyResources(this.sbtnClear, "sbtnClear");
            this.sbtnClear.Name = "sbtnClear";
            this.sbtnClear.Click += new System.EventHandler(this.sbtnClear_Click);
            // 
            // txtSuppCustItemCode
            // 
            resources.ApplyResources(this.txtSuppCustItemCode, "txtSuppCustItemCode");
            this.txtSuppCustItemCode.Name = "txtSuppCustItemCode";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // txtFurtherDesc
            // 
            resources.ApplyResources(this.txtFurtherDesc, "txtFurtherDesc");
            this.txtFurtherDesc.Name = "txtFurtherDesc";
            // 
            // txtNote
            // 
            resources.ApplyResources(this.txtNote, "txtNote");
            this.txtNote.Name = "txtNote";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtDesc2
            // 
            resources.ApplyResources(this.txtDesc2, "txtDesc2");
            this.txtDesc2.Name = "txtDesc2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            // 
            // labelFurtherDescription
            // 
            this.labelFurtherDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelFurtherDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelFurtherDescription, "labelFurtherDescription");
            this.labelFurtherDescription.Name = "labelFurtherDescription";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtItemCode
            // 
            resources.ApplyResources(this.txtItemCode, "txtItemCode");
            this.txtItemCode.Name = "txtItemCode";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // cbIsActive
            // 
            resources.ApplyResources(this.cbIsActive, "cbIsActive");
            this.cbIsActive.Name = "cbIsActive";
            this.cbIsActive.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbIsActive.Properties.Buttons"))))});
            this.cbIsActive.Properties.Items.AddRange(new object[] {
            resources.GetString("cbIsActive.Properties.Items"),
            resources.GetString("cbIsActive.Properties.Items1"),
            resources.GetString("cbIsActive.Properties.Items2")});
            this.cbIsActive.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelSupplierCustomerItemCode
            // 
            this.labelSupplierCustomerItemCode.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelSupplierCustomerItemCode.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelSupplierCustomerItemCode, "labelSupplierCustomerItemCode");
            this.labelSupplierCustomerItemCode.Name = "labelSupplierCustomerItemCode";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // chkKeepResult
            // 
            resources.ApplyResources(this.chkKeepResult, "chkKeepResult");
            this.chkKeepResult.Name = "chkKeepResult";
            this.chkKeepResult.Properties.Caption = resources.GetString("chkKeepResult.Properties.Caption");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbMatchingMethod
            // 
            resources.ApplyResources(this.cbMatchingMethod, "cbMatchingMethod");
            this.cbMatchingMethod.Name = "cbMatchingMethod";
            this.cbMatchingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbMatchingMethod.Properties.Buttons"))))});
            this.cbMatchingMethod.Properties.Items.AddRange(new object[] {
            resources.GetString("cbMatchingMethod.Properties.Items"),
            resources.GetString("cbMatchingMethod.Properties.Items1")});
            this.cbMatchingMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ucItemGroupSelector1
            // 
            this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // FormItemAdvSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ucItemTypeSelector1);
            this.Controls.Add(this.cbBOM);
            this.Controls.Add(this.txtBarcode);
            this.Controls.Add(this.cbHasBatchNo);
            this.Controls.Add(this.cbHasSerialNo);
            this.Controls.Add(this.cbStockControl);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.lblBOM);
            this.Controls.Add(this.lblBatchNo);
            this.Controls.Add(this.lblSerialNo);
            this.Controls.Add(this.sbtnSearch);
            this.Controls.Add(this.sbtnClear);
            this.Controls.Add(this.txtSuppCustItemCode);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtFurtherDesc);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.txtDesc2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.labelFurtherDescription);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtItemCode);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cbIsActive);
            this.Controls.Add(this.labelSupplierCustomerItemCode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.chkKeepResult);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbMatchingMethod);
            this.Controls.Add(this.ucItemGroupSelector1);
            this.Controls.Add(this.txtUdf);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtSubcode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormItemAdvSearch";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormItemAdvSearch_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemAdvSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtSubcode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarcode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUdf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasSerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStockControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppCustItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFurtherDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMatchingMethod.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
    }
}
