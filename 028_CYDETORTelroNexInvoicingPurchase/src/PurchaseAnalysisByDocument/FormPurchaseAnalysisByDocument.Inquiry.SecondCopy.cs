/*
 * Builds the purchase analysis inquiry from the form's controls and shows the result. On inquiry,
 * the grouping, detail and display choices are read from whichever criteria panel is active
 * (advanced or basic) into myFormHelper.Criteria, the dates and document types are checked, and
 * the result table is bound to the grid and the search is logged. The group-level combo handlers
 * keep the two levels apart and switch between creditor-side and item-side filter selectors, and
 * the enable helpers also set Criteria.GroupType. The enable helpers read myFilterByLocation,
 * which RefreshDesignReport sets from system policy, to keep the location selectors locked once
 * that policy pins them to the user's main location.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.UIUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Localization;
using System.Collections;
using CYDETOR.Excel;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.XtraGrid.Card;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [SingleInstanceThreadForm]
    public partial class FormPurchaseAnalysisByDocument : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Copies grouping and display choices from the panel that matches
        /// Criteria.AdvancedOptions. The advanced panel uses the unsuffixed controls and the basic
        /// panel uses the ones ending in 2. The inquiry handler calls this after the document-type
        /// flags are stored and before the inquiry runs, so these values replace anything the combo
        /// handlers wrote earlier.
        /// </summary>
        private void GroupDetail()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                // With the multi-location stock module on, the combo indexes are stored as they
                // are. With it off, indexes past a threshold are moved up by one.
                if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
                {
                    myFormHelper.Criteria.GroupLevel1 = cboedtGroupLevel1.SelectedIndex;
                    myFormHelper.Criteria.GroupLevel2 = cboedtGroupLevel2.SelectedIndex;
                }
                else
                {
                    // Level 1 shift without multi-location: combo index 4 is stored as 5 and index
                    // 3 stays 3, so stored numbering skips position 4.
                    if (cboedtGroupLevel1.SelectedIndex > 3)
                        myFormHelper.Criteria.GroupLevel1 = cboedtGroupLevel1.SelectedIndex + 1;
                    else
                        myFormHelper.Criteria.GroupLevel1 = cboedtGroupLevel1.SelectedIndex;

                    // Level 2 uses a threshold one higher than level 1: index 5 is stored as 6,
                    // and index 4 stays 4, so stored numbering skips position 5.
                    if (cboedtGroupLevel2.SelectedIndex > 4)
                        myFormHelper.Criteria.GroupLevel2 = cboedtGroupLevel2.SelectedIndex + 1;
                    else
                        myFormHelper.Criteria.GroupLevel2 = cboedtGroupLevel2.SelectedIndex;
                }
                // The advanced panel takes its with-tax setting from edtShowTotalWithTaxAdv, while
                // the basic branch below reads edtShowTotalWithTax.
                myFormHelper.Criteria.ShowDetail1 = chkedtShowDetail1.Checked;
                myFormHelper.Criteria.IncludeEmpty1 = chkedtIncludeEmpty1.Checked;
                myFormHelper.Criteria.ShowDetail2 = chkedtShowDetail2.Checked;
                myFormHelper.Criteria.IncludeEmpty2 = chkedtIncludeEmpty2.Checked;
                myFormHelper.Criteria.ShowTotalWithTax = edtShowTotalWithTaxAdv.Checked;
                myFormHelper.Criteria.showCriteriaInReport = chkedtShowCriteria.Checked;
                myFormHelper.Criteria.showAsPurchaseSummary = chkedtShowPurchaseSummary1.Checked;
                myFormHelper.Criteria.showDescription = chkedtShowDescription1.Checked;
            }
            else
            {
                // Same index mapping as the advanced branch, applied to the basic panel's combos.
                if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
                {
                    myFormHelper.Criteria.GroupLevel1 = cboedtGroupLevel12.SelectedIndex;
                    myFormHelper.Criteria.GroupLevel2 = cboedtGroupLevel22.SelectedIndex;
                }
                else
                {
                    if (cboedtGroupLevel12.SelectedIndex > 3)
                        myFormHelper.Criteria.GroupLevel1 = cboedtGroupLevel12.SelectedIndex + 1;
                    else
                        myFormHelper.Criteria.GroupLevel1 = cboedtGroupLevel12.SelectedIndex;

                    if (cboedtGroupLevel22.SelectedIndex > 4)
                        myFormHelper.Criteria.GroupLevel2 = cboedtGroupLevel22.SelectedIndex + 1;
                    else
                        myFormHelper.Criteria.GroupLevel2 = cboedtGroupLevel22.SelectedIndex;
                }
                // Basic-panel checkboxes feed the same criteria fields as the advanced ones, so
                // only the active panel's state reaches the inquiry.
                myFormHelper.Criteria.ShowDetail1 = chkedtShowDetail12.Checked;
                myFormHelper.Criteria.IncludeEmpty1 = chkedtIncludeEmpty12.Checked;
                myFormHelper.Criteria.ShowTotalWithTax = edtShowTotalWithTax.Checked;
                myFormHelper.Criteria.ShowDetail2 = chkedtShowDetail22.Checked;
                myFormHelper.Criteria.IncludeEmpty2 = chkedtIncludeEmpty22.Checked;
                myFormHelper.Criteria.showCriteriaInReport = chkedtShowCriteria2.Checked;
                myFormHelper.Criteria.showAsPurchaseSummary = chkedtShowPurchaseSummary2.Checked;
                myFormHelper.Criteria.showDescription = chkedtShowDescription2.Checked;
            }
        }
        /// <summary>
        /// Enables or disables the advanced panel's creditor-side selectors. Only enabling changes
        /// GroupType, to 1, so after several calls the last helper called with true decides the
        /// group type.
        /// </summary>
        private void SetCreditorGroupFilter(Boolean enabled)
        {
            ucCreditorSelector1.Enabled = enabled;
            ucPurchaseAgentSelector1.Enabled = enabled;
            ucAreaSelector1.Enabled = enabled;
            ucCreditorTypeSelector1.Enabled = enabled;
            // When the location policy is active, this selector stays disabled even if enabled is
            // true, which keeps the location lock set in RefreshDesignReport.
            ucLocationSelector2.Enabled = enabled && !myFilterByLocation;

            if (enabled)
            {
                myFormHelper.Criteria.GroupType = 1;
            }
        }
        /// <summary>
        /// Basic-panel counterpart with a single creditor selector. Enabling it sets GroupType to
        /// 1, the same as the advanced version.
        /// </summary>
        private void SetCreditorGroupFilter2(Boolean enabled)
        {
            ucCreditorSelector2.Enabled = enabled;

            if (enabled)
            {
                myFormHelper.Criteria.GroupType = 1;
            }
        }

        /// <summary>
        /// Enables or disables the advanced panel's item-side selectors. When enabled, GroupType
        /// becomes 3 if either group level shows item code, otherwise 2.
        /// </summary>
        private void SetItemGroupFilter(Boolean enabled)
        {
            ucItemGroupSelector1.Enabled = enabled;
            ucItemSelector1.Enabled = enabled;
            // Location selector 1 gets the same lock as location selector 2 in
            // SetCreditorGroupFilter.
            ucLocationSelector1.Enabled = enabled && !myFilterByLocation;
            ucItemTypeSelector1.Enabled = enabled;


            if (enabled)
            {
                // The check compares the combos' displayed text with the localized option name, so
                // it depends on the combo items being the localized strings.
                if (cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode) || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode))
                {
                    myFormHelper.Criteria.GroupType = 3;
                }
                else
                {
                    myFormHelper.Criteria.GroupType = 2;
                }
            }
        }
        /// <summary>
        /// Basic-panel counterpart with a single item selector. Its GroupType rule is the same as
        /// SetItemGroupFilter: 3 when item code is a level, otherwise 2.
        /// </summary>
        private void SetItemGroupFilter2(Boolean enabled)
        {

            ucItemSelector2.Enabled = enabled;

            if (enabled)
            {
                if (cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode) || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode))
                {
                    myFormHelper.Criteria.GroupType = 3;
                }
                else
                {
                    myFormHelper.Criteria.GroupType = 2;
                }
            }
        }
        /// <summary>
        /// The toggle-options button is usable only when the grid's group panel is shown and the
        /// grid has a data source. The grid's layout event calls this method.
        /// </summary>
        private void ToggleGridButtons()
        {
            sbtnToggleOptions.Enabled = (gvPurchase.OptionsView.ShowGroupPanel && gctrReport.DataSource != null);
        }
        /// <summary>
        /// Sets up the design-report button and the location lock.
        /// </summary>
        private void RefreshDesignReport()
        {
            // The design-report button is shown only to users with the TOOLS_RPT_SHOW access
            // right, and it is hidden completely otherwise.
            bool canDesignReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = canDesignReport ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;

            // This flag is read again by the enable helpers, which must not re-enable a location
            // selector pinned below.
            myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;

            if (myFilterByLocation)
            {
                // A range whose From and To are both the user's main location limits both location
                // selectors to that one location. ApplyFilter commits the range before the
                // selector is disabled so the user cannot change it.
                ucLocationSelector1.Filter.Type = SearchFilter.FilterType.Range;
                ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
                ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
                ucLocationSelector1.ApplyFilter();
                ucLocationSelector1.Enabled = false;

                ucLocationSelector2.Filter.Type = SearchFilter.FilterType.Range;
                ucLocationSelector2.Filter.From = myUserAuthentication.MainLocation;
                ucLocationSelector2.Filter.To = myUserAuthentication.MainLocation;
                ucLocationSelector2.ApplyFilter();
                ucLocationSelector2.Enabled = false;
            }
        }

        private void sBtnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Validates the criteria, runs the inquiry for the active panel, shows the result in the
        /// grid and logs it. The F9 shortcut also triggers this through PerformClick.
        /// </summary>
        private void sBtnInquiry_Click(object sender, System.EventArgs e)
        {
            // Copies the group levels and the summary and description choices from the active
            // panel to the other one, so both panels agree after each inquiry.
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                cboedtGroupLevel12.SelectedIndex = cboedtGroupLevel1.SelectedIndex;
                cboedtGroupLevel22.SelectedIndex = cboedtGroupLevel2.SelectedIndex;
                chkedtShowPurchaseSummary2.Checked = chkedtShowPurchaseSummary1.Checked;
                chkedtShowDescription2.Checked = chkedtShowDescription1.Checked;
            }
            else
            {
                cboedtGroupLevel1.SelectedIndex = cboedtGroupLevel12.SelectedIndex;
                cboedtGroupLevel2.SelectedIndex = cboedtGroupLevel22.SelectedIndex;
                chkedtShowPurchaseSummary1.Checked = chkedtShowPurchaseSummary2.Checked;
                chkedtShowDescription1.Checked = chkedtShowDescription2.Checked;
            }

            // The cursor saved here is restored at the end after a completed inquiry.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The from date cannot be earlier than the fiscal year's actual data start date. If it
            // is, the message quotes that date as a long date string, and the field is reset to it
            // and focused before the method stops.
            DateTime actualStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDateEdit.DateTime < actualStartDate)
            {
                AppMessage.ShowErrorMessage(this,
                                            Localizer.GetString(
                                                PurchaseAnalysisByDocumentStringId.
                                                    ErrorMessage_ValueDateRangeIncorrectly,
                                                actualStartDate.ToLongDateString()));
                myFromDateEdit.DateTime = actualStartDate;
                myFromDateEdit.Focus();
                return;
            }

            // A reversed range, where the from date is later than the to date, is rejected with
            // focus on the from date. Equal dates pass.
            if (myFromDateEdit.DateTime > myToDateEdit.DateTime)
            {
                AppMessage.ShowErrorMessage(this,
                                            Localizer.GetString(
                                                PurchaseAnalysisByDocumentStringId.
                                                    ErrorMessage_DateRangeIncorrectly));
                myFromDateEdit.Focus();
                return;
            }

            DateTime fromDate = myFromDateEdit.DateTime;
            DateTime toDate = myToDateEdit.DateTime;
            // The dates are stored as text in the general short date format.
            myFormHelper.Criteria.FromDate = fromDate.ToString(myGeneralSetting.ShortDateFormat);
            myFormHelper.Criteria.ToDate = toDate.ToString(myGeneralSetting.ShortDateFormat);

            // At least one of the three document types must be ticked. This check runs after the
            // dates are written into the criteria, so a rejected attempt still leaves the new
            // dates stored there.
            if (!chkIncludePI.Checked && !chkIncludeCP.Checked && !chkIncludePR.Checked)
            {
                AppMessage.ShowMessage(Localizer.GetString(PurchaseAnalysisByDocumentStringId.ErrorMessage_Checked));
                return;
            }

            myFormHelper.Criteria.IncludePI = chkIncludePI.Checked;
            myFormHelper.Criteria.IncludeCP = chkIncludeCP.Checked;
            myFormHelper.Criteria.IncludePR = chkIncludePR.Checked;

            // GroupDetail runs after the document-type flags are set and before the inquiry, so
            // the grouping matches the active panel.
            GroupDetail();

            // If the multi-currency module is off, local currency is forced on whatever the
            // checkbox says.
            myFormHelper.Criteria.ShowLocalCurrency = chkedtShowLocalCurrency.Checked || !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
            ArrayList grandTotalArray = new ArrayList();

            try
            {
                // Inquire receives the date editors of the active panel and returns the grand
                // totals that FormatGrid uses below.
                if (myFormHelper.Criteria.AdvancedOptions)
                {
                    grandTotalArray = myFormHelper.Inquire(dateEditFrom.DateTime, dateEditTo.DateTime);
                }
                else
                {
                    grandTotalArray = myFormHelper.Inquire(dateEditFrom2.DateTime, dateEditTo2.DateTime);
                }

                // Scripts can handle the result through OnFormInquiry. The type array (object,
                // FormInquiryEventArgs) must match the script method's parameters for RunMethod to
                // find it.
                FormInquiryEventArgs inquiryArgs = new FormInquiryEventArgs(this, myFormHelper.dtblPurchase);
                myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(Object), inquiryArgs.GetType() }, new Object[] { this, inquiryArgs });
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            // Binding comes before ForceInitialize and FormatGrid, so the grid has created its
            // columns before they are formatted with the totals.
            gctrReport.DataSource = myFormHelper.dtblPurchase;

            gctrReport.ForceInitialize();

            FormatGrid(grandTotalArray);

            // Rows are sorted by item code ascending after every inquiry.
            colItemCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            // The design-report button is enabled only once an inquiry has run.
            barBtnDesignReport.Enabled = true;

            // The memo shows the criteria as readable lines, and the same criteria as a single
            // text go into the activity log below.
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

            // The activity entry has an empty string and two zeros for its first arguments. Its
            // message is the localized inquiry text with the login user ID, and its detail is the
            // readable criteria.
            Activity.Log(myDBSetting, "", 0, 0,
                Localizer.GetString(
                    PurchaseAnalysisByDocumentString.InquiredPrintPurchaseAnalysisByDocument,
                    myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);

            Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Stores the raw combo index. GroupDetail applies the module-dependent shift later at
        /// inquiry time.
        /// </summary>
        private void cboedtGroupLevel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.GroupLevel1 = cboedtGroupLevel1.SelectedIndex;

            // Level 2's index is compared one position lower than level 1's: level 1 at 2 clashes
            // with level 2 at 3. On a clash, level 2 goes back to index 0.
            if (cboedtGroupLevel1.SelectedIndex == cboedtGroupLevel2.SelectedIndex - 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseAnalysisByDocumentStringId.ErrorMessage_Level1CannotSameWithLevel2));
                cboedtGroupLevel2.SelectedIndex = 0;
            }

            // Grouping by creditor code turns the detail checkboxes into branch options, and
            // grouping by item code turns them into batch options. For any other grouping, both
            // are cleared and disabled.
            if (cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode))
            {
                chkedtShowDetail1.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBranch);
                chkedtIncludeEmpty1.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBranch);
                // Only Show Detail is enabled here. Include Empty is left to
                // chkedtShowDetail1_CheckedChanged, which ties it to Show Detail.
                chkedtShowDetail1.Enabled = true;
            }
            else if (cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode))
            {
                chkedtShowDetail1.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBatch);
                chkedtIncludeEmpty1.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBatch);
                chkedtShowDetail1.Enabled = true;
            }
            else
            {
                chkedtShowDetail1.Checked = false;
                chkedtShowDetail1.Enabled = false;

                chkedtIncludeEmpty1.Checked = false;
                chkedtIncludeEmpty1.Enabled = false;
            }

            // A creditor-side level 1 enables the creditor filters. The item filters are disabled
            // only when level 2 is None or also creditor-side, because a mixed grouping keeps both
            // filter sets usable.
            if (cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(
                        PurchaseAnalysisByDocumentGroupByOption.CreditorCode) ||
                cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(
                        PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) ||
                cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(
                        PurchaseAnalysisByDocumentGroupByOption.Area) ||
                cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(
                        PurchaseAnalysisByDocumentGroupByOption.CreditorType) ||
                cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(
                        PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
            {
                SetCreditorGroupFilter(true);

                if (cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString( PurchaseAnalysisByDocumentGroupByOption.None) || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(
                        PurchaseAnalysisByDocumentGroupByOption.CreditorCode) || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(
                        PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(
                        PurchaseAnalysisByDocumentGroupByOption.Area) || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(
                        PurchaseAnalysisByDocumentGroupByOption.CreditorType) || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(
                        PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                {
                    SetItemGroupFilter(false);
                }
            }
            else
            {
                // Item-side level 1 works the same way in reverse. Because
                // SetItemGroupFilter(true) runs first, GroupType ends at 2 or 3 unless
                // SetCreditorGroupFilter is later enabled.
                SetItemGroupFilter(true);

                if (cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.None)
                    || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemGroup)
                    || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode)
                    || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemType)
                    || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemLocation))
                {
                    SetCreditorGroupFilter(false);
                }
            }
        }

        /// <summary>
        /// Stores the raw level 2 index and applies the same caption and filter rules as the level
        /// 1 handler, but from level 2's side.
        /// </summary>
        private void cboedtGroupLevel2_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.GroupLevel2 = cboedtGroupLevel2.SelectedIndex;

            // This is the same clash rule as the level 1 handler. Here the method returns right
            // after resetting, so captions and filters are not updated for the rejected choice.
            if (cboedtGroupLevel2.SelectedIndex == cboedtGroupLevel1.SelectedIndex + 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseAnalysisByDocumentStringId.ErrorMessage_Level1CannotSameWithLevel2));
                cboedtGroupLevel2.SelectedIndex = 0;
                return;
            }

            if (cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode))
            {
                chkedtShowDetail2.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBranch);
                chkedtIncludeEmpty2.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBranch);
                chkedtShowDetail2.Enabled = true;
            }
            else if (cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode))
            {
                chkedtShowDetail2.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBatch);
                chkedtIncludeEmpty2.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBatch);
                chkedtShowDetail2.Enabled = true;
            }
            else
            {
                chkedtShowDetail2.Checked = false;
                chkedtShowDetail2.Enabled = false;

                chkedtIncludeEmpty2.Checked = false;
                chkedtIncludeEmpty2.Enabled = false;
            }

            // With level 2 set to None, level 1 alone decides which filter set is enabled and
            // which is disabled.
            if (cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.None))
            {
                if (cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(
                    PurchaseAnalysisByDocumentGroupByOption.CreditorCode) ||
                    cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(
                    PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) ||
                    cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(
                    PurchaseAnalysisByDocumentGroupByOption.Area) ||
                    cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(
                    PurchaseAnalysisByDocumentGroupByOption.CreditorType) ||
                    cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(
                    PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                {
                    SetCreditorGroupFilter(true);
                    SetItemGroupFilter(false);
                }
                else
                {
                    SetCreditorGroupFilter(false);
                    SetItemGroupFilter(true);
                }

                return;
            }

            // A creditor-side level 2 enables the creditor filters, and the item filters are
            // disabled only if level 1 is creditor-side too.
            if (cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode) || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area) || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType) || cboedtGroupLevel2.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
            {
                SetCreditorGroupFilter(true);

                if (cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode) || cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent) || cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area) || cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType) || cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                {
                    SetItemGroupFilter(false);
                }
            }
            else
            {
                // An item-side level 2 enables the item filters, and the creditor filters are
                // disabled only if level 1 is item-side too.
                SetItemGroupFilter(true);

                if (cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemGroup) || cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode) || cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemType) || cboedtGroupLevel1.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemLocation))
                {
                    SetCreditorGroupFilter(false);
                }
            }
        }

        /// <summary>
        /// Function keys click buttons: F9 for inquiry, F8 for preview, F7 for print and F6 for
        /// toggling options. Each press is ignored while its button is disabled, so the keys follow
        /// the same rules as the buttons.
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
        /// Every time the form is activated, each selector on both panels is asked to refresh its
        /// lookup editor builder.
        /// </summary>
        private void FormPurchaseAnalysisByDocument_Activated(object sender, EventArgs e)
        {
            ucAreaSelector1.RefreshLookupEditBuilder();
            ucCreditorSelector1.RefreshLookupEditBuilder();
            ucCreditorTypeSelector1.RefreshLookupEditBuilder();
            ucLocationSelector1.RefreshLookupEditBuilder();
            ucLocationSelector2.RefreshLookupEditBuilder();
            ucPurchaseAgentSelector1.RefreshLookupEditBuilder();
            ucItemGroupSelector1.RefreshLookupEditBuilder();
            ucItemSelector1.RefreshLookupEditBuilder();
            ucItemTypeSelector1.RefreshLookupEditBuilder();
            ucCurrencySelector1.RefreshLookupEditBuilder();

            ucCreditorSelector2.RefreshLookupEditBuilder();
            ucItemSelector2.RefreshLookupEditBuilder();
        }

        /// <summary>
        /// Only the advanced panel's checkbox writes this flag right away. GroupDetail writes it
        /// again at inquiry time from whichever panel is active.
        /// </summary>
        private void chkedtShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.showCriteriaInReport = chkedtShowCriteria.Checked;
        }

        /// <summary>
        /// Shows or hides the criteria panel of the active mode, and the button caption switches
        /// between the hide and show texts to match.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                panelCriteria.Visible = !panelCriteria.Visible;

                if (panelCriteria.Visible)
                {
                    sbtnToggleOptions.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_HideOptions);
                }
                else
                {
                    sbtnToggleOptions.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowOptions);
                }
            }
            else
            {
                pnCriteriaBasic.Visible = !pnCriteriaBasic.Visible;

                if (pnCriteriaBasic.Visible)
                {
                    sbtnToggleOptions.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_HideOptions);
                }
                else
                {
                    sbtnToggleOptions.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowOptions);
                }
            }
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The report designer is reached through this item, whose visibility
            // RefreshDesignReport controls.
            myFormHelper.DesignReport();
        }

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The report options are saved after the option dialog returns, whatever the user did
            // in it.
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        private void gvPurchase_Layout(object sender, EventArgs e)
        {
            // Layout changes, such as showing or hiding the group panel, re-evaluate the
            // toggle-options button.
            ToggleGridButtons();
        }

        /// <summary>
        /// Include Empty can be on only while Show Detail is on. Unchecking Show Detail also
        /// unchecks Include Empty.
        /// </summary>
        private void chkedtShowDetail1_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkedtShowDetail1.Checked)
            {
                chkedtIncludeEmpty1.Checked = false;
            }
            chkedtIncludeEmpty1.Enabled = chkedtShowDetail1.Checked;
        }

        /// <summary>
        /// Applies the same dependency to the level 2 checkboxes.
        /// </summary>
        private void chkedtShowDetail2_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkedtShowDetail2.Checked)
            {
                chkedtIncludeEmpty2.Checked = false;
            }
            chkedtIncludeEmpty2.Enabled = chkedtShowDetail2.Checked;
        }
    }
}
