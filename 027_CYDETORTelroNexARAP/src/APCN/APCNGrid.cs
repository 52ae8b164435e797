/*
 * Shows a list of documents keyed by DocKey in an upper DevExpress grid, with a second grid below
 * a splitter that lists the paid documents of whichever row has focus. Init must run first, once
 * the control is on a form, because it stores the DBSetting that every load uses and it reads
 * ParentForm.Name. FillGrid and AppendGrid then query only the columns the user has made visible,
 * and add a local Select flag and an UnappliedAmt expression column. Every live instance sits in a
 * static list, so RecordUpdated and RecordDeleted can push saved or removed documents into each
 * bound table on that grid's UI thread. Module switches, tax settings and ShowDetailField decide
 * which columns may be shown, and the layout handler reloads or unbinds whenever a shown column
 * was never loaded.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Application;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;

using CYDETOR.TelroNex.RegistryID.Misc;

namespace CYDETOR.TelroNex.ARAP.APCN
{
  /// <summary>
  /// User control that pairs the document grid with the paid-documents grid and keeps both in step
  /// with focus, module settings and broadcasts from other code.
  /// </summary>
  public class APCNGrid : UserControl
  {
    #region static
    /// <summary>
    /// Every constructed APCNGrid adds itself here and removes itself in Dispose(true). The static
    /// RecordUpdated and RecordDeleted walk this list, so an instance that is never disposed keeps
    /// receiving updates and stays reachable.
    /// </summary>
    private static ArrayList myInstances = new ArrayList();
    /// <summary>
    /// Delegate types used only to marshal the static handlers onto a grid's own thread through
    /// Control.Invoke.
    /// </summary>
    private delegate void OnRecordDeletedDelegate(long[] docKeys, DataTable table);
    private delegate void OnRecordUpdatedDelegate(DataRow row, DataTable table, bool bAddNew, APCNGrid grid);

    /// <summary>
    /// Applies a saved document row to every registered grid that currently has a DataTable bound.
    /// AutoReload is passed as bAddNew, so only grids with AutoReload set insert a document they do
    /// not yet show. Grids with AutoReload off only refresh rows they already hold.
    /// </summary>
    public static void RecordUpdated(DataRow row)
    {
      for (int i = 0; i < myInstances.Count; i++)
      {
        APCNGrid grid = (APCNGrid)myInstances[i];
        // The cast assumes the grid is bound to a DataTable, which is what FillGrid, AppendGrid
        // and the DataSource setter provide.
        DataTable table = (DataTable)grid.GridControl.DataSource;
        if (table != null)
        {
          // Invoke is synchronous, so the caller waits until each grid's UI thread has applied the
          // row before the loop moves on.
          if (grid.InvokeRequired)
          {
            grid.Invoke(new OnRecordUpdatedDelegate(OnRecordUpdated), new object[] { row, table, grid.AutoReload, grid });
          }
          else
          {
            OnRecordUpdated(row, table, grid.AutoReload, grid);
          }
        }
      }
    }

    /// <summary>
    /// Removes the given DocKeys from every registered grid's bound table, using the same thread
    /// marshalling as RecordUpdated.
    /// </summary>
    public static void RecordDeleted(long[] docKeys)
    {
      for (int i = 0; i < myInstances.Count; i++)
      {
        APCNGrid grid = (APCNGrid)myInstances[i];
        DataTable table = (DataTable)grid.GridControl.DataSource;
        if (table != null)
        {
          if (grid.InvokeRequired)
          {
            grid.Invoke(new OnRecordDeletedDelegate(OnRecordDeleted), new object[] { docKeys, table });
          }
          else
          {
            OnRecordDeleted(docKeys, table);
          }
        }
      }
    }

    /// <summary>
    /// Copies same-named columns from row into every matching row of table, or adds a new row when
    /// none matches and bAddNew is true. It then focuses the affected row and accepts changes. The
    /// table must have a primary key, because its first column decides how matches are found.
    /// </summary>
    private static void OnRecordUpdated(DataRow row, DataTable table, bool bAddNew, APCNGrid grid)
    {
      ArrayList rows = new ArrayList();

      // When the key column is not DocKey (for example a key per detail line), one document can
      // fill several rows, so every row is scanned and each row with the same DocKey is collected.
      if (table.PrimaryKey[0].ColumnName != "DocKey")
      {
        DataColumn column = table.Columns["DocKey"];
        long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
        foreach (DataRow r in table.Rows)
        {
          if (CYDETOR.Data.Convert.ToInt64(r[column]) == docKey)
          {
            rows.Add(r);
          }
        }
      }
      else
      {
        DataRow r = table.Rows.Find(row["DocKey"]);
        if (r != null)
        {
          rows.Add(r);
        }
      }

      // No match and no permission to add means the update is silently ignored for this grid.
      if (rows.Count == 0)
      {
        if (!bAddNew)
        {
          return;
        }
        DataRow r = table.NewRow();
        r.BeginEdit();
        foreach (DataColumn c in table.Columns)
        {
          // Only columns present in both tables are copied; columns the grid never loaded stay
          // DBNull on a new row.
          if (row.Table.Columns.Contains(c.ColumnName))
          {
            r[c.ColumnName] = row[c.ColumnName];
          }
          // YearMonth is rebuilt from DocDate as "yyyy.MM", the same seven characters that the
          // load query's CONVERT style 102 yields, so a pushed row groups with loaded rows.
          // ReadOnly is cleared first so that the assignment is accepted. The DateTime cast throws
          // if DocDate is DBNull.
          if (c.ColumnName == "YearMonth")
          {
            table.Columns["YearMonth"].ReadOnly = false;
            r["YearMonth"] = ((DateTime)row["DocDate"]).ToString("yyyy.MM");
          }
        }
        r.EndEdit();
        table.Rows.Add(r);
        // Finds the new row's position in table.Rows by a linear scan. GetRowHandle then turns
        // that data-source index into a view handle, so focus lands on the row even when the view
        // is sorted or grouped.
        int index = 0;
        foreach (DataRow dr in table.Rows)
        {
          if (r == dr)
          {
            break;
          }
          index++;
        }
        // Moving focus raises FocusedRowChanged, which reloads the paid-documents grid for this
        // DocKey.
        grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(index);
      }
      else
      {
        // Each matching row is refreshed in turn, so when a document fills several rows, focus
        // ends on the last one updated.
        for (int i = 0; i < rows.Count; i++)
        {
          DataRow r = (DataRow)rows[i];
          r.BeginEdit();
          foreach (DataColumn c in table.Columns)
          {
            if (row.Table.Columns.Contains(c.ColumnName))
            {
              r[c.ColumnName] = row[c.ColumnName];
            }
            if (c.ColumnName == "YearMonth")
            {
              table.Columns["YearMonth"].ReadOnly = false;
              r["YearMonth"] = ((DateTime)row["DocDate"]).ToString("yyyy.MM");
            }
          }
          r.EndEdit();
          int index = 0;
          foreach (DataRow dr in table.Rows)
          {
            if (r == dr)
            {
              break;
            }
            index++;
          }
          grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(index);
        }
      }
      // Marks the pushed values as unchanged so that they do not look like pending edits to later
      // Merge or RowState checks.
      table.AcceptChanges();
    }

    /// <summary>
    /// Deletes every row whose DocKey is in docKeys, then accepts changes so the deleted rows leave
    /// table.Rows. Keys that are not present are ignored.
    /// </summary>
    private static void OnRecordDeleted(long[] docKeys, DataTable table)
    {
      if (table.PrimaryKey[0].ColumnName != "DocKey")
      {
        DataColumn column = table.Columns["DocKey"];
        for (int i = 0; i < docKeys.Length; i++)
        {
          foreach (DataRow r in table.Rows)
          {
            // Delete on an unchanged row only marks it Deleted and leaves it in Rows during the
            // loop. The RowState check skips rows already removed for an earlier key, because
            // reading a value from a deleted row would throw.
            if (r.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.ToInt64(r[column]) == docKeys[i])
            {
              r.Delete();
            }
          }
        }
      }
      else
      {
        for (int i = 0; i < docKeys.Length; i++)
        {
          DataRow r = table.Rows.Find(docKeys[i]);
          if (r != null)
          {
            r.Delete();
          }
        }
      }
      // AcceptChanges physically removes the rows marked Deleted, so the grid stops showing them.
      table.AcceptChanges();
    }
    #endregion

    /// <summary>
    /// Defaults to true. It decides both whether broadcasts may insert new rows and whether a
    /// layout change that reveals an unloaded column triggers a full reload or an unbind.
    /// </summary>
    private bool myAutoReload = true;

    #region UI properties
    public DevExpress.XtraGrid.GridControl GridControl
    {
      get
      {
        return this.gridControl1;
      }
    }

    public DevExpress.XtraGrid.Views.Grid.GridView GridView
    {
      get
      {
        return this.gridView1;
      }
    }

    /// <summary>
    /// Returns -1 when the view is empty or when the focused handle has no data row behind it, such
    /// as a group row; otherwise it returns the row's DocKey.
    /// </summary>
    public long SelectedDocKey
    {
      get
      {
        if (gridView1.RowCount == 0)
        {
          return -1;
        }
        int row = gridView1.FocusedRowHandle;
        DataRow r = gridView1.GetDataRow(row);
        if (r == null)
        {
          return -1;
        }
        return CYDETOR.Data.Convert.ToInt64(r["DocKey"]);
      }
    }

    /// <summary>
    /// Collects the DocKeys of all rows in the bound table whose Select flag is true, including
    /// rows hidden by the view's filter. It returns null rather than an empty array when nothing is
    /// ticked or nothing is bound. The Select column only exists when MultiSelect was on at load
    /// time.
    /// </summary>
    public long[] AllSelectedDocKey
    {
      get
      {

        if (gridControl1.DataSource == null)
        {
          return null;
        }

        // The Hashtable drops duplicates, because in detail mode several rows share one DocKey.
        // Its key order is unspecified, so the returned array is not in grid order.
        System.Collections.Hashtable keyArray = new Hashtable();
        object value = null;
        DataTable table = (DataTable)gridControl1.DataSource;
        DataColumn c = table.Columns["Select"];
        DataColumn c2 = table.Columns["DocKey"];
        foreach (DataRow row in table.Rows)
        {
          if ((bool)row[c] == true)
          {
            value = row[c2];
            if (!keyArray.ContainsKey(value))
            {
              keyArray.Add(value, null);
            }
          }
        }

        int iCount = keyArray.Keys.Count;
        int i = 0;

        if (iCount == 0)
        {
          return null;
        }

        long[] keys = new long[iCount];
        foreach (object o in keyArray.Keys)
        {
          keys[i++] = (long)CYDETOR.Data.Convert.ToInt64(o);
        }

        return keys;
      }
    }

    public DataTable DataSource
    {
      get
      {
        return (DataTable)gridControl1.DataSource;
      }
      set
      {
        gridControl1.DataSource = value;
      }
    }

    public bool AutoReload
    {
      get
      {
        return myAutoReload;
      }
      set
      {
        myAutoReload = value;
      }
    }

    /// <summary>
    /// The getter reports whether the Select column is visible, not a stored flag. The setter also
    /// turns view editing on or off; Init makes every other column read-only, so only the checkbox
    /// becomes editable. MultiSelect must be set before loading, so that LoadData adds the Select
    /// column.
    /// </summary>
    public bool MultiSelect
    {
      get
      {
        return !(gridColumnSelect.VisibleIndex == -1);
      }
      set
      {
        bool allow = value;
        this.gridView1.OptionsSelection.MultiSelect = allow;
        this.gridView1.OptionsBehavior.Editable = allow;
        this.gridColumnSelect.VisibleIndex = allow ? 0 : -1;
      }
    }

    public SearchCriteria Criteria
    {
      get
      {
        return myCriteria;
      }
      set
      {
        myCriteria = value;
      }
    }

    /// <summary>
    /// Detail columns are recognised by having "gridColumnDetail" in their Name. Turning the flag
    /// off hides them and removes them from the customization form. Turning it on only offers them
    /// again in that form and does not make them visible. LoadData also picks its query path from
    /// this flag.
    /// </summary>
    public bool ShowDetailField
    {
      get
      {
        return myShowDetailField;
      }
      set
      {
        if (value != myShowDetailField)
        {
          myShowDetailField = value;

          foreach (GridColumn gridCol in this.gridView1.Columns)
          {
            if (gridCol.Name.IndexOf("gridColumnDetail") != -1)
            {
              if (myShowDetailField)
              {
                gridCol.OptionsColumn.ShowInCustomizationForm = true;
              }
              else
              {
                gridCol.VisibleIndex = -1;
                gridCol.OptionsColumn.ShowInCustomizationForm = false;
              }
            }
          }
        }
      }
    }
    #endregion

    #region Private fields
    private CYDETOR.Data.DBSetting myDBSetting;
    private bool myShowDetailField;
    private SearchCriteria myCriteria;
    private ModuleControllerListenerDelegate myModuleDelegate;
    /// <summary>
    /// Visible positions saved by Init and SetModuleFeature, so that a column hidden because its
    /// module is off returns to its old place when the module is turned back on.
    /// </summary>
    private int myCurrencyCodeVisibleIndex = 0;
    private int myCurrencyRateVisibleIndex = 0;
    private int myLocalTotalVisibleIndex = 0;
    private int myLocalTaxVisibleIndex = 0;
    private int myLocalNetTotalVisibleIndex = 0;
    private int myProjNoVisibleIndex = 0;
    private int myDeptNoVisibleIndex = 0;
    private int myToAccountRateVisibleIndex = 0;

    /// <summary>
    /// DocKey whose paid documents gridControl2 currently shows, so focus events for the same
    /// document skip the query. Setting it to -1 forces the next focus check to reload.
    /// </summary>
    private long myLastSelectedDocKey = -1;

    /// <summary>
    /// -1 means no ratio has been measured yet. myIsResizing is raised while code moves the
    /// splitter, so the resulting SplitterMoved event does not overwrite the ratio.
    /// </summary>
    private float mySplitRatio = -1;
    private bool myIsResizing = false;
    #endregion

    #region Designer fields
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemBoolean;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCancelled;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCNNo;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCNType;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCompanyName;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedTimeStamp;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedUserID;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditor;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyCode;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyRate;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate2;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailAmount;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailCreditAccNo;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailDeptNo;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailDescription;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailProjNo;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTax;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxType;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailToAccountRate;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnIsJournal;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnJournalType;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnKnockOffAmt;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModified;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModifiedUserID;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalNetTotal;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalTax;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalTotal;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnNetTotal;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnNo;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnOrgAmt;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnOutstanding;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaidAmount;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnRef;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnRefNo2;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnRefundAmt;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnTax;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnTotal;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnUnappliedAmt;
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.GridControl gridControl2;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxPermitNo;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnSupplierCNNo;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnSupplierDocNo;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnYearMonth;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Splitter splitter1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailTaxRate;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxDate;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDocDate2;
    #endregion

    #region Constructors

    /// <summary>
    /// Registration in myInstances happens here and is undone only in Dispose(true). The first
    /// SetGroupSummary call runs before any data is bound.
    /// </summary>
    public APCNGrid() : base()
    {
      InitializeComponent();
      myInstances.Add(this);
      SetGroupSummary();
    }
    #endregion

    #region Side window splitter manipulation

    /// <summary>
    /// Ratio of the splitter position to the control's height, kept so that resizing preserves the
    /// proportion. For example, a split position of 150 in a 600-high control gives 0.25. The
    /// setter ignores values outside 0..1 and unchanged values.
    /// </summary>
    public float SplitRatio
    {
      get
      {
        if (mySplitRatio == -1)
        {
          mySplitRatio = splitter1.SplitPosition / (float)this.Height;
        }
        return mySplitRatio;
      }
      set
      {
        if (value < 0 || value > 1)
        {
          return;
        }
        if (mySplitRatio != value)
        {
          mySplitRatio = value;
          SetSplitPosition();
        }
      }
    }
    #endregion

    #region Event Handler
    /// <summary>
    /// Runs after any view layout change. It keeps Select as the first column and refreshes group
    /// summaries. It then checks that every visible column except Select exists in the bound table.
    /// Because LoadData queries only visible columns, a column the user has just shown has no data.
    /// That causes either an unbind, when AutoReload is off, or a reload with every customizable
    /// column.
    /// </summary>
    private void gridView1_Layout(object sender, EventArgs e)
    {
      if (this.MultiSelect)
      {
        if (gridColumnSelect.VisibleIndex != 0)
        {
          gridColumnSelect.VisibleIndex = 0;
        }
      }

      if (gridControl1.DataSource != null)
      {
        SetGroupSummary();
      }

      if (gridControl1.DataSource == null)
      {
        return;
      }

      DataTable table = (DataTable)gridControl1.DataSource;

      foreach (GridColumn c in gridView1.Columns)
      {
        if (c.VisibleIndex != -1 && c.FieldName != "Select")
        {
          bool found = false;
          foreach (DataColumn dc in table.Columns)
          {
            if (c.FieldName == dc.ColumnName)
            {
              found = true;
              break;
            }
          }
          if (!found)
          {
            if (!myAutoReload)
            {
              gridControl1.DataSource = null;
              return;
            }
            else
            {
              // FillGrid(true) loads all customizable columns, so showing further columns
              // afterwards does not force another reload. Returning right away avoids checking a
              // stale column set.
              FillGrid(true);
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// When more than one row is selected, ticks Select on each selected row. A single-row
    /// selection, such as a plain click, ticks nothing, and no row is ever unticked here.
    /// BeginUpdate and EndUpdate batch the cell writes into one repaint.
    /// </summary>
    private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      int[] rows = gridView1.GetSelectedRows();
      if (rows == null || rows.Length == 1)
      {
        return;
      }

      GridColumn col = gridView1.Columns["Select"];
      gridView1.BeginUpdate();
      for (int i = 0; i < rows.Length; i++)
      {
        gridView1.SetRowCellValue(rows[i], col, true);
      }
      gridView1.EndUpdate();
    }

    /// <summary>
    /// Leaves selected rows to the selection colours. Rows with a non-empty SourceType get the Info
    /// background, and any row whose UnappliedAmt is above zero gets blue text. For example,
    /// NetTotal 100, KnockoffAmt 60 and RefundAmt 0 give 40, which is shown blue. A DBNull
    /// SourceType converts to an empty string, so it counts as having no source.
    /// </summary>
    private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
    {
      if (gridView1.IsRowSelected(e.RowHandle))
      {
        return;
      }
      DataRow r = gridView1.GetDataRow(e.RowHandle);
      if (r == null)
      {
        return;
      }

      if (r["SourceType"].ToString().Length > 0)
      {
        e.Appearance.BackColor = SystemColors.Info;
        decimal unappliedAmt = CYDETOR.Data.Convert.ToDecimal(r["UnappliedAmt"]);
        if (unappliedAmt > 0)
        {
          e.Appearance.ForeColor = Color.Blue;
        }
      }
      else
      {
        decimal unappliedAmt = CYDETOR.Data.Convert.ToDecimal(r["UnappliedAmt"]);
        if (unappliedAmt > 0)
        {
          e.Appearance.ForeColor = Color.Blue;
        }
      }
    }

    /// <summary>
    /// Any change to the bound DataView, such as sorting, filtering or added rows, can change the
    /// focused row, so the paid-documents grid is re-evaluated.
    /// </summary>
    private void view_ListChanged(object sender, ListChangedEventArgs e)
    {
      this.gridView1_FocusedRowChanged(null, null);
    }

    /// <summary>
    /// A new data source may hold the same DocKey with different data, so the cache is cleared to
    /// force a reload.
    /// </summary>
    private void gridControl1_DataSourceChanged(object sender, EventArgs e)
    {
      myLastSelectedDocKey = -1;
      this.gridView1_FocusedRowChanged(null, null);
    }

    /// <summary>
    /// Only edits to the currently focused document clear the cache and reload its paid documents;
    /// additions, deletions and edits to other rows are ignored here.
    /// </summary>
    private void data_RowChanged(object sender, DataRowChangeEventArgs e)
    {
      if (e.Action == DataRowAction.Change && CYDETOR.Data.Convert.ToInt64(e.Row["DocKey"]) == this.SelectedDocKey)
      {
        myLastSelectedDocKey = -1;
        this.gridView1_FocusedRowChanged(null, null);
      }
    }

    /// <summary>
    /// Keeps gridControl2 in step with the focused DocKey: cleared at -1, reloaded through
    /// APCNDataAccess when the key differs from the cached one. Other handlers call it with null
    /// arguments, which is fine because the arguments are never read. Init must have stored
    /// myDBSetting first.
    /// </summary>
    private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      long docKey = this.SelectedDocKey;
      if (docKey == -1)
      {
        gridControl2.DataSource = null;
      }
      else if (docKey != myLastSelectedDocKey)
      {
        try
        {
          APCNDataAccess access = APCNDataAccess.Create(myDBSetting);
          gridControl2.DataSource = access.LoadPaidDocuments(docKey);
        }
        catch (Exception error)
        {
          // The key is cached below even after a failed load, so the same document is not retried
          // until focus moves or the cache is cleared.
          AppMessage.ShowErrorMessage(this.ParentForm, error.Message);
        }
      }
      myLastSelectedDocKey = docKey;
    }

    [Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
    [Category("User Control")]
    public event CustomDrawEventHandler DrawGroupPanelEvent;

    /// <summary>
    /// Forwards the view's group-panel draw event to DrawGroupPanelEvent subscribers, if any.
    /// </summary>
    private void gridView1_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
    {
      if (DrawGroupPanelEvent != null)
      {
        DrawGroupPanelEvent(sender, e);
      }
    }

    /// <summary>
    /// Opens the paid document under the focused row of the lower grid. It reads the type from
    /// column 0 and the key from column 6 by position, so it depends on the column order that
    /// LoadPaidDocuments returns. The (long) unbox throws unless column 6 holds an Int64.
    /// </summary>
    private void gridView2_DoubleClick(object sender, EventArgs e)
    {
      if (gridView2.RowCount == 0)
      {
        return;
      }

      DataRow r = gridView2.GetDataRow(gridView2.FocusedRowHandle);
      if (r == null)
      {
        return;
      }

      string type = r[0].ToString();
      long dockey = (long)r[6];
      DocumentDispatcher.Open(myDBSetting, type, dockey);
    }
    #endregion

    #region Override handler
    /// <summary>
    /// Unregisters from the static instance list and from the module listener added in Init before
    /// disposing components, so that neither broadcasts nor module changes reach a disposed
    /// control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        myInstances.Remove(this);
        if (myModuleDelegate != null)
        {
          ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
        }
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion

    #region public methods
    /// <summary>
    /// Must run after the control is placed on a form and before any load, because it uses
    /// ParentForm.Name and stores the DBSetting that every query uses. It sets up user-defined
    /// columns, saved layouts, display formats and read-only columns. It then applies and
    /// subscribes to module settings and sets the tax captions and visibility.
    /// </summary>
    public void Init(CYDETOR.Data.DBSetting dbSetting)
    {
      this.myDBSetting = dbSetting;

      UDFUtil udfUtil = new UDFUtil(dbSetting);
      udfUtil.SetupGrid(gridView1, "APCN", false);

      CustomizeGridLayout layout = new CustomizeGridLayout(dbSetting, this.ParentForm.Name, gridView1);
      CustomizeGridLayout layout2 = new CustomizeGridLayout(dbSetting, this.ParentForm.Name, gridView2);

      // Captured before SetModuleFeature can hide these columns, so that re-enabling a module
      // restores them to these positions.
      myCurrencyCodeVisibleIndex = this.gridColumnCurrencyCode.VisibleIndex;
      myCurrencyRateVisibleIndex = this.gridColumnCurrencyRate.VisibleIndex;
      myLocalTotalVisibleIndex = this.gridColumnLocalTotal.VisibleIndex;
      myLocalTaxVisibleIndex = this.gridColumnLocalTax.VisibleIndex;
      myLocalNetTotalVisibleIndex = this.gridColumnLocalNetTotal.VisibleIndex;
      myProjNoVisibleIndex = this.gridColumnDetailProjNo.VisibleIndex;
      myDeptNoVisibleIndex = this.gridColumnDetailDeptNo.VisibleIndex;
      myToAccountRateVisibleIndex = this.gridColumnDetailToAccountRate.VisibleIndex;

      // Assigns display formats by field name; InitControls then applies them to the grids inside
      // this control.
      FormControlUtil helper = new FormControlUtil(dbSetting, false);
      helper.AddField("Total2", "Currency");
      helper.AddField("Tax", "Currency");
      helper.AddField("NetTotal", "Currency");
      helper.AddField("LocalTotal2", "Currency");
      helper.AddField("LocalTax", "Currency");
      helper.AddField("TaxCurrencyTax", "Currency");
      helper.AddField("LocalNetTotal", "Currency");
      helper.AddField("KnockoffAmt", "Currency");
      helper.AddField("RefundAmt", "Currency");
      helper.AddField("CurrencyRate", "CurrencyRate");
      helper.AddField("ToAccountRate", "CurrencyRate");
      helper.AddField("DocDate", "Date");
      helper.AddField("CreatedTimeStamp", "DateTime");
      helper.AddField("LastModified", "DateTime");
      helper.AddField("Amount", "Currency");
      helper.AddField("Tax2", "Currency");
      helper.AddField("OrgAmt", "Currency");
      helper.AddField("Outstanding", "Currency");
      helper.AddField("PaidAmt", "Currency");
      helper.AddField("UnappliedAmt", "Currency");
      helper.AddField("TaxRate", "Percent");
      helper.InitControls(this);

      // Only the Select checkbox stays editable, even when MultiSelect turns view editing on.
      foreach (GridColumn col in gridView1.Columns)
      {
        if (col.FieldName != "Select")
        {
          col.OptionsColumn.AllowEdit = false;
        }
      }
      gridControl1.ForceInitialize();

      // Applies the current module state right away, then listens for later changes; Dispose
      // removes the same delegate.
      SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
      this.myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
      ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

      #region Tax
      // Tax captions are built from the registry's display name, so the local, type and rate
      // captions follow it. The tax columns are hidden and dropped from the customization form
      // when UseTaxType is off.
      DBRegistry reg = DBRegistry.Create(dbSetting);
      this.gridColumnTax.Caption = reg.GetString(new TaxTypeDisplayName());
      this.gridColumnLocalTax.Caption = Localizer.GetString(ARAPStringId.Code_Local, this.gridColumnTax.Caption);
      this.gridColumnDetailTaxType.Caption = Localizer.GetString(ARAPStringId.Code_Type, this.gridColumnTax.Caption);
      this.gridColumnDetailTaxRate.Caption = Localizer.GetString(ARAPStringId.Code_Rate, this.gridColumnTax.Caption);
      this.gridColumnTax.OptionsColumn.ShowInCustomizationForm = this.gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm = reg.GetBoolean(new UseTaxType());
      if (!this.gridColumnTax.OptionsColumn.ShowInCustomizationForm)
      {
        this.gridColumnTax.Visible = false;
      }
      if (!this.gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm)
      {
        this.gridColumnLocalTax.Visible = false;
      }

      // Detail tax columns are adjusted only when ShowDetailField is already true, so
      // ShowDetailField must be set before Init for this to take effect.
      if (myShowDetailField)
      {
        this.gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm = reg.GetBoolean(new UseTaxType());
        if (!this.gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm)
        {
          this.gridColumnDetailTaxType.Visible = false;
        }
        this.gridColumnDetailTaxRate.OptionsColumn.ShowInCustomizationForm = reg.GetBoolean(new UseTaxType());
        if (!this.gridColumnDetailTaxRate.OptionsColumn.ShowInCustomizationForm)
        {
          this.gridColumnDetailTaxRate.Visible = false;
        }
      }
      #endregion
    }

    /// <summary>
    /// Hides or restores currency, project and department columns according to the controller's
    /// module switches. A column being hidden first has its current position saved, and a column
    /// being restored goes back to its saved position. Detail columns are offered in the
    /// customization form again only when ShowDetailField is on.
    /// </summary>
    private void SetModuleFeature(ModuleController controller)
    {
      if (!controller.MultiCurrency.Enable)
      {
        myCurrencyCodeVisibleIndex = this.gridColumnCurrencyCode.VisibleIndex;
        myCurrencyRateVisibleIndex = this.gridColumnCurrencyRate.VisibleIndex;
        myLocalTotalVisibleIndex = this.gridColumnLocalTotal.VisibleIndex;
        myLocalTaxVisibleIndex = this.gridColumnLocalTax.VisibleIndex;
        myLocalNetTotalVisibleIndex = this.gridColumnLocalNetTotal.VisibleIndex;
        myToAccountRateVisibleIndex = this.gridColumnDetailToAccountRate.VisibleIndex;

        this.gridColumnCurrencyCode.VisibleIndex = -1;
        this.gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
        this.gridColumnCurrencyRate.VisibleIndex = -1;
        this.gridColumnCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
        this.gridColumnLocalTotal.VisibleIndex = -1;
        this.gridColumnLocalTotal.OptionsColumn.ShowInCustomizationForm = false;
        this.gridColumnLocalTax.VisibleIndex = -1;
        this.gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm = false;
        this.gridColumnLocalNetTotal.VisibleIndex = -1;
        this.gridColumnLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
        this.gridColumnDetailToAccountRate.VisibleIndex = -1;
        this.gridColumnDetailToAccountRate.OptionsColumn.ShowInCustomizationForm = false;
      }
      else
      {
        this.gridColumnCurrencyCode.VisibleIndex = myCurrencyCodeVisibleIndex;
        this.gridColumnCurrencyRate.VisibleIndex = myCurrencyRateVisibleIndex;
        this.gridColumnLocalTotal.VisibleIndex = myLocalTotalVisibleIndex;
        this.gridColumnLocalTax.VisibleIndex = myLocalTaxVisibleIndex;
        this.gridColumnLocalNetTotal.VisibleIndex = myLocalNetTotalVisibleIndex;
        this.gridColumnDetailToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;

        this.gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
        this.gridColumnCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
        this.gridColumnLocalTotal.OptionsColumn.ShowInCustomizationForm = true;
        this.gridColumnLocalTax.OptionsColumn.ShowInCustomizationForm = true;
        this.gridColumnLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;
        if (myShowDetailField)
        {
          this.gridColumnDetailToAccountRate.OptionsColumn.ShowInCustomizationForm = true;
        }
      }

      if (!controller.Project.Enable)
      {
        myProjNoVisibleIndex = gridColumnDetailProjNo.VisibleIndex;
        this.gridColumnDetailProjNo.VisibleIndex = -1;
        this.gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = false;
      }
      else
      {
        this.gridColumnDetailProjNo.VisibleIndex = myProjNoVisibleIndex;
        if (myShowDetailField)
        {
          this.gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = true;
        }
      }

      if (!controller.Department.Enable)
      {
        myDeptNoVisibleIndex = this.gridColumnDetailDeptNo.VisibleIndex;
        this.gridColumnDetailDeptNo.VisibleIndex = -1;
        this.gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = false;
      }
      else
      {
        this.gridColumnDetailDeptNo.VisibleIndex = myDeptNoVisibleIndex;
        if (myShowDetailField)
        {
          this.gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = true;
        }
      }
    }

    /// <summary>
    /// Replaces the grid's data with a fresh load, then hooks the table's RowChanged and the bound
    /// DataView's ListChanged so that focus-driven reloads of the paid-documents grid follow data
    /// changes. Load errors are shown to the user instead of being thrown.
    /// </summary>
    public void FillGrid(bool bLoadAll)
    {
      try
      {
        DataTable table = LoadData(bLoadAll);
        gridControl1.DataSource = table;
        table.RowChanged += new DataRowChangeEventHandler(data_RowChanged);
        ((DataView)gridView1.DataSource).ListChanged += new ListChangedEventHandler(this.view_ListChanged);
      }
      catch (Exception error)
      {
        AppMessage.ShowErrorMessage(this.ParentForm, error.Message);
      }
    }

    /// <summary>
    /// Builds the query field list for the master-detail load. Because master and detail are joined
    /// under aliases A and B, same-named fields are qualified, and detail Description and Tax are
    /// renamed to Description2 and Tax2. It falls back to LoadData2 when detail fields are off.
    /// </summary>
    private DataTable LoadData(bool bLoadAll)
    {
      if (!myShowDetailField)
      {
        return LoadData2(bLoadAll);
      }
      bool showingDetail = false;
      bool netTotalLoaded = false;
      bool knockOffLoaded = false;
      bool refundLoaded = false;
      ArrayList fieldList = new ArrayList();
      foreach (GridColumn gridCol in this.GridView.Columns)
      {
        // Takes visible columns, or all of them when bLoadAll is set, but only those offered in
        // the customization form. That excludes Select, which is added locally. UnappliedAmt is
        // skipped because it is computed after loading.
        if ((gridCol.VisibleIndex != -1 || bLoadAll) && gridCol.OptionsColumn.ShowInCustomizationForm && gridCol.FieldName != "UnappliedAmt")
        {
          if (gridCol.FieldName == "Description")
          {
            fieldList.Add("A.Description");
          }
          else if (gridCol.FieldName == "Description2")
          {
            fieldList.Add("B.Description AS Description2");
          }
          else if (gridCol.FieldName == "Tax2")
          {
            fieldList.Add("B.Tax AS Tax2");
          }
          else if (gridCol.FieldName == "YearMonth")
          {
            // SQL Server style 102 is yyyy.mm.dd; truncating to nvarchar(7) keeps "yyyy.mm".
            fieldList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
          }
          else if (gridCol.FieldName == "Tax")
          {
            fieldList.Add("A.Tax");
          }
          else if (gridCol.FieldName == "LocalTax")
          {
            fieldList.Add("A.LocalTax");
          }
          else if (gridCol.FieldName == "TaxCurrencyTax")
          {
            fieldList.Add("A.TaxCurrencyTax");
          }
          else
          {
            if (!fieldList.Contains(gridCol.FieldName))
            {
              fieldList.Add(gridCol.FieldName);
            }
          }

          if (gridCol.FieldName == "NetTotal")
          {
            netTotalLoaded = true;
          }
          else if (gridCol.FieldName == "KnockoffAmt")
          {
            knockOffLoaded = true;
          }
          else if (gridCol.FieldName == "RefundAmt")
          {
            refundLoaded = true;
          }

          if (gridCol.Name.IndexOf("gridColumnDetail") != -1)
          {
            showingDetail = true;
          }
        }
      }

      // NetTotal, KnockoffAmt and RefundAmt are always fetched because the UnappliedAmt expression
      // needs them. SourceType feeds the row styling, and DocKey is needed for selection and
      // broadcasts.
      if (!netTotalLoaded)
      {
        fieldList.Add("NetTotal");
      }
      if (!knockOffLoaded)
      {
        fieldList.Add("KnockoffAmt");
      }
      if (!refundLoaded)
      {
        fieldList.Add("RefundAmt");
      }
      fieldList.Add("SourceType");
      fieldList.Add("SourceKey");
      fieldList.Add("A.DocKey");
      // DtlKey is requested only when a detail column is shown, in which case the result has one
      // row per detail line.
      if (showingDetail)
      {
        fieldList.Add("DtlKey");
      }
      DataTable table = APCNDataAccess.Create(myDBSetting).LoadAPCNMasterDetailData((string[])fieldList.ToArray(typeof(string)), "A", "B", this.Criteria);

      // DefaultValue only applies to rows created later, so the rows already loaded are set to
      // false explicitly; the casts in AllSelectedDocKey and AppendGrid expect a bool.
      if (this.MultiSelect && table != null && table.Columns["Select"] == null)
      {
        DataColumn column = table.Columns.Add("Select", typeof(bool));
        column.DefaultValue = false;
        foreach (DataRow row in table.Rows)
        {
          row[column] = false;
        }
      }
      if (table != null)
      {
        // Expression column computed by the DataTable, so it follows later edits. For example, 500
        // - 200 - 50 gives 300.
        table.Columns.Add("UnappliedAmt", typeof(decimal), "NetTotal-KnockoffAmt-RefundAmt");
      }
      return table;
    }

    /// <summary>
    /// Master-only counterpart of LoadData. No table aliases are needed, so field names go through
    /// unchanged apart from the YearMonth expression. The same required fields, Select column and
    /// UnappliedAmt column are added.
    /// </summary>
    private DataTable LoadData2(bool bLoadAll)
    {
      ArrayList fieldList = new ArrayList();
      bool loadNetTotal = false;
      bool loadKnockOff = false;
      bool loadRefund = false;
      foreach (GridColumn gridCol in this.GridView.Columns)
      {
        if ((gridCol.VisibleIndex != -1 || bLoadAll) && gridCol.OptionsColumn.ShowInCustomizationForm && gridCol.FieldName != "UnappliedAmt")
        {
          // The continue skips the flag checks and the duplicate check, because YearMonth is never
          // one of the required fields.
          if (gridCol.FieldName == "YearMonth")
          {
            fieldList.Add("CONVERT(nvarchar(7), DocDate, 102) AS YearMonth");
            continue;
          }
          
          if (gridCol.FieldName == "KnockoffAmt")
          {
            loadKnockOff = true;
          }
          else if (gridCol.FieldName == "NetTotal")
          {
            loadNetTotal = true;
          }
          else if (gridCol.FieldName == "RefundAmt")
          {
            loadRefund = true;
          }

          if (!fieldList.Contains(gridCol.FieldName))
          {
            fieldList.Add(gridCol.FieldName);
          }
        }
      }

      if (!loadNetTotal)
      {
        fieldList.Add("NetTotal");
      }
      if (!loadKnockOff)
      {
        fieldList.Add("KnockoffAmt");
      }
      if (!loadRefund)
      {
        fieldList.Add("RefundAmt");
      }

      fieldList.Add("SourceType");
      fieldList.Add("SourceKey");
      fieldList.Add("DocKey");
      DataTable table = APCNDataAccess.Create(myDBSetting).LoadAPCNData((string[])fieldList.ToArray(typeof(string)), this.myCriteria);
      if (this.MultiSelect && table != null && table.Columns["Select"] == null)
      {
        DataColumn column = table.Columns.Add("Select", typeof(bool));
        column.DefaultValue = false;
        foreach (DataRow row in table.Rows)
        {
          row[column] = false;
        }
      }
      if (table != null)
      {
        table.Columns.Add("UnappliedAmt", typeof(decimal), "NetTotal-KnockoffAmt-RefundAmt");
      }
      return table;
    }

    /// <summary>
    /// Reloads visible columns and merges the result into the current table, so that rows stay in
    /// place and ticked selections survive. The focused row's pending edit is committed first. It
    /// binds the new table directly when nothing usable is bound, or when the key column has
    /// changed, such as after switching detail mode.
    /// </summary>
    public void AppendGrid()
    {
      if (this.GridView.FocusedRowHandle != System.Int32.MinValue && this.GridView.RowCount > 0)
      {
        DataRow focusedRow = this.GridView.GetDataRow(this.GridView.FocusedRowHandle);
        if (focusedRow != null)
        {
          focusedRow.EndEdit();
        }
      }
      try
      {
        DataTable table = LoadData(false);
        if (table != null)
        {
          DataTable gridTable = (DataTable)gridControl1.DataSource;
          // A different first key column means the old and new tables cannot merge by key, so the
          // new table simply replaces the old one.
          if (gridTable == null || gridTable.Rows.Count == 0 || gridTable.PrimaryKey[0].ColumnName != table.PrimaryKey[0].ColumnName)
          {
            gridControl1.DataSource = table;
            table.RowChanged += new DataRowChangeEventHandler(data_RowChanged);
            ((DataView)gridView1.DataSource).ListChanged += new ListChangedEventHandler(this.view_ListChanged);
          }
          else if (table.Rows.Count > 0)
          {
            // Merge overwrites Select with the new rows' false values, so the ticked keys are
            // saved here and re-applied afterwards.
            ArrayList selectedKey = null;
            DataColumn colSelected = gridTable.Columns["Select"];
            if (this.MultiSelect)
            {
              selectedKey = new ArrayList();
              foreach (DataRow row in gridTable.Rows)
              {
                if ((bool)row[colSelected])
                {
                  selectedKey.Add(row[gridTable.PrimaryKey[0]]);
                }
              }
            }
            // Unbinding first keeps the grid from reacting to the merge's row changes. It also
            // raises DataSourceChanged, which clears the paid-documents cache so that it reloads
            // after rebinding.
            gridControl1.DataSource = null;
            
            // Merge matches rows by primary key, updating existing rows and adding new ones; rows
            // missing from the new load stay. A DataTable can belong to only one DataSet, so
            // gridTable is removed from the temporary set before rebinding.
            DataSet set = new DataSet();
            set.Tables.Add(gridTable);
            set.Merge(table);
            if (this.MultiSelect)
            {
              for (int i = 0; i < selectedKey.Count; i++)
              {
                // Find cannot return null here, because merging never removes the rows whose keys
                // were saved.
                gridTable.Rows.Find(selectedKey[i])[colSelected] = true;
              }
            }
            set.AcceptChanges();
            set.Tables.Remove(gridTable);
            gridControl1.DataSource = gridTable;
          }
        }
      }
      catch (Exception error)
      {
        AppMessage.ShowErrorMessage(this.ParentForm, error.Message);
      }
    }
    #endregion

    #region private methods
    /// <summary>
    /// Converts the ratio to pixels; for example, 0.25 of 600 gives 150. The flag keeps the
    /// resulting SplitterMoved event from recomputing the ratio from the rounded pixel value.
    /// </summary>
    private void SetSplitPosition()
    {
      int y = (int)(this.Height * this.SplitRatio);
      myIsResizing = true;
      splitter1.SplitPosition = y;
      myIsResizing = false;
    }

    private void APCNGrid_Resize(object sender, EventArgs e)
    {
      SetSplitPosition();
    }

    /// <summary>
    /// Only user drags reach the assignment below, so the stored ratio reflects where the user put
    /// the splitter.
    /// </summary>
    private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
    {
      if (myIsResizing)
      {
        return;
      }
      mySplitRatio = splitter1.SplitPosition / (float)this.Height;
    }

    /// <summary>
    /// Rebuilds group summaries only when the set of visible summed columns changes. The set is
    /// encoded as a signature string; for example, NetTotal and UnappliedAmt visible give
    /// "DocKeyNetTotalUnappliedAmt". A DocKey count is always included, so the frequent calls from
    /// the layout handler stay cheap.
    /// </summary>
    private void SetGroupSummary()
    {
      StringBuilder id = new StringBuilder(40);
      id.Append("DocKey");
      if (gridColumnNetTotal.Visible)
        id.Append("NetTotal");
      if (gridColumnLocalNetTotal.Visible)
        id.Append("LocalNetTotal");
      if (gridColumnUnappliedAmt.Visible)
        id.Append("UnappliedAmt");

      string newSummaryID = id.ToString();
      if (newSummaryID != myGroupSummaryId)
      {
        myGroupSummaryId = newSummaryID;
        gridView1.GroupSummary.Clear();
        gridView1.GroupSummary.Add(new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "DocKey", null, "Count = {0}"));
        if (gridColumnNetTotal.Visible)
        {
          gridView1.GroupSummary.Add(new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, "Net Total = {0}"));
        }
        if (gridColumnLocalNetTotal.Visible)
        {
          gridView1.GroupSummary.Add(new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, "Local Net Total = {0}"));
        }
        if (gridColumnUnappliedAmt.Visible)
        {
          gridView1.GroupSummary.Add(new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "UnappliedAmt", null, "Unapplied Amount = {0}"));
        }
      }
    }
    /// <summary>
    /// Field initializers run before the constructor body, so this is already empty when the
    /// constructor first calls SetGroupSummary.
    /// </summary>
    private string myGroupSummaryId = "";
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Designer-built layout: the document grid is sorted by DocDate descending and is not editable
    /// until MultiSelect enables it. Cancelled and IsJournal display "T"/"F" values as checkboxes.
    /// The lower grid's double-click opens documents. Detail columns start hidden from the
    /// customization form, and the grid, splitter, data-source and resize events are wired to the
    /// handlers above.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(APCNGrid));
      this.gridControl1 = new DevExpress.XtraGrid.GridControl();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumnCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.gridColumnCNNo = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnCNType = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnCreditor = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnIsJournal = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnKnockOffAmt = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnRef = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnRefundAmt = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnTax = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnTotal = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnUnappliedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnYearMonth = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnSupplierCNNo = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.gridColumnDetailAmount = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnDetailCreditAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnDetailDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnDetailDescription = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnDetailTax = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnDetailProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnDetailTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnDetailTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnDetailToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnDetailTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
      this.panel1 = new System.Windows.Forms.Panel();
      this.gridControl2 = new DevExpress.XtraGrid.GridControl();
      this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumnDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnNo = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnSupplierDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnOrgAmt = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnPaidAmount = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
      this.label1 = new System.Windows.Forms.Label();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.panel2 = new System.Windows.Forms.Panel();
      this.gridColumnDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // gridControl1
      // 
      resources.ApplyResources(this.gridControl1, "gridControl1");
      this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
      this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
      this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
      this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
      this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
      this.gridControl1.MainView = this.gridView1;
      this.gridControl1.Name = "gridControl1";
      this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemBoolean,
            this.repositoryItemCheckEdit1});
      this.gridControl1.UseEmbeddedNavigator = true;
      this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
      this.gridControl1.DataSourceChanged += new System.EventHandler(this.gridControl1_DataSourceChanged);
      // 
      // gridView1
      // 
      this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnCancelled,
            this.gridColumnCNNo,
            this.gridColumnCNType,
            this.gridColumnCompanyName,
            this.gridColumnCreatedTimeStamp,
            this.gridColumnCreatedUserID,
            this.gridColumnCreditor,
            this.gridColumnCurrencyCode,
            this.gridColumnCurrencyRate,
            this.gridColumnDate,
            this.gridColumnDescription,
            this.gridColumnIsJournal,
            this.gridColumnJournalType,
            this.gridColumnKnockOffAmt,
            this.gridColumnLastModified,
            this.gridColumnLastModifiedUserID,
            this.gridColumnLocalNetTotal,
            this.gridColumnLocalTax,
            this.gridColumnLocalTotal,
            this.gridColumnNetTotal,
            this.gridColumnRef,
            this.gridColumnRefundAmt,
            this.gridColumnTax,
            this.gridColumnTotal,
            this.gridColumnUnappliedAmt,
            this.gridColumnYearMonth,
            this.gridColumnSupplierCNNo,
            this.gridColumnSelect,
            this.gridColumnDetailAmount,
            this.gridColumnDetailCreditAccNo,
            this.gridColumnDetailDeptNo,
            this.gridColumnDetailDescription,
            this.gridColumnDetailTax,
            this.gridColumnDetailProjNo,
            this.gridColumnDetailTaxType,
            this.gridColumnDetailTaxRate,
            this.gridColumnDetailToAccountRate,
            this.gridColumnRefNo2,
            this.gridColumnDetailTaxPermitNo,
            this.gridColumnTaxDate,
            this.gridColumnDocDate2});
      this.gridView1.GridControl = this.gridControl1;
      resources.ApplyResources(this.gridView1, "gridView1");
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
      this.gridView1.OptionsBehavior.Editable = false;
      this.gridView1.OptionsView.ShowFooter = true;
      this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnDate, DevExpress.Data.ColumnSortOrder.Descending)});
      this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
      this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
      this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
      this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
      this.gridView1.Layout += new System.EventHandler(this.gridView1_Layout);
      // 
      // gridColumnCancelled
      // 
      resources.ApplyResources(this.gridColumnCancelled, "gridColumnCancelled");
      this.gridColumnCancelled.ColumnEdit = this.repositoryItemBoolean;
      this.gridColumnCancelled.FieldName = "Cancelled";
      this.gridColumnCancelled.Name = "gridColumnCancelled";
      // 
      // repositoryItemBoolean
      // 
      resources.ApplyResources(this.repositoryItemBoolean, "repositoryItemBoolean");
      this.repositoryItemBoolean.Name = "repositoryItemBoolean";
      this.repositoryItemBoolean.ValueChecked = "T";
      this.repositoryItemBoolean.ValueUnchecked = "F";
      // 
      // gridColumnCNNo
      // 
      resources.ApplyResources(this.gridColumnCNNo, "gridColumnCNNo");
      this.gridColumnCNNo.FieldName = "DocNo";
      this.gridColumnCNNo.Name = "gridColumnCNNo";
      // 
      // gridColumnCNType
      // 
      resources.ApplyResources(this.gridColumnCNType, "gridColumnCNType");
      this.gridColumnCNType.FieldName = "CNType";
      this.gridColumnCNType.Name = "gridColumnCNType";
      // 
      // gridColumnCompanyName
      // 
      resources.ApplyResources(this.gridColumnCompanyName, "gridColumnCompanyName");
      this.gridColumnCompanyName.FieldName = "CompanyName";
      this.gridColumnCompanyName.Name = "gridColumnCompanyName";
      // 
      // gridColumnCreatedTimeStamp
      // 
      resources.ApplyResources(this.gridColumnCreatedTimeStamp, "gridColumnCreatedTimeStamp");
      this.gridColumnCreatedTimeStamp.FieldName = "CreatedTimeStamp";
      this.gridColumnCreatedTimeStamp.Name = "gridColumnCreatedTimeStamp";
      // 
      // gridColumnCreatedUserID
      // 
      resources.ApplyResources(this.gridColumnCreatedUserID, "gridColumnCreatedUserID");
      this.gridColumnCreatedUserID.FieldName = "CreatedUserID";
      this.gridColumnCreatedUserID.Name = "gridColumnCreatedUserID";
      // 
      // gridColumnCreditor
      // 
      resources.ApplyResources(this.gridColumnCreditor, "gridColumnCreditor");
      this.gridColumnCreditor.FieldName = "CreditorCode";
      this.gridColumnCreditor.Name = "gridColumnCreditor";
      // 
      // gridColumnCurrencyCode
      // 
      resources.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
      this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
      this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
      // 
      // gridColumnCurrencyRate
      // 
      resources.ApplyResources(this.gridColumnCurrencyRate, "gridColumnCurrencyRate");
      this.gridColumnCurrencyRate.FieldName = "CurrencyRate";
      this.gridColumnCurrencyRate.Name = "gridColumnCurrencyRate";
      // 
      // gridColumnDate
      // 
      resources.ApplyResources(this.gridColumnDate, "gridColumnDate");
      this.gridColumnDate.FieldName = "DocDate";
      this.gridColumnDate.Name = "gridColumnDate";
      // 
      // gridColumnDescription
      // 
      resources.ApplyResources(this.gridColumnDescription, "gridColumnDescription");
      this.gridColumnDescription.FieldName = "Description";
      this.gridColumnDescription.Name = "gridColumnDescription";
      // 
      // gridColumnIsJournal
      // 
      resources.ApplyResources(this.gridColumnIsJournal, "gridColumnIsJournal");
      this.gridColumnIsJournal.ColumnEdit = this.repositoryItemBoolean;
      this.gridColumnIsJournal.FieldName = "IsJournal";
      this.gridColumnIsJournal.Name = "gridColumnIsJournal";
      // 
      // gridColumnJournalType
      // 
      resources.ApplyResources(this.gridColumnJournalType, "gridColumnJournalType");
      this.gridColumnJournalType.FieldName = "JournalType";
      this.gridColumnJournalType.Name = "gridColumnJournalType";
      // 
      // gridColumnKnockOffAmt
      // 
      resources.ApplyResources(this.gridColumnKnockOffAmt, "gridColumnKnockOffAmt");
      this.gridColumnKnockOffAmt.FieldName = "KnockoffAmt";
      this.gridColumnKnockOffAmt.Name = "gridColumnKnockOffAmt";
      this.gridColumnKnockOffAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnKnockOffAmt.Summary"))))});
      // 
      // gridColumnLastModified
      // 
      resources.ApplyResources(this.gridColumnLastModified, "gridColumnLastModified");
      this.gridColumnLastModified.FieldName = "LastModified";
      this.gridColumnLastModified.Name = "gridColumnLastModified";
      // 
      // gridColumnLastModifiedUserID
      // 
      resources.ApplyResources(this.gridColumnLastModifiedUserID, "gridColumnLastModifiedUserID");
      this.gridColumnLastModifiedUserID.FieldName = "LastModifiedUserID";
      this.gridColumnLastModifiedUserID.Name = "gridColumnLastModifiedUserID";
      // 
      // gridColumnLocalNetTotal
      // 
      resources.ApplyResources(this.gridColumnLocalNetTotal, "gridColumnLocalNetTotal");
      this.gridColumnLocalNetTotal.FieldName = "LocalNetTotal";
      this.gridColumnLocalNetTotal.Name = "gridColumnLocalNetTotal";
      this.gridColumnLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalNetTotal.Summary"))))});
      // 
      // gridColumnLocalTax
      // 
      resources.ApplyResources(this.gridColumnLocalTax, "gridColumnLocalTax");
      this.gridColumnLocalTax.FieldName = "LocalTax";
      this.gridColumnLocalTax.Name = "gridColumnLocalTax";
      this.gridColumnLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalTax.Summary"))))});
      // 
      // gridColumnLocalTotal
      // 
      resources.ApplyResources(this.gridColumnLocalTotal, "gridColumnLocalTotal");
      this.gridColumnLocalTotal.FieldName = "LocalTotal2";
      this.gridColumnLocalTotal.Name = "gridColumnLocalTotal";
      this.gridColumnLocalTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalTotal.Summary"))))});
      // 
      // gridColumnNetTotal
      // 
      resources.ApplyResources(this.gridColumnNetTotal, "gridColumnNetTotal");
      this.gridColumnNetTotal.FieldName = "NetTotal";
      this.gridColumnNetTotal.Name = "gridColumnNetTotal";
      this.gridColumnNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnNetTotal.Summary"))))});
      // 
      // gridColumnRef
      // 
      resources.ApplyResources(this.gridColumnRef, "gridColumnRef");
      this.gridColumnRef.FieldName = "Ref";
      this.gridColumnRef.Name = "gridColumnRef";
      // 
      // gridColumnRefundAmt
      // 
      resources.ApplyResources(this.gridColumnRefundAmt, "gridColumnRefundAmt");
      this.gridColumnRefundAmt.FieldName = "RefundAmt";
      this.gridColumnRefundAmt.Name = "gridColumnRefundAmt";
      this.gridColumnRefundAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnRefundAmt.Summary"))))});
      // 
      // gridColumnTax
      // 
      resources.ApplyResources(this.gridColumnTax, "gridColumnTax");
      this.gridColumnTax.FieldName = "Tax";
      this.gridColumnTax.Name = "gridColumnTax";
      this.gridColumnTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnTax.Summary"))))});
      // 
      // gridColumnTotal
      // 
      resources.ApplyResources(this.gridColumnTotal, "gridColumnTotal");
      this.gridColumnTotal.FieldName = "Total2";
      this.gridColumnTotal.Name = "gridColumnTotal";
      this.gridColumnTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnTotal.Summary"))))});
      // 
      // gridColumnUnappliedAmt
      // 
      resources.ApplyResources(this.gridColumnUnappliedAmt, "gridColumnUnappliedAmt");
      this.gridColumnUnappliedAmt.FieldName = "UnappliedAmt";
      this.gridColumnUnappliedAmt.Name = "gridColumnUnappliedAmt";
      this.gridColumnUnappliedAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnUnappliedAmt.Summary"))))});
      // 
      // gridColumnYearMonth
      // 
      resources.ApplyResources(this.gridColumnYearMonth, "gridColumnYearMonth");
      this.gridColumnYearMonth.FieldName = "YearMonth";
      this.gridColumnYearMonth.Name = "gridColumnYearMonth";
      // 
      // gridColumnSupplierCNNo
      // 
      resources.ApplyResources(this.gridColumnSupplierCNNo, "gridColumnSupplierCNNo");
      this.gridColumnSupplierCNNo.FieldName = "SupplierCNNo";
      this.gridColumnSupplierCNNo.Name = "gridColumnSupplierCNNo";
      // 
      // gridColumnSelect
      // 
      this.gridColumnSelect.ColumnEdit = this.repositoryItemCheckEdit1;
      this.gridColumnSelect.FieldName = "Select";
      this.gridColumnSelect.Name = "gridColumnSelect";
      this.gridColumnSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
      this.gridColumnSelect.OptionsColumn.AllowMove = false;
      this.gridColumnSelect.OptionsColumn.AllowSize = false;
      this.gridColumnSelect.OptionsColumn.FixedWidth = true;
      this.gridColumnSelect.OptionsColumn.ShowInCustomizationForm = false;
      this.gridColumnSelect.OptionsFilter.AllowFilter = false;
      resources.ApplyResources(this.gridColumnSelect, "gridColumnSelect");
      // 
      // repositoryItemCheckEdit1
      // 
      resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
      this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
      // 
      // gridColumnDetailAmount
      // 
      resources.ApplyResources(this.gridColumnDetailAmount, "gridColumnDetailAmount");
      this.gridColumnDetailAmount.FieldName = "Amount";
      this.gridColumnDetailAmount.Name = "gridColumnDetailAmount";
      this.gridColumnDetailAmount.OptionsColumn.ShowInCustomizationForm = false;
      this.gridColumnDetailAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailAmount.Summary"))))});
      // 
      // gridColumnDetailCreditAccNo
      // 
      resources.ApplyResources(this.gridColumnDetailCreditAccNo, "gridColumnDetailCreditAccNo");
      this.gridColumnDetailCreditAccNo.FieldName = "AccNo";
      this.gridColumnDetailCreditAccNo.Name = "gridColumnDetailCreditAccNo";
      this.gridColumnDetailCreditAccNo.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // gridColumnDetailDeptNo
      // 
      resources.ApplyResources(this.gridColumnDetailDeptNo, "gridColumnDetailDeptNo");
      this.gridColumnDetailDeptNo.FieldName = "DeptNo";
      this.gridColumnDetailDeptNo.Name = "gridColumnDetailDeptNo";
      this.gridColumnDetailDeptNo.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // gridColumnDetailDescription
      // 
      resources.ApplyResources(this.gridColumnDetailDescription, "gridColumnDetailDescription");
      this.gridColumnDetailDescription.FieldName = "Description2";
      this.gridColumnDetailDescription.Name = "gridColumnDetailDescription";
      this.gridColumnDetailDescription.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // gridColumnDetailTax
      // 
      resources.ApplyResources(this.gridColumnDetailTax, "gridColumnDetailTax");
      this.gridColumnDetailTax.FieldName = "Tax2";
      this.gridColumnDetailTax.Name = "gridColumnDetailTax";
      this.gridColumnDetailTax.OptionsColumn.ShowInCustomizationForm = false;
      this.gridColumnDetailTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailTax.Summary"))))});
      // 
      // gridColumnDetailProjNo
      // 
      resources.ApplyResources(this.gridColumnDetailProjNo, "gridColumnDetailProjNo");
      this.gridColumnDetailProjNo.FieldName = "ProjNo";
      this.gridColumnDetailProjNo.Name = "gridColumnDetailProjNo";
      this.gridColumnDetailProjNo.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // gridColumnDetailTaxType
      // 
      resources.ApplyResources(this.gridColumnDetailTaxType, "gridColumnDetailTaxType");
      this.gridColumnDetailTaxType.FieldName = "TaxType";
      this.gridColumnDetailTaxType.Name = "gridColumnDetailTaxType";
      this.gridColumnDetailTaxType.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // gridColumnDetailTaxRate
      // 
      resources.ApplyResources(this.gridColumnDetailTaxRate, "gridColumnDetailTaxRate");
      this.gridColumnDetailTaxRate.FieldName = "TaxRate";
      this.gridColumnDetailTaxRate.Name = "gridColumnDetailTaxRate";
      this.gridColumnDetailTaxRate.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // gridColumnDetailToAccountRate
      // 
      resources.ApplyResources(this.gridColumnDetailToAccountRate, "gridColumnDetailToAccountRate");
      this.gridColumnDetailToAccountRate.FieldName = "ToAccountRate";
      this.gridColumnDetailToAccountRate.Name = "gridColumnDetailToAccountRate";
      this.gridColumnDetailToAccountRate.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // gridColumnRefNo2
      // 
      resources.ApplyResources(this.gridColumnRefNo2, "gridColumnRefNo2");
      this.gridColumnRefNo2.FieldName = "RefNo2";
      this.gridColumnRefNo2.Name = "gridColumnRefNo2";
      // 
      // gridColumnDetailTaxPermitNo
      // 
      resources.ApplyResources(this.gridColumnDetailTaxPermitNo, "gridColumnDetailTaxPermitNo");
      this.gridColumnDetailTaxPermitNo.FieldName = "TaxPermitNo";
      this.gridColumnDetailTaxPermitNo.Name = "gridColumnDetailTaxPermitNo";
      this.gridColumnDetailTaxPermitNo.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // gridColumnTaxDate
      // 
      resources.ApplyResources(this.gridColumnTaxDate, "gridColumnTaxDate");
      this.gridColumnTaxDate.FieldName = "TaxDate";
      this.gridColumnTaxDate.Name = "gridColumnTaxDate";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.gridControl2);
      this.panel1.Controls.Add(this.label1);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // gridControl2
      // 
      resources.ApplyResources(this.gridControl2, "gridControl2");
      this.gridControl2.MainView = this.gridView2;
      this.gridControl2.Name = "gridControl2";
      this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
      // 
      // gridView2
      // 
      this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDate2,
            this.gridColumnNo,
            this.gridColumnSupplierDocNo,
            this.gridColumnOrgAmt,
            this.gridColumnOutstanding,
            this.gridColumnPaidAmount,
            this.gridColumnType});
      this.gridView2.GridControl = this.gridControl2;
      this.gridView2.Name = "gridView2";
      this.gridView2.OptionsBehavior.Editable = false;
      this.gridView2.OptionsView.ShowGroupPanel = false;
      this.gridView2.DoubleClick += new System.EventHandler(this.gridView2_DoubleClick);
      // 
      // gridColumnDate2
      // 
      resources.ApplyResources(this.gridColumnDate2, "gridColumnDate2");
      this.gridColumnDate2.FieldName = "DocDate";
      this.gridColumnDate2.Name = "gridColumnDate2";
      // 
      // gridColumnNo
      // 
      resources.ApplyResources(this.gridColumnNo, "gridColumnNo");
      this.gridColumnNo.FieldName = "DocNo";
      this.gridColumnNo.Name = "gridColumnNo";
      // 
      // gridColumnSupplierDocNo
      // 
      resources.ApplyResources(this.gridColumnSupplierDocNo, "gridColumnSupplierDocNo");
      this.gridColumnSupplierDocNo.FieldName = "SupplierDocNo";
      this.gridColumnSupplierDocNo.Name = "gridColumnSupplierDocNo";
      // 
      // gridColumnOrgAmt
      // 
      resources.ApplyResources(this.gridColumnOrgAmt, "gridColumnOrgAmt");
      this.gridColumnOrgAmt.FieldName = "OrgAmt";
      this.gridColumnOrgAmt.Name = "gridColumnOrgAmt";
      // 
      // gridColumnOutstanding
      // 
      resources.ApplyResources(this.gridColumnOutstanding, "gridColumnOutstanding");
      this.gridColumnOutstanding.FieldName = "Outstanding";
      this.gridColumnOutstanding.Name = "gridColumnOutstanding";
      // 
      // gridColumnPaidAmount
      // 
      resources.ApplyResources(this.gridColumnPaidAmount, "gridColumnPaidAmount");
      this.gridColumnPaidAmount.FieldName = "PaidAmt";
      this.gridColumnPaidAmount.Name = "gridColumnPaidAmount";
      // 
      // gridColumnType
      // 
      resources.ApplyResources(this.gridColumnType, "gridColumnType");
      this.gridColumnType.FieldName = "Type";
      this.gridColumnType.Name = "gridColumnType";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.BackColor = System.Drawing.SystemColors.ControlDark;
      this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.label1.Name = "label1";
      // 
      // splitter1
      // 
      this.splitter1.BackColor = System.Drawing.SystemColors.ControlDark;
      resources.ApplyResources(this.splitter1, "splitter1");
      this.splitter1.Name = "splitter1";
      this.splitter1.TabStop = false;
      this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.gridControl1);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      // 
      // gridColumnDocDate2
      // 
      resources.ApplyResources(this.gridColumnDocDate2, "gridColumnDocDate2");
      this.gridColumnDocDate2.FieldName = "DocDate2";
      this.gridColumnDocDate2.Name = "gridColumnDocDate2";
      // 
      // APCNGrid
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.panel1);
      this.Name = "APCNGrid";
      this.Resize += new System.EventHandler(this.APCNGrid_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
