/*
 * Manages one DataSet with an item opening table, a serial-number table and two filter tables
 * (items and locations). New rows get a temporary negative key and a DocDate one day before the
 * fiscal year's actual data start date. Handlers on the opening table check item codes and
 * locations against the filter tables, set sequence numbers, and keep serial-number rows matched
 * to their opening row by DtlKey, ItemCode and DocKey. PreSaveToDB removes zero-quantity rows,
 * checks dates and sequence order, and replaces temporary keys with registry keys. Bulk changes
 * must run between BeginLoadItemOpeningData and EndLoadItemOpeningData so the handlers stay off.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;

using CYDETOR.Misc;
using CYDETOR.Localization;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.Item
{
	public class ItemOpeningEntities
	{
		/// <summary>
		/// CheckSequence calls this when a row's Seq does not rise within its
		/// ItemCode/UOM/Location/BatchNo group and AutoCorrectSequence is off. Returning true lets
		/// the row be renumbered; returning false, or having no handler, makes the save throw.
		/// </summary>
		public delegate bool IncorrectSequenceDelegate(string curItemCode, string curUOM, string curLocation, string curBatchNo);
		public event IncorrectSequenceDelegate IncorrectSequenceEvent;
		/// <summary>
		/// Raised from ColumnChanged on Qty, with the row's ItemOpeningKey, when the serial rows'
		/// total Count differs from the rounded Qty × Rate.
		/// </summary>
		public event ShowSerialNumberEntryFormEventHandler ShowSerialNumberEntryFormEvent;

		public const string ItemOpeningTableName = "ItemOpeningTable";
		public const string SerialNoTransTableName = "SerialNoTransTable";

		/// <summary>
		/// The constructor looks up all four tables by these names. DataSet.Tables[name] returns
		/// null for an absent table, so the DataSet must already contain them.
		/// </summary>
		internal const string ItemFilterTableName = "ItemFilterTable";
		internal const string LocationFilterTableName = "LocationFilterTable";

		private DataSet myDataSet;
		private DBSetting myDBSetting;

		private DataTable myItemOpeningTable;
		private DataTable myItemSerialNoTable;

		private DataTable myItemFilterTable;
		private DataTable myLocationFilterTable;

		private ItemOpeningCriteria myItemOpeningCriteria;

		private ItemOpeningDataAccess myItemOpeningDataAccess;

		/// <summary>
		/// When true, CheckSequence renumbers rows that are out of order without raising
		/// IncorrectSequenceEvent.
		/// </summary>
		private bool myAutoCorrectSequence;

		/// <summary>
		/// Set by the first PreSaveToDB call and not cleared anywhere here, so temporary keys are
		/// replaced only once per instance.
		/// </summary>
		private bool myIsRunPreSave;

		/// <summary>
		/// Every opening row must be dated before this date. Rows created here default to the day
		/// before it.
		/// </summary>
		private DateTime myActualDataStartDate;

		public DataSet Data
		{
			get {return myDataSet;}
		}

		public DataTable ItemOpeningTable
		{
			get {return myItemOpeningTable;}
			set {myItemOpeningTable = value;}
		}

		public ItemOpeningCriteria ItemOpeningCriteria
		{
			get {return myItemOpeningCriteria;}
			set {myItemOpeningCriteria = value;}
		}

		public bool AutoCorrectSequence
		{
			get {return myAutoCorrectSequence;}
			set {myAutoCorrectSequence = value;}
		}

		public DataTable ItemSerialNoTable
		{
			get {return myItemSerialNoTable;}
			set {myItemSerialNoTable = value;}
		}

		/// <summary>
		/// Adds up the Count column of the serial rows whose DtlKey matches; with no such rows it
		/// returns 0. Select with only a filter skips deleted rows.
		/// </summary>
		public Int64 GetSerialNumberCount(Int64 dtlKey)
		{
			Int64 count = 0;

			foreach (DataRow row in myItemSerialNoTable.Select("DtlKey = " + dtlKey.ToString()))
			{
				count += Convert.ToInt64(row["Count"]);
			}

			return count;
		}

		/// <summary>
		/// Hooks the three opening-table handlers right away, so any row edited after construction
		/// is checked unless loading is bracketed by Begin/EndLoadItemOpeningData.
		/// </summary>
		public ItemOpeningEntities(DataSet dataSet, DBSetting dbSetting)
		{
			myDataSet = dataSet;
			myDBSetting = dbSetting;

			myItemOpeningTable = myDataSet.Tables[ItemOpeningTableName];
			myItemSerialNoTable = myDataSet.Tables[SerialNoTransTableName];

			myItemFilterTable = myDataSet.Tables[ItemFilterTableName];
			myLocationFilterTable = myDataSet.Tables[LocationFilterTableName];

			myItemOpeningDataAccess = ItemOpeningDataAccess.Create(myDBSetting);

			myItemOpeningTable.ColumnChanged += new DataColumnChangeEventHandler(myItemOpeningTable_ColumnChanged);
			myItemOpeningTable.ColumnChanging += new DataColumnChangeEventHandler(myItemOpeningTable_ColumnChanging);
			myItemOpeningTable.RowDeleting += new DataRowChangeEventHandler(myItemOpeningTable_RowDeleting);

			myItemOpeningCriteria = new ItemOpeningCriteria();

			myActualDataStartDate = FiscalYear.GetOrCreate(dbSetting).ActualDataStartDate;
		}

		/// <summary>
		/// Unhooks the handlers, nulls the criteria and its filters, then clears and disposes every
		/// table. The instance can't be used after this call.
		/// </summary>
		public void PrepareForDispose()
		{
			this.IncorrectSequenceEvent = null;
			myItemOpeningDataAccess = null;

			myItemOpeningCriteria.ItemCodeFilter = null;
			myItemOpeningCriteria.ItemGroupFilter = null;
			myItemOpeningCriteria.ItemTypeFilter = null;
			myItemOpeningCriteria.LocationFilter = null;
			myItemOpeningCriteria = null;

			// Removing a freshly created delegate works because delegates compare equal when their
			// target and method match.
			myItemOpeningTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemOpeningTable_ColumnChanged);
			myItemOpeningTable.ColumnChanging -= new DataColumnChangeEventHandler(myItemOpeningTable_ColumnChanging);
			myItemOpeningTable.RowDeleting -= new DataRowChangeEventHandler(myItemOpeningTable_RowDeleting);

			myItemOpeningTable.Clear();
			myItemSerialNoTable.Clear();
			myItemFilterTable.Clear();
			myLocationFilterTable.Clear();
			myDataSet.Clear();

			myItemOpeningTable.Dispose();
			myItemSerialNoTable.Dispose();
			myItemFilterTable.Dispose();
			myLocationFilterTable.Dispose();
			myDataSet.Dispose();
		}

		/// <summary>
		/// Unhooks validation, sequence numbering and serial-number cascading so a bulk load can
		/// write any values. Calling it twice is harmless, but each EndLoadItemOpeningData adds the
		/// handlers again, so unmatched End calls make them run more than once.
		/// </summary>
		public void BeginLoadItemOpeningData()
		{
			myItemOpeningTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemOpeningTable_ColumnChanged);
			myItemOpeningTable.ColumnChanging -= new DataColumnChangeEventHandler(myItemOpeningTable_ColumnChanging);
			myItemOpeningTable.RowDeleting -= new DataRowChangeEventHandler(myItemOpeningTable_RowDeleting);
		}

		public void EndLoadItemOpeningData()
		{
			myItemOpeningTable.RowDeleting += new DataRowChangeEventHandler(myItemOpeningTable_RowDeleting);
			myItemOpeningTable.ColumnChanging += new DataColumnChangeEventHandler(myItemOpeningTable_ColumnChanging);
			myItemOpeningTable.ColumnChanged += new DataColumnChangeEventHandler(myItemOpeningTable_ColumnChanged);
		}

		/// <summary>
		/// Adds an attached row that is in the Added state. Seq is int.MaxValue so the row sorts
		/// last in its group until it is renumbered.
		/// </summary>
		public ItemOpeningEntity NewItemOpening()
		{
			DataRow row = myItemOpeningTable.NewRow();
			row.BeginEdit();

			row["ItemOpeningKey"] = TempItemOpeningKey();
			// On this still-detached row, setting an empty ItemCode that the item filter table
			// doesn't contain makes ColumnChanged set DocKey to -1. PreSaveToDB rejects that value
			// until a real item is chosen.
			row["ItemCode"] = "";
			row["UOM"] = "";
			row["Location"] = "";
			row["BatchNo"] = DBNull.Value;
			row["DocDate"] = myActualDataStartDate.AddDays(-1);
			row["Seq"] = int.MaxValue;
			row["Qty"] = 0;
			row["Cost"] = 0;
			// PreSaveToDB raises LastUpdate by one on each save while the row is Added or
			// Modified.
			row["LastUpdate"] = 0;
			if (row.Table.Columns.Contains ("Guid"))
			{
				row["Guid"] = Guid.NewGuid ();
			}

			row.EndEdit();

			myItemOpeningTable.Rows.Add(row);

			return new ItemOpeningEntity(row, myDataSet, myDBSetting);
		}

		/// <summary>
		/// Inserts a copy directly after rCurrent in its ItemCode/UOM/Location group; BatchNo is
		/// not part of this match. Example: if the group's Seq values are 0,1,2,3 and rCurrent is
		/// at 1, the rows at 2 and 3 move to 3 and 4, and the copy takes 2.
		/// </summary>
		public ItemOpeningEntity CopyToNewItemOpening(DataRow rCurrent)
		{
			string sqlItemCodeUOMLoc = string.Format ("ItemCode = '{0}' AND UOM = '{1}' AND Location = '{2}'",
				StringHelper.ToSingleQuoteString (rCurrent["ItemCode"].ToString()),
				StringHelper.ToSingleQuoteString (rCurrent["UOM"].ToString()),
				StringHelper.ToSingleQuoteString (rCurrent["Location"].ToString ()));
			DataRow [] rs = myItemOpeningTable.Select (sqlItemCodeUOMLoc, "ItemCode, UOM, Location, Seq", DataViewRowState.CurrentRows);

			int newSeq = Convert.ToInt32 (rCurrent["Seq"]) + 2;
			bool isStartSet = false;
			for (int i = 0; i < rs.Length; i++)
			{
				// The loop relies on the Seq sort order: rows before rCurrent keep their Seq, and
				// each row after it is renumbered from rCurrent.Seq + 2 upward.
				if (!isStartSet && Convert.ToInt64 (rs[i]["ItemOpeningKey"]) == Convert.ToInt64 (rCurrent["ItemOpeningKey"]))
				{
					isStartSet = true;
				}
				else if (isStartSet)
				{
					rs[i].BeginEdit ();
					rs[i]["Seq"] = newSeq++;
					rs[i].EndEdit ();
				}
			}

			DataRow rCopyTo = myItemOpeningTable.NewRow ();
			rCopyTo.BeginEdit ();

			rCopyTo["ItemOpeningKey"] = TempItemOpeningKey ();
			// The handlers are still hooked, so this assignment runs ColumnChanged. It fills
			// DocKey from the item filter table, or cancels the edit and throws if the code isn't
			// there and isn't empty.
			rCopyTo["ItemCode"] = rCurrent["ItemCode"];
			rCopyTo["Description"] = rCurrent["Description"];
			rCopyTo["Desc2"] = rCurrent["Desc2"];
			rCopyTo["UOM"] = rCurrent["UOM"];
			rCopyTo["Rate"] = rCurrent["Rate"];
			rCopyTo["Location"] = rCurrent["Location"];
			rCopyTo["BatchNo"] = rCurrent["BatchNo"];
			rCopyTo["DocDate"] = rCurrent["DocDate"];
			rCopyTo["Seq"] = Convert.ToInt32 (rCurrent["Seq"]) + 1;
			// Assigning Qty runs the Qty handler. It may raise ShowSerialNumberEntryFormEvent for
			// the copy's temporary key, because no serial rows point at that key yet.
			rCopyTo["Qty"] = rCurrent["Qty"];
			rCopyTo["Cost"] = rCurrent["Cost"];
			rCopyTo["LastUpdate"] = 0;
			if (rCopyTo.Table.Columns.Contains ("Guid"))
			{
				rCopyTo["Guid"] = Guid.NewGuid();
			}

			rCopyTo.EndEdit ();

			myItemOpeningTable.Rows.Add (rCopyTo);

			return new ItemOpeningEntity(rCopyTo, myDataSet, myDBSetting);
		}

		/// <summary>
		/// Rows.Find needs the table's primary key; a key not in the table is ignored. Delete fires
		/// RowDeleting, which also deletes the row's serial rows.
		/// </summary>
		public void DeleteItemOpening(long itemOpeningKey)
		{
			DataRow row = myItemOpeningTable.Rows.Find(itemOpeningKey);
			if (row != null)
			{
				row.Delete();
			}
		}

		/// <summary>
		/// Order matters: purge and stamp rows, validate them, fix the sequence, and only then swap
		/// keys. The key swap then happens only after every row has passed validation.
		/// </summary>
		public void PreSaveToDB()
		{
			DataRow[] rows = myItemOpeningTable.Select();

			// Rows with Qty 0 are deleted together with their serial rows. Rows from
			// AddAutoGenerate that never got a quantity are dropped here.
			for (int i = rows.Length - 1; i >= 0; --i)
			{
				DataRow row = rows[i];

				if (Convert.ToDecimal(row["Qty"]) == 0)
				{
					DataRow[] serialNoRows = myItemSerialNoTable.Select(
						"DtlKey = " + row["ItemOpeningKey"].ToString());

					for (int j = serialNoRows.Length - 1; j >= 0; --j)
					{
						serialNoRows[j].Delete();
					}

					row.Delete();
				}
				else if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
				{
					row.BeginEdit();
					row["LastUpdate"] = Convert.ToInt32(row["LastUpdate"]) + 1;
					row.EndEdit();
				}
			}

			// Select() returns current rows only, so the rows just deleted are not validated.
			foreach (DataRow row in myItemOpeningTable.Select())
			{
				if (Convert.ToInt64(row["DocKey"]) == -1)
				{
					throw new Exception(Localizer.GetString(ItemOpeningStringId.ErrorMessage_InvalidDocKey));
				}

				if (row["DocDate"].ToString().TrimEnd().Length == 0)
				{
					string s = Localizer.GetString (ItemOpeningString.FillDocDateForItemCode, row["ItemCode"]);
					throw new ItemValidationException (s);
				}

				if (Convert.ToDateTime (row["DocDate"]) >= myActualDataStartDate)
				{
					string s = Localizer.GetString (ItemOpeningString.EnterDocDateBeforeStartPeriod, myActualDataStartDate.ToString ("dd/MM/yyy"), row["ItemCode"]);
					throw new ItemValidationException (s);
				}
			}

			// CheckSequence may change Seq values or throw ItemValidationException before any key
			// is replaced.
			CheckSequence();

			if (!myIsRunPreSave)
			{
				DBRegistry dbReg = DBRegistry.Create(myDBSetting);
				// Only Added rows are visited. Changing ItemOpeningKey fires ColumnChanging, which
				// moves the row's serial rows to the new DtlKey, so they stay linked.
				foreach (DataRow row in myItemOpeningTable.Select("", "", System.Data.DataViewRowState.Added))
				{
					if (Convert.ToInt64(row["ItemOpeningKey"]) < 0)
					{
						row.BeginEdit();
						row["ItemOpeningKey"] = dbReg.IncOne(new GlobalUniqueKey());
						row.EndEdit();
					}
					else
					{
						// An Added row should still hold a negative temporary key. A non-negative
						// key here means the key was set some other way.
						throw new Exception(Localizer.GetString(ItemOpeningStringId.ErrorMessage_InvalidOpeningKey));
					}
				}
			}

			myIsRunPreSave = true;
		}

		public void RefreshFilter()
		{
			// Hands the refilling of both filter tables to the data access object. ColumnChanged
			// and HasSerialNo then check against the refilled tables.
			myItemOpeningDataAccess.RefreshFilterTable(this, myItemFilterTable, myLocationFilterTable);
		}

		public bool HasSerialNo(string itemCode)
		{
			// Finds the item by the item filter table's primary key. An item missing from that
			// table throws instead of returning false.
			DataRow foundRow = myItemFilterTable.Rows.Find (itemCode);

			if (foundRow != null)
			{
				return Convert.TextToBoolean (foundRow["HasSerialNo"]);
			}
			else
			{
				throw new Exception(Localizer.GetString(ItemOpeningStringId.ErrorMessage_FilterItemCodeNotFound));
			}
		}

		public bool HasChanged()
		{
			// GetChanges returns null when a table has no pending changes. The two filter tables
			// are not checked.
			if (myItemOpeningTable.GetChanges() != null || myItemSerialNoTable.GetChanges() != null)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Walks the rows sorted by ItemCode, UOM, Location, BatchNo and Seq, and requires Seq to
		/// rise strictly within each group. A repeated or lower value is set to the previous Seq +
		/// 1. Example: Seq 0,0,5 becomes 0,1,5.
		/// </summary>
		private void CheckSequence()
		{
			string prevItemCode = string.Empty;
			string prevUOM = string.Empty;
			string prevLocation = string.Empty;
			string prevBatchNo = string.Empty;
			int prevSeq = -1;

			foreach (DataRow row in myItemOpeningTable.Select("", "ItemCode, UOM, Location, BatchNo, Seq"))
			{
				string curItemCode = row["ItemCode"].ToString();
				string curUOM = row["UOM"].ToString();
				string curLocation = row["Location"].ToString();
				string curBatchNo = row["BatchNo"].ToString();
				int curSeq = Convert.ToInt32(row["Seq"]);

				// Group boundaries ignore case, so codes that differ only in letter case share one
				// sequence.
				if (string.Compare(prevItemCode, curItemCode, true) != 0
					|| string.Compare(prevUOM, curUOM, true) != 0
					|| string.Compare(prevLocation, curLocation, true) != 0
					|| string.Compare(prevBatchNo, curBatchNo, true) != 0)
				{
					prevItemCode = curItemCode;
					prevUOM = curUOM;
					prevLocation = curLocation;
					prevBatchNo = curBatchNo;
					prevSeq = -1;
				}

				if (row.RowState == DataRowState.Modified || row.RowState == DataRowState.Unchanged || row.RowState == DataRowState.Added)
				{
					if (prevSeq >= curSeq)
					{
						if (!myAutoCorrectSequence &&
							(IncorrectSequenceEvent == null || !IncorrectSequenceEvent(curItemCode, curUOM, curLocation, curBatchNo)))
						{
							throw new ItemValidationException(Localizer.GetString(ItemOpeningStringId.ErrorMessage_SequenceItemNotCorrect, curItemCode, curUOM, curLocation, curBatchNo));
						}

						row.BeginEdit();
						row["Seq"] = ++prevSeq;
						row.EndEdit();
					}
					else
					{
						prevSeq = curSeq;
					}
				}
			}
		}

		/// <summary>
		/// Adds one zero-quantity row for each ItemCode/UOM/Location/BatchNo in autoGenTable that
		/// has no row yet. DocKey is copied from the source, and the handlers are off, so the
		/// filter tables are not checked. The finally block rehooks the handlers even if an add
		/// throws.
		/// </summary>
		public void AddAutoGenerate(DataTable autoGenTable)
		{
			BeginLoadItemOpeningData();

			try
			{
				foreach (DataRow itemRow in autoGenTable.Rows)
				{
					string filter;
						// A null BatchNo needs IS NULL, because an equality test in a DataTable
						// filter does not match null.
						if (itemRow["BatchNo"] == DBNull.Value)
						{
							filter = string.Format("ItemCode = '{0}' AND UOM = '{1}' AND Location = '{2}' AND BatchNo IS NULL",
								StringHelper.ToSingleQuoteString(itemRow["ItemCode"].ToString()),
								StringHelper.ToSingleQuoteString(itemRow["UOM"].ToString()),
								StringHelper.ToSingleQuoteString(itemRow["Location"].ToString()));
						}
						else
						{
							filter = string.Format("ItemCode = '{0}' AND UOM = '{1}' AND Location = '{2}' AND BatchNo = '{3}'",
								StringHelper.ToSingleQuoteString(itemRow["ItemCode"].ToString()),
								StringHelper.ToSingleQuoteString(itemRow["UOM"].ToString()),
								StringHelper.ToSingleQuoteString(itemRow["Location"].ToString()),
								StringHelper.ToSingleQuoteString(itemRow["BatchNo"].ToString()));
						}

						if (myItemOpeningTable.Select(filter).Length == 0)
						{
							DataRow row = myItemOpeningTable.NewRow();
							row.BeginEdit();

							row["ItemOpeningKey"] = TempItemOpeningKey();
							row["DocKey"] = itemRow["DocKey"];
							row["ItemCode"] = itemRow["ItemCode"];
							row["Description"] = itemRow["Description"];
							row["Desc2"] = itemRow["Desc2"];
							row["UOM"] = itemRow["UOM"];
							row["Rate"] = itemRow["Rate"];
							row["Location"] = itemRow["Location"];
							row["BatchNo"] = itemRow["BatchNo"];
							row["DocDate"] = myActualDataStartDate.AddDays(-1);
							row["Seq"] = int.MaxValue;
							row["Qty"] = 0;
							row["Cost"] = 0;
							row["LastUpdate"] = 0;
							if (row.Table.Columns.Contains ("Guid"))
							{
								row["Guid"] = Guid.NewGuid ();
							}

							row.EndEdit();

							myItemOpeningTable.Rows.Add(row);

							// Passes false because the handlers are already off. With true, its
							// EndLoadItemOpeningData would rehook them inside this loop, and the
							// finally block would hook them a second time.
							SetNewSeqNo(row, false);
						}
				}

				// Overwrites the Seq that SetNewSeqNo just gave to each Added row.
				RearrangeSequence();
			}
			finally
			{
				EndLoadItemOpeningData();
			}
		}

		/// <summary>
		/// Within each ItemCode/UOM/Location/BatchNo group in view order, saved rows (Unchanged or
		/// Modified) keep their Seq and set the running value. Each Added row takes the running
		/// value + 1, or 0 if it comes first. Example: saved rows 0 and 1 followed by two added
		/// rows give 2 and 3.
		/// </summary>
		private void RearrangeSequence()
		{
			string oldSort = myItemOpeningTable.DefaultView.Sort;

			myItemOpeningTable.DefaultView.Sort = "ItemCode, UOM, Location, BatchNo";

			string prevItemCode = string.Empty;
			string prevUOM = string.Empty;
			string prevLocation = string.Empty;
			string prevBatchNo = string.Empty;
			int prevSeq = -1;
			for (int i = 0; i < myItemOpeningTable.DefaultView.Count; ++i)
			{
				DataRowView rv = myItemOpeningTable.DefaultView[i];

				// This comparison is case-sensitive, unlike the one in CheckSequence.
				if (prevItemCode != rv["ItemCode"].ToString()
					|| prevUOM != rv["UOM"].ToString()
					|| prevLocation != rv["Location"].ToString()
					|| prevBatchNo != rv["BatchNo"].ToString())
				{
					prevItemCode = rv["ItemCode"].ToString();
					prevUOM = rv["UOM"].ToString();
					prevLocation = rv["Location"].ToString();
					prevBatchNo = rv["BatchNo"].ToString();
					prevSeq = -1;
				}

				// Added rows placed before any saved row in the view start at 0, which can repeat
				// a saved row's Seq; CheckSequence catches such repeats at save time.
				if (rv.Row.RowState == DataRowState.Modified || rv.Row.RowState == DataRowState.Unchanged)
				{
					prevSeq = Convert.ToInt32(rv["Seq"]);
				}
				else if (rv.Row.RowState == DataRowState.Added)
				{
					if (prevSeq != -1)
					{
						++prevSeq;

						rv.BeginEdit();
						rv["Seq"] = prevSeq;
						rv.EndEdit();
					}
					else
					{
						prevSeq = 0;

						rv.BeginEdit();
						rv["Seq"] = prevSeq;
						rv.EndEdit();
					}
				}
			}

			// Restores the caller's sort order on the shared DefaultView.
			myItemOpeningTable.DefaultView.Sort = oldSort;
		}

		/// <summary>
		/// Returns a random key from Int32.MinValue to -2, because Random.Next's upper bound is
		/// exclusive. It redraws while the table already holds that key, and Rows.Contains needs
		/// the primary key for this. A negative value marks the key as temporary for PreSaveToDB.
		/// </summary>
		private long TempItemOpeningKey()
		{
			Random rand = new Random();

			long tempItemOpeningKey = rand.Next((int)Int32.MinValue, -1);
			while (myItemOpeningTable.Rows.Contains(tempItemOpeningKey))
			{
				tempItemOpeningKey = rand.Next((int)Int32.MinValue, -1);
			}

			return tempItemOpeningKey;
		}

		/// <summary>
		/// Trims both strings and compares them ignoring case; the handlers use it to match column
		/// names.
		/// </summary>
		private bool IsStringCaseInSensitiveEqual(string string1, string string2)
		{
			if (string.Compare(string1.Trim(), string2.Trim(), true) == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private void myItemOpeningTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "ItemCode"))
			{
				// Looks up the new code by the item filter table's primary key. Only items in the
				// current filter range may be entered.
				DataRow foundItemRow = myItemFilterTable.Rows.Find(e.ProposedValue);

				if (foundItemRow == null)
				{
					// A detached row with an empty code is a row being built, so it gets DocKey -1
					// and is not rejected.
					if (e.Row["ItemCode"].ToString().Length == 0 && e.Row.RowState == DataRowState.Detached)
					{// for loading
						e.Row["DocKey"] = -1;
					}
					else
					{
						// CancelEdit drops the pending edit before the exception reaches the
						// caller.
						e.Row.CancelEdit();
						throw new ItemValidationException(Localizer.GetString(ItemOpeningStringId.ErrorMessage_ItemCodeNotInFilterRange));
					}
				}
				else
				{
					// ColumnChanging's DocKey branch carries the new DocKey to the row's serial
					// numbers; ColumnChanged has no DocKey branch, so nothing re-enters here.
					foundItemRow.BeginEdit();
					e.Row["DocKey"] = foundItemRow["DocKey"];
					foundItemRow.EndEdit();
				}

				SetNewSeqNo(e);
			}
			else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "UOM"))
			{
				SetNewSeqNo(e);
			}
			else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "Location"))
			{
				// Detached rows skip the range check. Only rows already in the table must use a
				// location from the location filter table.
				DataRow foundLocRow = myLocationFilterTable.Rows.Find(e.ProposedValue);

				if (foundLocRow == null && e.Row.RowState != DataRowState.Detached)
				{
					e.Row.CancelEdit();
					throw new ItemValidationException(Localizer.GetString(ItemOpeningStringId.ErrorMessage_LocationNotInFilterRange));
				}

				SetNewSeqNo(e);
			}
			else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "Qty"))
			{
				// The expected serial count is the rounded Qty × Rate. For example, Qty 2 and Rate
				// 12 expect 24 serial numbers, and any other total raises the event.
				decimal qty = Convert.ToDecimal(e.Row["Qty"]);
				decimal rate = Convert.ToDecimal(e.Row["Rate"]);
				var BaseDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
				Int64 newQty = System.Convert.ToInt64(BaseDecimalSetting.RoundQuantity(qty * rate));
				
				if (GetSerialNumberCount(Convert.ToInt64(e.Row["ItemOpeningKey"])) != newQty && ShowSerialNumberEntryFormEvent != null)
				{
					ShowSerialNumberEntryFormEvent(Convert.ToInt64(e.Row["ItemOpeningKey"]));
				}
			}
		}

		/// <summary>
		/// Runs before the value changes. The current ItemOpeningKey still finds the serial rows,
		/// which then get the proposed key, ItemCode or DocKey.
		/// </summary>
		private void myItemOpeningTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
			if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "ItemOpeningKey"))
			{
				// A row whose key has not been set yet has no serial rows to update.
				if (e.Row["ItemOpeningKey"] == DBNull.Value)
				{
					return;
				}

				foreach (DataRow row in myItemSerialNoTable.Select("DtlKey = " + e.Row["ItemOpeningKey"]))
				{
					row.BeginEdit();
					row["DtlKey"] = e.ProposedValue;
					row.EndEdit();
				}
			}
			else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "ItemCode"))
			{
				if (e.Row["ItemOpeningKey"] == DBNull.Value)
				{
					return;
				}

				foreach (DataRow row in myItemSerialNoTable.Select("DtlKey = " + e.Row["ItemOpeningKey"]))
				{
					row.BeginEdit();
					row["ItemCode"] = e.ProposedValue;
					row.EndEdit();
				}
			}
			else if (IsStringCaseInSensitiveEqual(e.Column.ColumnName, "DocKey"))
			{
				if (e.Row["ItemOpeningKey"] == DBNull.Value)
				{
					return;
				}

				foreach (DataRow row in myItemSerialNoTable.Select("DtlKey = " + e.Row["ItemOpeningKey"]))
				{
					row.BeginEdit();
					row["DocKey"] = e.ProposedValue;
					row.EndEdit();
				}
			}
		}

		private void myItemOpeningTable_RowDeleting(object sender, DataRowChangeEventArgs e)
		{
			DataRow[] rowsSerialNo;

			// An Added row has no Original version, so reading it would throw. Other rows look up
			// their serial rows by the original key.
			if (e.Row.RowState != DataRowState.Added)
			{
				rowsSerialNo = myItemSerialNoTable.Select("DtlKey = " + e.Row["ItemOpeningKey", DataRowVersion.Original].ToString(), "", DataViewRowState.CurrentRows);
			}
			else
			{
				rowsSerialNo = myItemSerialNoTable.Select("DtlKey = " + e.Row["ItemOpeningKey", DataRowVersion.Current].ToString(), "", DataViewRowState.CurrentRows);
			}

			foreach (DataRow row in rowsSerialNo)
			{
				row.Delete();
			}
		}

		/// <summary>
		/// Used from the handlers, so it unhooks them around the Seq write and rehooks them
		/// afterwards.
		/// </summary>
		private void SetNewSeqNo(DataColumnChangeEventArgs e)
		{
			SetNewSeqNo(e.Row, true);
		}
		/// <summary>
		/// Acts only on Added rows that have a UOM. It counts the rows sharing
		/// ItemCode/UOM/Location, including this one, and sets Seq to that count minus one.
		/// Example: three matching rows give Seq 2, and a row alone gets 0.
		/// </summary>
		private void SetNewSeqNo(DataRow row, bool isTriggerEvent)
		{
			if (row.RowState == DataRowState.Added && row["UOM"].ToString().Length != 0)
			{
				DataRow[] foundRows = myItemOpeningTable.Select(string.Format(
					"ItemCode = '{0}' AND UOM = '{1}' AND Location = '{2}'", 
					StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()),
					StringHelper.ToSingleQuoteString(row["UOM"].ToString()),
					StringHelper.ToSingleQuoteString(row["Location"].ToString())), "Seq", DataViewRowState.CurrentRows);

				// The finally block rehooks the handlers even if the edit throws, but only when
				// this call unhooked them.
				if (isTriggerEvent)
				{
					BeginLoadItemOpeningData();
				}

				try
				{
					row.BeginEdit();

					if (foundRows != null && foundRows.Length > 1)
					{
						row["Seq"] = foundRows.Length - 1;
					}
					else
					{
						row["Seq"] = 0;	
					}

					row.EndEdit();
				}
				finally
				{
					if (isTriggerEvent)
					{
						EndLoadItemOpeningData();
					}
				}
			}
		}
	}
}
