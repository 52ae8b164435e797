/*
 * Shows a grid of past document lines for an item, account or branch, with package lines as a
 * child level under each row through the "PackageRelation" relation. Initialize loads the
 * document-type flags, the date filter and the all-branches choice from a per-user setting file,
 * creates the PriceHistoryInquiry, and runs the first query. Dispose writes the same values back
 * to that file. Reload and ReloadAllColumns turn the current filters and flags into sales and
 * purchase document-type lists, pass them to PriceHistoryInquiry.Inquire, and bind the first
 * returned table to the grid. Lookup editors, buttons, the settings dialog and grid events feed
 * new filters back into Reload and push the focused row's values out through the two delegates.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Exception = System.Exception;

#endregion

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    /// <summary>
    /// Nothing is queried until Initialize has run, because both reload paths return early while
    /// myPriceHistoryInquiry is null.
    /// </summary>
    public class UCPriceHistory : XtraUserControl
    {
        #region Private_Fields

        /// <summary>
        /// Comes from Initialize and is used for module checks, access rights, format setup, the
        /// settings form and drill-down; SetPanelType uses its own dbSetting argument instead.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Called with the focused row's ItemCode and UOM; when set, it takes precedence and
        /// myAccNoChanged is not called.
        /// </summary>
        private ItemCodeChanged myItemCodeChanged;
        private AccNoChanged myAccNoChanged;

        /// <summary>
        /// The four filter strings below are the ones last sent to Inquire; Reload compares against
        /// them to skip a repeated query, and Reset sets them all to "".
        /// </summary>
        private string myItemCode;
        private string myAccNo;
        private string myBranchCode;
        private string myUom;

        /// <summary>
        /// The date bounds are stored as objects; null means no bound was given.
        /// </summary>
        private object myFromDate;
        private object myToDate;
        /// <summary>
        /// Part of the unchanged-filter check in Reload; ReloadAllColumns always sends null here
        /// instead.
        /// </summary>
        private object myPackageDocKey;

        /// <summary>
        /// Copied onto myPriceHistoryInquiry at the start of every query made through Reload.
        /// </summary>
        private bool isItemInquiry;

        /// <summary>
        /// Decides which lookup panel is shown and which editor's text is passed to Inquire.
        /// </summary>
        private FilterType myFilterType;
        /// <summary>
        /// Loaded from the setting file, defaulting to a Filter over "DocDate", passed to every
        /// Inquire call, and replaced when the settings dialog returns OK.
        /// </summary>
        private Filter myDateFilter;

        private ItemLookupEditBuilder myItemLookupEditBuilder;
        private DebtorAndCreditorLookupEditBuilder myDebtorAndCreditorLookupEditBuilder;

        /// <summary>
        /// Set to true only by the four-argument Initialize and never reset to false; it hides the
        /// account columns and changes which popup menu items appear.
        /// </summary>
        private bool myIsInstantInfo;
        /// <summary>
        /// Passed between the setting file and the settings form; no query in this class reads it.
        /// </summary>
        private bool myIsSO;
        private bool myIsPO;

        /// <summary>
        /// One flag per document-type code; each flag that is set adds its code to the lists built
        /// by the Build*DocType methods.
        /// </summary>
        private bool QT;
        private bool SO;
        private bool DO;
        private bool IV;
        private bool CS;
        private bool CN;
        private bool DN;
        private bool XS;
        private bool DR;
        private bool OS;
        private bool RQ;
        private bool PO;
        private bool GR;
        private bool PI;
        private bool CP;
        private bool PR;
        private bool XP;

        /// <summary>
        /// GT is only added to purchase lists, and only when the cost-view condition holds.
        /// </summary>
        private bool GT;

        /// <summary>
        /// Stays null until Initialize, and IsInitialize tests for this.
        /// </summary>
        private PriceHistoryInquiry myPriceHistoryInquiry;
        /// <summary>
        /// Records which mouse button started a click, so the double-click handlers only respond to
        /// the left button.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        private UserAuthentication myUserAuthentication;

        #endregion

        #region Public_Property

        /// <summary>
        /// Returns the "no filter" message unless at least one of item, account or branch is
        /// non-empty. The fields are never null here because the constructor calls Reset.
        /// </summary>
        public string ToolTipInfo
        {
            get
            {
                string text = Localizer.GetString(UCPriceHistoryLocalizedId.ShowMessage_NoItemCode_AccNo_BranchNo);
                if (myItemCode.Length > 0 || myAccNo.Length > 0 || myBranchCode.Length > 0)
                {
                    text = Localizer.GetString(UCPriceHistoryLocalizedId.ShowMessage_ItemCode_AccNo_BranchNo,
                                               myItemCode, myAccNo, myBranchCode);
                }
                return text;
            }
        }

        /// <summary>
        /// Must be set before the Reload that should use it, because the value is only pushed to
        /// the inquiry at query time.
        /// </summary>
        public bool IsItemInquiry
        {
            set { isItemInquiry = value; }
        }

        public ItemCodeChanged SetItemCodeChanged
        {
            set { this.myItemCodeChanged = value; }
        }

        public AccNoChanged SetAccNoChanged
        {
            set { this.myAccNoChanged = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Reset runs before any Initialize, so every later string comparison and the tooltip see
        /// "" rather than null.
        /// </summary>
        public UCPriceHistory()
        {
            InitializeComponent();
            this.gctrPriceHistory.ForceInitialize();
            this.myIsInstantInfo = false;
            this.Reset();
            this.myMouseDownHelper = new MouseDownHelper();
            this.myMouseDownHelper.Init(this.gvPriceHistory);
            // Right-clicking a row also selects it, so the context menu and drill-down act on the
            // row under the cursor.
            GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPriceHistory);
            //Default
            this.SetPanelType(null, FilterType.None);
        }

        #endregion

        #region Private_Method

        /// <summary>
        /// Falls back to default settings when loading throws or returns null, so a missing or
        /// unreadable file never stops initialization. It reads the same file name that Dispose
        /// writes.
        /// </summary>
        private void LoadSaveSetting()
        {
            InstantPriceHistorySetting setting = null;
            try
            {
                setting =
                    (InstantPriceHistorySetting)PersistenceUtil.LoadUserSetting("UCInstantPriceHistory.setting");
            }
            catch
            {
                setting = new InstantPriceHistorySetting();
            }

            if (setting == null)
            {
                setting = new InstantPriceHistorySetting();
            }
            this.QT = setting.QT;
            this.SO = setting.SO;
            this.DO = setting.DO;
            this.IV = setting.IV;
            this.CS = setting.CS;
            this.CN = setting.CN;
            this.DN = setting.DN;
            this.XS = setting.XS;
            this.DR = setting.DR;
            this.OS = setting.OS;
            this.RQ = setting.RQ;
            this.PO = setting.PO;
            this.GR = setting.GR;
            this.PI = setting.PI;
            this.CP = setting.CP;
            this.PR = setting.PR;
            this.XP = setting.XP;
            this.GT = setting.GT;
            this.myIsSO = setting.IsSO;
            this.myIsPO = setting.IsPO;
            // On the first Initialize the inquiry does not exist yet, so if this assignment raises
            // CheckedChanged, ReloadAllColumns returns at its IsInitialize check without querying.
            this.barchkShowAllBranches.Checked = setting.IsShowAllBranch;

            // Older setting files can lack a date filter; the default filters on "DocDate" with an
            // empty first argument.
            if (setting.DateFilter == null)
            {
                this.myDateFilter = new Filter("", "DocDate");
            }
            else
            {
                this.myDateFilter = setting.DateFilter;
            }
        }

        #endregion

        #region Public_Method

        /// <summary>
        /// The only overload that marks the control as instant info. It then uses an empty UOM and
        /// no date range.
        /// </summary>
        public void Initialize(DBSetting dbSetting, string itemCode, string accNo, string branchCode)
        {
            this.myIsInstantInfo = true;
            this.Initialize(dbSetting, itemCode, accNo, branchCode, "", null, null);
        }

        public void Initialize(DBSetting dbSetting, string itemCode, string accNo, string branchCode, string uom)
        {
            this.Initialize(dbSetting, itemCode, accNo, branchCode, uom, null, null);
        }

        /// <summary>
        /// The order matters: settings and formats come first, the inquiry is created next, and
        /// Reload runs last, because Reload does nothing while the inquiry is null. Column
        /// visibility is applied after the first data load.
        /// </summary>
        public void Initialize(DBSetting dbSetting, string itemCode, string accNo, string branchCode, string uom,
                               object fromDate, object toDate)
        {
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.LoadSaveSetting();
            this.InitFormControls();

            if (myIsInstantInfo)
            {
                this.colAccNo.Visible = false;
                this.colCompanyName.Visible = false;
            }

            // Gives the grid layout helper ReloadAllColumns as its callback, so layout
            // customization can trigger a fresh query with the current column list.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvPriceHistory, this.ReloadAllColumns);

            myPriceHistoryInquiry = PriceHistoryInquiry.Create(dbSetting);

            this.Reload(itemCode, accNo, branchCode, uom, fromDate, toDate, null);
            this.ColumnVisibility();
        }

        /// <summary>
        /// Maps each grid field name to a format category ("Date", "Quantity", "Price", "Currency",
        /// "CurrencyRate"), then applies those formats to the controls of this user control.
        /// </summary>
        private void InitFormControls()
        {
            var ctrlUtil = new FormControlUtil(myDBSetting);

            ctrlUtil.AddField("DocDate", "Date");
            ctrlUtil.AddField("Rate", "Quantity");
            ctrlUtil.AddField("Qty", "Quantity");
            ctrlUtil.AddField("SmallestQty", "Quantity");
            ctrlUtil.AddField("UnitPrice", "Price");
            ctrlUtil.AddField("SubTotal", "Currency");
            ctrlUtil.AddField("LocalUnitPrice", "Price");
            ctrlUtil.AddField("LocalSubTotal", "Currency");
            ctrlUtil.AddField("CurrencyRate", "CurrencyRate");

            ctrlUtil.InitControls(this);
        }

        /// <summary>
        /// True only after Initialize has created the inquiry.
        /// </summary>
        public bool IsInitialize
        {
            get { return this.myPriceHistoryInquiry != null; }
        }

        /// <summary>
        /// Leaves UOM and the date bounds alone. Callers use it so that the next Reload with the
        /// old values fails the unchanged check and queries again.
        /// </summary>
        public void SetFilterToBlank()
        {
            this.myItemCode = string.Empty;
            this.myAccNo = string.Empty;
            this.myBranchCode = string.Empty;
        }

        public void Reload(string itemCode, string accNo, string branchCode, object packageDocKey)
        {
            this.Reload(itemCode, accNo, branchCode, "", null, null, packageDocKey);
        }

        public void Reload(string itemCode, string accNo, string branchCode, string uom, object packageDocKey)
        {
            this.Reload(itemCode, accNo, branchCode, uom, null, null, packageDocKey);
        }

        /// <summary>
        /// Returns early in three cases: before Initialize; when every filter is empty and there is
        /// no package key (the grid is cleared instead); and when nothing differs from the last
        /// query.
        /// </summary>
        public void Reload(string itemCode, string accNo, string branchCode, string uom, object fromDate, object toDate,
                           object packageDocKey)
        {
            if (!this.IsInitialize)
            {
                return;
            }
            // The strings are read through .Length, so the callers in this class always pass
            // non-null values, using "" or string.Empty for "none".
            if (itemCode.Length == 0 && accNo.Length == 0 && branchCode.Length == 0 && uom.Length == 0 &&
                packageDocKey == null)
            {
                this.Reset();
                this.gctrPriceHistory.DataSource = null;
                return;
            }

            //Check Data Changed
            if (itemCode == myItemCode && accNo == myAccNo && branchCode == myBranchCode && uom == myUom &&
                packageDocKey == myPackageDocKey)
            {
                // The filters match the last query, so only the dates decide. A bound that changes
                // between null and non-null counts as a change; for example, fromDate set while
                // myFromDate is null forces a query.
                bool hasChanged = false;
                if (fromDate == null && myFromDate != null || fromDate != null && myFromDate == null)
                {
                    hasChanged = true;
                }
                if (toDate == null && myToDate != null || toDate != null && myToDate == null)
                {
                    hasChanged = true;
                }

                if (hasChanged == false)
                {
                    // Neither query had any date bound, so nothing changed.
                    if (fromDate == null && myFromDate == null && toDate == null && myToDate == null)
                    {
                        return;
                    }

                    // object.Equals compares the boxed values, so two separately boxed DateTimes
                    // with the same ticks count as equal and skip the query.
                    if (object.Equals(fromDate, myFromDate) && object.Equals(toDate, myToDate))
                    {
                        return;
                    }
                }
            }

            // The new filters are stored before querying. If the query then fails, the catch block
            // resets them, so calling again with the same arguments does not hit the unchanged
            // check.
            this.myItemCode = itemCode;
            this.myAccNo = accNo;
            this.myBranchCode = branchCode;
            this.myUom = uom;
            this.myFromDate = fromDate;
            this.myToDate = toDate;
            this.myPackageDocKey = packageDocKey;

            this.myPriceHistoryInquiry.IsItemInquiry = this.isItemInquiry;

            // The column list is built from the grid view's columns with the "IPHist" prefix and
            // this name array; ReloadAllColumns uses the same array plus "DocKey".
            string[] hiddenColumns = new[] { "AccNo", "BranchCode", "DocType", "Description", "CompanyName", "ItemCode", "UOM", "UnitPrice", "SubTotal", "CurrencyRate", "LocalUnitPrice", "LocalSubTotal", "CurrencyCode", "Barcode" };
            string columns = ColumnViewUtils.BuildSQLColumnListFromColumnView(this.gvPriceHistory, "IPHist", false, null, hiddenColumns);

            //Mouse Wait Cursor
            Cursor previousCursor = Cursor.Current;
            // The wait cursor is restored in the finally block whether Inquire succeeds or throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.myPriceHistoryInquiry.Inquire(itemCode, accNo, branchCode, uom, this.barchkShowAllBranches.Checked, this.BuildSalesDocType(),
                                                   this.BuildPurchaseDocType(), this.myDateFilter, fromDate, toDate,
                                                   columns, this.myFilterType, this.GetLookupEditSelectedText(), packageDocKey);
            }
            catch (DataAccessException e)
            {
                // After the error message, Reset clears the stored filters; the grid keeps
                // whatever it was bound to before.
                AppMessage.ShowErrorMessage(e.Message);
                this.Reset();
                return;
            }
            finally
            {
                //Restore Mouse Cursor
                Cursor.Current = previousCursor;
            }

            // An empty DataSet unbinds the grid. Otherwise table 0 is bound, and child rows come
            // from the dataset's "PackageRelation" relation.
            if (myPriceHistoryInquiry.PriceHistoryDataSet.Tables.Count == 0)
            {
                this.gctrPriceHistory.DataSource = null;
            }
            else
            {
                this.gctrPriceHistory.DataSource = myPriceHistoryInquiry.PriceHistoryDataSet.Tables[0];
            }
            // The agent-filter label is re-evaluated after every successful query.
            this.lblFilterByAgent.Visible = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.FilterByAgent.Enable;
        }

        /// <summary>
        /// Clears only the remembered filters and leaves the grid binding as it is.
        /// </summary>
        public void Reset()
        {
            this.myItemCode = "";
            this.myUom = "";
            this.myAccNo = "";
            this.myBranchCode = "";

            this.myToDate = null;
            this.myFromDate = null;
            this.myPackageDocKey = null;
        }

        /// <summary>
        /// Creates a new lookup builder on each call for the chosen type, bound to the dbSetting
        /// argument. The constructor's call with FilterType.None builds nothing and hides both
        /// panels.
        /// </summary>
        public void SetPanelType(DBSetting dbSetting, FilterType filterType)
        {
            this.myFilterType = filterType;

            if (filterType == FilterType.AccNo)
            {
                this.myDebtorAndCreditorLookupEditBuilder = new DebtorAndCreditorLookupEditBuilder();
                this.myDebtorAndCreditorLookupEditBuilder.BuildLookupEdit(this.luedtAccNo.Properties, dbSetting);

                this.pnAccNo.Visible = true;
                this.pnItem.Visible = false;
            }
            else if (filterType == FilterType.Item)
            {
                this.myItemLookupEditBuilder = ItemLookupEditBuilder.Create();
                this.myItemLookupEditBuilder.BuildLookupEdit(this.luedtItemCode.Properties, dbSetting);

                this.pnAccNo.Visible = false;
                this.pnItem.Visible = true;
            }
            else
            {
                this.pnAccNo.Visible = false;
                this.pnItem.Visible = false;
            }
        }

        /// <summary>
        /// Needs an earlier SetPanelType with the same filter type, because otherwise the builder
        /// for that type was never created.
        /// </summary>
        public void RefreshLookupEdit()
        {
            if (this.myFilterType == FilterType.AccNo)
            {
                this.myDebtorAndCreditorLookupEditBuilder.Refresh(this.luedtAccNo.Properties);
            }
            else if (this.myFilterType == FilterType.Item)
            {
                this.myItemLookupEditBuilder.Refresh(this.luedtItemCode.Properties);
            }
        }
        
        /// <summary>
        /// Gives the text of whichever lookup panel is active, or "" for FilterType.None.
        /// </summary>
        private string GetLookupEditSelectedText()
        {
            if (this.myFilterType == FilterType.AccNo)
            {
                return this.luedtAccNo.Text;
            }
            else if (this.myFilterType == FilterType.Item)
            {
                return this.luedtItemCode.Text;
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds a single list: sales codes first in a fixed order, then purchase codes, but only
        /// when the cost-view condition below holds.
        /// </summary>
        private string[] BuildDocType()
        {
            var list = new ArrayList();

            if (this.QT)
            {
                list.Add("QT");
            }
            if (this.SO)
            {
                list.Add("SO");
            }
            if (this.DO)
            {
                list.Add("DO");
            }
            if (this.IV)
            {
                list.Add("IV");
            }
            if (this.CS)
            {
                list.Add("CS");
            }
            if (this.CN)
            {
                list.Add("CN");
            }
            if (this.DN)
            {
                list.Add("DN");
            }
            if (this.XS)
            {
                list.Add("XS");
            }
            if (this.DR)
            {
                list.Add("DR");
            }
            if (this.OS)
            {
                list.Add("OS");
            }
            // Purchase codes are included only for the express edition, when POS stock is enabled
            // without the purchase module, or when the user has the "SYS_BHV_VIEW_COST" right.
            // Otherwise they are left out whatever the flags say.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has || (ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable) || this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST"))
            {
                if (this.PR)
                {
                    list.Add("PR");
                }
                if (this.RQ)
                {
                    list.Add("RQ");
                }
                if (this.PO)
                {
                    list.Add("PO");
                }
                if (this.GR)
                {
                    list.Add("GR");
                }
                if (this.PI)
                {
                    list.Add("PI");
                }
                if (this.CP)
                {
                    list.Add("CP");
                }
                if (this.PR)
                {
                    list.Add("PR");
                }
                if (this.XP)
                {
                    list.Add("XP");
                }
                if (this.GT)
                {
                    list.Add("GT");
                }
            }

            // The result is empty when no flags are set, and the codes keep the order of the if
            // checks.
            string[] result = new string[list.Count];
            list.CopyTo(result);
            return result;
        }

        /// <summary>
        /// Sales codes have no access check: every set flag from QT to OS is included.
        /// </summary>
        private string[] BuildSalesDocType()
        {
            var list = new ArrayList();

            if (this.QT)
            {
                list.Add("QT");
            }
            if (this.SO)
            {
                list.Add("SO");
            }
            if (this.DO)
            {
                list.Add("DO");
            }
            if (this.IV)
            {
                list.Add("IV");
            }
            if (this.CS)
            {
                list.Add("CS");
            }
            if (this.CN)
            {
                list.Add("CN");
            }
            if (this.DN)
            {
                list.Add("DN");
            }
            if (this.XS)
            {
                list.Add("XS");
            }
            if (this.DR)
            {
                list.Add("DR");
            }
            if (this.OS)
            {
                list.Add("OS");
            }

            string[] result = new string[list.Count];
            list.CopyTo(result);
            return result;
        }

        /// <summary>
        /// Uses the same cost-view condition as BuildDocType. For example, a user without
        /// "SYS_BHV_VIEW_COST" in a non-express edition with the purchase module enabled gets an
        /// empty array even if PO is set.
        /// </summary>
        private string[] BuildPurchaseDocType()
        {
            var list = new ArrayList();

            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has || (ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable) || this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST"))
            {
                if (this.RQ)
                {
                    list.Add("RQ");
                }
                if (this.PO)
                {
                    list.Add("PO");
                }
                if (this.GR)
                {
                    list.Add("GR");
                }
                if (this.PI)
                {
                    list.Add("PI");
                }
                if (this.CP)
                {
                    list.Add("CP");
                }
                if (this.PR)
                {
                    list.Add("PR");
                }
                if (this.XP)
                {
                    list.Add("XP");
                }
                if (this.GT)
                {
                    list.Add("GT");
                }
            }

            string[] result = new string[list.Count];
            list.CopyTo(result);
            return result;
        }

        /// <summary>
        /// Queries again with the stored filters and no unchanged check, so it always hits the
        /// database. It is used after layout changes, the branch toggle and accepted settings, and
        /// it always sends a null package key.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            if (!this.IsInitialize)
            {
                return;
            }

            string[] hiddenColumns = new[] { "AccNo", "BranchCode", "DocType", "DocKey", "Description", "CompanyName", "ItemCode", "UOM", "UnitPrice", "SubTotal", "CurrencyRate", "LocalUnitPrice", "LocalSubTotal", "CurrencyCode", "Barcode" };
            string columns = ColumnViewUtils.BuildSQLColumnListFromColumnView(this.gvPriceHistory, "IPHist", false, null, hiddenColumns);

            // A stored DateTime(1, 1, 1) is sent as null, the same as no lower bound; the upper
            // bound on the next line gets the same treatment.
            object fromDate = (myFromDate != null && (DateTime)myFromDate != new DateTime(1, 1, 1)) ? this.myFromDate : null;
            object toDate = (myToDate != null && (DateTime)myToDate != new DateTime(1, 1, 1)) ? this.myToDate : null;
            this.myPriceHistoryInquiry.Inquire(this.myItemCode, this.myAccNo, this.myBranchCode, this.myUom, this.barchkShowAllBranches.Checked, this.BuildSalesDocType(),
                                               this.BuildPurchaseDocType(), this.myDateFilter, fromDate, toDate,
                                               columns, this.myFilterType, this.GetLookupEditSelectedText(), null);
            this.gctrPriceHistory.DataSource = myPriceHistoryInquiry.PriceHistoryDataSet.Tables[0];
        }

        #endregion

        #region Control_Event

        /// <summary>
        /// Reads the focused view rather than gvPriceHistory, so it opens the document behind
        /// either a master row or a package row, using that row's DocType and DocKey.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView view = (ColumnView)this.gctrPriceHistory.FocusedView;
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            if (row != null)
            {
                string docType = row["DocType"].ToString();
                long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                DocumentDispatcher.Open(this.myDBSetting, docType, docKey);
            }
        }

        /// <summary>
        /// Opens the document only for a left-button double-click inside a row, and only when the
        /// user has the "SYS_BHV_DRILLDOWN" right.
        /// </summary>
        private void gvPriceHistory_DoubleClick(object sender, EventArgs e)
        {
            if (!this.myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo((GridView)sender);
            if (!hitInfo.InRow)
            {
                return;
            }

            if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// Clears the item lookup and blanks the stored filters so that Reload, given the old
        /// values, sees a change and queries again with the now-empty lookup text. If item,
        /// account, branch and UOM were all "", Reload clears the grid instead.
        /// </summary>
        private void sbtnItemClear2_Click(object sender, EventArgs e)
        {
            this.luedtItemCode.EditValue = null;
            string itemCode = this.myItemCode;
            string accNo = this.myAccNo;
            string branchCode = this.myBranchCode;
            string uom = this.myUom;
            object fromDate = this.myFromDate;
            object toDate = this.myToDate;

            this.SetFilterToBlank();
            this.Reload(itemCode, accNo, branchCode, uom, fromDate, toDate, null);
        }

        /// <summary>
        /// Does for the account lookup what sbtnItemClear2_Click does for the item lookup,
        /// including the case where all filters were already empty.
        /// </summary>
        private void sbtnAccClear_Click(object sender, EventArgs e)
        {
            this.luedtAccNo.EditValue = null;

            string itemCode = this.myItemCode;
            string accNo = this.myAccNo;
            string branchCode = this.myBranchCode;
            string uom = this.myUom;
            object fromDate = this.myFromDate;
            object toDate = this.myToDate;

            this.SetFilterToBlank();
            this.Reload(itemCode, accNo, branchCode, uom, fromDate, toDate, null);
        }

        /// <summary>
        /// Ignores a close with no selection. Otherwise it queries again with an empty item code,
        /// so the filter comes from the lookup text picked up by GetLookupEditSelectedText.
        /// </summary>
        private void luedtItemCode_Closed(object sender, ClosedEventArgs e)
        {
            if (this.luedtItemCode.Text.Length == 0)
            {
                return;
            }

            string accNo = this.myAccNo;
            string branchCode = this.myBranchCode;
            string uom = this.myUom;
            object fromDate = this.myFromDate;
            object toDate = this.myToDate;
            this.SetFilterToBlank();
            this.Reload(string.Empty, accNo, branchCode, uom, fromDate, toDate, null);
        }

        /// <summary>
        /// Toggling all branches always queries again through ReloadAllColumns, because the
        /// checkbox value is read at query time.
        /// </summary>
        private void barchkShowAllBranches_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            this.ReloadAllColumns(null, null);
            this.ColumnVisibility();
        }

        /// <summary>
        /// The local-currency price columns can be chosen in the column customization form only
        /// when the multi-currency module is enabled. Nothing happens before Initialize has set the
        /// DB setting.
        /// </summary>
        private void ColumnVisibility()
        {
            if (this.myDBSetting != null)
            {
                this.colLocalUnitPrice.OptionsColumn.ShowInCustomizationForm = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable;
                this.colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable;
            }
        }

        /// <summary>
        /// Created once on first use and reused for the life of the control; Dispose releases it.
        /// </summary>
        private FormPriceHistorySetting myFormPriceHistorySetting;

        /// <summary>
        /// OK copies every flag and the date filter back and queries again. Cancel pushes the
        /// current values back into the form, so the next time it opens it shows the last accepted
        /// state rather than the abandoned edits.
        /// </summary>
        private void SetPriceHistorySetting()
        {
            if (this.myFormPriceHistorySetting == null)
            {
                this.myFormPriceHistorySetting = new FormPriceHistorySetting(this.myDBSetting);
                this.myFormPriceHistorySetting.DateFilter = this.myDateFilter;
                this.myFormPriceHistorySetting.SetSoPoSetting(this.myIsSO, this.myIsPO, this.QT, this.SO, this.DO, this.IV, this.CS, this.CN, this.DN,
                                                              this.XS, this.DR, this.OS, this.RQ, this.PO, this.GR, this.PI, this.CP, this.PR, this.XP, this.GT);
            }

            if (this.myFormPriceHistorySetting.ShowDialog(this) == DialogResult.OK)
            {
                this.myDateFilter = this.myFormPriceHistorySetting.DateFilter;
                this.myIsSO = this.myFormPriceHistorySetting.IsSO;
                this.myIsPO = this.myFormPriceHistorySetting.IsPO;
                this.QT = this.myFormPriceHistorySetting.QT;
                this.SO = this.myFormPriceHistorySetting.SO;
                this.DO = this.myFormPriceHistorySetting.DO;
                this.IV = this.myFormPriceHistorySetting.IV;
                this.CS = this.myFormPriceHistorySetting.CS;
                this.CN = this.myFormPriceHistorySetting.CN;
                this.DN = this.myFormPriceHistorySetting.DN;
                this.XS = this.myFormPriceHistorySetting.XS;
                this.DR = this.myFormPriceHistorySetting.DR;
                this.OS = this.myFormPriceHistorySetting.OS;
                this.RQ = this.myFormPriceHistorySetting.RQ;
                this.PO = this.myFormPriceHistorySetting.PO;
                this.GR = this.myFormPriceHistorySetting.GR;
                this.PI = this.myFormPriceHistorySetting.PI;
                this.CP = this.myFormPriceHistorySetting.CP;
                this.PR = this.myFormPriceHistorySetting.PR;
                this.XP = this.myFormPriceHistorySetting.XP;
                this.GT = this.myFormPriceHistorySetting.GT;

                this.ReloadAllColumns(null, null);
            }
            else
            {
                this.myFormPriceHistorySetting.DateFilter = this.myDateFilter;
                this.myFormPriceHistorySetting.SetSoPoSetting(this.myIsSO, this.myIsPO, this.QT, this.SO, this.DO, this.IV, this.CS, this.CN, this.DN,
                                                              this.XS, this.DR, this.OS, this.RQ, this.PO, this.GR, this.PI, this.CP, this.PR, this.XP, this.GT);
            }
        }

        private void barbtnPriceHistorySetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetPriceHistorySetting();
        }

        private void sbtnAccSetting_Click(object sender, EventArgs e)
        {
            SetPriceHistorySetting();
        }

        private void sbtnItemSetting_Click(object sender, EventArgs e)
        {
            SetPriceHistorySetting();
        }

        /// <summary>
        /// Decides what the context menu shows. With no hit info the menu is cancelled; on a column
        /// or group panel both items are hidden. In normal mode only a row of the main view shows
        /// the settings item. In instant-info mode any point on the main view shows both items, and
        /// the child view cancels the menu.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != this.popupMenu1)
            {
                return;
            }

            GridView gv = new GridView();
            // gv is passed by ref and compared afterwards with gvPriceHistory to tell the main
            // view apart from the package view.
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(this.gctrPriceHistory, ref gv);
            if (hitInfo == null)
            {
                e.Cancel = true;
                return;
            }

            if (hitInfo.InColumnPanel || hitInfo.InGroupPanel)
            {
                this.barchkShowAllBranches.Visibility = BarItemVisibility.Never;
                this.barbtnPriceHistorySetting.Visibility = BarItemVisibility.Never;
                return;
            }

            if (this.myIsInstantInfo == false)
            {
                if (hitInfo.InRow && gv == this.gvPriceHistory)
                {
                    this.barchkShowAllBranches.Visibility = BarItemVisibility.Never;
                    this.barbtnPriceHistorySetting.Visibility = BarItemVisibility.Always;
                    return;
                }
                e.Cancel = true;
                return;
            }

            if (gv == this.gvPriceHistory)
            {
                this.barchkShowAllBranches.Visibility = BarItemVisibility.Always;
                this.barbtnPriceHistorySetting.Visibility = BarItemVisibility.Always;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Mirrors luedtItemCode_Closed: it queries again with an empty account so that the lookup
        /// text drives the filter.
        /// </summary>
        private void luedtAccNo_Closed(object sender, ClosedEventArgs e)
        {
            if (this.luedtAccNo.Text.Length == 0)
            {
                return;
            }

            string itemCode = this.myItemCode;
            string branchCode = this.myBranchCode;
            string uom = this.myUom;
            object fromDate = this.myFromDate;
            object toDate = this.myToDate;
            this.SetFilterToBlank();
            this.Reload(itemCode, string.Empty, branchCode, uom, fromDate, toDate, null);
        }

        /// <summary>
        /// Negative handles (no row or a group row) are skipped. The item delegate is preferred,
        /// and the account delegate is used only when no item delegate was set.
        /// </summary>
        private void gvPriceHistory_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (this.gvPriceHistory.FocusedRowHandle < 0)
            {
                return;
            }

            DataRow row = this.gvPriceHistory.GetDataRow(this.gvPriceHistory.FocusedRowHandle);
            if (row != null)
            {
                if (myItemCodeChanged != null)
                {
                    myItemCodeChanged(row["ItemCode"].ToString(), row["UOM"].ToString());
                }
                else if (myAccNoChanged != null)
                {
                    myAccNoChanged(row["AccNo"].ToString());
                }
            }
        }

        /// <summary>
        /// Opens the rich-text editor on the table behind the view's DataView, at the data-source
        /// index of the focused row, for the "FurtherDescription" field. The form is disposed once
        /// the modal dialog closes.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            DataTable dt = ((DataView)this.gvPriceHistory.DataSource).Table;
            FormRichTextEditor formRichTextEditor = new FormRichTextEditor(this.myDBSetting, dt, this.gvPriceHistory.GetDataSourceRowIndex(this.gvPriceHistory.FocusedRowHandle), "FurtherDescription", Localizer.GetString(UCPriceHistoryLocalizedId.FurtherDescription), false);
            formRichTextEditor.ShowDialog(this);
            formRichTextEditor.Dispose();
        }

        /// <summary>
        /// Drill-down from a package row follows the same three checks as the main view;
        /// GoToDocument reads the focused view, so it opens the package row's document.
        /// </summary>
        private void gvPackagePriceHistory_DoubleClick(object sender, EventArgs e)
        {
            if (!this.myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo((GridView)sender);
            if (!hitInfo.InRow)
            {
                return;
            }

            if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// Has no negative-handle check; a handle that yields no DataRow simply leads to no
        /// delegate call.
        /// </summary>
        private void gvPackagePriceHistory_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView gv = sender as GridView;
            if (gv == null)
            {
                return;
            }
            DataRow row = gv.GetDataRow(gv.FocusedRowHandle);
            if (row != null)
            {
                if (myItemCodeChanged != null)
                {
                    myItemCodeChanged(row["ItemCode"].ToString(), row["UOM"].ToString());
                }
                else if (myAccNoChanged != null)
                {
                    myAccNoChanged(row["AccNo"].ToString());
                }
            }
        }

        /// <summary>
        /// When focus moves between the main view and the package view, this focuses that view and
        /// replays its row-change handler, so the delegates receive the row of the view that now
        /// has focus.
        /// </summary>
        private void gctrPriceHistory_FocusedViewChanged(object sender, ViewFocusEventArgs e)
        {
            if (e.View == null)
            {
                return;
            }

            if (e.View == this.gvPriceHistory)
            {
                this.gvPriceHistory.Focus();
                gvPriceHistory_FocusedRowChanged(this.gvPriceHistory, new FocusedRowChangedEventArgs(this.gvPriceHistory.FocusedRowHandle, this.gvPriceHistory.FocusedRowHandle));
            }
            else
            {
                this.gvPackagePriceHistory.Focus();
                gvPackagePriceHistory_FocusedRowChanged(this.gvPackagePriceHistory, new FocusedRowChangedEventArgs(this.gvPackagePriceHistory.FocusedRowHandle, this.gvPackagePriceHistory.FocusedRowHandle));
            }
        }

        #endregion

        /// <summary>
        /// The settings form is disposed first. Then the current flags, date filter and branch
        /// checkbox are written to the file LoadSaveSetting reads, before the components are
        /// disposed, while barchkShowAllBranches can still be read. This runs on every Dispose
        /// call, whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (myFormPriceHistorySetting != null)
            {
                myFormPriceHistorySetting.Dispose();
            }

            InstantPriceHistorySetting setting = new InstantPriceHistorySetting();
            setting.QT = this.QT;
            setting.SO = this.SO;
            setting.DO = this.DO;
            setting.IV = this.IV;
            setting.CS = this.CS;
            setting.CN = this.CN;
            setting.DN = this.DN;
            setting.XS = this.XS;
            setting.DR = this.DR;
            setting.OS = this.OS;
            setting.RQ = this.RQ;
            setting.PO = this.PO;
            setting.GR = this.GR;
            setting.PI = this.PI;
            setting.CP = this.CP;
            setting.PR = this.PR;
            setting.XP = this.XP;
            setting.GT = this.GT;
            setting.IsSO = this.myIsSO;
            setting.IsPO = this.myIsPO;
            setting.IsShowAllBranch = this.barchkShowAllBranches.Checked;
            setting.DateFilter = this.myDateFilter;
            PersistenceUtil.SaveUserSetting(setting, "UCInstantPriceHistory.setting");

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component_Designer_generated_code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private BarButtonItem barbtnPriceHistorySetting;
        /// <summary>
        /// Its Checked value is sent to every query as the all-branches flag and is saved with the
        /// user settings.
        /// </summary>
        private BarCheckItem barchkShowAllBranches;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private PopupMenu popupMenu1;
        private LabelControl lblFilterByAgent;
        private LookUpEdit luedtAccNo;
        private LookUpEdit luedtItemCode;
        private PanelControl pnAccNo;
        private PanelControl pnItem;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private SimpleButton sbtnAccClear;
        private SimpleButton sbtnAccSetting;
        private SimpleButton sbtnItemClear2;
        private SimpleButton sbtnItemSetting;
        private GridColumn colAccNo;
        private GridColumn colAgent;
        private GridColumn colBranchCode;
        private GridColumn colCompanyName;
        private GridColumn colCurrencyCode;
        private GridColumn colCurrencyRate;
        private GridColumn colDeptNo;
        private GridColumn colDescription;
        private GridColumn colDiscount;
        private GridColumn colDocDate;
        private GridColumn colDocKey;
        private GridColumn colDocNo;
        private GridColumn colDocType;
        private GridColumn colDtlKey;
        private GridColumn colFOCQty;
        private GridColumn colFurtherDesc;
        private GridColumn colItemCode;
        private GridColumn colLocalSubTotal;
        private GridColumn colLocalUnitPrice;
        private GridColumn colLocation;
        private GridColumn colMemberNo;
        private GridColumn colPackageAccNo;
        private GridColumn colPackageDiscount;
        private GridColumn colPackageItemCode;
        private GridColumn colPackageQty;
        private GridColumn colPackageRate;
        private GridColumn colPackageSmallestQty;
        private GridColumn colPackageSubTotal;
        private GridColumn colPackageUnitPrice;
        private GridColumn colPackageUOM;
        private GridColumn colParentDtlKey;
        private GridColumn colProjNo;
        private GridColumn colQty;
        private GridColumn colRate;
        private GridColumn colSmallestQty;
        private GridColumn colSubTotal;
        private GridColumn colTaxType;
        private GridColumn colUnitPrice;
        private GridColumn colUOM;
        /// <summary>
        /// Hosts the two views below, with gvPriceHistory as the main view and
        /// gvPackagePriceHistory as its child level.
        /// </summary>
        private GridControl gctrPriceHistory;
        /// <summary>
        /// Child view for package lines; it shares the drill-down and row-change handling of the
        /// main view.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvPackagePriceHistory;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPriceHistory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private GridColumn colBarcode;
        private GridColumn colCancelled;
        /// <summary>
        /// Shows the Cancelled column as a checkbox, with "T" as checked and "F" as unchecked.
        /// </summary>
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPriceHistory));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvPackagePriceHistory = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colParentDtlKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageSmallestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrPriceHistory = new DevExpress.XtraGrid.GridControl();
            this.gvPriceHistory = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSmallestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDtlKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMemberNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBarcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barbtnPriceHistorySetting = new DevExpress.XtraBars.BarButtonItem();
            this.barchkShowAllBranches = new DevExpress.XtraBars.BarCheckItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.pnAccNo = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.sbtnAccClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAccSetting = new DevExpress.XtraEditors.SimpleButton();
            this.luedtAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.pnItem = new DevExpress.XtraEditors.PanelControl();
            this.sbtnItemClear2 = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.sbtnItemSetting = new DevExpress.XtraEditors.SimpleButton();
            this.luedtItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lblFilterByAgent = new DevExpress.XtraEditors.LabelControl();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackagePriceHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrPriceHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPriceHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnAccNo)).BeginInit();
            this.pnAccNo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnItem)).BeginInit();
            this.pnItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gvPackagePriceHistory
            // 
            this.gvPackagePriceHistory.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colParentDtlKey,
            this.colPackageItemCode,
            this.colPackageUOM,
            this.colPackageQty,
            this.colPackageUnitPrice,
            this.colPackageDiscount,
            this.colPackageSubTotal,
            this.colPackageRate,
            this.colPackageSmallestQty,
            this.colPackageAccNo});
            this.gvPackagePriceHistory.GridControl = this.gctrPriceHistory;
            this.gvPackagePriceHistory.Name = "gvPackagePriceHistory";
            this.gvPackagePriceHistory.OptionsCustomization.AllowGroup = false;
            this.gvPackagePriceHistory.OptionsCustomization.AllowSort = false;
            this.gvPackagePriceHistory.OptionsView.ShowGroupPanel = false;
            this.gvPackagePriceHistory.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPackagePriceHistory_FocusedRowChanged);
            this.gvPackagePriceHistory.DoubleClick += new System.EventHandler(this.gvPackagePriceHistory_DoubleClick);
            // 
            // colParentDtlKey
            // 
            resources.ApplyResources(this.colParentDtlKey, "colParentDtlKey");
            this.colParentDtlKey.FieldName = "ParentDtlKey";
            this.colParentDtlKey.Name = "colParentDtlKey";
            this.colParentDtlKey.OptionsColumn.AllowEdit = false;
            this.colParentDtlKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colPackageItemCode
            // 
            resources.ApplyResources(this.colPackageItemCode, "colPackageItemCode");
            this.colPackageItemCode.FieldName = "ItemCode";
            this.colPackageItemCode.Name = "colPackageItemCode";
            this.colPackageItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colPackageUOM
            // 
            resources.ApplyResources(this.colPackageUOM, "colPackageUOM");
            this.colPackageUOM.FieldName = "UOM";
            this.colPackageUOM.Name = "colPackageUOM";
            this.colPackageUOM.OptionsColumn.AllowEdit = false;
            // 
            // colPackageQty
            // 
            resources.ApplyResources(this.colPackageQty, "colPackageQty");
            this.colPackageQty.FieldName = "Qty";
            this.colPackageQty.Name = "colPackageQty";
            this.colPackageQty.OptionsColumn.AllowEdit = false;
            // 
            // colPackageUnitPrice
            // 
            resources.ApplyResources(this.colPackageUnitPrice, "colPackageUnitPrice");
            this.colPackageUnitPrice.FieldName = "UnitPrice";
            this.colPackageUnitPrice.Name = "colPackageUnitPrice";
            this.colPackageUnitPrice.OptionsColumn.AllowEdit = false;
            // 
            // colPackageDiscount
            // 
            resources.ApplyResources(this.colPackageDiscount, "colPackageDiscount");
            this.colPackageDiscount.FieldName = "Discount";
            this.colPackageDiscount.Name = "colPackageDiscount";
            this.colPackageDiscount.OptionsColumn.AllowEdit = false;
            // 
            // colPackageSubTotal
            // 
            resources.ApplyResources(this.colPackageSubTotal, "colPackageSubTotal");
            this.colPackageSubTotal.FieldName = "SubTotal";
            this.colPackageSubTotal.Name = "colPackageSubTotal";
            this.colPackageSubTotal.OptionsColumn.AllowEdit = false;
            // 
            // colPackageRate
            // 
            resources.ApplyResources(this.colPackageRate, "colPackageRate");
            this.colPackageRate.FieldName = "Rate";
            this.colPackageRate.Name = "colPackageRate";
            this.colPackageRate.OptionsColumn.AllowEdit = false;
            // 
            // colPackageSmallestQty
            // 
            resources.ApplyResources(this.colPackageSmallestQty, "colPackageSmallestQty");
            this.colPackageSmallestQty.FieldName = "SmallestQty";
            this.colPackageSmallestQty.Name = "colPackageSmallestQty";
            this.colPackageSmallestQty.OptionsColumn.AllowEdit = false;
            // 
            // colPackageAccNo
            // 
            resources.ApplyResources(this.colPackageAccNo, "colPackageAccNo");
            this.colPackageAccNo.FieldName = "AccNo";
            this.colPackageAccNo.Name = "colPackageAccNo";
            this.colPackageAccNo.OptionsColumn.AllowEdit = false;
            // 
            // gctrPriceHistory
            // 
            resources.ApplyResources(this.gctrPriceHistory, "gctrPriceHistory");
            // 
            // gctrPriceHistory.EmbeddedNavigator
            // 
            this.gctrPriceHistory.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrPriceHistory.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrPriceHistory.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrPriceHistory.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrPriceHistory.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvPackagePriceHistory;
            gridLevelNode1.RelationName = "PackageRelation";
            this.gctrPriceHistory.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrPriceHistory.MainView = this.gvPriceHistory;
            this.gctrPriceHistory.MenuManager = this.barManager1;
            this.gctrPriceHistory.Name = "gctrPriceHistory";
            this.gctrPriceHistory.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1,
            this.repositoryItemCheckEdit1});
            this.gctrPriceHistory.UseEmbeddedNavigator = true;
            this.gctrPriceHistory.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPriceHistory,
            this.gvPackagePriceHistory});
            this.gctrPriceHistory.FocusedViewChanged += new DevExpress.XtraGrid.ViewFocusEventHandler(this.gctrPriceHistory_FocusedViewChanged);
            // 
            // gvPriceHistory
            // 
            this.gvPriceHistory.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.ColumnFilterButton.BackColor")));
            this.gvPriceHistory.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.ColumnFilterButton.BorderColor")));
            this.gvPriceHistory.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.ColumnFilterButton.ForeColor")));
            this.gvPriceHistory.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvPriceHistory.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvPriceHistory.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvPriceHistory.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvPriceHistory.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvPriceHistory.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.Empty.BackColor")));
            this.gvPriceHistory.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.Empty.BackColor2")));
            this.gvPriceHistory.Appearance.Empty.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.EvenRow.BackColor")));
            this.gvPriceHistory.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.EvenRow.BorderColor")));
            this.gvPriceHistory.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.EvenRow.ForeColor")));
            this.gvPriceHistory.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvPriceHistory.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FilterCloseButton.BackColor")));
            this.gvPriceHistory.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FilterCloseButton.BorderColor")));
            this.gvPriceHistory.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FilterCloseButton.ForeColor")));
            this.gvPriceHistory.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvPriceHistory.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FilterPanel.BackColor")));
            this.gvPriceHistory.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FilterPanel.BackColor2")));
            this.gvPriceHistory.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FilterPanel.ForeColor")));
            this.gvPriceHistory.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FixedLine.BackColor")));
            this.gvPriceHistory.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FocusedCell.BackColor")));
            this.gvPriceHistory.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FocusedCell.ForeColor")));
            this.gvPriceHistory.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FocusedRow.BackColor")));
            this.gvPriceHistory.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FocusedRow.ForeColor")));
            this.gvPriceHistory.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FooterPanel.BackColor")));
            this.gvPriceHistory.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FooterPanel.BorderColor")));
            this.gvPriceHistory.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.FooterPanel.ForeColor")));
            this.gvPriceHistory.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvPriceHistory.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.GroupButton.BackColor")));
            this.gvPriceHistory.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.GroupButton.BorderColor")));
            this.gvPriceHistory.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvPriceHistory.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.GroupFooter.BackColor")));
            this.gvPriceHistory.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.GroupFooter.BorderColor")));
            this.gvPriceHistory.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.GroupFooter.ForeColor")));
            this.gvPriceHistory.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvPriceHistory.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.GroupPanel.BackColor")));
            this.gvPriceHistory.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.GroupPanel.BackColor2")));
            this.gvPriceHistory.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.GroupPanel.ForeColor")));
            this.gvPriceHistory.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.GroupRow.BackColor")));
            this.gvPriceHistory.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.GroupRow.BorderColor")));
            this.gvPriceHistory.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.GroupRow.ForeColor")));
            this.gvPriceHistory.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvPriceHistory.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.HeaderPanel.BackColor")));
            this.gvPriceHistory.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.HeaderPanel.BorderColor")));
            this.gvPriceHistory.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.HeaderPanel.ForeColor")));
            this.gvPriceHistory.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvPriceHistory.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.HideSelectionRow.BackColor")));
            this.gvPriceHistory.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.HideSelectionRow.ForeColor")));
            this.gvPriceHistory.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.HorzLine.BackColor")));
            this.gvPriceHistory.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.HorzLine.BorderColor")));
            this.gvPriceHistory.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.HorzLine.Options.UseBorderColor = true;
            this.gvPriceHistory.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.OddRow.BackColor")));
            this.gvPriceHistory.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.OddRow.BorderColor")));
            this.gvPriceHistory.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.OddRow.ForeColor")));
            this.gvPriceHistory.Appearance.OddRow.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvPriceHistory.Appearance.OddRow.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.Preview.BackColor")));
            this.gvPriceHistory.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvPriceHistory.Appearance.Preview.Font")));
            this.gvPriceHistory.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.Preview.ForeColor")));
            this.gvPriceHistory.Appearance.Preview.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.Preview.Options.UseFont = true;
            this.gvPriceHistory.Appearance.Preview.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.Row.BackColor")));
            this.gvPriceHistory.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.Row.ForeColor")));
            this.gvPriceHistory.Appearance.Row.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.Row.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.RowSeparator.BackColor")));
            this.gvPriceHistory.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.RowSeparator.BackColor2")));
            this.gvPriceHistory.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.SelectedRow.BackColor")));
            this.gvPriceHistory.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.SelectedRow.ForeColor")));
            this.gvPriceHistory.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvPriceHistory.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.TopNewRow.BackColor")));
            this.gvPriceHistory.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.VertLine.BackColor")));
            this.gvPriceHistory.Appearance.VertLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPriceHistory.Appearance.VertLine.BorderColor")));
            this.gvPriceHistory.Appearance.VertLine.Options.UseBackColor = true;
            this.gvPriceHistory.Appearance.VertLine.Options.UseBorderColor = true;
            this.gvPriceHistory.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colCompanyName,
            this.colBranchCode,
            this.colItemCode,
            this.colUOM,
            this.colDocType,
            this.colDocDate,
            this.colDocNo,
            this.colDescription,
            this.colLocation,
            this.colQty,
            this.colUnitPrice,
            this.colLocalUnitPrice,
            this.colDiscount,
            this.colSubTotal,
            this.colLocalSubTotal,
            this.colDocKey,
            this.colProjNo,
            this.colDeptNo,
            this.colRate,
            this.colSmallestQty,
            this.colTaxType,
            this.colFOCQty,
            this.colFurtherDesc,
            this.colCurrencyRate,
            this.colCurrencyCode,
            this.colAgent,
            this.colDtlKey,
            this.colMemberNo,
            this.colBarcode,
            this.colCancelled});
            this.gvPriceHistory.GridControl = this.gctrPriceHistory;
            this.gvPriceHistory.Name = "gvPriceHistory";
            this.gvPriceHistory.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPriceHistory.OptionsView.EnableAppearanceEvenRow = true;
            this.gvPriceHistory.OptionsView.EnableAppearanceOddRow = true;
            this.gvPriceHistory.OptionsView.ShowGroupPanel = false;
            this.gvPriceHistory.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gvPriceHistory.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPriceHistory_FocusedRowChanged);
            this.gvPriceHistory.DoubleClick += new System.EventHandler(this.gvPriceHistory_DoubleClick);
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            this.colAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // colBranchCode
            // 
            resources.ApplyResources(this.colBranchCode, "colBranchCode");
            this.colBranchCode.FieldName = "BranchCode";
            this.colBranchCode.Name = "colBranchCode";
            this.colBranchCode.OptionsColumn.AllowEdit = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.AllowEdit = false;
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            this.colDocType.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowEdit = false;
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowEdit = false;
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            this.colUnitPrice.OptionsColumn.AllowEdit = false;
            // 
            // colLocalUnitPrice
            // 
            resources.ApplyResources(this.colLocalUnitPrice, "colLocalUnitPrice");
            this.colLocalUnitPrice.FieldName = "LocalUnitPrice";
            this.colLocalUnitPrice.Name = "colLocalUnitPrice";
            this.colLocalUnitPrice.OptionsColumn.AllowEdit = false;
            // 
            // colDiscount
            // 
            resources.ApplyResources(this.colDiscount, "colDiscount");
            this.colDiscount.FieldName = "Discount";
            this.colDiscount.Name = "colDiscount";
            this.colDiscount.OptionsColumn.AllowEdit = false;
            // 
            // colSubTotal
            // 
            resources.ApplyResources(this.colSubTotal, "colSubTotal");
            this.colSubTotal.FieldName = "SubTotal";
            this.colSubTotal.Name = "colSubTotal";
            this.colSubTotal.OptionsColumn.AllowEdit = false;
            // 
            // colLocalSubTotal
            // 
            resources.ApplyResources(this.colLocalSubTotal, "colLocalSubTotal");
            this.colLocalSubTotal.FieldName = "LocalSubTotal";
            this.colLocalSubTotal.Name = "colLocalSubTotal";
            this.colLocalSubTotal.OptionsColumn.AllowEdit = false;
            // 
            // colDocKey
            // 
            resources.ApplyResources(this.colDocKey, "colDocKey");
            this.colDocKey.FieldName = "DocKey";
            this.colDocKey.Name = "colDocKey";
            this.colDocKey.OptionsColumn.AllowEdit = false;
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.OptionsColumn.AllowEdit = false;
            // 
            // colSmallestQty
            // 
            resources.ApplyResources(this.colSmallestQty, "colSmallestQty");
            this.colSmallestQty.FieldName = "SmallestQty";
            this.colSmallestQty.Name = "colSmallestQty";
            this.colSmallestQty.OptionsColumn.AllowEdit = false;
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.OptionsColumn.AllowEdit = false;
            // 
            // colFOCQty
            // 
            resources.ApplyResources(this.colFOCQty, "colFOCQty");
            this.colFOCQty.FieldName = "FOCQty";
            this.colFOCQty.Name = "colFOCQty";
            this.colFOCQty.OptionsColumn.AllowEdit = false;
            // 
            // colFurtherDesc
            // 
            resources.ApplyResources(this.colFurtherDesc, "colFurtherDesc");
            this.colFurtherDesc.ColumnEdit = this.repositoryItemButtonEdit1;
            this.colFurtherDesc.DisplayFormat.FormatString = "BLOB";
            this.colFurtherDesc.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colFurtherDesc.FieldName = "FurtherDescription";
            this.colFurtherDesc.Name = "colFurtherDesc";
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit1.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colAgent
            // 
            resources.ApplyResources(this.colAgent, "colAgent");
            this.colAgent.FieldName = "Agent";
            this.colAgent.Name = "colAgent";
            this.colAgent.OptionsColumn.AllowEdit = false;
            // 
            // colDtlKey
            // 
            resources.ApplyResources(this.colDtlKey, "colDtlKey");
            this.colDtlKey.FieldName = "DtlKey";
            this.colDtlKey.Name = "colDtlKey";
            this.colDtlKey.OptionsColumn.AllowEdit = false;
            this.colDtlKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colMemberNo
            // 
            resources.ApplyResources(this.colMemberNo, "colMemberNo");
            this.colMemberNo.FieldName = "MemberNo";
            this.colMemberNo.Name = "colMemberNo";
            this.colMemberNo.OptionsColumn.AllowEdit = false;
            // 
            // colBarcode
            // 
            resources.ApplyResources(this.colBarcode, "colBarcode");
            this.colBarcode.FieldName = "Barcode";
            this.colBarcode.Name = "colBarcode";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barbtnPriceHistorySetting,
            this.barchkShowAllBranches});
            this.barManager1.MaxItemId = 3;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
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
            // barbtnPriceHistorySetting
            // 
            resources.ApplyResources(this.barbtnPriceHistorySetting, "barbtnPriceHistorySetting");
            this.barbtnPriceHistorySetting.Id = 0;
            this.barbtnPriceHistorySetting.Name = "barbtnPriceHistorySetting";
            this.barbtnPriceHistorySetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnPriceHistorySetting_ItemClick);
            // 
            // barchkShowAllBranches
            // 
            resources.ApplyResources(this.barchkShowAllBranches, "barchkShowAllBranches");
            this.barchkShowAllBranches.Id = 2;
            this.barchkShowAllBranches.Name = "barchkShowAllBranches";
            this.barchkShowAllBranches.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barchkShowAllBranches_CheckedChanged);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnPriceHistorySetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barchkShowAllBranches)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // pnAccNo
            // 
            this.pnAccNo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnAccNo.Controls.Add(this.label1);
            this.pnAccNo.Controls.Add(this.sbtnAccClear);
            this.pnAccNo.Controls.Add(this.sbtnAccSetting);
            this.pnAccNo.Controls.Add(this.luedtAccNo);
            resources.ApplyResources(this.pnAccNo, "pnAccNo");
            this.pnAccNo.Name = "pnAccNo";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // sbtnAccClear
            // 
            resources.ApplyResources(this.sbtnAccClear, "sbtnAccClear");
            this.sbtnAccClear.Name = "sbtnAccClear";
            this.sbtnAccClear.Click += new System.EventHandler(this.sbtnAccClear_Click);
            // 
            // sbtnAccSetting
            // 
            resources.ApplyResources(this.sbtnAccSetting, "sbtnAccSetting");
            this.sbtnAccSetting.Name = "sbtnAccSetting";
            this.sbtnAccSetting.Click += new System.EventHandler(this.sbtnAccSetting_Click);
            // 
            // luedtAccNo
            // 
            resources.ApplyResources(this.luedtAccNo, "luedtAccNo");
            this.luedtAccNo.Name = "luedtAccNo";
            this.luedtAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtAccNo.Properties.Buttons"))))});
            this.luedtAccNo.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.luedtAccNo_Closed);
            // 
            // pnItem
            // 
            this.pnItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnItem.Controls.Add(this.sbtnItemClear2);
            this.pnItem.Controls.Add(this.label2);
            this.pnItem.Controls.Add(this.sbtnItemSetting);
            this.pnItem.Controls.Add(this.luedtItemCode);
            resources.ApplyResources(this.pnItem, "pnItem");
            this.pnItem.Name = "pnItem";
            // 
            // sbtnItemClear2
            // 
            resources.ApplyResources(this.sbtnItemClear2, "sbtnItemClear2");
            this.sbtnItemClear2.Name = "sbtnItemClear2";
            this.sbtnItemClear2.Click += new System.EventHandler(this.sbtnItemClear2_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // sbtnItemSetting
            // 
            resources.ApplyResources(this.sbtnItemSetting, "sbtnItemSetting");
            this.sbtnItemSetting.Name = "sbtnItemSetting";
            this.sbtnItemSetting.Click += new System.EventHandler(this.sbtnItemSetting_Click);
            // 
            // luedtItemCode
            // 
            resources.ApplyResources(this.luedtItemCode, "luedtItemCode");
            this.luedtItemCode.Name = "luedtItemCode";
            this.luedtItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtItemCode.Properties.Buttons"))))});
            this.luedtItemCode.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.luedtItemCode_Closed);
            // 
            // lblFilterByAgent
            // 
            resources.ApplyResources(this.lblFilterByAgent, "lblFilterByAgent");
            this.lblFilterByAgent.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFilterByAgent.Appearance.BackColor")));
            this.lblFilterByAgent.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblFilterByAgent.Appearance.ForeColor")));
            this.lblFilterByAgent.Name = "lblFilterByAgent";
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblFilterByAgent);
            this.Controls.Add(this.gctrPriceHistory);
            this.Controls.Add(this.pnItem);
            this.Controls.Add(this.pnAccNo);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "UCPriceHistory";
            this.barManager1.SetPopupContextMenu(this, this.popupMenu1);
            ((System.ComponentModel.ISupportInitialize)(this.gvPackagePriceHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrPriceHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPriceHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnAccNo)).EndInit();
            this.pnAccNo.ResumeLayout(false);
            this.pnAccNo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnItem)).EndInit();
            this.pnItem.ResumeLayout(false);
            this.pnItem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
