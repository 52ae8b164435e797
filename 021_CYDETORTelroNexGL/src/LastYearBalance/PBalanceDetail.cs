/*
 * Holds one editing session of opening balances. This includes a per-account table with one amount
 * column per month, a snapshot of it for reset, and the raw period balances read from the PBalance
 * table. GeneratePBalanceTable spreads raw debit minus credit into the month columns and then
 * accepts changes to set the baseline. Column-change handlers on the per-account table roll each
 * edit to a child account up into its parent row. Save passes the object back to LastYearBalance.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.LastYearBalance
{
	/// <summary>
	/// This part contains the database processing functions.
	/// </summary>
	public class PBalanceDetail
	{
		public enum ModifyAction { View, Edit }
		private LastYearBalance myLastYearBalance;
		private ModifyAction myAction;
		private string myProjectNo;
		private string myDepartmentNo;
		private long myStartPeriodNo;
		private long myEndPeriodNo;
		private DataTable myFinalizePBalanceTable;
		private DataTable myPBalanceTable;
		private DataTable myResetFinalizePBalanceTable; 
		private DataTable myAccTypeTable;
		/// <summary>
		/// Set by the ColumnChanging handler and used by the ColumnChanged handler that follows for
		/// the same column. They only hold the latest edit.
		/// </summary>
		private decimal myDiff = 0;
		private decimal myHomeDiff = 0;
		private DBSetting myDBSetting;
		private bool myProjCanEdit;
		private bool myDeptCanEdit;
		private int myNoOfMonth;
		public PBalanceDetail(DBSetting dbSetting, LastYearBalance lastYearBalance, DataTable dtblFinalizePBalance, DataTable AccTypeTable, DataTable dtblPBalance, string ProjectNo, string DeptNo, int noOfMonth)
		{
			myDBSetting = dbSetting;
			myLastYearBalance = lastYearBalance;
			myFinalizePBalanceTable = dtblFinalizePBalance;
			myAccTypeTable = AccTypeTable;
			// This snapshot is taken at construction, before GeneratePBalanceTable fills in
			// amounts. ResetDtblPBalance returns to it.
			myResetFinalizePBalanceTable = myFinalizePBalanceTable.Copy(); 
			myPBalanceTable = dtblPBalance;
			myProjectNo = ProjectNo;
			myDepartmentNo = DeptNo;
			myNoOfMonth = noOfMonth;
			// These handlers must stay attached for parent rows to follow child edits.
			myFinalizePBalanceTable.ColumnChanging += new DataColumnChangeEventHandler(PBalanceDataColumnChangingEventHandler);
			myFinalizePBalanceTable.ColumnChanged += new DataColumnChangeEventHandler(PBalanceDataColumnChangeEventHandler);
		}

		public ModifyAction Action
		{
			get 
			{
				return this.myAction;
			}
			set
			{
				this.myAction = value;
			}
		}

		public DataTable FinalizePBalanceTable
		{
			get
			{
				return this.myFinalizePBalanceTable;
			}
		}

		public DataTable AccTypeTable
		{
			get
			{
				return this.myAccTypeTable;
			}
		}



		public DataTable PBalanceTable
		{
			get
			{
				return this.myPBalanceTable;
			}
			set
			{
				myPBalanceTable = value;
			}
		}

		public long StartPeriodNo
		{ 
			get
			{
				return this.myStartPeriodNo;
			}
			set
			{
				this.myStartPeriodNo = value;
			}
		}

		public long EndPeriodNo
		{ 
			get
			{
				return this.myEndPeriodNo;
			}
			set
			{
				this.myEndPeriodNo = value;
			}
		}

		public string ProjectNo
		{
			get
			{
				return this.myProjectNo;
			}
			set
			{
				this.myProjectNo = value;
			}
		}

		public string DepartmentNo
		{
			get
			{
				return this.myDepartmentNo;
			}
			set
			{
				this.myDepartmentNo = value;
			}
		}

		public int NoOfMonth
		{
			get
			{
				return this.myNoOfMonth;
			}
		}

		public bool HasChanges
		{
			get
			{
				// GetChanges returns null when nothing changed, so the null check makes this false
				// rather than throwing.
				DataTable changes = myFinalizePBalanceTable.GetChanges();
				if (changes == null)
					return false;
				return (changes.Rows.Count > 0);
			}
		}

		public bool ProjCanEdit
		{
			get
			{
				return myProjCanEdit;
			}
			set
			{
				myProjCanEdit = value;
			}
		}

		public bool DeptCanEdit
		{
			get
			{
				return myDeptCanEdit;
			}
			set
			{
				myDeptCanEdit = value;
			}
		}
		public void Save()
		{
			myLastYearBalance.SaveData(this);
		}

		public void Cancel()
		{
			// Reverts to the values of the last AcceptChanges, which GeneratePBalanceTable calls
			// after loading.
			this.myFinalizePBalanceTable.RejectChanges();
		}
		
		public void ResetDtblPBalance()
		{
			// Copy does not carry event subscriptions, so the handlers are attached again to the
			// new table. The old table object keeps its own handlers.
			myFinalizePBalanceTable = new DataTable();
			myFinalizePBalanceTable = myResetFinalizePBalanceTable.Copy(); 
			myFinalizePBalanceTable.ColumnChanging += new DataColumnChangeEventHandler(PBalanceDataColumnChangingEventHandler);
			myFinalizePBalanceTable.ColumnChanged += new DataColumnChangeEventHandler(PBalanceDataColumnChangeEventHandler);

		}

		/// <summary>
		/// Reads PBalance rows from StartPeriodNo to EndPeriodNo inclusive. The command, project
		/// and department are passed to LastYearBalance.GetPBalance, which produces the table. SQL
		/// errors go to DataError.HandleSqlException and are then rethrown.
		/// </summary>
		public DataTable GePBalanceDetail()
		{
			//Create and open the connection in a using block. This
			// ensures that all resources will be closed and disposed
			// when the code exits.
			using (SqlConnection con = new SqlConnection(myDBSetting.ConnectionString))
			{
				//Create the Command and Parameter objects.
				SqlCommand cmd = con.CreateCommand();
				string sqlStatement;

				sqlStatement = @"SELECT PeriodNo, AccNo, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR " +
					"FROM PBalance " +
					"WHERE PeriodNo >= @StartPeriodNo AND PeriodNo <= @EndPeriodNo";
				cmd.Parameters.AddWithValue("@StartPeriodNo", myStartPeriodNo);
				cmd.Parameters.AddWithValue("@EndPeriodNo", myEndPeriodNo);
				cmd.CommandText = sqlStatement;

				myPBalanceTable = new DataTable();          //new blank table
				bool hasMultiCurrency = false; //Not Used
				try
				{
					myPBalanceTable = myLastYearBalance.GetPBalance(cmd, ref hasMultiCurrency, myProjectNo,myDepartmentNo, false, false);
				} // try
				catch (SqlException ex)
				{
					DataError.HandleSqlException(ex);
					throw;
				} // catch
				finally
				{
					con.Close();
					con.Dispose();
				}
			} // using
			return this.myPBalanceTable;
		}

		public DataTable GetAllProject()
		{
			return myLastYearBalance.GetAllProject();
		}

		public DataTable GetAllDepartment()
		{
			return myLastYearBalance.GetAllDepartment();
		}

		public void GeneratePBalanceTable()
		{
			DataTable destPBalanceTable = myFinalizePBalanceTable;
			DataTable sourcePBalanceTable = myPBalanceTable.Copy();

			string currentAccNo = "";
			DataRow existRow = null;

			foreach (DataRow row in sourcePBalanceTable.Rows)
			{
				// Rows.Find runs only when AccNo differs from the last matched account. This saves
				// lookups when rows of one account come in sequence.
				if (row["AccNo"].ToString() != currentAccNo)
					existRow = destPBalanceTable.Rows.Find(row["AccNo"].ToString());

				if (existRow != null)
				{
					// The period maps to a 1-based month column. For example, with StartPeriodNo
					// 240, period 242 writes Month3Amt.
					int i = (int)(System.Convert.ToInt64(row["PeriodNo"]) - myStartPeriodNo + 1);
					existRow.BeginEdit();
					// These writes go through the column-change handlers. A child row's amount is
					// therefore also added to its parent's same month column.
					existRow["Month" + i + "Amt"] = CYDETOR.Data.Convert.ToDecimal(row["DR"]) - CYDETOR.Data.Convert.ToDecimal(row["CR"]);
					existRow["Month" + i + "HomeAmt"] = CYDETOR.Data.Convert.ToDecimal(row["HomeDR"]) - CYDETOR.Data.Convert.ToDecimal(row["HomeCR"]);
					existRow.EndEdit();
					currentAccNo = row["AccNo"].ToString();
				}
			}
			// Makes the loaded amounts the unchanged baseline, so HasChanges is false and Cancel
			// returns to these values.
			myFinalizePBalanceTable.AcceptChanges();
		}

		/// <summary>
		/// Saves the edit delta (new value minus old) only for rows that have a parent. For
		/// example, 100 to 150 stores 50.
		/// </summary>
		private void PBalanceDataColumnChangingEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			// Home-amount columns are tested first so their delta goes to myHomeDiff and not to
			// the general month branch.
			if (e.Column.ColumnName.ToString().IndexOf("HomeAmt") != -1)
			{
				if (e.Row["ParentAccNo"].ToString().Length > 0)
				{
					decimal Incoming_HomeValue = CYDETOR.Data.Convert.ToDecimal(e.ProposedValue);
					myHomeDiff = Incoming_HomeValue - CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
				}
			}
			else if (e.Column.ColumnName.ToString().IndexOf("Month") != -1)
			{
				if (e.Row["ParentAccNo"].ToString().Length > 0)
				{
					decimal Incoming_Value = CYDETOR.Data.Convert.ToDecimal(e.ProposedValue);
					myDiff = Incoming_Value - CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
				}

			}
			
		}

		/// <summary>
		/// Adds the stored delta to the parent row's same column. That write raises the events
		/// again for the parent, so the change moves up through every ancestor.
		/// </summary>
		private void PBalanceDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			if (e.Column.ColumnName.Contains("HomeAmt"))
			{
				if (e.Row["ParentAccNo"].ToString().Length > 0)  
				{
					DataRow row = this.FinalizePBalanceTable.Rows.Find(e.Row["ParentAccNo"].ToString());
					if (row != null)
					{
						decimal amt = CYDETOR.Data.Convert.ToDecimal(row[e.Column]) + myHomeDiff;
						if (amt == 0)
						{
							// A total that comes to zero is stored as DBNull, so it shows as blank
							// instead of 0.
							row[e.Column] = DBNull.Value;
						}
						else
						{
							row[e.Column] = amt;
						}
					}
				}
			}
			else if (e.Column.ColumnName.Contains("Month"))
			{
				if (e.Row["ParentAccNo"].ToString().Length > 0)  
				{
					DataRow row = this.FinalizePBalanceTable.Rows.Find(e.Row["ParentAccNo"].ToString());
					if (row != null)
					{
						decimal amt = CYDETOR.Data.Convert.ToDecimal(row[e.Column]) + myDiff;
						if (amt == 0)
						{
							row[e.Column] = DBNull.Value;
						}
						else
						{
							row[e.Column] = amt;
						}
					}
				}
			}
		}
	}
}
