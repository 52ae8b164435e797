using System;
using System.Collections;
using System.Data;

namespace CYDETOR.Application
{
	public class UndoManager : IDisposable
	{
		private Stack myUndoStack = new Stack();
		private DataTable mySourceTable;
		private bool myIsMasterRecord;
		private int myKeepItem;
		private ArrayList myExcludeFields = new ArrayList();
		private bool myDoingUndo;
		private int myCaptureChangesCounter;
		private long myLastSaveTime;
		private DataTable myOriginalTable;
		private UndoManager myParentUndoManager;
		private FillRowValueDelegate myFillRowValueDelegate;

		public UndoManager(DataTable table, bool isMasterRecord)
		{
			Init(table, isMasterRecord);
		}

		public UndoManager(DataTable table, bool isMasterRecord, FillRowValueDelegate f) : this(table, isMasterRecord)
		{
			myFillRowValueDelegate = f;
		}

		private void Init(DataTable table, bool isMasterRecord)
		{
			mySourceTable = table;
			myIsMasterRecord = isMasterRecord;
			if (isMasterRecord)
			{
				// Master mode keeps an untouched copy of the single row as the state to undo back
				// to when the stack is empty.
				if (table.Rows.Count != 1)
					throw new Exception("Master table should contain 1 record.");

				myOriginalTable = table.Copy();
				mySourceTable.ColumnChanged += new DataColumnChangeEventHandler(mySourceTable_ColumnChanged);
			}
			else
			{
				mySourceTable.RowDeleted += new DataRowChangeEventHandler(mySourceTable_RowChanged);
			}

			mySourceTable.RowChanged += new DataRowChangeEventHandler(mySourceTable_RowChanged);

			if (mySourceTable.ParentRelations.Count > 0)
				mySourceTable.ParentRelations[0].ParentTable.ColumnChanging += new DataColumnChangeEventHandler(ParentTable_ColumnChanged);
		}

		public void Dispose()
		{
			if (mySourceTable != null)
			{
				if (myIsMasterRecord)
				{
					mySourceTable.ColumnChanged -= new DataColumnChangeEventHandler(mySourceTable_ColumnChanged);
				}
				else
				{
					mySourceTable.RowDeleted -= new DataRowChangeEventHandler(mySourceTable_RowChanged);
				}

				mySourceTable.RowChanged -= new DataRowChangeEventHandler(mySourceTable_RowChanged);
				if (mySourceTable.ParentRelations.Count > 0)
					mySourceTable.ParentRelations[0].ParentTable.ColumnChanging -= new DataColumnChangeEventHandler(ParentTable_ColumnChanged);

				mySourceTable = null;
			}

			if (myOriginalTable != null)
			{
				myOriginalTable.Clear();
				myOriginalTable = null;
			}

			this.myUndoStack.Clear();
			myParentUndoManager = null;
			myFillRowValueDelegate = null;
		}

		public ArrayList ExcludeFields
		{
			get
			{
				return this.myExcludeFields;
			}
		}

		private void mySourceTable_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (this.myDoingUndo || this.IsPauseCapture()) return;

			if (e.Action == DataRowAction.Add)
				myLastSaveTime = 0;

			this.SaveState(e.Action == DataRowAction.Add ? e.Row : null);
		}

		private void mySourceTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (this.myDoingUndo || this.IsPauseCapture()) return;

			// close current edit so that the changes of the master record or detail record can be recoreded into
			// undo queue. mySourceTable_RowChanged event will be fired for the current editing row.
			this.mySourceTable.Rows[0].EndEdit();
		}

		public void PauseCapture()
		{
			// Counter, so nested Pause and Resume pairs work; capture resumes only when every
			// Pause is matched.
			this.myCaptureChangesCounter++;
		}

		public void ResumeCapture()
		{
			if (this.myCaptureChangesCounter > 0)
			{
				this.myCaptureChangesCounter--;
			}
		}

		/// <summary>
		/// 傳回是否還處於 PauseCapture 中
		/// </summary>
		/// <returns>true - 是</returns>
		public bool IsPauseCapture()
		{
			return myCaptureChangesCounter > 0;
		}

		public bool CanUndo
		{
			get
			{
				// Entries at or below myKeepItem have been fixed by KeepCurrentChanges and cannot
				// be undone.
				return this.myUndoStack.Count > this.myKeepItem;
			}
		}

		public void Reset()
		{
			this.myUndoStack.Clear();
			this.myCaptureChangesCounter = 0;
			this.myLastSaveTime = 0;
			this.myKeepItem = 0;
			if (myIsMasterRecord)
			{
				myOriginalTable = mySourceTable.Copy();
			}
			if (this.CanUndoChanged != null)
				this.CanUndoChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Save the current state.  This is necessary to maintain the states in loop.  Only use
		/// this when you need it (such as loop).
		/// </summary>
		public void SaveState()
		{
			this.myLastSaveTime = 0;
			this.SaveState((DataRow) null);
		}

		public void Undo()
		{
			if (this.myUndoStack.Count == this.myKeepItem)
			{
				return;
			}

			if (this.myIsMasterRecord)
			{
				UndoMasterRecord();
			}
			else
			{
				try
				{
					UndoDetailRecord();
				}
				finally
				{
					this.myDoingUndo = false;
				}
			}
		}

		public void KeepCurrentChanges()
		{
			this.myKeepItem = this.myUndoStack.Count;
			if (this.CanUndoChanged != null)
				this.CanUndoChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// The popped entry is the current state; the one now on top, or the copy taken at Init or
		/// Reset when the stack is empty or its top is an empty (unchanged) snapshot, is copied back
		/// into the single master row.
		/// </summary>
		private void UndoMasterRecord()
		{
			this.myDoingUndo = true;
			this.myUndoStack.Pop();
			if (this.CanUndoChanged != null)
				this.CanUndoChanged(this, EventArgs.Empty);

			DataRow masterRow = mySourceTable.Rows[0];
			DataRow previousRow = null;
			if (this.myUndoStack.Count == 0 || ((DataTable)myUndoStack.Peek()).Rows.Count == 0)
			{
				previousRow = myOriginalTable.Rows[0];
			}
			else
			{
				previousRow = ((DataTable)myUndoStack.Peek()).Rows[0];
			}

			CopyRow(masterRow, previousRow, DataRowVersion.Current, true);

			this.myDoingUndo = false;
		}

		/// <summary>
		/// Rebuilds the table to match the snapshot now on top, or to the accepted state when the
		/// stack becomes empty. Each live row is matched by primary key with a snapshot row;
		/// snapshot rows matched here are removed from the list, and those left over are applied
		/// afterwards.
		/// </summary>
		private void UndoDetailRecord()
		{
			this.myDoingUndo = true;
			this.myUndoStack.Pop();
			if (this.CanUndoChanged != null)
				this.CanUndoChanged(this, EventArgs.Empty);

			ArrayList rows = new ArrayList();
			if (myUndoStack.Count > 0)
			{
				foreach (DataRow row in ((DataTable) myUndoStack.Peek()).Rows)
				{
					rows.Add(row);
				}
			}

			ArrayList addedRows = new ArrayList();

			// if this is a child table, we need to remove the parent-child relation so that we can remove children
			// never mind the parent
			DataRelation parentRelation = null;
			if (mySourceTable.ParentRelations.Count > 0)
			{
				parentRelation = mySourceTable.ParentRelations[0];
				// Constraints are turned off so rows can be deleted or restored while their parent
				// link is broken; they are turned back on below, which can throw if the rebuilt
				// rows still break them.
				mySourceTable.DataSet.EnforceConstraints = false;
			}

			foreach (DataRow row in mySourceTable.Rows)
			{
				if (row.RowState == DataRowState.Modified)
				{
					object[] key = this.GetKey(row, DataRowVersion.Original);
					DataRow undoRow = this.FindRow(rows, key);
					if (undoRow != null && undoRow.RowState == DataRowState.Deleted)
					{
						row.Delete();
						rows.Remove(undoRow);
					}
					else
					{
						if (undoRow != null && undoRow.RowState == DataRowState.Modified)
						{
							CopyRow(row, undoRow, DataRowVersion.Current, true);
						}
						else
						{
							CopyRow(row, row, DataRowVersion.Original, true);
						}

						// check to see if there is no change now
						bool bNew = true;
						for (int j = 0; j < this.mySourceTable.Columns.Count; j++)
						{
							// If every column again equals its Original value, AcceptChanges makes
							// the row Unchanged so later GetChanges calls leave it out.
							if (!row[j].Equals(row[j, DataRowVersion.Original]))
							{
								bNew = false;
								break;
							}
						}
						if (bNew)
						{
							row.AcceptChanges();
						}

						if (undoRow != null && undoRow.RowState == DataRowState.Modified)
						{
							rows.Remove(undoRow);
						}
					}
				}
				else if (row.RowState == DataRowState.Deleted)
				{
					object[] key = this.GetKey(row, DataRowVersion.Original);	// detail record: original key == current key
					DataRow undoRow = this.FindRow(rows, key);
					if (undoRow != null && undoRow.RowState == DataRowState.Deleted)
					{
						rows.Remove(undoRow);
					}
					else
					{
						DataRow newUndoRow = null;
						if (parentRelation != null)
						{
							// in this case, we need find the parent undo row
							newUndoRow = row.GetParentRow(parentRelation, DataRowVersion.Original);
							// A restored child needs its parent row to exist. When the parent is
							// deleted, the parent manager is undone one step in the hope of
							// bringing it back first.
							if (newUndoRow.RowState == DataRowState.Deleted)
							{
								if (myParentUndoManager != null && myParentUndoManager.CanUndo)
								{
									myParentUndoManager.Undo();
									newUndoRow = row.GetParentRow(parentRelation, DataRowVersion.Original);
								}
								if (newUndoRow.RowState == DataRowState.Deleted)
								{
									// if the parent row is deleted, we need to remove the current deleted row
									// if undo.  otherwise, we cannot call row.RejectChanges() with DataRowState==Delete then
									// expect to find parent row and reset the parent relations.
									continue;
								}
							}

							row.RejectChanges();
							// This is working when the parent is added, deleted, and irelevant.
							// No worry for parent being modified.
							row.SetParentRow(newUndoRow);
						}
						else
						{
							row.RejectChanges();
						}

						if (undoRow != null && undoRow.RowState == DataRowState.Modified)
						{
							CopyRow(row, undoRow, DataRowVersion.Current, false);
						}
						else
						{
							CopyRow(row, row, DataRowVersion.Original, false);
						}

						// check to see if there is no change now
						bool bNew = true;
						for (int j = 0; j < this.mySourceTable.Columns.Count; j++)
						{
							if (!row[j].Equals(row[j, DataRowVersion.Original]))
							{
								bNew = false;
								break;
							}
						}
						if (bNew)
						{
							row.AcceptChanges();
						}

						if (undoRow != null && undoRow.RowState == DataRowState.Modified)
						{
							rows.Remove(undoRow);
						}
					}
				}
				else if (row.RowState == DataRowState.Added)
				{
					// Possible cases:
					// 1. Row is new added and the changed saved in rows: UNDO modified row --> original row
					// 2. Row is new added and not saved in rows: UNDO added row --> delete row
					object[] key = this.GetKey(row, DataRowVersion.Current);
					DataRow undoRow = this.FindRow(rows, key);
					if (undoRow != null && undoRow.RowState == DataRowState.Added)
					{
						CopyRow(row, undoRow, DataRowVersion.Current, true);
						rows.Remove(undoRow);
					}
					else
					{
						// Added rows are collected and deleted only after the loop, because
						// deleting an Added row removes it from Rows while it is being enumerated.
						addedRows.Add(row);
					}
				}
			}

			// remove the added row
			for (int i = 0; i < addedRows.Count; i++)
			{
				((DataRow)addedRows[i]).Delete();
			}

			if (mySourceTable.ParentRelations.Count > 0)
				mySourceTable.DataSet.EnforceConstraints = true;

			if (rows.Count == 0)
			{
				this.myDoingUndo = false;
				return;
			}

			// The rest rows (that we will have a Rejcet problem when we call RejectChanges() on the table)
			for (int i = 0; i < rows.Count; i++)
			{
				DataRow row = (DataRow)rows[i];
				if (row.RowState == DataRowState.Deleted)
				{
					// Possible cases:
					// 1. Row is deleted and not saved in rows: UNDO deleted row --> recover from original table.
					object[] key1 = this.GetKey(row, DataRowVersion.Original);
					// Rows left in the snapshot as Deleted are rows the snapshot still counts as
					// deleted but that are live now, so they are deleted again.
					mySourceTable.Rows.Find(key1).Delete();
				}
				else if (row.RowState == DataRowState.Added)
				{
					// Possible cases:
					// 1. Row is added and saved in rows: since this is the parent row, we need to add a new
					// row in the source table and make it 'Added'.
					DataRow source = mySourceTable.NewRow();
					for (int j = 0; j < mySourceTable.Columns.Count; j++)
					{
						source[j] = row[j];
					}

					mySourceTable.Rows.Add(source);
					CopyRow(source, row, DataRowVersion.Current, false);
				}
				else if (row.RowState == DataRowState.Modified)
				{
					// Possible cases:
					// 1. Row is modified and saved in rows: since this is the parent row, we need to change
					// the row. 
					object[] key2 = this.GetKey(row, DataRowVersion.Original);
					DataRow source = this.mySourceTable.Rows.Find(key2);
					CopyRow(source, row, DataRowVersion.Current, true);
				}
			}

			this.myDoingUndo = false;
		}

		private object[] GetKey(DataRow row, DataRowVersion v)
		{
			DataColumn[] cs = row.Table.PrimaryKey;
			object[] key = new object[cs.Length];
			for (int i = 0; i < cs.Length; i++)
			{
				key[i] = row[cs[i], v];
			}

			return key;
		}

		private DataRow FindRow(ArrayList ary, object[] key)
		{
			for (int i = 0; i < ary.Count; i++)
			{
				DataRow row = (DataRow)ary[i];
				object[] keyR = this.GetKey(row, row.RowState == DataRowState.Added ? DataRowVersion.Current : DataRowVersion.Original);
				bool found = true;
				for (int j = 0; j < key.Length; j++)
				{
					if (!key[j].Equals(keyR[j]))
					{
						found = false;
						break;
					}
				}

				if (found)
				{
					return row;
				}
			}

			return null;
		}

		/// <summary>
		/// Copies version v of sourceRow into targetRow inside one edit, skipping ExcludeFields. With
		/// bCheckEquals, only differing columns are written, so the delegate is told only of those.
		/// </summary>
		private void CopyRow(DataRow targetRow, DataRow sourceRow, DataRowVersion v, bool bCheckEquals)
		{
			// Record changes from Current to Modified
			ArrayList columnChanged = null;
			if (myFillRowValueDelegate != null)
				columnChanged = new ArrayList();

			targetRow.BeginEdit();
			for (int i = 0; i < this.mySourceTable.Columns.Count; i++)
			{
				if (!this.myExcludeFields.Contains(this.mySourceTable.Columns[i].ColumnName))
				{
					if (!bCheckEquals || !targetRow[i].Equals(sourceRow[i, v]))
					{
						targetRow[i] = sourceRow[i, v];

						if (columnChanged != null)
							columnChanged.Add(mySourceTable.Columns[i].ColumnName);
					}
				}
			}
			if (this.myFillRowValueDelegate != null)
			{
				this.myFillRowValueDelegate(targetRow, (string[]) columnChanged.ToArray(typeof(string)));
			}
			targetRow.EndEdit();
		}

		public event EventHandler CanUndoChanged;

		/// <summary>
		/// Pushes a snapshot of GetChanges(), the rows that differ from their last accepted state,
		/// plus the row being added. An empty clone is pushed when nothing differs but earlier
		/// entries exist, so undoing back to "no changes" is still a step. Rows whose only changes
		/// are in ExcludeFields are dropped, and a snapshot identical to the top entry is not
		/// pushed.
		/// </summary>
		private void SaveState(DataRow addedRow)
		{
			DataTable dt = this.mySourceTable.GetChanges();
			if (addedRow != null)
			{
				if (dt == null)
				{
					dt = this.mySourceTable.Clone();
				}
				dt.ImportRow(addedRow);
			}
			// With entries already on the stack, a table that is back to unchanged still needs an
			// empty snapshot as a distinct state.
			if (myUndoStack.Count > 0 && dt == null)
			{
				dt = this.mySourceTable.Clone();	// make it a copy of table schema with no row
			}

			if (dt == null)
				return;

			// Check changes.  Some changes can be ignored
			ArrayList ignoreRows = new ArrayList();
			foreach (DataRow row in dt.Rows)
			{
				if (row.RowState == DataRowState.Modified)
				{
					bool modified = false;
					for (int i = 0; i < this.mySourceTable.Columns.Count; i++)
					{
						if (!row[i].Equals(row[i, DataRowVersion.Original]) &&
							!myExcludeFields.Contains(this.mySourceTable.Columns[i].ColumnName))
						{
							modified = true;
							break;
						}
					}
					if (!modified)
					{
						ignoreRows.Add(row);
					}
				}
				else if (row.RowState == DataRowState.Added)
				{
					if (this.myIsMasterRecord)
					{
						bool modified = false;
						DataRow original = this.myOriginalTable.Rows[0];
						for (int i = 0; i < this.mySourceTable.Columns.Count; i++)
						{
							if (!row[i].Equals(original[i]) &&
								!myExcludeFields.Contains(this.mySourceTable.Columns[i].ColumnName))
							{
								modified = true;
								break;
							}
						}
						if (!modified)
						{
							ignoreRows.Add(row);
						}
					}
				}
			}

			// remove all we can ignore
			for (int i = 0; i < ignoreRows.Count; i++)
			{
				DataRow row = (DataRow)ignoreRows[i];
				dt.Rows.Remove(row);
			}

			// Without earlier entries, a snapshot with no remaining rows adds nothing to undo and
			// is skipped.
			if (myUndoStack.Count == 0 && dt.Rows.Count == 0)
			{
				return;
			}

			// check to see if current change is equal to last one
			if (myUndoStack.Count > 0)
			{
				DataTable original = (DataTable)myUndoStack.Peek();
				if (dt.Rows.Count == original.Rows.Count)
				{
					bool changed = true;
					for (int i = 0; i < original.Rows.Count; i++)
					{
						DataRow rowO = original.Rows[i];
						DataRow rowN = dt.Rows[i];
						
						if (rowO.RowState != rowN.RowState)
						{
							changed = false;
							break;
						}
						
						// Deleted rows have no Current version, so they are compared on Original.
						DataRowVersion v = rowO.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
						for (int j = 0; j < original.Columns.Count; j++)
						{
							if (!this.myExcludeFields.Contains(this.mySourceTable.Columns[j].ColumnName) &&
								!rowO[j, v].Equals(rowN[j, v]))
							{
								changed = false;
								break;
							}
						}

						if (!changed)
							break;
					}

					if (changed)
					{
						return;
					}
				}
			}

			long ticks = System.DateTime.Now.Ticks;
			// Snapshots taken under one second apart replace the top entry instead of stacking:
			// DateTime ticks are 100 ns, so dividing by 10,000,000 gives whole seconds; a gap of
			// 0.4 s gives 0 and pops first. SaveState() and row adds zero the timer so they always
			// stack.
			if ((ticks - myLastSaveTime) / 10000000L < 1)
			{
				if (myUndoStack.Count > 0)
				{
					myUndoStack.Pop();
				}
			}

			myUndoStack.Push(dt);
			if (CanUndoChanged != null)
				CanUndoChanged(this, EventArgs.Empty);

			myLastSaveTime = ticks;
		}

		public UndoManager ParentUndoManager
		{
			get
			{
				return myParentUndoManager;
			}
			set
			{
				myParentUndoManager = value;
			}
		}

		/// <summary>
		/// When a parent key column changes, the stored Added child rows of that parent take the new value, so
		/// undoing later restores children that still point at their parent.
		/// </summary>
		private void ParentTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			DataRelation relation = this.mySourceTable.ParentRelations[0];

			// check to see if yes, that column changed is involved in a relation to the current table
			bool bFound = false;
			for (int i = 0; i < relation.ParentColumns.Length; i++)
			{
				if (e.Column == relation.ParentColumns[i])
				{
					bFound = true;
					break;
				}
			}
			if (bFound)
			{
				// iterate all undo tables, copy the column changed value.
				foreach (DataTable dt in myUndoStack.ToArray())
				{
					foreach (DataRow row in dt.Rows)
					{
						if (row.RowState == DataRowState.Added)
						{
							bool bSameParent = true;
							for (int i = 0; i < relation.ChildColumns.Length; i++)
							{
								if (!row[relation.ChildColumns[i].Ordinal].Equals(e.Row[relation.ParentColumns[i]]))
								{
									bSameParent = false;
									break;
								}
							}
							if (bSameParent)
							{
								for (int i = 0; i < relation.ChildColumns.Length; i++)
								{
									if (relation.ParentColumns[i] == e.Column)
										row[relation.ChildColumns[i].Ordinal] = e.ProposedValue;
								}
							}
						}
					}
				}
			}
		}
	}
}
