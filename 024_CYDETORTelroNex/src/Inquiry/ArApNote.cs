using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Inquiry
{
	/// <summary>
	/// The Note of one debtor or creditor account, held in a one-row table (AccNo, Note,
	/// LastUpdate) that UCArApNote binds to. ARAPNoteSql supplies the queries; the base methods do
	/// nothing.
	/// </summary>
	public class ArApNote : IDisposable
	{
		protected DBSetting myDBSetting;
		/// <summary>
		/// One table object for the whole life of the note: Load clears and refills it, so data
		/// bindings on it stay valid from account to account.
		/// </summary>
		protected DataTable myTable = new DataTable("ArApNote");
		/// <summary>
		/// Null until a load has run; then true when the account is a debtor, false when it was
		/// looked up in Creditor.
		/// </summary>
		protected bool? myIsDebtor;

		protected ArApNote()
		{
		}

		/// <summary>
		/// Only SQL Server gets an instance; any other server type goes to
		/// ThrowServerTypeNotSupportedException.
		/// </summary>
		public static ArApNote Create(DBSetting dbSetting)
		{
			ArApNote note = null;
			if (dbSetting.ServerType == DBServerType.SQL)
				note = new ARAPNoteSql();
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			note.myDBSetting = dbSetting;
			return note;
		}

		public DataTable Table
		{
			get { return myTable; }
		}

		public bool? IsDebtor
		{
			get { return myIsDebtor; }
		}

		/// <summary>
		/// The loaded row, or null when no account (or an unknown one) is loaded.
		/// </summary>
		private DataRow Row
		{
			get { return myTable.Rows.Count > 0 ? myTable.Rows[0] : null; }
		}

		public string AccNo
		{
			get { return Row == null ? "" : Row["AccNo"].ToString(); }
		}

		/// <summary>
		/// The note text (rich text). Setting it with no row loaded does nothing.
		/// </summary>
		public string Note
		{
			get { return Row == null ? "" : Row["Note"].ToString(); }
			set
			{
				if (Row != null)
					Row["Note"] = value;
			}
		}

		/// <summary>
		/// The row's change counter; Save raises it by one before writing. A DBNull counts as 0.
		/// </summary>
		public int LastUpdate
		{
			get { return Row == null ? 0 : CYDETOR.Data.Convert.ToInt32(Row["LastUpdate"]); }
			set
			{
				if (Row != null)
					Row["LastUpdate"] = value;
			}
		}

		public virtual void Load(string accNo)
		{
		}

		public virtual void Save()
		{
		}

		public void Dispose()
		{
			myTable.Dispose();
		}
	}
}
