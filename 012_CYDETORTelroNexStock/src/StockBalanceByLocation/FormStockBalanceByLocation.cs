/*
 * Lets the user set a date range, item status, zero-balance option and stock locations, then
 * queries stock balances and shows them in a banded grid with one band per entry in the criteria's
 * location display list. The inquiry validates the inputs, saves the criteria, runs the helper's
 * query, calls the "OnFormInquiry" script method and logs an activity, then rebuilds the grid
 * bands and binds the result table. Preview, print and design copy the grouping and show-criteria
 * choices into the helper's criteria before handing off to the helper. The check boxes for
 * zero-balance options all write to the same criteria object on the helper. Closing the form saves
 * the helper's settings and releases it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace CYDETOR.TelroNex.Stock.StockBalanceByLocation
{
  public partial class FormStockBalanceByLocation : DevExpress.XtraEditors.XtraForm
  {
    #region void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
    /// <summary>
    /// Applies the module feature settings on the UI thread.
    /// </summary>
    /// <param name="controller">Module controller</param>
    private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
    {
      // SetModuleFeature is queued to run later on the thread that owns the form's handle, so the
      // caller does not wait for it and may call from another thread.
      BeginInvoke(new MethodInvoker(SetModuleFeature));
    }
    #endregion 

    #region void RefreshDesignReport()
    /// <summary>
    /// Determine whether design report button is available
    /// </summary>
    private void RefreshDesignReport()
    {
      bool designReportIsAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
      // Without the right, the button is hidden rather than disabled.
      barBtnDesignReport.Visibility = designReportIsAccessible ? BarItemVisibility.Always : BarItemVisibility.Never;
    }
    #endregion 

    #region bool CheckIsConditionPassed()
    /// <summary>
    /// Check is all conditions pass
    /// </summary>
    /// <returns>true if all conditions are met</returns>
    private bool CheckIsConditionPassed()
    {
      // All three checks run even after one fails, so the user can see several error messages in a
      // row; a failure only sets result to false.
      bool result = true;
      DateTime fyaedStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
      if (dateEditFrom.DateTime < fyaedStartDate)
      {
        AppMessage.ShowErrorMessage((IWin32Window)this, Localizer.GetString(StockBalanceByLocationStringId.ErrorMessage_FromDateEqualOrLarger, new object[] { fyaedStartDate.ToLongDateString() }));
        // A From date before the fiscal year's actual data start date is reset to that start date
        // as well as rejected, so the next inquiry passes this check.
        dateEditFrom.DateTime = fyaedStartDate;
        dateEditFrom.Focus();
        result = false;
      }
      if(!this.chkedtActiveItem.Checked && !this.chkedtInactiveItem.Checked)
      {
        AppMessage.ShowErrorMessage((IWin32Window)this, Localizer.GetString(StockBalanceByLocationStringId.ErrorMessage_ChooseItemActive));
        this.chkedtActiveItem.Focus();
        result = false;
      }
      // A location counts as chosen when its Tick column holds 'T'; with none chosen the inquiry
      // is refused.
      if(this.myStockLocation.Select("Tick='T'").Length == 0)
      {
        AppMessage.ShowErrorMessage((IWin32Window)this, Localizer.GetString(StockBalanceByLocationStringId.ErrorMessage_ChooseStockLocation));
        this.gCtlStockLocation.Focus();
        result = false;
      }
      return result;
    }
    #endregion 
    
    #region void gvMaster_Layout(object sender, EventArgs e)
    /// <summary>
    /// Trigger when gridview layouts
    /// </summary>
    private void gvMaster_Layout(object sender, EventArgs e)
    {
      // Runs on every layout so the toggle button follows changes to the group panel's visibility.
      this.ToggleGridButtons();
    }
    #endregion 

    #region void ToggleGridButtons()
    /// <summary>
    /// Enable the toggle options button depending on the state of the gridview
    /// </summary>
    private void ToggleGridButtons()
    {
      // Before the first successful inquiry DataSource is null, so the button stays disabled.
      sbtnToggleOptions.Enabled = gvMaster.OptionsView.ShowGroupPanel
                                  && gctrReport.DataSource != null;
    }
    #endregion 

    #region void sbtnPreview_Preview(object sender, PrintEventArgs e)
    private void sbtnPreview_Preview(object sender, PrintEventArgs e)
    {
      // With no data bound yet, a click on Inquiry is simulated first so the report has something
      // to show.
      if (gctrReport.DataSource == null)
        this.sbtnInquiry.PerformClick();
      if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STKBAL_BY_LOC_PREVIEW", this))
        return;
      // The wait cursor is shown while the helper builds the preview, then the previous cursor is
      // put back.
      Cursor backupCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      // The combo's selected index is cast straight to the enum, so the order of its items must
      // match the enum's values, starting at 0.
      this.myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeLocationOption)this.cbGroupBy.SelectedIndex;
      this.myFormHelper.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;
      this.myFormHelper.PreviewReport(e);
      Cursor.Current = backupCursor;
    }
    #endregion 

    #region void sbtnPrint_Print(object sender, PrintEventArgs e)
    /// <summary>
    /// Follows the same steps as preview, but checks the print right and calls PrintReport, which
    /// takes no event arguments.
    /// </summary>
    private void sbtnPrint_Print(object sender, PrintEventArgs e)
    {
      if (gctrReport.DataSource == null)
        sbtnInquiry.PerformClick();
      if (!myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STKBAL_BY_LOC_PRINT", this))
        return;
      Cursor oldCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeLocationOption)cbGroupBy.SelectedIndex;
      myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
      myFormHelper.PrintReport();
      Cursor.Current = oldCursor;
    }
    #endregion 

    #region void XtraFormStockBalanceByLocation_KeyDown(object sender, KeyEventArgs e)
    /// <summary>
    /// Let user to perform action by pressing some key
    /// </summary>
    private void XtraFormStockBalanceByLocation_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Each function key clicks its button only when that button is enabled, so a shortcut cannot
      // run an action the form has disabled.
      if (e.KeyCode == Keys.F9) // Inquiry
      {
        if (this.sbtnInquiry.Enabled)
        {
          this.sbtnInquiry.PerformClick();
        }
      }
      else if (e.KeyCode == Keys.F8) // Preview
      {
        if (this.sbtnPreview.Enabled)
        {
          sbtnPreview.PerformClick();
        }
      }
      else if (e.KeyCode == Keys.F7) // Print
      {
        if (this.sbtnPrint.Enabled)
        {
          sbtnPrint.PerformClick();
        }
      }
      else if (e.KeyCode == Keys.F6) // Toggle Options
      {
        if (sbtnToggleOptions.Enabled)
        {
          sbtnToggleOptions.PerformClick();
        }
      }
    }
    #endregion 

    #region void barbtnReportOptions_ItemClick(object sender, ItemClickEventArgs e)
    private void barbtnReportOptions_ItemClick(object sender, ItemClickEventArgs e)
    {
      FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
      // The helper's options are saved after the dialog closes, whatever the dialog returned.
      myFormHelper.SaveReportOption();
    }
    #endregion 

    #region void barBtnDesignReport_ItemClick(object sender, ItemClickEventArgs e)
    /// <summary>
    /// Unlike preview and print, no inquiry is forced and no access check runs here;
    /// RefreshDesignReport governs whether the button is shown.
    /// </summary>
    private void barBtnDesignReport_ItemClick(object sender, ItemClickEventArgs e)
    {
      Cursor backupCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeLocationOption)cbGroupBy.SelectedIndex;
      myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
      myFormHelper.DesignReport();
      Cursor.Current = backupCursor;
    }
    #endregion 
    
    #region void sbtnInquiry_Click(object sender, EventArgs e)
    private void sbtnInquiry_Click(object sender, EventArgs e)
    {
      // Without advanced options the user edits dateEditFrom2, so its value is copied into
      // dateEditFrom before validation.
      if (!myFormHelper.Criteria.AdvancedOptions)
      {
        dateEditFrom.DateTime = dateEditFrom2.DateTime; 
      }
      // A failed check returns before the cursor changes or the criteria are saved.
      if (!CheckIsConditionPassed())
      {
        return;
      }      
      Cursor backupCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;   
      // The criteria are saved before the query runs, so they persist even if the query fails.
      SaveCriteria();
      FormInquiryEventArgs eventArgs;
      try
      {
        myFormHelper.Inquire();
        eventArgs = new FormInquiryEventArgs(this, myFormHelper.ResultDataSet, myFormHelper);
        // The script hook receives the form and event arguments carrying the result dataset and
        // the helper, and is looked up by the signature (object, FormInquiryEventArgs).
        myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), eventArgs.GetType() }, new object[] { this, eventArgs });
        // The activity message includes the login user ID, and the criteria's readable text is
        // logged with it.
        CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting,
                                                  "",
                                                  0,
                                                  0,
                                                  Localizer.GetString(StockBalanceByLocationStringId.InquiredStockBalanceByLocation, new object[] { myUserAuthentication.LoginUserID }),
                                                  this.myFormHelper.Criteria.ReadableText);
      }
      catch (DataAccessException ex)
      {
        // Only DataAccessException is caught; the grid keeps whatever data it showed before.
        CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
        return;
      }
      // Bands and columns are rebuilt before binding, so the Loc{n}Qty and Loc{n}Cost columns
      // exist when the new table arrives.
      FormatGrid();
      gctrReport.DataSource = myFormHelper.ResultTable;
      // The level tree is cleared first so repeated inquiries do not add the detail view twice;
      // the key "MasterItemSNRelation" must match the relation name in the result's DataSet.
      this.gctrReport.LevelTree.Nodes.Clear();
      this.gctrReport.LevelTree.Nodes.Add("MasterItemSNRelation", this.gvItemSN);
      // The second UOM option gives quantity columns two extra decimal places; any other option
      // resets them to zero.
      if (cbUOMOption.SelectedIndex == 1)
      {
        this.SetExtraDecimal(2);
      }
      else
      {
        this.SetExtraDecimal(0);
      }
      
      barBtnDesignReport.Enabled = true;
      sbtnToggleOptions.Enabled = true;
      // The criteria memo shows the same readable text that was logged.
      this.memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
      Cursor.Current = backupCursor;
    }
    #endregion

    #region FormatGrid()
    private void FormatGrid()
    {
      gctrReport.BeginUpdate();
      this.gvMaster.BeginUpdate();
      try
      {
        // Counts master columns whose VisibleIndex is above 1; hidden columns have -1 and are
        // skipped. With fixed columns at visible indexes 0 to 4, three of them exceed 1, so
        // ColIndex ends at 4.
        int ColIndex = 1;
        foreach (GridColumn c in this.gvMaster.Columns)
        {
          if (c.VisibleIndex > 1)
          {
            ColIndex = ColIndex + 1;
          }
        }
        List<string> locList = this.myFormHelper.Criteria.StockLocationDisplayList;
        // The designer's band named gridBand1 holds the fixed item columns and is kept; if it is
        // missing, an empty new band takes its place.
        GridBand gridBandHold = new GridBand();
        foreach (GridBand gb in this.gvMaster.Bands)
        {
          if (gb.Name == "gridBand1")
          {
            gridBandHold = gb;
            break;
          }
        }
        // Clearing drops the location bands from any earlier inquiry; gridBand1 is re-added first
        // with a blank caption.
        this.gvMaster.Bands.Clear();
        gridBandHold.Caption = "";
        this.gvMaster.Bands.Add(gridBandHold);
        bool viewCost = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
        GridBand[] g = new GridBand[locList.Count];
        int i = 0;
        foreach (string loc in locList)
        {
          g[i] = new GridBand();
          // Names come from IndexOf, so a location listed twice gets the index of its first
          // occurrence.
          g[i].Name = "Band" + locList.IndexOf(loc);
          g[i].Caption = loc;
          i++;
        }
        this.gvMaster.Bands.AddRange(g);

        // Starts at 1 to skip gridBand1. The location's index is recovered from the band caption,
        // so the second location binds to "Loc1Qty" and "Loc1Cost", which must match columns in
        // the result table.
        for (int gbI = 1; gbI < this.gvMaster.Bands.Count; gbI++)
        {
          GridBand gb = this.gvMaster.Bands[gbI];
          string locName = gb.Caption;
          #region Qty GridColumn
          BandedGridColumn col = new BandedGridColumn();
          col.Name = "colLoc" + locList.IndexOf(locName)+"Qty";
          col.Caption = Localizer.GetString(StockBalanceByLocationStringId.Qty);
          col.FieldName = "Loc" + locList.IndexOf(locName) + "Qty";
          col.OptionsColumn.ShowInCustomizationForm = false;
          col.Visible = true;
          col.VisibleIndex = ColIndex++;
          gb.Columns.Add(col);
          #endregion
          #region Cost GridColumn
          // Without SYS_BHV_VIEW_COST each location band holds only its quantity column.
          if (viewCost)
          {
            col = new BandedGridColumn();
            col.Name = "colLoc" + locList.IndexOf(locName) + "Cost";
            col.Caption = Localizer.GetString(StockBalanceByLocationStringId.Cost);
            col.FieldName = "Loc" + locList.IndexOf(locName) + "Cost";
            col.OptionsColumn.ShowInCustomizationForm = false;
            col.Visible = true;
            col.VisibleIndex = ColIndex++;
            gb.Columns.Add(col);
          }
          #endregion
        }

        #region reset GridColumn.ColumnEdit
        // Every location column gets a new text editor registered in the grid's repository, and
        // its formatting depends on whether its name contains "Qty" or "Cost".
        CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(this.myDBSetting, false);
        foreach (DevExpress.XtraGrid.Views.BandedGrid.GridBand b in this.gvMaster.Bands)
        {
          if (b.Name != "gridBand1")
          {
            foreach (BandedGridColumn c in b.Columns)
            {
              c.ColumnEdit = new RepositoryItemTextEdit();
              gctrReport.RepositoryItems.Add(c.ColumnEdit);
              if (c.Name.Contains("Qty"))
              {
                formControlUtil.SetupRepositoryItem(c.ColumnEdit, "Quantity");
              }
              else if (c.Name.Contains("Cost"))
              {
                formControlUtil.SetupRepositoryItem(c.ColumnEdit, "Cost");
              }
            }
          }
        }
        #endregion

      }
      finally
      {
        // Paired with BeginUpdate in a finally block so the grid and view redraw even if
        // rebuilding throws.
        this.gvMaster.EndUpdate();
        gctrReport.EndUpdate();
      }
    }

    /// <summary>
    /// Changes only quantity columns in location bands whose editor display format is a
    /// DecimalNumberFormatInfo; it relies on FormatGrid having set their editors first.
    /// </summary>
    private void SetExtraDecimal(int extraDecimal)
    {
      this.gvMaster.BeginUpdate();
      try
      {
        foreach (DevExpress.XtraGrid.Views.BandedGrid.GridBand b in this.gvMaster.Bands)
        {
          if (b.Name == "gridBand1")
            continue;
          foreach (BandedGridColumn cbh in b.Columns)
          {
            if (!cbh.Name.Contains("Qty"))
              continue;
            if(cbh.ColumnEdit == null)
              continue;
            if (cbh.ColumnEdit.DisplayFormat == null)
              continue;
            if (cbh.ColumnEdit.DisplayFormat.Format is DecimalNumberFormatInfo)
            {
              ((DecimalNumberFormatInfo)cbh.ColumnEdit.DisplayFormat.Format).ExtraDecimal = extraDecimal;
            }
          }
        }
      } 
      finally
      {
        this.gvMaster.EndUpdate();
      }
    }
    #endregion

    #region repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
    private void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
    {
      // Unticking a location clears All with its handler detached, so the other locations keep
      // their ticks.
      if(!((CheckEdit)sender).Checked)
      {
        this.chkedtAll.CheckedChanged -= this.chkedtAll_CheckedChanged;
        this.chkedtAll.Checked = false;
        this.chkedtAll.CheckedChanged += this.chkedtAll_CheckedChanged;
      }
      else
      {
        // All is ticked when the ticked rows number one less than all rows, which counts the row
        // being ticked now; with 5 locations, 4 rows holding 'T' qualifies. Setting All here fires
        // its handler.
        if(myStockLocation.Rows.Count == this.myStockLocation.Select("Tick='T'").Length + 1)
        {
          this.chkedtAll.Checked = true;
        }
        else
        {
          this.chkedtAll.Checked = false;
        }
      }
    }
    #endregion 

    #region gvLocation_RowStyle(object sender, RowStyleEventArgs e)
    private void gvLocation_RowStyle(object sender, RowStyleEventArgs e)
    {
      if(e.RowHandle >= 0)
      {
        // Row 0 is always yellow; negative handles such as group rows get no colour.
        if (e.RowHandle == 0)
        {
          e.Appearance.BackColor = Color.FromArgb(255, 255, 192);//light yellow
        }
        else
        {
          // Other rows alternate in blocks of _COUNT: with _COUNT 3, rows 1 to 2 are yellow, 3 to
          // 5 pink and 6 to 8 yellow.
          if((e.RowHandle/_COUNT)%2 == 0)
          {
            e.Appearance.BackColor = Color.FromArgb(255, 255, 192);
          }
          else
          {
            e.Appearance.BackColor = Color.FromArgb(254, 232, 225);
          }
        }
      }
    }
    #endregion 

    #region chkIncludeNoTransactionItem_CheckedChanged(object sender, EventArgs e)
    private void chkIncludeNoTransactionItem_CheckedChanged(object sender, EventArgs e)
    {
      // Ticking this also ticks Show All Records; unticking it changes nothing here.
      if(chkIncludeNoTransactionItem.Checked)
      {
        this.myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.IncludeNonTransactionItem;
        // This fires chkedtShowAllRecords_CheckedChanged, which sees this box ticked and leaves
        // the IncludeNonTransactionItem option in place.
        chkedtShowAllRecords.Checked = true;
      }
    }
    #endregion 

    #region chkedtShowAllRecords_CheckedChanged(object sender, EventArgs e)
    private void chkedtShowAllRecords_CheckedChanged(object sender, EventArgs e)
    {
      // Unticking Show All Records clears the no-transaction box; ticking it sets ShowAllRecords
      // only when that box is not ticked, so the include option is not overwritten.
      if(!chkedtShowAllRecords.Checked)
      {
        chkIncludeNoTransactionItem.Checked = false;
      }
      else
      {
        if(!chkIncludeNoTransactionItem.Checked)
        {
          this.myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.ShowAllRecords;
        }
      }
      // The no-transaction box can only be used while Show All Records is ticked.
      chkIncludeNoTransactionItem.Enabled = chkedtShowAllRecords.Checked;
    }
    #endregion

    #region chkedtDoNotShowZeroBalanceQty_CheckedChanged(object sender, EventArgs e)
    private void chkedtDoNotShowZeroBalanceQty_CheckedChanged(object sender, EventArgs e)
    {
      // Only ticking sets the option; unticking leaves the criteria's previous value.
      if(chkedtDoNotShowZeroBalanceQty.Checked)
      {
        this.myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.DoNotShowZeroTotalQty;
      }
    }
    #endregion 

    #region chkedtDoNotShowZeroBalanceQtyAndCost_CheckedChanged(object sender, EventArgs e)
    private void chkedtDoNotShowZeroBalanceQtyAndCost_CheckedChanged(object sender, EventArgs e)
    {
      // As with the zero-quantity box, unticking does not change the option.
      if(chkedtDoNotShowZeroBalanceQtyAndCost.Checked)
      {
        this.myFormHelper.Criteria.ZeroBalanceOption = ZeroBalanceOptions.DoNotShowZeroTotalQtyCost;
      }
    }
    #endregion 

    #region FormStockBalanceByLocation_FormClosed(object sender, FormClosedEventArgs e)
    private void FormStockBalanceByLocation_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Save Setting
      if (this.myFormHelper != null)
      {
        // A failure while saving is ignored so it cannot stop the form from closing.
        try
        {
          this.myFormHelper.SaveSetting();
        }
        catch { }
        // Setting the helper to null means a repeated close event does not save again.
        this.myFormHelper = null;
      }
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      // Releases the components the designer created, then lets the base form dispose the rest.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
