/*
 * Runs the outstanding AP invoice inquiry and drives the form's grids, sorting and report actions.
 * An inquiry copies the on-screen options into the helper's Criteria, asks the helper to load
 * ResultTable, then binds it either to a flat grid or to a master-detail grid whose main view
 * depends on the grouping. Print, preview and design read the same Criteria and re-run the inquiry
 * first when the grid on screen no longer matches the chosen grouping. Two parallel sets of
 * controls exist, advanced and basic, and Criteria.AdvancedOptions decides which set is read.
 * Module licensing and script hooks adjust the layout at load and after each inquiry.
 */
namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Base;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using CYDETOR.Localization;
    using CYDETOR.Data;
    using CYDETOR.TelroNex.ARAP.Report;

    public partial class FormOutstandingAPInvoice : DevExpress.XtraEditors.XtraForm
    {

        #region Event Handler

        /// <summary>
        /// Validates the report date, saves criteria, loads data and rebinds the grids, then
        /// applies sorting and raises the OnFormInquiry script hook. Later code reads only
        /// dateEditReportDate, so in basic mode the basic editor's value is copied into it first.
        /// </summary>
        private void sbtnInquiry_Click(object sender, System.EventArgs e)
          {
              if (myFormHelper.Criteria.AdvancedOptions == false)
                  dateEditReportDate.EditValue = dateEditReportDate2.EditValue;
              // An empty date stops the inquiry before any criteria are saved. Focus goes to
              // whichever date editor is on screen for the current mode.
              if ((dateEditReportDate.EditValue == null) || (dateEditReportDate.EditValue == DBNull.Value))
              {
                  CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.ErrorMsg_SetReportDate));//Set Report Date first.
                  if (myFormHelper.Criteria.AdvancedOptions == true)
                      dateEditReportDate.Focus();
                  else
                      dateEditReportDate2.Focus();
                  return;
              }

              // The wait cursor is restored in the finally block however the inquiry ends.
              Cursor oldCursor = Cursor.Current;
              Cursor.Current = Cursors.WaitCursor;
              try
              {
                  // Criteria must be saved before Inquire, because Inquire and the grid setup
                  // below both read Criteria.GroupBy and Criteria.IncludePDCheque.
                  SaveCriteria();
                  try
                  {
                      // On a DataAccessException the user sees the message and the method returns.
                      // The finally block still writes the activity log and restores the cursor.
                      // The options toggle and the OnFormInquiry hook are skipped, and the grids
                      // keep their previous data source. Other exception types pass up after the
                      // finally block runs.
                      myFormHelper.Inquire(dateEditReportDate.DateTime, ucLocalCurrency1.dtblCurrency);
                  }
                  catch (DataAccessException ex)
                  {
                      CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                      return;
                  }

                  // Ungrouped results go to the flat grid. Grouped results go to the master-detail
                  // grid, and only one of the two grids is shown at a time.
                  if (myFormHelper.Criteria.GroupBy == OutstandingAPInvoiceGroupOption.None)
                  {
                      gctrMaster.DataSource = myFormHelper.ResultTable;
                      gctrMaster.Show();
                      gctrMasterDetail.Hide();
                  }
                  else
                  {
                      // Any grouping other than CreditorCode uses the agent master view.
                      if (myFormHelper.Criteria.GroupBy == OutstandingAPInvoiceGroupOption.CreditorCode)
                          gctrMasterDetail.MainView = gvMasterCreditor;
                      else
                          gctrMasterDetail.MainView = gvMasterAgent;
                      gctrMasterDetail.DataSource = myFormHelper.ResultTable;
                      // The level tree is cleared and rebuilt on every inquiry so that PDC nodes
                      // left from an earlier run do not linger. The node names are the data
                      // relation names the grid uses to find each detail level, so they must match
                      // the relations in ResultTable.
                      gctrMasterDetail.LevelTree.Nodes.Clear();
                      gctrMasterDetail.LevelTree.Nodes.Add("MasterMainRelation", gvDetail);
                      gvDetail.ViewCaption = Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_Detail);

                      // The payment and refund PDC detail levels are added only when post-dated
                      // cheques are not included.
                      if (!myFormHelper.Criteria.IncludePDCheque)
                      {
                          gctrMasterDetail.LevelTree.Nodes.Add("MasterPaymentRelation", gvPDCPayment);
                          gctrMasterDetail.LevelTree.Nodes.Add("MasterRefundRelation", gvPDCRefund);
                          gvPDCPayment.ViewCaption = Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_PaymentPDC);
                          gvPDCRefund.ViewCaption = Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_RefundPDC);
                      }

                      gctrMaster.Hide();
                      gctrMasterDetail.Show();
                  }
                  //Set Default SortOrder
                  colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                  // The default sort on colAccNo is set first, and SortColumn may then clear it.
                  // The combo boxes passed in belong to whichever option set is active, so they
                  // match the values just saved.
                  if (myFormHelper.Criteria.AdvancedOptions == true)
                  {
                      SortColumn(cbGroupBy, cbSortBy);
                      SortDetail(cbGroupBy, cbDetailSorting);
                  }
                  else
                  {
                      SortColumn(cbGroupBy2, cbSortBy2);
                      SortDetail(cbGroupBy2, cbDetailSorting2);
                  }
                  // The group creditor column is shown, at the first position, only in the
                  // ungrouped grid and only when group company display is checked. Otherwise
                  // VisibleIndex -1 hides it.
                  if ((chkedtShowGroupCompany.Checked == true) && (myFormHelper.Criteria.GroupBy == OutstandingAPInvoiceGroupOption.None))
                      colGroupCreditorCode4.VisibleIndex = 0;
                  else
                      colGroupCreditorCode4.VisibleIndex = -1;
                  barBtnDesignReport.Enabled = true;
                  // The criteria memo shows the readable text of the criteria just used.
                  memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
              }
              finally
              {
                  // The inquiry is logged even when data access failed, because this runs in the
                  // finally block after the early return.
                  CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.InquiredOutstandingAPInvoice, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);
                  Cursor.Current = oldCursor;
              }

              // The options toggle and the script hook run only after a successful inquiry.
              // FormInquiryEventArgs gives the script the panels, both grids, the form, the result
              // table and the helper.
              sbtnToggleOptions.Enabled = true;
              FormInquiryEventArgs args = new FormInquiryEventArgs(pnAdvancedCriteria,
                                                                   pnBasicCriteria,
                                                                   pnBottom,
                                                                   tabControl1,
                                                                   gctrMaster,
                                                                   gctrMasterDetail,
                                                                   this,
                                                                   myFormHelper.ResultTable,
                                                                   myFormHelper);
              myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });
          }

          /// <summary>
          /// Copies every inquiry option from the active control set into Criteria. GroupBy and
          /// DueType are cast straight from the combo SelectedIndex, so the item order in those
          /// combos must follow the enum order.
          /// </summary>
          private void SaveCriteria()
          {
              // Sort and show-criteria options are saved through the same method that print and
              // preview use, so an inquiry and a report read the same values.
              SaveReportCriteria();
              if (myFormHelper.Criteria.AdvancedOptions == true)
              {
                  myFormHelper.Criteria.GroupBy = (OutstandingAPInvoiceGroupOption)cbGroupBy.SelectedIndex;
                  myFormHelper.Criteria.DueType = (CYDETOR.TelroNex.ARAP.OutstandingInvoiceDueType)cbDueType.SelectedIndex;
              }
              else
              {
                  myFormHelper.Criteria.GroupBy = (OutstandingAPInvoiceGroupOption)cbGroupBy2.SelectedIndex;
                  myFormHelper.Criteria.DueType = (CYDETOR.TelroNex.ARAP.OutstandingInvoiceDueType)cbDueType2.SelectedIndex;
              }
              // Unchecked means MultiCurrency is AccountCurrency. There is no third state.
              myFormHelper.Criteria.MultiCurrency = chkedtLocalCurrencyByDoc.Checked ? MultiCurrencyMethod.LocalCurrencyByDocument : MultiCurrencyMethod.AccountCurrency;
              // These checkboxes and the currency control exist only once, so both modes read
              // them.
              myFormHelper.Criteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
              myFormHelper.Criteria.ShowSubCompany = chkedtShowSubCompany.Checked;
              myFormHelper.Criteria.IncludePDCheque = chkedtIncludePDC.Checked;
              myFormHelper.Criteria.LocalCurrencyReadableTextArray = ucLocalCurrency1.ReadableTextArray;
              // Only the date part is kept, so a time on the editor does not affect the report
              // date. For example, 14:30 on a given day becomes midnight of that day.
              myFormHelper.Criteria.ReportDate = dateEditReportDate.DateTime.Date;
          }

          /// <summary>
          /// Saves only the sort and show-criteria options from the active control set. Print,
          /// preview and design call it on its own so that sort changes apply without a new
          /// inquiry, while grouping and filters stay as they were last inquired.
          /// </summary>
          private void SaveReportCriteria()
          {
              if (myFormHelper.Criteria.AdvancedOptions == true)
              {
                  myFormHelper.Criteria.SortBy = (OutstandingAPInvoiceSortOption)cbSortBy.SelectedIndex;
                  myFormHelper.Criteria.DetailSortBy = (OutstandingInvoiceDetailSortOption)cbDetailSorting.SelectedIndex;
                  myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
              }
              else
              {
                  myFormHelper.Criteria.SortBy = (OutstandingAPInvoiceSortOption)cbSortBy2.SelectedIndex;
                  myFormHelper.Criteria.DetailSortBy = (OutstandingInvoiceDetailSortOption)cbDetailSorting2.SelectedIndex;
                  myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria2.Checked;
              }
          }

          /// <summary>
          /// Sets exactly one ascending sort column in the master view that matches the grouping
          /// and clears the others. The index comparisons depend on the item lists that
          /// cbGroupBy_SelectedIndexChanged loads into the sort combo.
          /// </summary>
          private void SortColumn(DevExpress.XtraEditors.ComboBoxEdit cbGroup, DevExpress.XtraEditors.ComboBoxEdit cbSort)
          {
              // The ungrouped list has six items in enum order, so each index is compared with its
              // enum value. Any index not matched above, PurchaseAgent included, falls to the last
              // branch.
              if (cbGroup.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.None)
              {
                  if (cbSort.SelectedIndex == (int)OutstandingAPInvoiceSortOption.DocumentNo)
                  {
                      colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                      colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colGroupCreditorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colPurchaseAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                  }
                  else if (cbSort.SelectedIndex == (int)OutstandingAPInvoiceSortOption.DocumentDate)
                  {
                      colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                      colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colGroupCreditorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colPurchaseAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                  }
                  else if (cbSort.SelectedIndex == (int)OutstandingAPInvoiceSortOption.DueDate)
                  {
                      colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                      colGroupCreditorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colPurchaseAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                  }
                  else if (cbSort.SelectedIndex == (int)OutstandingAPInvoiceSortOption.CreditorCode)
                  {
                      colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colGroupCreditorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                      colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colPurchaseAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                  }
                  else if (cbSort.SelectedIndex == (int)OutstandingAPInvoiceSortOption.CompanyName)
                  {
                      colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colGroupCreditorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                      colPurchaseAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                  }
                  else
                  {
                      colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colGroupCreditorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colPurchaseAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                  }
              }
              else if (cbGroup.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.CreditorCode)
              {
                  // The creditor grouping loads only three items: creditor code, company name and
                  // purchase agent. So indexes 0, 1 and anything else are used here, not enum
                  // values.
                  if (cbSort.SelectedIndex == 0)
                  {
                      colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                      colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colCreditorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                  }
                  else if (cbSort.SelectedIndex == 1)
                  {
                      colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                      colCreditorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                  }
                  else
                  {
                      colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colCreditorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                  }
              }
              else
              {
                  // The agent grouping has a single sort choice, so colPurchaseAgent3 is always
                  // made ascending.
                  colPurchaseAgent3.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
              }
          }

          /// <summary>
          /// Detail sorting applies only to grouped results, since only the master-detail grid has
          /// a detail view. Ungrouped inquiries leave the detail columns unchanged. Any index other
          /// than DocumentNo or DocumentDate sorts by due date.
          /// </summary>
          private void SortDetail(DevExpress.XtraEditors.ComboBoxEdit cbGroup, DevExpress.XtraEditors.ComboBoxEdit cbDetailSort)
          {
              if (cbGroup.SelectedIndex != (int)OutstandingAPInvoiceGroupOption.None)
              {
                  if (cbDetailSort.SelectedIndex == (int)OutstandingInvoiceDetailSortOption.DocumentNo)
                  {
                      colDocNo2.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                      colDocDate2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDueDate2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                  }
                  else if (cbDetailSort.SelectedIndex == (int)OutstandingInvoiceDetailSortOption.DocumentDate)
                  {
                      colDocNo2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDocDate2.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                      colDueDate2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                  }
                  else
                  {
                      colDocNo2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDocDate2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                      colDueDate2.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                  }
              }
          }

        private void sbtnClose_Click(object sender, System.EventArgs e)
          {
              this.Close();
          }


          /// <summary>
          /// Before printing, the inquiry is re-run when the grouping on screen differs from the
          /// last inquired grouping. It is also re-run when the grid that the grouping uses has no
          /// data source.
          /// </summary>
          private void sbtnPrint_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
          {

              //Validate Basic/Advanced Options
              if (pnAdvancedCriteria.Visible == true)
              {
                  // The grouping comparison casts the saved enum to int to match the combo index.
                  // PerformClick runs the full inquiry, including its date check.
                  if (cbGroupBy.SelectedIndex != (int)myFormHelper.Criteria.GroupBy)//Group By
                      sbtnInquiry.PerformClick();
                  else if (((cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.None) && (gctrMaster.DataSource == null)) ||
                          (((cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.CreditorCode) || (cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.PurchaseAgent)) && (gctrMasterDetail.DataSource == null)))
                      sbtnInquiry.PerformClick();

                  // If the grid is still unbound after the retry, for example because the date was
                  // empty or data access failed, printing stops here with no further message.
                  if (((cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.None) && (gctrMaster.DataSource == null)) ||
                      (((cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.CreditorCode) || (cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.PurchaseAgent)) && (gctrMasterDetail.DataSource == null)))
                      return;
              }
              else
              {
                  if ((int)myFormHelper.Criteria.GroupBy != cbGroupBy2.SelectedIndex)//Group By
                      sbtnInquiry.PerformClick();
                  else if (((cbGroupBy2.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.None) && (gctrMaster.DataSource == null)) ||
                           (((cbGroupBy2.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.CreditorCode) || (cbGroupBy2.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.PurchaseAgent)) && (gctrMasterDetail.DataSource == null)))
                      sbtnInquiry.PerformClick();
                  if (((cbGroupBy2.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.None) && (gctrMaster.DataSource == null)) ||
                      (((cbGroupBy2.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.CreditorCode) || (cbGroupBy2.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.PurchaseAgent)) && (gctrMasterDetail.DataSource == null)))
                      return;
              }


              // The access right is checked only after any re-inquiry. A denied check returns with
              // the inquiry already done.
              if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_OUTINV_PRINT", this))
                  return;

              Cursor oldCursor = Cursor.Current;
              Cursor.Current = Cursors.WaitCursor;
              try
              {
                  // Current sort options are saved so the printed report follows them even without
                  // a new inquiry.
                  SaveReportCriteria();
                  myFormHelper.PrintReport(e);
              }
              finally
              {
                  Cursor.Current = oldCursor;
              }
          }

        #endregion

        /// <summary>
        /// Reads cbGroupBy. Purchase agent grouping disables both company checkboxes. Any other
        /// grouping enables the group company box and leaves the sub company box to
        /// EnableRelatedControl.
        /// </summary>
        private void radioGroupGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.PurchaseAgent)
            {
                chkedtShowGroupCompany.Enabled = false;
                chkedtShowSubCompany.Enabled = false;
            }
            else
            {
                chkedtShowGroupCompany.Enabled = true;
                EnableRelatedControl();
            }
        }

        /// <summary>
        /// Each master view's layout change refreshes the grid buttons through the same
        /// ToggleGridButtons call.
        /// </summary>
        private void gvMaster_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

        private void gvMasterAgent_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }
        private void gvMasterCreditor_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

        /// <summary>
        /// Opens the report designer with the current sort options saved first, under a wait cursor
        /// that is restored in the finally block.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myFormHelper.DesignReport();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Shows the report option form for the helper's ReportOption, then saves the options once
        /// the call returns.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// F9 inquires, F8 previews, F7 prints and F6 toggles options. Each key acts only while its
        /// button is enabled, so a shortcut cannot bypass a disabled button.
        /// </summary>
        private void FormOutstandingARInvoice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                    sbtnInquiry.PerformClick();
            }
            //The shortcut for 'F8' , 'F7' ,'F6' would be invalid if the Preview/Print button is disabled. 
            else if (e.KeyCode == Keys.F8)
            {
                if (sbtnPreview.Enabled)
                    sbtnPreview.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (sbtnPrint.Enabled)
                    sbtnPrint.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();//can't call set property directly because the function we use to cover the tabcontrol is a event handler
            }
        }

        /// <summary>
        /// Follows the same re-inquiry, abort and access-check steps as printing, but with the
        /// preview access right and PreviewReport.
        /// </summary>
        private void sbtnPreview_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            //Validate Basic/Advanced Options
            if (pnAdvancedCriteria.Visible == true)
            {
                if (cbGroupBy.SelectedIndex != (int)myFormHelper.Criteria.GroupBy)//Group By
                    sbtnInquiry.PerformClick();
                else if (((cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.None) && (gctrMaster.DataSource == null)) ||
                        (((cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.CreditorCode) || (cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.PurchaseAgent)) && (gctrMasterDetail.DataSource == null)))
                    sbtnInquiry.PerformClick();

                // Preview stops here when no data could be bound for the current grouping.
                if (((cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.None) && (gctrMaster.DataSource == null)) ||
                    (((cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.CreditorCode) || (cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.PurchaseAgent)) && (gctrMasterDetail.DataSource == null)))
                    return;
            }
            else
            {
                if ((int)myFormHelper.Criteria.GroupBy != cbGroupBy2.SelectedIndex)//Group By
                    sbtnInquiry.PerformClick();
                else if (((cbGroupBy2.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.None) && (gctrMaster.DataSource == null)) ||
                         (((cbGroupBy2.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.CreditorCode) || (cbGroupBy2.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.PurchaseAgent)) && (gctrMasterDetail.DataSource == null)))
                    sbtnInquiry.PerformClick();
                if (((cbGroupBy2.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.None) && (gctrMaster.DataSource == null)) ||
                    (((cbGroupBy2.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.CreditorCode) || (cbGroupBy2.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.PurchaseAgent)) && (gctrMasterDetail.DataSource == null)))
                    return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_OUTINV_PREVIEW", this))
                return;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myFormHelper.PreviewReport(e);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        #region Advanced Feature

        /// <summary>
        /// Module controller listener. BeginInvoke queues SetModuleFeature on the form's thread, so
        /// layout changes never run on the thread that raised the notification. The controller
        /// argument is not used.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            BeginInvoke((Delegate)(new MethodInvoker(SetModuleFeature)));
        }

        /// <summary>
        /// Shows or hides the multi-currency controls and resizes the filter, other and report
        /// boxes to fit. All coordinates pass through CalcNewX and CalcNewY. With multi-currency
        /// on, the filter box is 205 high instead of 183. The advanced panel is 263 instead of 241
        /// when cbGroupBy is at index 0, and each grouped height is 22 more than its ungrouped one
        /// (285 against 263, or 263 against 241).
        /// </summary>
        private void SetModuleFeature()
        {
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                pnFilterMiddle.Visible = true;
                chkedtLocalCurrencyByDoc.Visible = true;
                chkedtLocalCurrencyByUser.Visible = true;
                // The currency selector follows the by-user checkbox rather than being shown
                // outright.
                ucLocalCurrency1.Visible = chkedtLocalCurrencyByUser.Checked;
                pnFilterBottom.Location = new System.Drawing.Point(CalcNewX(2), CalcNewY(180));
                gbFilter.Size = new System.Drawing.Size(CalcNewX(468), CalcNewY(205));
                gbOther.Size = new System.Drawing.Size(CalcNewX(254), CalcNewY(218));
                gbReport.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(212));
                if (cbGroupBy.SelectedIndex == 0)
                    pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(732), CalcNewY(263));
                else
                    pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(732), CalcNewY(285));
            }
            else
            {
                pnFilterMiddle.Visible = false;
                chkedtLocalCurrencyByDoc.Visible = false;
                chkedtLocalCurrencyByUser.Visible = false;
                ucLocalCurrency1.Visible = false;
                pnFilterBottom.Location = new System.Drawing.Point(CalcNewX(2), CalcNewY(154));
                gbFilter.Size = new System.Drawing.Size(CalcNewX(468), CalcNewY(183));
                gbOther.Size = new System.Drawing.Size(CalcNewX(254), CalcNewY(108));
                gbReport.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(190));
                if (cbGroupBy.SelectedIndex == 0)
                    pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(732), CalcNewY(241));
                else
                    pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(732), CalcNewY(263));
            }
        }

        /// <summary>
        /// Applies the module layout once, then registers a listener so a later module change runs
        /// it again. Finally it raises the OnFormInitialize script hook.
        /// </summary>
        private void FormOutstandingARInvoice_Load(object sender, System.EventArgs e)
        {
            //Advance Feature
            this.SetModuleFeature();
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(this.InvokeModuleFeature), this);

            FormInitializeEventArgs args = new FormInitializeEventArgs(pnAdvancedCriteria,
                                                                   pnBasicCriteria,
                                                                   pnBottom,tabControl1,
                                                                   gctrMaster,
                                                                   gctrMasterDetail,
                                                                   this,
                                                                   myFormHelper);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        #endregion

        /// <summary>
        /// Rebuilds the sort combo for the new grouping and points the print and preview buttons at
        /// the matching report type. The item count shows which list is loaded now: 6 for
        /// ungrouped, 3 for creditor and 1 for agent. For example, moving from ungrouped to
        /// creditor finds 6 items, loads the three creditor choices and selects index 0. Moving
        /// between two ungrouped states finds 6 and keeps the user's choice.
        /// </summary>
        private void cbGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Clear the Item Sorting by first
            if (cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.PurchaseAgent)
            {
                //Sort By Option
                if (cbSortBy.Properties.Items.Count == 6 
                    || cbSortBy.Properties.Items.Count == 3)
                {
                    cbSortBy.Properties.Items.Clear();
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.PurchaseAgent));
                    cbSortBy.SelectedIndex = 0;
                }

                // The agent grouping disables both company checkboxes, matching
                // radioGroupGroupBy_SelectedIndexChanged.
                chkedtShowGroupCompany.Enabled = false;
                chkedtShowSubCompany.Enabled = false;
                sbtnPrint.ReportType = "Outstanding AP Invoice By Purchase Agent";
                // SetDBSetting is called again after each ReportType change, for both buttons.
                sbtnPrint.SetDBSetting(myDBSetting);
                sbtnPreview.ReportType = "Outstanding AP Invoice By Purchase Agent";
                sbtnPreview.SetDBSetting(myDBSetting);
            }
            else if (cbGroupBy.SelectedIndex == (int)OutstandingAPInvoiceGroupOption.CreditorCode)
            {
                //Sort By Option
                if (cbSortBy.Properties.Items.Count == 1 
                    || cbSortBy.Properties.Items.Count == 6)
                {
                    cbSortBy.Properties.Items.Clear();
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.CreditorCode));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.CompanyName));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.PurchaseAgent));
                    cbSortBy.SelectedIndex = 0;
                }

                // The sub company box is enabled only while group company is checked. When group
                // company is unchecked, it keeps whatever enabled state it had.
                chkedtShowGroupCompany.Enabled = true;
                if (chkedtShowGroupCompany.Checked == true)
                    chkedtShowSubCompany.Enabled = true;
                sbtnPrint.ReportType = "Outstanding AP Invoice By Creditor Code";
                sbtnPrint.SetDBSetting(myDBSetting);
                sbtnPreview.ReportType = "Outstanding AP Invoice By Creditor Code";
                sbtnPreview.SetDBSetting(myDBSetting);
            }
            else
            {
                //Sort By Option
                if (cbSortBy.Properties.Items.Count == 1 
                    || cbSortBy.Properties.Items.Count == 3)
                {
                    cbSortBy.Properties.Items.Clear();
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.DocumentNo));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.DocumentDate));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.DueDate));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.CreditorCode));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.CompanyName));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.PurchaseAgent));
                    cbSortBy.SelectedIndex = 0;
                }

                chkedtShowGroupCompany.Enabled = true;
                if (chkedtShowGroupCompany.Checked == true)
                    chkedtShowSubCompany.Enabled = true;
                sbtnPrint.ReportType = "Outstanding AP Invoice";
                sbtnPrint.SetDBSetting(myDBSetting);
                sbtnPreview.ReportType = "Outstanding AP Invoice";
                sbtnPreview.SetDBSetting(myDBSetting);
            }
            // Runs after the sort combo is rebuilt, for every grouping choice.
            SetDetailSortVisibility();
        }
    }
}
