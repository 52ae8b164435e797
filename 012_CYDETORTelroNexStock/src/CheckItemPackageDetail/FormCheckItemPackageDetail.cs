/*
 * Shows, for one chosen item package, each component item's quantities, the largest number of
 * whole packages those items can make, and a per-item summary, then previews, prints or designs a
 * report from the same data. A package is picked in the lookup or through the search dialog, which
 * fills the header text boxes. Show Result picks one of four inquiry queries from the two check
 * boxes and copies the rows into a result table. It stores that table, a summary table and a
 * one-row "Package" table in the inquiry's ResultDataSet, which the helper then hands to the
 * report tools. Preview and print run Show Result first when nothing is bound yet, and the
 * function keys drive the same buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Application;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.CheckItemPackageDetail
{
    [SingleInstanceThreadForm]
    public class FormCheckItemPackageDetail : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Used for permission checks before preview, print and report design, and for the login ID
        /// written to the activity log.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        private IContainer components;

        private DBSetting myDBSetting;
        /// <summary>
        /// Runs the package queries and owns ResultDataSet, the DataSet whose tables are replaced
        /// on each query and later read for reports.
        /// </summary>
        private CheckItemPackageDetailInquiry myItemInquiry;
        /// <summary>
        /// Carries the CalculateAllUOMs and IncludePOSO options between the form and the inquiry,
        /// plus the report option and report data sources.
        /// </summary>
        private CheckItemPackageDetailHelper myFormHelper;
        private DataSet ds = new DataSet();

        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableQty1;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxQty;
        /// <summary>
        /// These four quantity columns are shown or hidden on every query according to the Include
        /// PO/SO check box.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colOnHandQty1;
        private DevExpress.XtraGrid.Columns.GridColumn colPOQty1;
        private DevExpress.XtraGrid.Columns.GridColumn colSOQty1;
        private DevExpress.XtraGrid.Columns.GridColumn colAOQty12;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem11;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panInquiry;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludePOSO;
        private DevExpress.XtraEditors.CheckEdit chkedtCalculateAllUOMs;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton sBtnShowResult;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.PanelControl panSubItem;
        private DevExpress.XtraEditors.GroupControl gbBasicInfo;
        private DevExpress.XtraEditors.TextEdit txtUOM;
        private DevExpress.XtraEditors.TextEdit txtExpiryDate;
        private DevExpress.XtraEditors.TextEdit txtDesc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.PanelControl panBOMItem;
        /// <summary>
        /// The first tab holds the per-item tree and the second holds the summary grid.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_Package;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.SimpleButton sbtnAdvancedSearch;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Read-only box that shows the package quantity derived after each query; see Show Result.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtMaxQty;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        /// <summary>
        /// InitializeComponent must run first because every later step touches designer-created
        /// controls such as the lookup, the check box, the grid view and the tree list.
        /// </summary>
        public FormCheckItemPackageDetail(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myItemInquiry = CheckItemPackageDetailInquiry.Create(myDBSetting);
            this.myFormHelper = new CheckItemPackageDetailHelper(myDBSetting);

            // Fills the package lookup's list source before the user can open it.
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemPackageLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_Package.Properties, myDBSetting);

            // When the multi-UOM module is off the option is hidden and cleared; Show Result still
            // copies the check box state into CalculateAllUOMs on each run.
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiUOM.Enable)
            {
                this.chkedtCalculateAllUOMs.Visible = false;
                myFormHelper.CalculateAllUOMs = false;
            }

            // The layout objects are keyed by the form name and are not stored in fields.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gridView1);
            new CustomizeTreeListLayout(myDBSetting, this.Name, this.treeList1);

            // Applied once now and again whenever the access rights raise the listener, so the
            // Design Report item follows permission changes while the form is open.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Item_Package.htm");
            // Records that this window was opened, using a localized message built with the login
            // user ID.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(
                dbSetting, "", 0, 0, Localizer.GetString(CheckItemPackageDetailString.CheckItemPackageDetailWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Registers UnitPrice and SubTotal as Currency fields and applies that setup to ctrl and
        /// its children; Show Result calls it on the tree's tab after rebuilding the columns.
        /// </summary>
        private void InitializeControl(Control ctrl)
        {
            FormControlUtil formCtrlUtil = new FormControlUtil(myDBSetting, false);
            formCtrlUtil.AddField("UnitPrice", "Currency");
            formCtrlUtil.AddField("SubTotal", "Currency");
            formCtrlUtil.InitControls(ctrl);

        }

        /// <summary>
        /// Adds a read-only tree column bound to fieldName at the given visible position, also
        /// listed in the column customization form; Show Result calls it for each column after
        /// clearing the tree.
        /// </summary>
        private void AddTreeColumn(string fieldName, string displayName, int visibleIndex)
        {
            DevExpress.XtraTreeList.Columns.TreeListColumn tlColumn = treeList1.Columns.AddField(fieldName);
            tlColumn.Caption = displayName;
            tlColumn.VisibleIndex = visibleIndex;
            tlColumn.OptionsColumn.AllowEdit = false;
            tlColumn.OptionsColumn.ShowInCustomizationForm = true;
        }        

        /// <summary>
        /// The three header boxes are cleared first, so an emptied lookup or a code with no
        /// matching row leaves them blank rather than showing the previous package.
        /// </summary>
        private void lookUpEdit_Package_EditValueChanged(object sender, EventArgs e)
        {
            txtExpiryDate.Text = "";
            txtDesc.Text = "";
            txtUOM.Text = "";

            if (lookUpEdit_Package.EditValue == null)
            {
                return;
            }

            // Only the first returned row is read; a null ExpiryDate leaves the date box empty,
            // otherwise the value's default ToString text is shown.
            DataTable dt = myItemInquiry.QueryPackageCode(lookUpEdit_Package.EditValue.ToString());
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["ExpiryDate"] != DBNull.Value)
                {
                    txtExpiryDate.Text = dt.Rows[0]["ExpiryDate"].ToString();
                }
                txtDesc.Text = dt.Rows[0]["Description"].ToString();
                txtUOM.Text = dt.Rows[0]["UserUOM"].ToString();
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the whole result for the selected package: query, copy rows, store tables, derive
        /// the package quantity, rebuild the tree and show or hide the PO/SO columns. With no
        /// package selected it shows an error and returns before any query.
        /// </summary>
        private void sBtnShowResult_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (lookUpEdit_Package.EditValue == null)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(CheckItemPackageDetailString.ErrorMessage_SelectPackageCode));
                return;
            }


            // dtCheckItemPackageResult starts null on each click, so the block below always
            // creates a fresh result table.
            DataTable dtCheckItemPackageResult = null;
            DataTable dt = null;
            myFormHelper.CalculateAllUOMs = chkedtCalculateAllUOMs.Checked;
            myFormHelper.IncludePOSO = chkedtIncludePOSO.Checked;
            try
            {
                // Picks the query from the two options: neither gives GetItemPackage1, PO/SO only
                // gives GetItemPackage3, all UOMs only gives GetItemPackage2, and both give
                // GetItemPackage4.
                if (myFormHelper.CalculateAllUOMs)
                {
                    if (!myFormHelper.IncludePOSO)
                    {
                        dt = myItemInquiry.GetItemPackage2(lookUpEdit_Package.EditValue.ToString());
                    }
                    else
                    {
                        dt = myItemInquiry.GetItemPackage4(lookUpEdit_Package.EditValue.ToString());
                    }
                }
                else
                {
                    if (!myFormHelper.IncludePOSO)
                    {
                        dt = myItemInquiry.GetItemPackage1(lookUpEdit_Package.EditValue.ToString());
                    }
                    else
                    {
                        dt = myItemInquiry.GetItemPackage3(lookUpEdit_Package.EditValue.ToString());
                    }
                }
                

                if (dtCheckItemPackageResult == null)
                {
                    // Copy then Rows.Clear keeps the query's column schema with no rows; ParentKey
                    // is added only if the query did not return it, because the tree uses it as
                    // its parent field.
                    dtCheckItemPackageResult = dt.Copy();
                    dtCheckItemPackageResult.Rows.Clear();
                    if (!dtCheckItemPackageResult.Columns.Contains("ParentKey"))
                    {
                        dtCheckItemPackageResult.Columns.Add("ParentKey", typeof(int));
                    }
                }

                foreach (DataRow drCPKGDetail in dt.Select())
                {
                    // Keeps only the text before the first "." of MaxQty, so "12.75" becomes "12".
                    // A MaxQty value without a "." is kept whole.
                    string s = drCPKGDetail["MaxQty"].ToString();
                    if (s.IndexOf(".") >= 0)
                    {
                        s = s.Remove(s.IndexOf("."));
                    }

                    // Each source row becomes one result row; ParentKey -1 places every item at
                    // the tree's top level, and the quantity and price fields go through the
                    // Convert helper before being stored.
                    DataRow drCheckItemPackage = dtCheckItemPackageResult.NewRow();
                    drCheckItemPackage["ItemCode"] = drCPKGDetail["ItemCode"];
                    drCheckItemPackage["ParentKey"] = -1;
                    drCheckItemPackage["RequiredQty"] = Convert.ToInt32(drCPKGDetail["RequiredQty"]);
                    drCheckItemPackage["Description"] = drCPKGDetail["Description"];
                    drCheckItemPackage["UnitPrice"] = Convert.ToDecimal(drCPKGDetail["UnitPrice"]);
                    drCheckItemPackage["SubTotal"] = Convert.ToDecimal(drCPKGDetail["SubTotal"]);
                    drCheckItemPackage["UOM"] = drCPKGDetail["UOM"];
                    // An empty MaxQty text is stored as DBNull, so the row drops out of the MaxQty
                    // >= 0 filter below.
                    drCheckItemPackage["MaxQty"] = s.Length > 0 ? (object)s : DBNull.Value;
                    drCheckItemPackage["AvailableQty"] = Convert.ToInt32(drCPKGDetail["AvailableQty"]);
                    // The on-hand, PO, SO and AO quantities are copied only when Include PO/SO is
                    // on; otherwise those cells keep the column default.
                    if (myFormHelper.IncludePOSO)
                    {
                        drCheckItemPackage["OnHandQty"] = Convert.ToInt32(drCPKGDetail["OnHandQty"]);
                        drCheckItemPackage["POQty"] = Convert.ToInt32(drCPKGDetail["POQty"]);
                        drCheckItemPackage["SOQty"] = Convert.ToInt32(drCPKGDetail["SOQty"]);
                        drCheckItemPackage["AOQty1"] = Convert.ToInt32(drCPKGDetail["AOQty1"]);
                    }

                    dtCheckItemPackageResult.Rows.Add(drCheckItemPackage);
                }

                if (dtCheckItemPackageResult != null)
                {
                    // A DataSet cannot hold two tables with the same name, so the previous run's
                    // table is removed before the new one is added; the summary and "Package"
                    // tables are replaced the same way.
                    if (myItemInquiry.ResultDataSet.Tables.Contains(dtCheckItemPackageResult.TableName))
                    {
                        myItemInquiry.ResultDataSet.Tables.Remove(dtCheckItemPackageResult.TableName);
                    }
                    myItemInquiry.ResultDataSet.Tables.Add(dtCheckItemPackageResult);
                }

                // The summary is built from the result rows with the current options and is bound
                // to the grid on the second tab.
                DataTable drCheckItemPackageSummary = myItemInquiry.BuildSummary(dtCheckItemPackageResult, myFormHelper);
                if (myItemInquiry.ResultDataSet.Tables.Contains(drCheckItemPackageSummary.TableName))
                {
                    myItemInquiry.ResultDataSet.Tables.Remove(drCheckItemPackageSummary.TableName);
                }
                myItemInquiry.ResultDataSet.Tables.Add(drCheckItemPackageSummary);
                gridControl1.DataSource = drCheckItemPackageSummary;

                // The filter keeps rows whose MaxQty is set and not negative, and the ascending
                // sort puts the lowest value first.
                DataView dv = new DataView();
                dv.Table = dtCheckItemPackageResult;
                dv.RowFilter = "MaxQty >= 0";
                dv.Sort = "MaxQty Asc";

                DataTable dt1 = dv.ToTable();
                // If any row was filtered out the package quantity is "0"; for example, three
                // items where one has no MaxQty leave two rows in the view, the counts differ, and
                // "0" is shown. An empty result shows "", otherwise the first sorted row's MaxQty
                // is shown.
                if (dtCheckItemPackageResult.Rows.Count != dt1.Rows.Count)
                {
                    txtMaxQty.Text = "0";
                }
                else if (dt1.Rows.Count == 0)
                {
                    txtMaxQty.Text = "";
                }
                else
                {
                    txtMaxQty.Text = dt1.Rows[0]["MaxQty"].ToString();
                }
                // The highlight is set only when a value is shown; this method does not reset it.
                if (txtMaxQty.Text != "")
                {
                    txtMaxQty.BackColor = Color.LightYellow;
                }

                //For print out use
                DataTable drCheckItemPackage1 = myItemInquiry.QueryPackageCode(lookUpEdit_Package.EditValue.ToString());
                drCheckItemPackage1.TableName = "Package";
                if (!drCheckItemPackage1.Columns.Contains("MaxQty"))
                {
                    drCheckItemPackage1.Columns.Add("MaxQty");
                }
                if (drCheckItemPackage1.Rows.Count > 0)
                {
                    drCheckItemPackage1.Rows[0]["MaxQty"] = txtMaxQty.Text;
                }
                if (myItemInquiry.ResultDataSet.Tables.Contains("Package"))
                {
                    myItemInquiry.ResultDataSet.Tables.Remove("Package");
                }
                myItemInquiry.ResultDataSet.Tables.Add(drCheckItemPackage1);

                // Unbinding and clearing the columns before adding them stops columns from piling
                // up over repeated runs; binding comes after the base columns exist.
                treeList1.DataSource = null;
                treeList1.Columns.Clear();
                AddTreeColumn("ItemCode", "Item Code", 1);
                AddTreeColumn("Description", "Description", 2);
                AddTreeColumn("UOM", "UOM", 3);
                AddTreeColumn("UnitPrice", "Unit Price", 4);
                AddTreeColumn("SubTotal", "Sub Total", 5);
                AddTreeColumn("RequiredQty", "Required Qty", 6);
                AddTreeColumn("AvailableQty", "Available Qty", 7);
                AddTreeColumn("MaxQty", "Max. Package Qty", 8);
                treeList1.DataSource = dtCheckItemPackageResult;

                // Hands the refreshed ResultDataSet to the helper, whose report data sources are
                // used by preview, print and design.
                myFormHelper.dsCheckItemPackage = myItemInquiry.ResultDataSet;

                // The PO/SO tree columns are added after binding at positions 3 to 6, and the
                // matching grid columns are placed at 1 to 4 or hidden with index -1.
                if (chkedtIncludePOSO.Checked)
                {
                    AddTreeColumn("OnHandQty", "On Hand Qty", 3);
                    AddTreeColumn("POQty", "PO Qty", 4);
                    AddTreeColumn("SOQty", "SO Qty", 5);
                    AddTreeColumn("AOQty1", "AO Qty", 6);

                    this.colOnHandQty1.VisibleIndex = 1;
                    this.colPOQty1.VisibleIndex = 2;
                    this.colSOQty1.VisibleIndex = 3;
                    this.colAOQty12.VisibleIndex = 4;

                }
                else
                {
                    this.colOnHandQty1.VisibleIndex = -1;
                    this.colPOQty1.VisibleIndex = -1;
                    this.colSOQty1.VisibleIndex = -1;
                    this.colAOQty12.VisibleIndex = -1;
                }

                CYDETOR.TelroNex.ActivityStream.Activity.Log(
                    myDBSetting, "", 0, 0, Localizer.GetString(CheckItemPackageDetailString.InquiredCheckItemPackageDetail, myUserAuthentication.LoginUserID), "");
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.ToString());
            }

            // These two items are enabled after each run that reaches this point, including one
            // whose AppException was caught.
            sbtnToggleOptions.Enabled = true;
            barBtnDesignReport.Enabled = true;


            // Re-applies the currency setup to the tab now that its tree columns were recreated.
            InitializeControl(xtraTabPage1);
            Cursor.Current = oldCursor;
        }

        /// <summary>
        /// An unbound tree triggers a query first; if it is still unbound, for example because no
        /// package is selected, preview stops. Without the preview permission it also stops, and
        /// the report info names the print and export permissions.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            if (treeList1.DataSource == null)
            {
                sBtnShowResult.PerformClick();
            }
            if (treeList1.DataSource == null)
            {
                return;
            }
            if (!myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_PKG_DETAIL_PREVIEW", this))
            {
                return;
            }
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ReportInfo info = new ReportInfo
                    (Localizer.GetString(CheckItemPackageDetailString.CheckItemPackageDetailReport), "INQ_ITEM_PKG_DETAIL_PRINT", "INQ_ITEM_PKG_DETAIL_EXPORT", "");
                // Uses the helper's designer data source and the current report option.
                ReportTool.PreviewReport("Check Item Package Detail", myFormHelper.GetReportDesignerDataSource(), myDBSetting, true, false, myFormHelper.ReportOption, info);

            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Same flow as preview, but checks the print permission and sends the report to print
        /// instead.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (treeList1.DataSource == null)
            {
                sBtnShowResult.PerformClick();
            }
            if (treeList1.DataSource == null)
            {
                return;
            }
            if (!myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_PKG_DETAIL_PRINT", this))
            {
                return;
            }
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ReportInfo info = new ReportInfo
                    (Localizer.GetString(CheckItemPackageDetailString.CheckItemPackageDetailReport), "INQ_ITEM_PKG_DETAIL_PRINT", "INQ_ITEM_PKG_DETAIL_EXPORT", "");
                ReportTool.PrintReport("Check Item Package Detail", myFormHelper.GetReportDesignerDataSource(), myDBSetting, true, myFormHelper.ReportOption, info);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Opens the package search; on OK only the first selected document key is used.
        /// </summary>
        private void sbtnAdvancedSearch_Click(object sender, EventArgs e)
        {
            using (CYDETOR.TelroNex.Stock.ItemPackage.FormItemPackageSearch dlg = new CYDETOR.TelroNex.Stock.ItemPackage.FormItemPackageSearch(myDBSetting, false, false))
            {
                dlg.ShowDialog(this);
                if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    long docKey = Convert.ToInt64(dlg.SelectedDocKeys.GetValue(0));
                    // The header boxes and the lookup text are cleared before the lookup by
                    // document key, so a key with no matching row leaves them empty.
                    txtExpiryDate.Text = "";
                    txtDesc.Text = "";
                    txtUOM.Text = "";
                    lookUpEdit_Package.Text = "";

                    DataTable dt = myItemInquiry.QueryDocKey(docKey);
                    if (dt.Rows.Count > 0)
                    {
                        if (dt.Rows[0]["ExpiryDate"] != DBNull.Value)
                        {
                            DateTime ExpiryDate = Convert.ToDateTime(dt.Rows[0]["ExpiryDate"]);
                            // Here the expiry date is formatted as day/month/year with the
                            // invariant culture, unlike the lookup handler, which uses the value's
                            // default text.
                            txtExpiryDate.Text = ExpiryDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        txtDesc.Text = dt.Rows[0]["Description"].ToString();
                        txtUOM.Text = dt.Rows[0]["UserUOM"].ToString();
                        lookUpEdit_Package.Text = dt.Rows[0]["PackageCode"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// The form has KeyPreview set, so these keys reach it before the focused control; each
        /// shortcut fires only when its button is enabled, except Escape, which closes the form,
        /// and F, which opens the search dialog.
        /// </summary>
        private void FormCheckItemPackageDetail_KeyDown(object sender, KeyEventArgs e)
        {
            //F9 shortcut key
            if (e.KeyCode == Keys.F9)
            {
                if (this.sBtnShowResult.Enabled)
                {
                    this.sBtnShowResult.PerformClick();
                }
            }
            //F8 shortcut key
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton1.Enabled)
                {
                    this.previewButton1.PerformClick();
                }
            }
            //F7 shortcut key
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton1.Enabled)
                {
                    this.printButton1.PerformClick();
                }
            }
            //F6 shortcut key
            else if (e.KeyCode == Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                {
                    this.sbtnToggleOptions.PerformClick();
                }
            }
            //Escape shortcut key
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            //F shortcut key
            else if (e.KeyCode == Keys.F)
            {
                sbtnAdvancedSearch.PerformClick();
            }
        }

        /// <summary>
        /// Design uses GetReportDataSource, while preview and print use
        /// GetReportDesignerDataSource.
        /// </summary>
        private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Check Item Package Detail", myFormHelper.GetReportDataSource(), myDBSetting);
        }        

        /// <summary>
        /// The report option is saved after the option dialog closes, without reading any result
        /// from the dialog.
        /// </summary>
        private void barBtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Flips the options panel and sets the button caption to the action that the next click
        /// will perform.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            this.panInquiry.Visible = !this.panInquiry.Visible;
            if (this.panInquiry.Visible)
                sbtnToggleOptions.Text = Localizer.GetString(CheckItemPackageDetailString.HideOptions); 
            else
                sbtnToggleOptions.Text = Localizer.GetString(CheckItemPackageDetailString.ShowOptions);
        }

        /// <summary>
        /// Controls only visibility, based on the TOOLS_RPT_SHOW right; the item also starts
        /// disabled and is enabled only after a query.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool IsDesignReportEnabled = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = IsDesignReportEnabled.ToBarItemVisibility();
        }

        /// <summary>
        /// Disposes the designer component container when the form is disposed, then lets the base
        /// form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from localized resources; it sets the tree's key field to "Key" and
        /// its parent field to "ParentKey", turns on KeyPreview for the shortcuts, and makes the
        /// Close button the form's cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCheckItemPackageDetail));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panInquiry = new DevExpress.XtraEditors.PanelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.sbtnAdvancedSearch = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.lookUpEdit_Package = new DevExpress.XtraEditors.LookUpEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.chkedtIncludePOSO = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCalculateAllUOMs = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnShowResult = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panSubItem = new DevExpress.XtraEditors.PanelControl();
            this.gbBasicInfo = new DevExpress.XtraEditors.GroupControl();
            this.txtMaxQty = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.txtUOM = new DevExpress.XtraEditors.TextEdit();
            this.txtExpiryDate = new DevExpress.XtraEditors.TextEdit();
            this.txtDesc = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panBOMItem = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnHandQty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPOQty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSOQty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAOQty12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem11 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            ((System.ComponentModel.ISupportInitialize)(this.panInquiry)).BeginInit();
            this.panInquiry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_Package.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePOSO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCalculateAllUOMs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSubItem)).BeginInit();
            this.panSubItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbBasicInfo)).BeginInit();
            this.gbBasicInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExpiryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBOMItem)).BeginInit();
            this.panBOMItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Item_Package.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panInquiry
            // 
            resources.ApplyResources(this.panInquiry, "panInquiry");
            this.panInquiry.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panInquiry.Controls.Add(this.groupControl2);
            this.panInquiry.Name = "panInquiry";
            // 
            // groupControl2
            // 
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Controls.Add(this.sbtnAdvancedSearch);
            this.groupControl2.Controls.Add(this.lookUpEdit_Package);
            this.groupControl2.Controls.Add(this.label5);
            this.groupControl2.Controls.Add(this.chkedtIncludePOSO);
            this.groupControl2.Controls.Add(this.chkedtCalculateAllUOMs);
            this.groupControl2.Name = "groupControl2";
            // 
            // sbtnAdvancedSearch
            // 
            resources.ApplyResources(this.sbtnAdvancedSearch, "sbtnAdvancedSearch");
            this.sbtnAdvancedSearch.ImageIndex = 6;
            this.sbtnAdvancedSearch.ImageList = this.imageList1;
            this.sbtnAdvancedSearch.Name = "sbtnAdvancedSearch";
            this.sbtnAdvancedSearch.Click += new System.EventHandler(this.sbtnAdvancedSearch_Click);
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
            // lookUpEdit_Package
            // 
            resources.ApplyResources(this.lookUpEdit_Package, "lookUpEdit_Package");
            this.lookUpEdit_Package.Name = "lookUpEdit_Package";
            this.lookUpEdit_Package.Properties.AccessibleDescription = resources.GetString("lookUpEdit_Package.Properties.AccessibleDescription");
            this.lookUpEdit_Package.Properties.AccessibleName = resources.GetString("lookUpEdit_Package.Properties.AccessibleName");
            this.lookUpEdit_Package.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEdit_Package.Properties.AutoHeight")));
            this.lookUpEdit_Package.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_Package.Properties.Buttons"))))});
            this.lookUpEdit_Package.Properties.NullValuePrompt = resources.GetString("lookUpEdit_Package.Properties.NullValuePrompt");
            this.lookUpEdit_Package.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEdit_Package.Properties.NullValuePromptShowForEmptyValue")));
            this.lookUpEdit_Package.EditValueChanged += new System.EventHandler(this.lookUpEdit_Package_EditValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // chkedtIncludePOSO
            // 
            resources.ApplyResources(this.chkedtIncludePOSO, "chkedtIncludePOSO");
            this.chkedtIncludePOSO.Name = "chkedtIncludePOSO";
            this.chkedtIncludePOSO.Properties.AccessibleDescription = resources.GetString("chkedtIncludePOSO.Properties.AccessibleDescription");
            this.chkedtIncludePOSO.Properties.AccessibleName = resources.GetString("chkedtIncludePOSO.Properties.AccessibleName");
            this.chkedtIncludePOSO.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludePOSO.Properties.AutoHeight")));
            this.chkedtIncludePOSO.Properties.Caption = resources.GetString("chkedtIncludePOSO.Properties.Caption");
            this.chkedtIncludePOSO.Properties.DisplayValueChecked = resources.GetString("chkedtIncludePOSO.Properties.DisplayValueChecked");
            this.chkedtIncludePOSO.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludePOSO.Properties.DisplayValueGrayed");
            this.chkedtIncludePOSO.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludePOSO.Properties.DisplayValueUnchecked");
            // 
            // chkedtCalculateAllUOMs
            // 
            resources.ApplyResources(this.chkedtCalculateAllUOMs, "chkedtCalculateAllUOMs");
            this.chkedtCalculateAllUOMs.Name = "chkedtCalculateAllUOMs";
            this.chkedtCalculateAllUOMs.Properties.AccessibleDescription = resources.GetString("chkedtCalculateAllUOMs.Properties.AccessibleDescription");
            this.chkedtCalculateAllUOMs.Properties.AccessibleName = resources.GetString("chkedtCalculateAllUOMs.Properties.AccessibleName");
            this.chkedtCalculateAllUOMs.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtCalculateAllUOMs.Properties.AutoHeight")));
            this.chkedtCalculateAllUOMs.Properties.Caption = resources.GetString("chkedtCalculateAllUOMs.Properties.Caption");
            this.chkedtCalculateAllUOMs.Properties.DisplayValueChecked = resources.GetString("chkedtCalculateAllUOMs.Properties.DisplayValueChecked");
            this.chkedtCalculateAllUOMs.Properties.DisplayValueGrayed = resources.GetString("chkedtCalculateAllUOMs.Properties.DisplayValueGrayed");
            this.chkedtCalculateAllUOMs.Properties.DisplayValueUnchecked = resources.GetString("chkedtCalculateAllUOMs.Properties.DisplayValueUnchecked");
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.printButton1);
            this.panelControl1.Controls.Add(this.previewButton1);
            this.panelControl1.Controls.Add(this.sbtnToggleOptions);
            this.panelControl1.Controls.Add(this.sBtnShowResult);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Name = "panelControl1";
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sBtnShowResult
            // 
            resources.ApplyResources(this.sBtnShowResult, "sBtnShowResult");
            this.sBtnShowResult.Name = "sBtnShowResult";
            this.sBtnShowResult.Click += new System.EventHandler(this.sBtnShowResult_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panSubItem
            // 
            resources.ApplyResources(this.panSubItem, "panSubItem");
            this.panSubItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panSubItem.Controls.Add(this.gbBasicInfo);
            this.panSubItem.Name = "panSubItem";
            // 
            // gbBasicInfo
            // 
            resources.ApplyResources(this.gbBasicInfo, "gbBasicInfo");
            this.gbBasicInfo.Controls.Add(this.txtMaxQty);
            this.gbBasicInfo.Controls.Add(this.label6);
            this.gbBasicInfo.Controls.Add(this.txtUOM);
            this.gbBasicInfo.Controls.Add(this.txtExpiryDate);
            this.gbBasicInfo.Controls.Add(this.txtDesc);
            this.gbBasicInfo.Controls.Add(this.label4);
            this.gbBasicInfo.Controls.Add(this.label3);
            this.gbBasicInfo.Controls.Add(this.label1);
            this.gbBasicInfo.Name = "gbBasicInfo";
            // 
            // txtMaxQty
            // 
            resources.ApplyResources(this.txtMaxQty, "txtMaxQty");
            this.txtMaxQty.Name = "txtMaxQty";
            this.txtMaxQty.Properties.AccessibleDescription = resources.GetString("txtMaxQty.Properties.AccessibleDescription");
            this.txtMaxQty.Properties.AccessibleName = resources.GetString("txtMaxQty.Properties.AccessibleName");
            this.txtMaxQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtMaxQty.Properties.Appearance.BackColor")));
            this.txtMaxQty.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtMaxQty.Properties.Appearance.ForeColor")));
            this.txtMaxQty.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("txtMaxQty.Properties.Appearance.GradientMode")));
            this.txtMaxQty.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("txtMaxQty.Properties.Appearance.Image")));
            this.txtMaxQty.Properties.Appearance.Options.UseBackColor = true;
            this.txtMaxQty.Properties.Appearance.Options.UseForeColor = true;
            this.txtMaxQty.Properties.AutoHeight = ((bool)(resources.GetObject("txtMaxQty.Properties.AutoHeight")));
            this.txtMaxQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtMaxQty.Properties.Mask.AutoComplete")));
            this.txtMaxQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtMaxQty.Properties.Mask.BeepOnError")));
            this.txtMaxQty.Properties.Mask.EditMask = resources.GetString("txtMaxQty.Properties.Mask.EditMask");
            this.txtMaxQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtMaxQty.Properties.Mask.IgnoreMaskBlank")));
            this.txtMaxQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtMaxQty.Properties.Mask.MaskType")));
            this.txtMaxQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtMaxQty.Properties.Mask.PlaceHolder")));
            this.txtMaxQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtMaxQty.Properties.Mask.SaveLiteral")));
            this.txtMaxQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtMaxQty.Properties.Mask.ShowPlaceHolders")));
            this.txtMaxQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtMaxQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtMaxQty.Properties.NullValuePrompt = resources.GetString("txtMaxQty.Properties.NullValuePrompt");
            this.txtMaxQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtMaxQty.Properties.NullValuePromptShowForEmptyValue")));
            this.txtMaxQty.Properties.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtUOM
            // 
            resources.ApplyResources(this.txtUOM, "txtUOM");
            this.txtUOM.Name = "txtUOM";
            this.txtUOM.Properties.AccessibleDescription = resources.GetString("txtUOM.Properties.AccessibleDescription");
            this.txtUOM.Properties.AccessibleName = resources.GetString("txtUOM.Properties.AccessibleName");
            this.txtUOM.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtUOM.Properties.Appearance.BackColor")));
            this.txtUOM.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtUOM.Properties.Appearance.ForeColor")));
            this.txtUOM.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("txtUOM.Properties.Appearance.GradientMode")));
            this.txtUOM.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("txtUOM.Properties.Appearance.Image")));
            this.txtUOM.Properties.Appearance.Options.UseBackColor = true;
            this.txtUOM.Properties.Appearance.Options.UseForeColor = true;
            this.txtUOM.Properties.AutoHeight = ((bool)(resources.GetObject("txtUOM.Properties.AutoHeight")));
            this.txtUOM.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtUOM.Properties.Mask.AutoComplete")));
            this.txtUOM.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtUOM.Properties.Mask.BeepOnError")));
            this.txtUOM.Properties.Mask.EditMask = resources.GetString("txtUOM.Properties.Mask.EditMask");
            this.txtUOM.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtUOM.Properties.Mask.IgnoreMaskBlank")));
            this.txtUOM.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtUOM.Properties.Mask.MaskType")));
            this.txtUOM.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtUOM.Properties.Mask.PlaceHolder")));
            this.txtUOM.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtUOM.Properties.Mask.SaveLiteral")));
            this.txtUOM.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtUOM.Properties.Mask.ShowPlaceHolders")));
            this.txtUOM.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtUOM.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtUOM.Properties.NullValuePrompt = resources.GetString("txtUOM.Properties.NullValuePrompt");
            this.txtUOM.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtUOM.Properties.NullValuePromptShowForEmptyValue")));
            this.txtUOM.Properties.ReadOnly = true;
            // 
            // txtExpiryDate
            // 
            resources.ApplyResources(this.txtExpiryDate, "txtExpiryDate");
            this.txtExpiryDate.Name = "txtExpiryDate";
            this.txtExpiryDate.Properties.AccessibleDescription = resources.GetString("txtExpiryDate.Properties.AccessibleDescription");
            this.txtExpiryDate.Properties.AccessibleName = resources.GetString("txtExpiryDate.Properties.AccessibleName");
            this.txtExpiryDate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtExpiryDate.Properties.Appearance.BackColor")));
            this.txtExpiryDate.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtExpiryDate.Properties.Appearance.ForeColor")));
            this.txtExpiryDate.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("txtExpiryDate.Properties.Appearance.GradientMode")));
            this.txtExpiryDate.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("txtExpiryDate.Properties.Appearance.Image")));
            this.txtExpiryDate.Properties.Appearance.Options.UseBackColor = true;
            this.txtExpiryDate.Properties.Appearance.Options.UseForeColor = true;
            this.txtExpiryDate.Properties.AutoHeight = ((bool)(resources.GetObject("txtExpiryDate.Properties.AutoHeight")));
            this.txtExpiryDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtExpiryDate.Properties.Mask.AutoComplete")));
            this.txtExpiryDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtExpiryDate.Properties.Mask.BeepOnError")));
            this.txtExpiryDate.Properties.Mask.EditMask = resources.GetString("txtExpiryDate.Properties.Mask.EditMask");
            this.txtExpiryDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtExpiryDate.Properties.Mask.IgnoreMaskBlank")));
            this.txtExpiryDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtExpiryDate.Properties.Mask.MaskType")));
            this.txtExpiryDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtExpiryDate.Properties.Mask.PlaceHolder")));
            this.txtExpiryDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtExpiryDate.Properties.Mask.SaveLiteral")));
            this.txtExpiryDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtExpiryDate.Properties.Mask.ShowPlaceHolders")));
            this.txtExpiryDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtExpiryDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtExpiryDate.Properties.NullValuePrompt = resources.GetString("txtExpiryDate.Properties.NullValuePrompt");
            this.txtExpiryDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtExpiryDate.Properties.NullValuePromptShowForEmptyValue")));
            this.txtExpiryDate.Properties.ReadOnly = true;
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Properties.AccessibleDescription = resources.GetString("txtDesc.Properties.AccessibleDescription");
            this.txtDesc.Properties.AccessibleName = resources.GetString("txtDesc.Properties.AccessibleName");
            this.txtDesc.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtDesc.Properties.Appearance.BackColor")));
            this.txtDesc.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtDesc.Properties.Appearance.ForeColor")));
            this.txtDesc.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("txtDesc.Properties.Appearance.GradientMode")));
            this.txtDesc.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("txtDesc.Properties.Appearance.Image")));
            this.txtDesc.Properties.Appearance.Options.UseBackColor = true;
            this.txtDesc.Properties.Appearance.Options.UseForeColor = true;
            this.txtDesc.Properties.AutoHeight = ((bool)(resources.GetObject("txtDesc.Properties.AutoHeight")));
            this.txtDesc.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtDesc.Properties.Mask.AutoComplete")));
            this.txtDesc.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtDesc.Properties.Mask.BeepOnError")));
            this.txtDesc.Properties.Mask.EditMask = resources.GetString("txtDesc.Properties.Mask.EditMask");
            this.txtDesc.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtDesc.Properties.Mask.IgnoreMaskBlank")));
            this.txtDesc.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtDesc.Properties.Mask.MaskType")));
            this.txtDesc.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtDesc.Properties.Mask.PlaceHolder")));
            this.txtDesc.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtDesc.Properties.Mask.SaveLiteral")));
            this.txtDesc.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtDesc.Properties.Mask.ShowPlaceHolders")));
            this.txtDesc.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtDesc.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtDesc.Properties.NullValuePrompt = resources.GetString("txtDesc.Properties.NullValuePrompt");
            this.txtDesc.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtDesc.Properties.NullValuePromptShowForEmptyValue")));
            this.txtDesc.Properties.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panBOMItem
            // 
            resources.ApplyResources(this.panBOMItem, "panBOMItem");
            this.panBOMItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBOMItem.Controls.Add(this.xtraTabControl1);
            this.panBOMItem.Name = "panBOMItem";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.treeList1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // treeList1
            // 
            resources.ApplyResources(this.treeList1, "treeList1");
            this.treeList1.KeyFieldName = "Key";
            this.treeList1.Name = "treeList1";
            this.treeList1.ParentFieldName = "ParentKey";
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Controls.Add(this.gridControl1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleDescription");
            this.gridControl1.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleName");
            this.gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl1.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl1.EmbeddedNavigator.Anchor")));
            this.gridControl1.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImage")));
            this.gridControl1.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridControl1.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridControl1.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridControl1.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridControl1.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl1.EmbeddedNavigator.ImeMode")));
            this.gridControl1.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl1.EmbeddedNavigator.MaximumSize")));
            this.gridControl1.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl1.EmbeddedNavigator.TextLocation")));
            this.gridControl1.EmbeddedNavigator.ToolTip = resources.GetString("gridControl1.EmbeddedNavigator.ToolTip");
            this.gridControl1.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl1.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl1.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl1.EmbeddedNavigator.ToolTipTitle");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colAvailableQty1,
            this.colMaxQty,
            this.colOnHandQty1,
            this.colPOQty1,
            this.colSOQty1,
            this.colAOQty12});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colAvailableQty1
            // 
            resources.ApplyResources(this.colAvailableQty1, "colAvailableQty1");
            this.colAvailableQty1.FieldName = "AvailableQty";
            this.colAvailableQty1.Name = "colAvailableQty1";
            // 
            // colMaxQty
            // 
            resources.ApplyResources(this.colMaxQty, "colMaxQty");
            this.colMaxQty.FieldName = "MaxQty";
            this.colMaxQty.Name = "colMaxQty";
            // 
            // colOnHandQty1
            // 
            resources.ApplyResources(this.colOnHandQty1, "colOnHandQty1");
            this.colOnHandQty1.FieldName = "OnHandQty";
            this.colOnHandQty1.Name = "colOnHandQty1";
            // 
            // colPOQty1
            // 
            resources.ApplyResources(this.colPOQty1, "colPOQty1");
            this.colPOQty1.FieldName = "POQty";
            this.colPOQty1.Name = "colPOQty1";
            // 
            // colSOQty1
            // 
            resources.ApplyResources(this.colSOQty1, "colSOQty1");
            this.colSOQty1.FieldName = "SOQty";
            this.colSOQty1.Name = "colSOQty1";
            // 
            // colAOQty12
            // 
            resources.ApplyResources(this.colAOQty12, "colAOQty12");
            this.colAOQty12.FieldName = "AOQty1";
            this.colAOQty12.Name = "colAOQty12";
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
            this.barSubItem11,
            this.barBtnDesignReport,
            this.barBtnReportOption,
            this.barSubItem1});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
            // 
            // bar1
            // 
            this.bar1.BarName = "bar1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem11, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem11
            // 
            resources.ApplyResources(this.barSubItem11, "barSubItem11");
            this.barSubItem11.Id = 2;
            this.barSubItem11.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
            this.barSubItem11.MergeOrder = 1;
            this.barSubItem11.Name = "barSubItem11";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Enabled = false;
            this.barBtnDesignReport.Id = 4;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignReport_ItemClick);
            // 
            // barBtnReportOption
            // 
            resources.ApplyResources(this.barBtnReportOption, "barBtnReportOption");
            this.barBtnReportOption.Id = 8;
            this.barBtnReportOption.Name = "barBtnReportOption";
            this.barBtnReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReportOption_ItemClick);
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
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 9;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // FormCheckItemPackageDetail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panBOMItem);
            this.Controls.Add(this.panSubItem);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panInquiry);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormCheckItemPackageDetail";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCheckItemPackageDetail_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panInquiry)).EndInit();
            this.panInquiry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_Package.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePOSO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCalculateAllUOMs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panSubItem)).EndInit();
            this.panSubItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbBasicInfo)).EndInit();
            this.gbBasicInfo.ResumeLayout(false);
            this.gbBasicInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExpiryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBOMItem)).EndInit();
            this.panBOMItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
