/*
 * Runs the inquiry side of the purchase analysis by document form and keeps its criteria controls
 * consistent with each other. The form holds two parallel sets of criteria controls: an advanced
 * set with names ending in 1 and a basic set ending in 12, 22 or 2, and Criteria.AdvancedOptions
 * decides which set is read. The group-level combo handlers enable either the creditor-side or the
 * item-side selectors and set Criteria.GroupType. On inquiry, both sets are synchronised, dates
 * and document types are checked, GroupDetail copies grouping into Criteria, and myFormHelper runs
 * the query into dtblPurchase, which is bound to the grid and passed to a script hook.
 * RefreshDesignReport must set myFilterByLocation before the filter setters rely on it to keep the
 * location selectors locked.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using ActivityStream = CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
	public partial class FormPurchaseAnalysisByDocument : XtraForm
	{
        /// <summary>
        /// Copies grouping and display choices from whichever control set is active into Criteria.
        /// With multi-location stock enabled, combo indexes are stored unchanged. With it disabled,
        /// they are shifted past one position. For level 1, index 4 is stored as 5 while index 3
        /// stays 3, so 4 is never produced. Level 2 uses a threshold one higher, so index 5 becomes
        /// 6 while 4 stays 4. This matches the handlers below, which treat level-2 index n+1 as the
        /// same option as level-1 index n.
        /// </summary>
        private void GroupDetail()
        {
            // Only the advanced controls are read here; the basic branch further down mirrors this
            // one with the basic control set.
            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
                {
                    this.myFormHelper.Criteria.GroupLevel1 = this.cboedtGroupLevel1.SelectedIndex;
                    this.myFormHelper.Criteria.GroupLevel2 = this.cboedtGroupLevel2.SelectedIndex;
                }
                else
                {
                    // Indexes above 3 are moved up by one, so the stored GroupLevel1 skips the
                    // value 4 when the module is off.
                    if (this.cboedtGroupLevel1.SelectedIndex > 3)
                    {
                        this.myFormHelper.Criteria.GroupLevel1 = this.cboedtGroupLevel1.SelectedIndex + 1;
                    }
                    else
                    {
                        this.myFormHelper.Criteria.GroupLevel1 = this.cboedtGroupLevel1.SelectedIndex;
                    }

                    // The level-2 threshold is 4 rather than 3 because level-2 indexes run one
                    // ahead of level-1 for the same option.
                    if (this.cboedtGroupLevel2.SelectedIndex > 4)
                    {
                        this.myFormHelper.Criteria.GroupLevel2 = this.cboedtGroupLevel2.SelectedIndex + 1;
                    }
                    else
                    {
                        this.myFormHelper.Criteria.GroupLevel2 = this.cboedtGroupLevel2.SelectedIndex;
                    }
                }
                // These flags are copied whichever module setting applies, after the group levels
                // are set.
                this.myFormHelper.Criteria.ShowDetail1 = this.chkedtShowDetail1.Checked;
                this.myFormHelper.Criteria.IncludeEmpty1 = this.chkedtIncludeEmpty1.Checked;
                this.myFormHelper.Criteria.ShowDetail2 = this.chkedtShowDetail2.Checked;
                this.myFormHelper.Criteria.IncludeEmpty2 = this.chkedtIncludeEmpty2.Checked;
                this.myFormHelper.Criteria.showCriteriaInReport = this.chkedtShowCriteria.Checked;
                this.myFormHelper.Criteria.showAsPurchaseSummary = this.chkedtShowPurchaseSummary1.Checked;
                this.myFormHelper.Criteria.showDescription = this.chkedtShowDescription1.Checked;
            }
            else
            {
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
                {
                    this.myFormHelper.Criteria.GroupLevel1 = this.cboedtGroupLevel12.SelectedIndex;
                    this.myFormHelper.Criteria.GroupLevel2 = this.cboedtGroupLevel22.SelectedIndex;
                }
                else
                {
                    // Same index shift as the advanced branch, applied to the basic combos: index
                    // 4 or more becomes index + 1.
                    if (this.cboedtGroupLevel12.SelectedIndex > 3)
                    {
                        this.myFormHelper.Criteria.GroupLevel1 = this.cboedtGroupLevel12.SelectedIndex + 1;
                    }
                    else
                    {
                        this.myFormHelper.Criteria.GroupLevel1 = this.cboedtGroupLevel12.SelectedIndex;
                    }

                    if (this.cboedtGroupLevel22.SelectedIndex > 4)
                    {
                        this.myFormHelper.Criteria.GroupLevel2 = this.cboedtGroupLevel22.SelectedIndex + 1;
                    }
                    else
                    {
                        this.myFormHelper.Criteria.GroupLevel2 = this.cboedtGroupLevel22.SelectedIndex;
                    }
                }
                this.myFormHelper.Criteria.ShowDetail1 = this.chkedtShowDetail12.Checked;
                this.myFormHelper.Criteria.IncludeEmpty1 = this.chkedtIncludeEmpty12.Checked;
                this.myFormHelper.Criteria.ShowDetail2 = this.chkedtShowDetail22.Checked;
                this.myFormHelper.Criteria.IncludeEmpty2 = this.chkedtIncludeEmpty22.Checked;
                this.myFormHelper.Criteria.showCriteriaInReport = this.chkedtShowCriteria2.Checked;
                this.myFormHelper.Criteria.showAsPurchaseSummary = this.chkedtShowPurchaseSummary2.Checked;
                this.myFormHelper.Criteria.showDescription = this.chkedtShowDescription2.Checked;
            }
        }

        /// <summary>
        /// Enables or disables the creditor-side selectors of the advanced panel. Enabling also
        /// sets GroupType to 1. Disabling leaves GroupType untouched, so the last setter called
        /// with true decides its value.
        /// </summary>
        private void SetCreditorGroupFilter(bool enabled)
        {
            this.ucCreditorSelector1.Enabled = enabled;
            this.ucPurchaseAgentSelector1.Enabled = enabled;
            this.ucAreaSelector1.Enabled = enabled;
            this.ucCreditorTypeSelector1.Enabled = enabled;
            // When filtering by the user's location is on, this selector stays disabled even when
            // the group is enabled, keeping the range that RefreshDesignReport pinned to the main
            // location.
            this.ucLocationSelector2.Enabled = enabled && !myFilterByLocation;
            if (enabled)
            {
                this.myFormHelper.Criteria.GroupType = 1;
            }
        }

        /// <summary>
        /// Basic-panel counterpart of SetCreditorGroupFilter; it only toggles the single creditor
        /// selector that panel has, and sets GroupType to 1 when enabling.
        /// </summary>
        private void SetCreditorGroupFilter2(bool enabled)
        {
            this.ucCreditorSelector2.Enabled = enabled;
            if (enabled)
            {
                this.myFormHelper.Criteria.GroupType = 1;
            }
        }

        /// <summary>
        /// Enables or disables the item-side selectors of the advanced panel. When enabling,
        /// GroupType becomes 3 if either group level is Item Code, otherwise 2. GroupType is left
        /// as it was when disabling.
        /// </summary>
        private void SetItemGroupFilter(bool enabled)
        {
            this.ucItemGroupSelector1.Enabled = enabled;
            this.ucItemSelector1.Enabled = enabled;
            this.ucLocationSelector1.Enabled = enabled && !myFilterByLocation;
            this.ucItemTypeSelector1.Enabled = enabled;
            if (enabled)
            {
                // The choice is made by comparing the displayed text with the localized option
                // name, so the combo items must hold exactly the strings Localizer returns.
                if (this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode) || 
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode))
                {
                    this.myFormHelper.Criteria.GroupType = 3;
                }
                else
                {
                    this.myFormHelper.Criteria.GroupType = 2;
                }
            }
        }

        /// <summary>
        /// Basic-panel counterpart of SetItemGroupFilter; it toggles only the basic item selector.
        /// It still reads the advanced level combos for the Item Code test, which stay in step
        /// through sBtnInquiry_Click.
        /// </summary>
        private void SetItemGroupFilter2(bool enabled)
        {
            this.ucItemSelector2.Enabled = enabled;
            if (enabled)
            {
                if (this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode) || 
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode))
                {
                    this.myFormHelper.Criteria.GroupType = 3;
                }
                else
                {
                    this.myFormHelper.Criteria.GroupType = 2;
                }
            }
        }

        /// <summary>
        /// The toggle-options button is usable only when the grid shows its group panel and already
        /// has a data source. Before the first inquiry it stays disabled. gvPurchase_Layout calls
        /// this on each grid layout change.
        /// </summary>
        private void ToggleGridButtons()
        {
            this.sbtnToggleOptions.Enabled = this.gvPurchase.OptionsView.ShowGroupPanel && (this.gctrReport.DataSource != null);
        }

        /// <summary>
        /// Shows the design-report bar button only to users holding the TOOLS_RPT_SHOW access
        /// right. It also loads the filter-by-user-location policy into myFilterByLocation, which
        /// the filter setters read later.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool enableAccessRightToDesignReport = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(enableAccessRightToDesignReport);

            this.myFilterByLocation = TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).
                GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
            // With the policy on, both location selectors are fixed to a range whose start and end
            // are the user's main location, applied, then disabled. The user can therefore only
            // query that one location.
            if (this.myFilterByLocation)
            {
                this.ucLocationSelector1.Filter.Type = SearchFilter.FilterType.ByRange;
                this.ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
                this.ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
                this.ucLocationSelector1.ApplyFilter();
                this.ucLocationSelector1.Enabled = false;
                this.ucLocationSelector2.Filter.Type = SearchFilter.FilterType.ByRange;
                this.ucLocationSelector2.Filter.From = myUserAuthentication.MainLocation;
                this.ucLocationSelector2.Filter.To = myUserAuthentication.MainLocation;
                this.ucLocationSelector2.ApplyFilter();
                this.ucLocationSelector2.Enabled = false;
            }
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the inquiry and fills the grid. Dates and document-type flags are validated first,
        /// with an early return on each failure. Grouping, currency and date criteria are then
        /// written, the query runs, and the grid, criteria memo and activity log are updated.
        /// </summary>
        private void sBtnInquiry_Click(object sender, EventArgs e)
        {
            // Copies grouping and summary choices from the active control set to the other. The
            // level-combo handlers and the item filter setters read the advanced combos, and
            // switching panels later shows the same selections.
            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                this.cboedtGroupLevel12.SelectedIndex = this.cboedtGroupLevel1.SelectedIndex;
                this.cboedtGroupLevel22.SelectedIndex = this.cboedtGroupLevel2.SelectedIndex;
                this.chkedtShowPurchaseSummary2.Checked = chkedtShowPurchaseSummary1.Checked;
                this.chkedtShowDescription2.Checked = chkedtShowDescription1.Checked;
            }
            else
            {
                this.cboedtGroupLevel1.SelectedIndex = this.cboedtGroupLevel12.SelectedIndex;
                this.cboedtGroupLevel2.SelectedIndex = this.cboedtGroupLevel22.SelectedIndex;
                this.chkedtShowPurchaseSummary1.Checked = chkedtShowPurchaseSummary2.Checked;
                this.chkedtShowDescription1.Checked = chkedtShowDescription2.Checked;
            }
            Cursor oldCur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The start date may not precede the fiscal year's actual data start date. On failure
            // the editor is reset to that date and focused, so a second click passes this check.
            DateTime startFicalYearDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (this.myFromDateEdit.DateTime < startFicalYearDate)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseAnalysisByDocumentStringId.ErrorMessage_ValueDateRangeIncorrectly,
                    startFicalYearDate.ToLongDateString()));
                this.myFromDateEdit.DateTime = startFicalYearDate;
                this.myFromDateEdit.Focus();
                return;
            }

            // A range whose start is after its end is rejected; equal dates, a single day, are
            // accepted.
            if (this.myFromDateEdit.DateTime > this.myToDateEdit.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseAnalysisByDocumentStringId.ErrorMessage_DateRangeIncorrectly));
                this.myFromDateEdit.Focus();
                return;
            }
            DateTime adt = (DateTime)myFromDateEdit.DateTime;
            DateTime adt2 = (DateTime)myToDateEdit.DateTime;
            // Criteria stores the dates as text in the general short date format, not as DateTime
            // values.
            myFormHelper.Criteria.FromDate = adt.ToString(myGeneralSetting.ShortDateFormat);
            myFormHelper.Criteria.ToDate = adt2.ToString(myGeneralSetting.ShortDateFormat);

            // At least one of the PI, CP and PR document types must be ticked, otherwise the query
            // is not run.
            if (!this.chkIncludePI.Checked && !this.chkIncludeCP.Checked && !this.chkIncludePR.Checked)
            {
                AppMessage.ShowMessage(Localizer.GetString(PurchaseAnalysisByDocumentStringId.ErrorMessage_Checked));
                return;
            }
            this.myFormHelper.Criteria.IncludePI = this.chkIncludePI.Checked;
            this.myFormHelper.Criteria.IncludeCP = this.chkIncludeCP.Checked;
            this.myFormHelper.Criteria.IncludePR = this.chkIncludePR.Checked;
            // Criteria.GroupLevel1/2 may already hold raw indexes from the combo handlers;
            // GroupDetail overwrites them with the module-adjusted values before the query.
            GroupDetail();

            // Local currency is forced on when the multi-currency module is off, whatever the
            // checkbox says.
            this.myFormHelper.Criteria.ShowLocalCurrency = this.chkedtShowLocalCurrency.Checked ||
                !ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
            // Starts empty so that FormatGrid still receives a list if Inquire throws.
            ArrayList returnValues = new ArrayList();
            try
            {
                // Each panel has its own pair of date editors, and the active panel's pair is
                // passed to Inquire.
                if (this.myFormHelper.Criteria.AdvancedOptions)
                {
                    returnValues = this.myFormHelper.Inquire(this.dateEditFrom.DateTime, this.dateEditTo.DateTime);
                }
                else
                {
                    returnValues = this.myFormHelper.Inquire(this.dateEditFrom2.DateTime, this.dateEditTo2.DateTime);
                }

                // Gives scripts an OnFormInquiry hook with this form and the freshly filled
                // dtblPurchase, so a script can act on the result before it is bound.
                FormInquiryEventArgs args = new FormInquiryEventArgs(this, this.myFormHelper.dtblPurchase);
                this.myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            // ForceInitialize creates the grid's columns from the new source before FormatGrid and
            // the sort order below touch them.
            this.gctrReport.DataSource = this.myFormHelper.dtblPurchase;
            this.gctrReport.ForceInitialize();
            FormatGrid(returnValues);


            this.colItemCode.SortOrder = ColumnSortOrder.Ascending;

            // Report design becomes available once an inquiry has run.
            this.barBtnDesignReport.Enabled = true;

            // The readable criteria fill the on-screen memo and are also written with the user ID
            // to the activity stream.
            this.memoEditCriteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;
            ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(PurchaseAnalysisByDocumentString.InquiredPrintPurchaseAnalysisByDocument,
                this.myUserAuthentication.LoginUserID), this.myFormHelper.Criteria.ReadableText);

            Cursor.Current = oldCur;
        }

        /// <summary>
        /// Handles a change of the advanced level-1 grouping. It rejects a choice equal to level 2,
        /// whose index runs one ahead, by resetting level 2 to index 0. It relabels or disables the
        /// detail checkboxes and switches between the creditor-side and item-side filters.
        /// </summary>
        private void cboedtGroupLevel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.GroupLevel1 = this.cboedtGroupLevel1.SelectedIndex;
            // Example: level 1 at index 2 and level 2 at index 3 name the same option, so level 2
            // is reset to its first entry.
            if (this.cboedtGroupLevel1.SelectedIndex == this.cboedtGroupLevel2.SelectedIndex - 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseAnalysisByDocumentStringId.ErrorMessage_Level1CannotSameWithLevel2));
                this.cboedtGroupLevel2.SelectedIndex = 0;
            }
            // Only Creditor Code (branches) and Item Code (batches) have a detail breakdown. Any
            // other choice clears and disables both checkboxes, so stale detail flags never reach
            // Criteria.
            if (this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode))
            {
                this.chkedtShowDetail1.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBranch);
                this.chkedtIncludeEmpty1.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBranch);
                this.chkedtShowDetail1.Enabled = true;
                
            }
            else if(this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode))
            {
                this.chkedtShowDetail1.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBatch);
                this.chkedtIncludeEmpty1.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBatch);
                this.chkedtShowDetail1.Enabled = true;
            }
            else
            {
                this.chkedtShowDetail1.Checked = false;
                this.chkedtShowDetail1.Enabled = false;
                this.chkedtIncludeEmpty1.Checked = false;
                this.chkedtIncludeEmpty1.Enabled = false;
            }
            // A creditor-side level 1 enables the creditor filters. The item filters are disabled
            // only when level 2 is None or also creditor-side, so an item-side level 2 keeps its
            // filters.
            if (this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode) ||
                this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) ||
                this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area) ||
                this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType) ||
                this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
            {
                SetCreditorGroupFilter(true);
                if (this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.None) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                {
                    SetItemGroupFilter(false);
                }
            }
            else
            {
                // Any other level 1 is item-side. The creditor filters are disabled only if level
                // 2 is None or also item-side. Since SetItemGroupFilter(true) runs, GroupType
                // becomes 2 or 3 here.
                SetItemGroupFilter(true);
                if (this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.None) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemGroup) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemType) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemLocation))
                {
                    SetCreditorGroupFilter(false);
                }
            }
        }

        /// <summary>
        /// Handles a change of the advanced level-2 grouping. It mirrors the level-1 handler, with
        /// level 2 reset on a duplicate, and uses both levels to decide which filter groups are
        /// enabled.
        /// </summary>
        private void cboedtGroupLevel2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.GroupLevel2 = this.cboedtGroupLevel2.SelectedIndex;
            // On a duplicate, level 2 is reset to index 0 and the handler returns at once, leaving
            // the checkboxes and filters as they were.
            if (this.cboedtGroupLevel2.SelectedIndex == this.cboedtGroupLevel1.SelectedIndex + 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseAnalysisByDocumentStringId.ErrorMessage_Level1CannotSameWithLevel2));
                this.cboedtGroupLevel2.SelectedIndex = 0;
                return;
            }
            if (this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode))
            {
                this.chkedtShowDetail2.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBranch);
                this.chkedtIncludeEmpty2.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBranch);
                this.chkedtShowDetail2.Enabled = true;
            }
            else if (this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode))
            {
                this.chkedtShowDetail2.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBatch);
                this.chkedtIncludeEmpty2.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBatch);
                this.chkedtShowDetail2.Enabled = true;
            }
            else
            {
                this.chkedtShowDetail2.Checked = false;
                this.chkedtShowDetail2.Enabled = false;
                this.chkedtIncludeEmpty2.Checked = false;
                this.chkedtIncludeEmpty2.Enabled = false;
            }
			
			
            // With level 2 at None, level 1 alone decides: exactly one filter group is enabled and
            // the other disabled.
            if (this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.None))
            {
                if (this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode) ||
                    this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) ||
                    this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area) ||
                    this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType) ||
                    this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                {
                    SetCreditorGroupFilter(true);
                    SetItemGroupFilter(false);
                }
                else
                {
                    SetCreditorGroupFilter(false);
                    SetItemGroupFilter(true);
                }
            }
            else
            {
                // A creditor-side level 2 enables the creditor filters and sets GroupType 1. The
                // item filters are disabled only if level 1 is creditor-side too, so a mixed
                // creditor/item grouping keeps both groups enabled.
                if (this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType) ||
                    this.cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                {
                    SetCreditorGroupFilter(true);
                    if (this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode) ||
                    this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) ||
                    this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area) ||
                    this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType) ||
                    this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                    {
                        SetItemGroupFilter(false);
                    }
                }
                else
                {
                    // An item-side level 2 enables the item filters, with GroupType 2 or 3. The
                    // creditor filters are disabled only when level 1 is also item-side.
                    SetItemGroupFilter(true);
                    if (this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemGroup) ||
                    this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode) ||
                    this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemType) ||
                    this.cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemLocation))
                    {
                        SetCreditorGroupFilter(false);
                    }
                }
            }
        }

        /// <summary>
        /// Keyboard shortcuts: F9 inquire, F8 preview, F7 print, F6 toggle options. Each goes
        /// through PerformClick, so the button's own handler runs, and only when that button is
        /// enabled.
        /// </summary>
        private void FormPurchaseAnalysisByDocument_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sBtnInquiry.Enabled)
                {
                    this.sBtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton.Enabled)
                {
                    this.previewButton.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton.Enabled)
                {
                    this.printButton.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                {
                    this.sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Each activation reloads the lookup builders of every selector on both panels, so their
        /// lists are rebuilt from current data whenever the form regains focus.
        /// </summary>
        private void FormPurchaseAnalysisByDocument_Activated(object sender, EventArgs e)
        {
            this.ucAreaSelector1.RefreshLookupEditBuilder();
            this.ucCreditorSelector1.RefreshLookupEditBuilder();
            this.ucCreditorTypeSelector1.RefreshLookupEditBuilder();
            this.ucLocationSelector1.RefreshLookupEditBuilder();
            this.ucLocationSelector2.RefreshLookupEditBuilder();
            this.ucPurchaseAgentSelector1.RefreshLookupEditBuilder();
            this.ucItemGroupSelector1.RefreshLookupEditBuilder();
            this.ucItemSelector1.RefreshLookupEditBuilder();
            this.ucItemTypeSelector1.RefreshLookupEditBuilder();
            this.ucCurrencySelector1.RefreshLookupEditBuilder();

            this.ucCreditorSelector2.RefreshLookupEditBuilder();
            this.ucItemSelector2.RefreshLookupEditBuilder();
        }

        /// <summary>
        /// Keeps Criteria.showCriteriaInReport in step as the advanced checkbox changes.
        /// GroupDetail sets it again from the active panel at inquiry.
        /// </summary>
        private void chkedtShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.showCriteriaInReport = this.chkedtShowCriteria.Checked;
        }

        /// <summary>
        /// Shows or hides the criteria panel of the active mode, advanced or basic, and sets the
        /// button caption to Hide or Show options to match the new visibility.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                this.panelCriteria.Visible = !this.panelCriteria.Visible;
                if (this.panelCriteria.Visible)
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_HideOptions);
                }
                else
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowOptions);
                }
            }
            else
            {
                this.pnCriteriaBasic.Visible = !this.pnCriteriaBasic.Visible;
                if (this.pnCriteriaBasic.Visible)
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_HideOptions);
                }
                else
                {
                    this.sbtnToggleOptions.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowOptions);
                }
            }
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myFormHelper.DesignReport();
        }

        /// <summary>
        /// Opens the report option dialog on the helper's ReportOption and saves the options once
        /// the dialog returns.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        private void gvPurchase_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

        /// <summary>
        /// Include Empty depends on Show Detail: unticking Show Detail also unticks and disables
        /// Include Empty, and ticking it enables Include Empty again.
        /// </summary>
        private void chkedtShowDetail1_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkedtShowDetail1.Checked)
            {
                this.chkedtIncludeEmpty1.Checked = false;
            }
            this.chkedtIncludeEmpty1.Enabled = this.chkedtShowDetail1.Checked;
        }

        private void chkedtShowDetail2_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkedtShowDetail2.Checked)
            {
                this.chkedtIncludeEmpty2.Checked = false;
            }
            this.chkedtIncludeEmpty2.Enabled = this.chkedtShowDetail2.Checked;
        }


    }
}
