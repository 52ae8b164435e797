/*
 * Loads, creates, saves and deletes bank slips, each a BankSlip master row with bank transactions
 * linked through BankTrans.BankSlipDocKey. BankSlipCommand.Create picks the SQL implementation
 * from the server type and then sets its DBSetting and registry. The base data methods return null
 * or do nothing, and BankSlipSQL overrides them. Saves and deletes run in a database transaction
 * and then pass data to a shared AsyncDataSetUpdate. SearchBankTransaction lists a slip's current
 * transactions together with candidates that could be added to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using System.Data.SqlClient;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.BankRecon
{
	public class BankSlipCommand
	{
		protected DBSetting myDBSetting;
		protected DBRegistry myDBRegistry;
		public const string MASTERTABLE = "Master";
		public const string DETAILTABLE = "Detail";
		/// <summary>
		/// Static, so one instance is shared by every command. It is created on the first read of
		/// DataSetUpdate.
		/// </summary>
		private static AsyncDataSetUpdate myDataSetUpdate;
		public DBSetting DBSetting
		{
			get
			{
				return this.myDBSetting;
			}
		}

		public DBRegistry DBRegistry
		{
			get
			{
				return this.myDBRegistry;
			}
		}

		public static AsyncDataSetUpdate DataSetUpdate
		{
			get
			{
				if (myDataSetUpdate == null) myDataSetUpdate = new AsyncDataSetUpdate();
				return myDataSetUpdate;
			}
		}

		/// <summary>
		/// The constructor takes no arguments; Create fills the setting and registry fields
		/// afterwards.
		/// </summary>
		internal BankSlipCommand()
		{
		}

		public static BankSlipCommand Create(DBSetting dbSetting)
		{
			BankSlipCommand bankSlipCmd = null;

			// Only DBServerType.SQL2000 has an implementation. Any other server type leads to the
			// ThrowServerTypeNotSupportedException call.
			if (dbSetting.ServerType == DBServerType.SQL2000)
			{
				bankSlipCmd = new BankSlipSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			bankSlipCmd.myDBSetting = dbSetting;
			bankSlipCmd.myDBRegistry = DBRegistry.Create(dbSetting);

			return bankSlipCmd;
		}

		public BankSlipEntity NewBankSlip()
		{
			// Key -1 is loaded only for the master and detail schema; the new row then goes into
			// the master table.
			DataSet bankSlipDs = LoadData(-1);
			DataRow newRw = bankSlipDs.Tables[0].NewRow();
			InitMasterNewRow(newRw);
			bankSlipDs.Tables[0].Rows.Add(newRw);
			return new BankSlipEntity(this, bankSlipDs, Action.New);
		}

		public BankSlipEntity EditBankSlip(long DocKey)
		{
			DataSet bankSlipDs = LoadData(DocKey);

			// Returns null rather than an entity when no BankSlip row has this key.
			if (bankSlipDs.Tables[0].Rows.Count == 0)
			{
				return null;
			}

			return new BankSlipEntity(this, bankSlipDs, Action.Edit);
		}

		private void InitMasterNewRow(DataRow newRw)
		{
			// DocKey comes from the registry counter at creation, before any save. The "<<New>>"
			// DocNo is the marker SaveData replaces with a real number.
			newRw["DocKey"] = myDBRegistry.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
			newRw["DocNo"] = "<<New>>";
			newRw["DocDate"] = DateTime.Today;
			newRw["BankAccNo"] = "";
		}

		public virtual DataSet LoadData(long DocKey)
		{
			return null;
		}

		public virtual DataTable LoadBrowseData()
		{
			return null;
		}

		public virtual void SaveData(BankSlipEntity entity)
		{

		}

		public virtual void DeleteData(long DocKey)
		{

		}

		internal virtual System.Data.DataTable SearchBankTransaction(long docKey, DataSet ds, BankSlipCriteria criteria)
		{
			return null;
		}

		public enum Action
		{
			New,
			View,
			Edit
		};
	}

	public class BankSlipSQL : BankSlipCommand
	{
		public override DataTable LoadBrowseData()
		{
			DataTable dt = new DataTable();
			try
			{
				// LEFT JOINs keep slips with no account description or no transactions. COALESCE
				// makes a slip without transactions total 0.
				dt = myDBSetting.GetDataTable("SELECT b.*, g.Description, SUM(COALESCE(t.PaymentAmt, 0)) AS BankInAmount FROM BankSlip b LEFT OUTER JOIN GLMast g ON g.AccNo=b.BankAccNo LEFT OUTER JOIN BankTrans t ON b.DocKey = t.BankSlipDocKey GROUP BY b.DocKey, b.DocNo, b.DocDate, b.BankAccNo, g.Description", false, new object[] { });
				dt.PrimaryKey = new DataColumn[] { dt.Columns["DocKey"] };
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
				// Rethrown after DataError has handled it, so callers still see the failure.
				throw;
			}
			return dt;
		}

		public override DataSet LoadData(long DocKey)
		{

			DataSet ds = new DataSet();
			myDBSetting.LoadDataSet(ds, MASTERTABLE, "SELECT * FROM BankSlip WHERE DocKey=?", true, new object[] { DocKey });
			string sql = "SELECT BankTransKey, DocNo, DocDate, AccNo, ChequeNo, Description, PaymentAmt, BankStatementDate, BankSlipDocKey FROM BankTrans WHERE BankSlipDocKey=?";
			myDBSetting.LoadDataSet(ds, DETAILTABLE, sql, true, new object[] { DocKey });
			ds.Tables[DETAILTABLE].PrimaryKey = new DataColumn[] { ds.Tables[DETAILTABLE].Columns["BankTransKey"] };
			return ds;
		}

		public override void SaveData(BankSlipEntity entity)
		{
			string docNo = "";
			bool docNoIsNew = false;

			// Works on copies of the entity's tables; the entity's own DocNo is set only after the
			// transaction block.
			DataTable dtblmaster = entity.DataTableMaster.Copy();
			DataTable dtbldetail = entity.DataTableDetail.Copy();
			List<string> bankTransKeys = new List<string>();

			foreach (DataRow dr in dtbldetail.Rows)
			{
				// Deleted rows are skipped, because their values cannot be read and removed
				// transactions must not be linked again.
				if (dr.RowState != DataRowState.Deleted) bankTransKeys.Add(dr["BankTransKey"].ToString());
			}

			DBSetting TempDB = myDBSetting.StartTransaction();
			try
			{
				// The "<<New>>" marker triggers taking the next "KS" document number for the slip
				// date.
				docNoIsNew = (dtblmaster.Rows[0]["DocNo"].ToString() == "<<New>>");
				if (docNoIsNew)
				{
					docNo = TelroNex.Document.Document.CreateDocument(TempDB).IncreaseNextNumber("KS", Convert.ToDateTime(dtblmaster.Rows[0]["DocDate"]));
					dtblmaster.Rows[0]["DocNo"] = docNo;
				}

				TempDB.SimpleSaveDataTable(dtblmaster, "SELECT * FROM BankSlip");
				// Every transaction on this slip is unlinked first, and then only the kept keys
				// are linked again. On commit the slip holds exactly the entity's current detail
				// rows.
				TempDB.ExecuteNonQuery("UPDATE BankTrans SET BankSlipDocKey=? WHERE BankSlipDocKey=?", new object[] { DBNull.Value, entity.DocKey });
				if (bankTransKeys.Count > 0)
				{
					// The key list is joined into the IN clause text, while the slip key is passed
					// as a parameter.
					TempDB.ExecuteNonQuery("UPDATE BankTrans SET BankSlipDocKey=? WHERE BankTransKey IN(" + CYDETOR.Misc.StringHelper.IListToCommaString(bankTransKeys) + ")", new object[] { entity.DocKey });
				}
				TempDB.Commit();
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				TempDB.EndTransaction();
			}

			if (docNoIsNew)
			{
				entity.DataTableMaster.Rows[0]["DocNo"] = docNo;
			}

			// Accepting changes before the copy drops deleted detail rows, so they are neither
			// summed nor sent below.
			entity.BankSlipDataSet.AcceptChanges();

			// The copy gains Description and BankInAmount so it has the same shape as a
			// LoadBrowseData row.
			DataSet workingDataSet = entity.BankSlipDataSet.Copy();

			if (!workingDataSet.Tables[MASTERTABLE].Columns.Contains("Description"))
				workingDataSet.Tables[MASTERTABLE].Columns.Add("Description");
			if (!workingDataSet.Tables[MASTERTABLE].Columns.Contains("BankInAmount"))
				workingDataSet.Tables[MASTERTABLE].Columns.Add("BankInAmount");

			workingDataSet.Tables[MASTERTABLE].Rows[0]["Description"] = entity.BankAccDescription.ToString();

			decimal bankslipAmount = 0;
			// BankInAmount is the sum of the detail PaymentAmt values, e.g. 120 + 380 = 500.
			foreach (DataRow dr in workingDataSet.Tables[DETAILTABLE].Rows)
			{
				bankslipAmount += Convert.ToDecimal(dr["PaymentAmt"]);
			}
			workingDataSet.Tables[MASTERTABLE].Rows[0]["BankInAmount"] = bankslipAmount;

			DataSetUpdate.Update(myDBSetting, workingDataSet, AsyncDataSetUpdateAction.Save);
		}

		public override void DeleteData(long DocKey)
		{
			// The slip is loaded before deletion so its data can still be passed to DataSetUpdate
			// afterwards.
			DataSet ds = LoadData(DocKey);
			DBSetting TempDB = myDBSetting.StartTransaction();
			try
			{
				TempDB.ExecuteNonQuery("DELETE FROM BankSlip WHERE DocKey=?", new object[] { DocKey });
				// Transactions on the deleted slip are unlinked in the same transaction, not
				// deleted.
				TempDB.ExecuteNonQuery("UPDATE BankTrans SET BankSlipDocKey=? WHERE BankSlipDocKey=?", new object[] { DBNull.Value, DocKey });
				TempDB.Commit();
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				TempDB.EndTransaction();
			}

			DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
		}
        internal override DataTable SearchBankTransaction(long docKey, DataSet ds, BankSlipCriteria criteria)
        {
            DataTable dt = new DataTable();
            // -1 marks a slip without a key; no search runs and null is returned.
            if (docKey == -1) return null;

            // The first part returns the transactions already on this slip. The second returns
            // transactions in the date range with a positive amount, no statement date and the
            // given account, further filtered by the text put into {0}.
            string sql = "(SELECT 'F' AS Tick, b.BankTransKey, b.DocNo, b.DocDate, b.AccNo, b.ChequeNo,"
                + " b.Description, b.PaymentAmt, b.BankSlipDocKey, s.DocNo AS BankSlipDocNoOriginal, s.DocNo AS BankSlipDocNo FROM BankTrans b"
                + " LEFT OUTER JOIN BankSlip s ON b.BankSlipDocKey=s.DocKey"
                + " WHERE s.DocKey=?)"
                + " UNION ALL"
                + " (SELECT 'F' AS Tick, b.BankTransKey, b.DocNo, b.DocDate, b.AccNo, b.ChequeNo,"
                + " b.Description, b.PaymentAmt, b.BankSlipDocKey, s.DocNo AS BankSlipDocNoOriginal, s.DocNo AS BankSlipDocNo FROM BankTrans b"
                + " LEFT OUTER JOIN BankSlip s ON (b.BankSlipDocKey=s.DocKey)"
                + " WHERE b.DocDate>=? AND b.DocDate<=? AND b.PaymentAmt>0 AND b.BankStatementDate IS NULL AND b.AccNo=?{0})";
            
            // Parameters follow the order of the ? placeholders: slip key, from date, to date,
            // account, then the optional slip key and cheque pattern added below.
            List<object> objectList = new List<object>();
            objectList.Add(docKey);
            objectList.Add(criteria.FromDate);
            objectList.Add(criteria.ToDate);
            objectList.Add(criteria.BankAccNo);
            
            string tempWhere = "";
            if (!Convert.ToBoolean(criteria.IsIncludeOthersBSlip))
            {
                // Without other slips, only unassigned transactions are offered. With them,
                // transactions on other slips are added, but this slip's own are excluded because
                // the first part already returns them.
                tempWhere = " AND (b.BankSlipDocKey IS NULL)";
            }
            else
            {
                tempWhere = " AND (b.BankSlipDocKey IS NULL OR b.BankSlipDocKey<>?)";
                objectList.Add(docKey);
            }

            if (criteria.ChequeNo != DBNull.Value)
            {
                // The cheque number may match anywhere in ChequeNo, e.g. "12" finds "A1234".
                tempWhere += " AND (b.ChequeNo LIKE ?)";
                objectList.Add("%" + criteria.ChequeNo.ToString() + "%");
            }

            sql = string.Format(sql, tempWhere);
            myDBSetting.LoadDataTable(dt, sql, true, objectList.ToArray());

            // Every column is made writable, including the computed Tick column, so the returned
            // values can be edited.
            foreach (DataColumn column in dt.Columns)
            {
                column.ReadOnly = false;
            }

            return dt;
        }
	}
}    
