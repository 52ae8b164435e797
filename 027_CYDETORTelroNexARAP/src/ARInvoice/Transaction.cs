using System;

namespace CYDETOR.Data
{
	/// <summary>
	/// One database transaction, as the A/R and A/P documents' rebuilds use it (written from those
	/// callers: ARInvoiceDB, ARDNDB, APInvoiceDB, APDNDB): Create starts it on the given setting,
	/// DBSetting is the setting to run the work on, Commit commits, and Dispose ends it (rolling
	/// back what was not committed). It wraps DBSetting.StartTransaction/Commit/EndTransaction.
	/// </summary>
	public class Transaction : IDisposable
	{
		private readonly DBSetting myDBSetting;

		private Transaction(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}

		public static Transaction Create(DBSetting dbSetting)
		{
			if (dbSetting == null)
				throw new ArgumentNullException("dbSetting");
			return new Transaction(dbSetting.StartTransaction());
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		public void Commit()
		{
			myDBSetting.Commit();
		}

		public void Dispose()
		{
			myDBSetting.EndTransaction();
		}
	}
}
