/*
 * Handles the purchase-analysis-by-document form's events. It swaps between a basic and an
 * advanced criteria panel, keeps the grouping combos and their dependent checkboxes consistent,
 * writes option changes into myFormHelper.Criteria, and runs the preview, print, load and close
 * steps. Both panels edit one shared Criteria object: filter selectors on either panel are
 * initialized from the same filter instances, while plain controls are copied across whenever the
 * panel is switched. myFromDateEdit and myToDateEdit are repointed on each switch to the visible
 * panel's date editors. Preview and print check an access right, run the inquiry if the grid has
 * no data source yet, and then pass the helper's data source to ReportTool.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;

using CYDETOR.TelroNex.Invoicing.Purchase.Report;
using CYDETOR.TelroNex.Invoicing.Reports;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraReport;

using DevExpress.XtraReports.Parameters;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    public partial class FormPurchaseAnalysisByDocument : XtraForm
    {
        #region Event

        /// <summary>
        /// Criteria.AdvancedOptions holds the current mode. When it is true, the advanced panel
        /// (panelCriteria) is showing and the click moves to the basic panel (pnCriteriaBasic);
        /// when it is false, the click does the reverse. The caption is set to name the mode the
        /// next click will switch to.
        /// </summary>
        private void barbtnAdvancedFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                this.barbtnAdvancedFilter.Caption = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_AdvancedOptions);
                this.pnCriteriaBasic.Visible = true;
                this.panelCriteria.Visible = false;
                // The flag is flipped inside each branch, so the next click takes the other
                // branch.
                myFormHelper.Criteria.AdvancedOptions = false;
                // Only the creditor and item selectors are on the basic panel, so only those two
                // are re-initialized. They get the same filter objects as the advanced selectors,
                // so codes picked on either panel are kept.
                this.ucCreditorSelector2.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorCodeFilter);
                this.ucItemSelector2.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemCodeFilter);
                // Each plain option is copied from its advanced control to its basic twin, so the
                // report runs with the same settings after the switch. Note the pairing for
                // total-with-tax: edtShowTotalWithTax is the basic twin and edtShowTotalWithTaxAdv
                // is the advanced one.
                this.chkedtShowCriteria2.Checked = this.chkedtShowCriteria.Checked;
                this.cboedtGroupLevel12.SelectedIndex = this.cboedtGroupLevel1.SelectedIndex;
                this.cboedtGroupLevel22.SelectedIndex = this.cboedtGroupLevel2.SelectedIndex;
                this.chkedtShowDetail12.Checked = this.chkedtShowDetail1.Checked;
                this.chkedtShowDetail22.Checked = this.chkedtShowDetail2.Checked;
                this.chkedtIncludeEmpty12.Checked = this.chkedtIncludeEmpty1.Checked;
                this.chkedtIncludeEmpty22.Checked = this.chkedtIncludeEmpty2.Checked;
                this.edtShowTotalWithTax.Checked = this.edtShowTotalWithTaxAdv.Checked;
                this.chkedtShowPurchaseSummary2.Checked = this.chkedtShowPurchaseSummary1.Checked;
                this.chkedtShowDescription2.Checked = this.chkedtShowDescription1.Checked;
                this.dateEditFrom2.DateTime = this.dateEditFrom.DateTime;
                this.dateEditTo2.DateTime = this.dateEditTo.DateTime;

                // Later date reads go through these two fields, so they must point at the editors
                // on the panel that is now visible.
                this.myFromDateEdit = this.dateEditFrom2;
                this.myToDateEdit = this.dateEditTo2;
            }
            else
            {

                // Entering advanced mode initializes every selector on the advanced panel against
                // its own filter in Criteria. This includes the selectors the basic panel lacks:
                // agent, area, creditor type, purchase location, item group, item type, item
                // location and currency.
                this.barbtnAdvancedFilter.Caption = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_BasicOptions);
                this.pnCriteriaBasic.Visible = false;
                this.panelCriteria.Visible = true;
                myFormHelper.Criteria.AdvancedOptions = true;
                this.ucCreditorSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorCodeFilter);
                this.ucPurchaseAgentSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.AgentFilter);
                this.ucAreaSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.AreaFilter);
                this.ucCreditorTypeSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorTypeFilter);
                this.ucLocationSelector2.Initialize(this.myDBSetting, this.myFormHelper.Criteria.PurchaseLocationFilter);
                // ucLocationSelector2 is set to purchase locations, while ucLocationSelector1
                // below is bound to the item-location filter.
                this.ucLocationSelector2.LocationType = UCLocationType.PurchaseLocation;
                this.ucItemSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemCodeFilter);
                this.ucItemGroupSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemGroupFilter);
                this.ucItemTypeSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemTypeFilter);
                this.ucLocationSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemLocationFilter);
                this.ucCurrencySelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CurrencyCodeFilter);
                // This is the reverse of the copy done when leaving advanced mode, so values
                // edited on the basic panel carry over.
                this.chkedtShowCriteria.Checked = this.chkedtShowCriteria2.Checked;
                this.cboedtGroupLevel1.SelectedIndex = this.cboedtGroupLevel12.SelectedIndex;
                this.cboedtGroupLevel2.SelectedIndex = this.cboedtGroupLevel22.SelectedIndex;
                this.chkedtShowDetail1.Checked = this.chkedtShowDetail12.Checked;
                this.chkedtShowDetail2.Checked = this.chkedtShowDetail22.Checked;
                this.chkedtIncludeEmpty1.Checked = this.chkedtIncludeEmpty12.Checked;
                this.chkedtIncludeEmpty2.Checked = this.chkedtIncludeEmpty22.Checked;
                this.edtShowTotalWithTaxAdv.Checked = this.edtShowTotalWithTax.Checked;
                this.chkedtShowPurchaseSummary1.Checked = this.chkedtShowPurchaseSummary2.Checked;
                this.chkedtShowDescription1.Checked = this.chkedtShowDescription2.Checked;
                this.dateEditFrom.DateTime = this.dateEditFrom2.DateTime;
                this.dateEditTo.DateTime = this.dateEditTo2.DateTime;
                this.myFromDateEdit = this.dateEditFrom;
                this.myToDateEdit = this.dateEditTo;


            }
        }

        /// <summary>
        /// Order matters on load. SetModuleFeatures runs first, then the form registers
        /// InvokeModuleFeature as a listener on the module controller for myDBSetting, and only
        /// then is the script hook fired.
        /// </summary>
        void FormPurchaseAnalysisByDocument_Load(object sender, EventArgs e)
        {
            SetModuleFeatures();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            // The script method is looked up by name and by the signature (object,
            // FormInitializeEventArgs). This form is passed both as the sender and inside the
            // event args.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
        }

        private void chkedtShowCriteria2_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.showCriteriaInReport = this.chkedtShowCriteria2.Checked;
        }

        /// <summary>
        /// Handles a change of the first grouping. It keeps level 1 and level 2 from naming the
        /// same grouping, relabels the level-1 detail checkboxes, and decides which filter groups
        /// (creditor-side or item-side) are switched.
        /// </summary>
        private void cboedtGroupLevel12_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.GroupLevel1 = this.cboedtGroupLevel12.SelectedIndex;
            // The clash test treats a level-2 index one higher than the level-1 index as the same
            // grouping; for example, level-1 index 2 matches level-2 index 3. On a clash the error
            // is shown and level 2 is reset to index 0, and the checks below read that reset
            // value.
            if (this.cboedtGroupLevel12.SelectedIndex == this.cboedtGroupLevel22.SelectedIndex - 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseAnalysisByDocumentStringId.ErrorMessage_Level1CannotSameWithLevel2));
                this.cboedtGroupLevel22.SelectedIndex = 0;
            }
            // Only the creditor code and item code groupings get a detail label (branch or batch)
            // and an enabled detail checkbox. For any other grouping, both checkboxes are cleared
            // and disabled. The include-empty checkbox is left to
            // chkedtShowDetail12_CheckedChanged, which enables it only while detail is checked.
            if (this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode))
            {
                this.chkedtShowDetail12.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBranch);
                this.chkedtIncludeEmpty12.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBranch);
                this.chkedtShowDetail12.Enabled = true;
                
            }
            else if (this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode))
            {
                this.chkedtShowDetail12.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBatch);
                this.chkedtIncludeEmpty12.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBatch);
                this.chkedtShowDetail12.Enabled = true;
            }
            else
            {
                this.chkedtShowDetail12.Checked = false; 
                this.chkedtShowDetail12.Enabled = false;
                this.chkedtIncludeEmpty12.Checked = false; 
                this.chkedtIncludeEmpty12.Enabled = false;

            }

            // Creditor-side groupings are creditor code, purchase agent, area, creditor type and
            // purchase location; any other level-1 choice falls to the item side. The filter group
            // on level 1's side is always called with true. The other side is called with false
            // only when level 2 is None or on the same side. For example, level 1 Area with level
            // 2 Item Code leaves the item group as it was.
            if (this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode) ||
                this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) ||
                this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area) ||
                this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType) ||
                this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
            {
                SetCreditorGroupFilter2(true);
                if (this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.None) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                {
                    SetItemGroupFilter2(false);
                }
            }
            else
            {
                // When level 1 is item-side, the item group gets true, and the creditor group gets
                // false only when level 2 is None or one of the four item groupings.
                SetItemGroupFilter2(true);
                if (this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.None) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemGroup) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemType) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemLocation))
                {
                    SetCreditorGroupFilter2(false);
                }
            }
        }

        /// <summary>
        /// Mirrors the level-1 handler for the second grouping and uses the same one-index offset
        /// for the clash test. After a clash, level 2 is reset to index 0, and the code below reads
        /// that value.
        /// </summary>
        private void cboedtGroupLevel22_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.GroupLevel2 = this.cboedtGroupLevel22.SelectedIndex;
            if (this.cboedtGroupLevel22.SelectedIndex == this.cboedtGroupLevel12.SelectedIndex + 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseAnalysisByDocumentStringId.ErrorMessage_Level1CannotSameWithLevel2));
                this.cboedtGroupLevel22.SelectedIndex = 0;
            }

            // The level-2 pair follows the same labelling rule as level 1: only creditor code and
            // item code keep the detail checkbox enabled.
            if (this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode))
            {
                this.chkedtShowDetail22.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBranch);
                this.chkedtIncludeEmpty22.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBranch);
                this.chkedtShowDetail22.Enabled = true;
            }
            else if (this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode))
            {
                this.chkedtShowDetail22.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBatch);
                this.chkedtIncludeEmpty22.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBatch);
                this.chkedtShowDetail22.Enabled = true;
            }
            else
            {
                this.chkedtShowDetail22.Checked = false;
                this.chkedtShowDetail22.Enabled = false;
                this.chkedtIncludeEmpty22.Checked = false;
                this.chkedtIncludeEmpty22.Enabled = false;
            }

            // With no second grouping, the filter groups follow level 1 alone: its side is passed
            // true and the other side false.
            if (this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.None))
            {
                if (this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode) ||
                    this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) ||
                    this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area) ||
                    this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType) ||
                    this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                {
                    SetCreditorGroupFilter2(true);
                    SetItemGroupFilter2(false);
                }
                else 
                {
                    SetCreditorGroupFilter2(false);
                    SetItemGroupFilter2(true);
                }
            }
            else
            {
                // With a second grouping, level 2's side is passed true. The other side is passed
                // false only when level 1 is on the same side. For example, level 1 Area with
                // level 2 Item Code passes true to SetItemGroupFilter2 and, since Area is not
                // item-side, leaves the creditor group untouched, so both groups stay switched on.
                if (this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType) ||
                    this.cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                {
                    SetCreditorGroupFilter2(true);
                    if (this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode) ||
                        this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) ||
                        this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area) ||
                        this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType) ||
                        this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                    {
                        SetItemGroupFilter2(false);
                    }
                }
                else
                {
                    SetItemGroupFilter2(true);
                    if (this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemGroup) ||
                        this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode) ||
                        this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemType) ||
                        this.cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemLocation))
                    {
                        SetCreditorGroupFilter2(false);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the options dialog modally. It receives the basic panel's two grouping indices and
        /// myFilterByLocation. Only an OK result copies the IncludePI, IncludeCP, IncludePR and
        /// ShowLocalCurrency choices back onto this form's checkboxes. The using block disposes the
        /// dialog whatever the result.
        /// </summary>
        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            using (FormMoreOptions form = new FormMoreOptions(this.myDBSetting, this.myFormHelper, cboedtGroupLevel12.SelectedIndex, cboedtGroupLevel22.SelectedIndex,this.myFilterByLocation))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.chkIncludePI.Checked = form.IncludePI;
                    this.chkIncludeCP.Checked = form.IncludeCP;
                    this.chkIncludePR.Checked = form.IncludePR;
                    this.chkedtShowLocalCurrency.Checked = form.ShowLocalCurrency;
                }
            }
        }

        /// <summary>
        /// Include-empty is tied to detail. Unchecking detail also clears and disables
        /// include-empty. Checking detail enables it again but leaves it unchecked.
        /// </summary>
        private void chkedtShowDetail12_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkedtShowDetail12.Checked)
            {
                this.chkedtIncludeEmpty12.Checked = false;
            }
            this.chkedtIncludeEmpty12.Enabled = chkedtShowDetail12.Checked;
        }

        /// <summary>
        /// Applies the same rule to the level-2 pair.
        /// </summary>
        private void chkedtShowDetail22_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkedtShowDetail22.Checked)
            {
                this.chkedtIncludeEmpty22.Checked = false;
            }
            this.chkedtIncludeEmpty22.Enabled = chkedtShowDetail22.Checked;
        }

        /// <summary>
        /// The basic and advanced summary checkboxes both write the same Criteria field, so
        /// whichever changed last decides the value.
        /// </summary>
        private void chkedtShowPurchaseSummary1_CheckedChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.showAsPurchaseSummary = this.chkedtShowPurchaseSummary1.Checked;
        }

        private void chkedtShowPurchaseSummary2_CheckedChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.showAsPurchaseSummary = this.chkedtShowPurchaseSummary2.Checked;
        }

        /// <summary>
        /// As with the summary checkboxes, both description checkboxes feed one Criteria field.
        /// </summary>
        private void chkedtShowDescription1_CheckedChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.showDescription = this.chkedtShowDescription1.Checked;
        }

        private void chkedtShowDescription2_CheckedChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.showDescription = this.chkedtShowDescription2.Checked;
        }

        #region PreviewPrint

        /// <summary>
        /// Preview has its own access right. Without it, the handler returns before any data is
        /// loaded or the cursor is changed.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_REPORT_BYDOC_PREVIEW", this))
                return;

            // If any visible grouping combo has index 7 selected, Criteria.BatchNoVisible takes
            // the value of Criteria.ShowDetail1; otherwise it keeps its previous value.
            // Control.Visible is false for controls inside a hidden panel, so only the combos on
            // the active panel count.
            if ((this.cboedtGroupLevel1.SelectedIndex == 7 && this.cboedtGroupLevel1.Visible) ||
                 (this.cboedtGroupLevel12.SelectedIndex == 7 && this.cboedtGroupLevel12.Visible) ||
                 (this.cboedtGroupLevel2.SelectedIndex == 7 && this.cboedtGroupLevel2.Visible) ||
                 (this.cboedtGroupLevel22.SelectedIndex == 7 && this.cboedtGroupLevel22.Visible))
            {
                myFormHelper.Criteria.BatchNoVisible = this.myFormHelper.Criteria.ShowDetail1;
            }

            // The previous cursor is saved so it can be restored once the inquiry and report steps
            // finish.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // With no grid data source yet, the inquiry button handler is called directly with
            // null sender and args, so the report has data to show.
            if (this.gctrReport.DataSource == null)
            {
                this.sBtnInquiry_Click(null, null);
            }

            // The report info carries the localized report title, the access-right codes for
            // printing and exporting, and the criteria's readable text.
            ReportInfo reportInfo = new ReportInfo
                      (Localizer.GetString(PurchaseAnalysisByDocumentString.PurchaseAnalysisByDocumentReport),
                       "INV_PURCHASE_REPORT_BYDOC_PRINT", "INV_PURCHASE_REPORT_BYDOC_EXPORT",
                       myFormHelper.Criteria.ReadableText);

            ReportTool.PreviewReport("Purchase Analysis By Document", myFormHelper.GetReportDesignerDataSource(), this.myDBSetting,
                                                                true, false, myFormHelper.ReportOption, reportInfo);
            Cursor.Current = cursor;
        }

        /// <summary>
        /// Follows the same sequence as preview, but checks the print right and sends the report to
        /// ReportTool.PrintReport.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_REPORT_BYDOC_PRINT", this))
                return;


            // Uses the same index-7 rule as preview: only visible combos are tested, and
            // BatchNoVisible takes ShowDetail1 when one matches.
            if ((this.cboedtGroupLevel1.SelectedIndex == 7 && this.cboedtGroupLevel1.Visible) ||
                 (this.cboedtGroupLevel12.SelectedIndex == 7 && this.cboedtGroupLevel12.Visible) ||
                 (this.cboedtGroupLevel2.SelectedIndex == 7 && this.cboedtGroupLevel2.Visible) ||
                 (this.cboedtGroupLevel22.SelectedIndex == 7 && this.cboedtGroupLevel22.Visible))
            {
                myFormHelper.Criteria.BatchNoVisible = this.myFormHelper.Criteria.ShowDetail1;
            }
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (this.gctrReport.DataSource == null)
            {
                this.sBtnInquiry_Click(null, null);
            }

            ReportInfo reportInfo = new ReportInfo
                    (Localizer.GetString(PurchaseAnalysisByDocumentString.PurchaseAnalysisByDocumentReport),
                    "INV_PURCHASE_REPORT_BYDOC_PRINT", "INV_PURCHASE_REPORT_BYDOC_EXPORT",
                    myFormHelper.Criteria.ReadableText);

            ReportTool.PrintReport("Purchase Analysis By Document", myFormHelper.GetReportDesignerDataSource(), this.myDBSetting,
                                                                true, myFormHelper.ReportOption, reportInfo);
            Cursor.Current = cursor;
        }

        #endregion

        /// <summary>
        /// Settings are saved once on close. Any exception from SaveSetting is swallowed so closing
        /// still completes. The helper is then set to null, so a later close event finds nothing to
        /// save.
        /// </summary>
        private void FormPurchaseAnalysisByDocument_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch { }
                myFormHelper = null;
            }
        }

        #endregion

        /// <summary>
        /// Designer components are released only when disposing is true; the base form's Dispose
        /// runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
