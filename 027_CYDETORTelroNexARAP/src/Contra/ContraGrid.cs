/*
 * Shows a list of contras in an upper grid and, below a splitter, the documents the focused contra
 * pays, reloaded through ContraDataAccess whenever focus moves to a different contra. A static
 * list of live instances lets RecordUpdated and RecordDeleted push a saved or deleted contra into
 * every open grid's table. Dispose takes the grid out of that list. Loading uses the DBSetting
 * that Init stores, and the columns Init's UDF setup adds decide which fields are fetched. The
 * splitter position is kept as a share of the control's height so that it follows resizes.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.Contra
{
	/// <summary>
	/// Lists A/R and A/P contras (ContraDataAccess.LoadContraData) with the documents the focused
	/// contra settles (LoadPaidDocuments) below a splitter, as ContraGrid does for refunds (written
	/// from it and from its callers, FormContraCmd and FormContraEdit). Every live grid hears
	/// RecordUpdated and RecordDeleted.
	/// </summary>
	public class ContraGrid : UserControl
	{
		/// <summary>
		/// Every grid is added here by its constructor and removed by Dispose(true). The broadcast
		/// methods loop over a ToArray copy, so the list can change during the loop without
		/// breaking it.
		/// </summary>
		private static ArrayList myInstances = new ArrayList();

		private DBSetting myDBSetting;
		private SearchCriteria myCriteria;
		private bool myAutoReload = true;
		/// <summary>
		/// DocKey whose paid documents the lower grid shows, or -1. It stops a repeated focus event
		/// for the same contra from querying again.
		/// </summary>
		private long myLastSelectedDocKey = -1;
		/// <summary>
		/// -1 means the ratio is not known yet. The SplitRatio getter then works it out from the
		/// splitter's current position.
		/// </summary>
		private float mySplitRatio = -1f;
		/// <summary>
		/// True while SetSplitPosition moves the splitter, so SplitterMoved does not overwrite the
		/// stored ratio with the rounded pixel result.
		/// </summary>
		private bool myIsResizing;

		private GridControl gridControl1;
		private GridView gridView1;
		private GridControl gridControl2;
		private GridView gridView2;
		private Splitter splitter1;
		private GridColumn gridColumnSelect;

		/// <summary>Raised when the contra list paints its group panel, so the form can draw its own text there.</summary>
		public event CustomDrawEventHandler DrawGroupPanelEvent;

		public ContraGrid()
		{
			gridControl1 = new GridControl();
			gridView1 = new GridView();
			gridControl2 = new GridControl();
			gridView2 = new GridView();
			splitter1 = new Splitter();

			gridControl1.MainView = gridView1;
			gridControl1.ViewCollection.Add(gridView1);
			gridControl1.Dock = DockStyle.Fill;
			gridControl2.MainView = gridView2;
			gridControl2.ViewCollection.Add(gridView2);
			gridControl2.Dock = DockStyle.Bottom;
			splitter1.Dock = DockStyle.Bottom;

			// The Select column is hidden and not fetched (LoadData skips it). MultiSelect shows
			// it, and LoadData adds it as a bool column.
			gridColumnSelect = AddColumn(gridView1, "Select", "Select", false);
			foreach (string field in new string[] { "DocNo", "DocDate", "DebtorCode", "CreditorCode", "Description",
				"CurrencyCode", "NetTotal", "ARKnockoffAmt", "APKnockoffAmt", "Cancelled" })
				AddColumn(gridView1, field, field, true);
			foreach (string field in new string[] { "Type", "DocNo", "DocDate", "Amount", "Outstanding" })
				AddColumn(gridView2, field, field, true);
			gridView1.OptionsBehavior.Editable = false;
			gridView2.OptionsBehavior.Editable = false;

			gridView1.FocusedRowChanged += new FocusedRowChangedEventHandler(gridView1_FocusedRowChanged);
			gridView1.CustomDrawGroupPanel += new CustomDrawEventHandler(gridView1_CustomDrawGroupPanel);
			gridControl1.DataSourceChanged += new EventHandler(gridControl1_DataSourceChanged);
			splitter1.SplitterMoved += new SplitterEventHandler(splitter1_SplitterMoved);
			this.Resize += new EventHandler(ContraGrid_Resize);

			// Docking is laid out from the last control added to the first. gridControl2 takes the
			// bottom, the splitter sits on it, and gridControl1 fills the rest, so this add order
			// is needed.
			Controls.Add(gridControl1);
			Controls.Add(splitter1);
			Controls.Add(gridControl2);
			myInstances.Add(this);
		}

		/// <summary>
		/// A visible column takes the current column count as its VisibleIndex, so columns appear
		/// in the order they are added. A hidden one gets -1.
		/// </summary>
		private static GridColumn AddColumn(GridView view, string fieldName, string caption, bool visible)
		{
			GridColumn col = new GridColumn();
			col.Name = "gridColumn" + fieldName;
			col.FieldName = fieldName;
			col.Caption = caption;
			col.VisibleIndex = visible ? view.Columns.Count : -1;
			view.Columns.Add(col);
			return col;
		}

		public GridControl GridControl { get { return gridControl1; } }
		public GridView GridView { get { return gridView1; } }

		public DataTable DataSource
		{
			get { return (DataTable)gridControl1.DataSource; }
			set { gridControl1.DataSource = value; }
		}

		public bool AutoReload { get { return myAutoReload; } set { myAutoReload = value; } }
		public SearchCriteria Criteria { get { return myCriteria; } set { myCriteria = value; } }

		/// <summary>Shows the Select check column and makes the list editable so it can be ticked.</summary>
		public bool MultiSelect
		{
			get { return gridColumnSelect.VisibleIndex != -1; }
			set
			{
				gridView1.OptionsSelection.MultiSelect = value;
				// The whole view becomes editable so the box can be ticked. Init turns AllowEdit
				// off on every other column, so only Select can actually change.
				gridView1.OptionsBehavior.Editable = value;
				gridColumnSelect.VisibleIndex = value ? 0 : -1;
			}
		}

		/// <summary>Share of the height the payment list below the splitter takes (0..1; other values are ignored).</summary>
		public float SplitRatio
		{
			get
			{
				// The ratio is worked out lazily from the current layout. For example, a
				// SplitPosition of 150 in a 600-pixel control gives 0.25.
				if (mySplitRatio == -1f && Height > 0)
					mySplitRatio = (float)splitter1.SplitPosition / Height;
				return mySplitRatio;
			}
			set
			{
				// An unchanged value returns early, so no re-layout happens.
				if (value < 0 || value > 1 || mySplitRatio == value)
					return;
				mySplitRatio = value;
				SetSplitPosition();
			}
		}

		/// <summary>DocKey of the focused refund, -1 when none is focused.</summary>
		public long SelectedDocKey
		{
			get
			{
				if (gridView1.RowCount == 0)
					return -1;
				// A focused group row has no data row, so it also yields -1.
				DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
				return row == null ? -1 : CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
			}
		}

		/// <summary>DocKeys of the ticked refunds, each once; null when none is ticked.</summary>
		public long[] AllSelectedDocKey
		{
			get
			{
				DataTable table = DataSource;
				// With no Select column (the table was loaded while MultiSelect was off), nothing
				// can be ticked.
				if (table == null || table.Columns["Select"] == null)
					return null;
				ArrayList keys = new ArrayList();
				foreach (DataRow row in table.Rows)
				{
					// Deleted rows are skipped because their current values cannot be read. A
					// DocKey ticked on two rows is returned once.
					if (row.RowState != DataRowState.Deleted && row["Select"] is bool && (bool)row["Select"]
						&& !keys.Contains(CYDETOR.Data.Convert.ToInt64(row["DocKey"])))
						keys.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
				}
				return keys.Count == 0 ? null : (long[])keys.ToArray(typeof(long));
			}
		}

		public void Init(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			// The UDF setup for "ARAPContra" may add columns to the view. The loop then makes
			// every column but Select read-only.
			new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetupGrid(gridView1, "ARAPContra", false);
			foreach (GridColumn col in gridView1.Columns)
			{
				if (col.FieldName != "Select")
					col.OptionsColumn.AllowEdit = false;
			}
		}

		/// <summary>
		/// bLoadAll also fetches hidden columns. Setting the data source fires DataSourceChanged,
		/// which refreshes the lower grid.
		/// </summary>
		public void FillGrid(bool bLoadAll)
		{
			try
			{
				gridControl1.DataSource = LoadData(bLoadAll);
			}
			catch (Exception e)
			{
				AppMessage.ShowErrorMessage(this.ParentForm, e.Message);
			}
		}

		/// <summary>
		/// Loads again with the current criteria and adds the contras found to the list, keeping
		/// what is ticked.
		/// </summary>
		public void AppendGrid()
		{
			try
			{
				// Only visible columns are fetched, as with FillGrid(false).
				DataTable newTable = LoadData(false);
				DataTable curTable = DataSource;
				if (newTable == null)
					return;
				if (curTable == null || curTable.Rows.Count == 0)
				{
					gridControl1.DataSource = newTable;
					return;
				}
				foreach (DataRow row in newTable.Rows)
				{
					// Rows already shown are matched by DocKey and left untouched, so their Select
					// ticks stay. Only new contras are imported.
					if (curTable.Select("DocKey=" + CYDETOR.Data.Convert.ToInt64(row["DocKey"])).Length == 0)
						curTable.ImportRow(row);
				}
				// Imported rows keep their original RowState, so AcceptChanges leaves the table
				// without pending changes.
				curTable.AcceptChanges();
			}
			catch (Exception e)
			{
				AppMessage.ShowErrorMessage(this.ParentForm, e.Message);
			}
		}

		private DataTable LoadData(bool bLoadAll)
		{
			ArrayList columns = new ArrayList();
			foreach (GridColumn col in gridView1.Columns)
			{
				// Hidden columns are fetched only when bLoadAll is set. A user-defined field the
				// user hid is not queried by AppendGrid or FillGrid(false).
				if (col.FieldName == "Select" || (col.VisibleIndex == -1 && !bLoadAll))
					continue;
				string name = col.FieldName;
				if (!columns.Contains(name))
					columns.Add(name);
			}
			// The paid documents list and the broadcasts need these, shown or not.
			foreach (string name in new string[] { "SourceType", "SourceKey" })
			{
				if (!columns.Contains(name))
					columns.Add(name);
			}
			columns.Add("DocKey");

			string[] names = (string[])columns.ToArray(typeof(string));
			DataTable table = ContraDataAccess.Create(myDBSetting).LoadContraData(names, myCriteria);
			// Setting DefaultValue after the column is added does not fill rows that already
			// exist. The loop sets them to false so AllSelectedDocKey sees a bool on each row.
			if (MultiSelect && table != null && table.Columns["Select"] == null)
			{
				DataColumn col = table.Columns.Add("Select", typeof(bool));
				col.DefaultValue = false;
				foreach (DataRow row in table.Rows)
					row[col] = false;
			}
			return table;
		}

		/// <summary>Tells every grid a contra was saved: its row is refreshed, or added when the grid reloads by itself.</summary>
		public static void RecordUpdated(DataRow row)
		{
			// Each grid is matched by DocKey. A grid that reloads by itself gets a new empty row
			// when the contra is missing. Then every writable column that also exists in the saved
			// row is copied across.
			foreach (ContraGrid grid in myInstances.ToArray())
			{
				DataTable table = grid.DataSource;
				if (table == null)
					continue;
				DataRow[] found = table.Select("DocKey=" + CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
				// A grid with AutoReload off only refreshes rows it already shows; it never gains
				// a row.
				if (found.Length == 0 && grid.AutoReload)
					found = new DataRow[] { table.Rows.Add() };
				foreach (DataRow target in found)
				{
					foreach (DataColumn col in table.Columns)
					{
						// Read-only columns are skipped so the copy does not fail on them. Columns
						// the saved row lacks keep their old value.
						if (row.Table.Columns.Contains(col.ColumnName) && !col.ReadOnly)
							target[col] = row[col.ColumnName];
					}
				}
				table.AcceptChanges();
			}
		}

		/// <summary>Tells every grid these contras were deleted, so their rows go.</summary>
		public static void RecordDeleted(params long[] docKeys)
		{
			foreach (ContraGrid grid in myInstances.ToArray())
			{
				DataTable table = grid.DataSource;
				if (table == null)
					continue;
				foreach (long docKey in docKeys)
				{
					foreach (DataRow row in table.Select("DocKey=" + docKey))
						row.Delete();
				}
				// Delete followed by AcceptChanges removes the rows from the table outright.
				table.AcceptChanges();
			}
		}

		private void gridControl1_DataSourceChanged(object sender, EventArgs e)
		{
			// -1 forces the paid documents to load again, even when the new table focuses the same
			// DocKey as before.
			myLastSelectedDocKey = -1;
			gridView1_FocusedRowChanged(null, null);
		}

		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			long docKey = SelectedDocKey;
			if (docKey == -1)
				gridControl2.DataSource = null;
			else if (docKey != myLastSelectedDocKey && myDBSetting != null)
			{
				try
				{
					gridControl2.DataSource = ContraDataAccess.Create(myDBSetting).LoadPaidDocuments(docKey);
				}
				catch (Exception ex)
				{
					AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
				}
			}
			// The key is kept even when loading failed, so the same contra is not queried again
			// until focus moves away and back.
			myLastSelectedDocKey = docKey;
		}

		private void gridView1_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
		{
			if (DrawGroupPanelEvent != null)
				DrawGroupPanelEvent(sender, e);
		}

		private void SetSplitPosition()
		{
			myIsResizing = true;
			// The ratio is the lower grid's share of the height. For example, a 400-pixel control
			// with a ratio of 0.3 gives a SplitPosition of 120.
			splitter1.SplitPosition = (int)(Height * mySplitRatio);
			myIsResizing = false;
		}

		private void ContraGrid_Resize(object sender, EventArgs e)
		{
			// Only once a ratio is known, set or computed, does a resize move the splitter.
			if (mySplitRatio >= 0)
				SetSplitPosition();
		}

		private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// A drag by the user records the new share. The zero-height guard avoids dividing by
			// zero.
			if (!myIsResizing && Height > 0)
				mySplitRatio = (float)splitter1.SplitPosition / Height;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				myInstances.Remove(this);
			base.Dispose(disposing);
		}
	}
}
