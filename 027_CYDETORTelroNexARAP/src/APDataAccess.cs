/*
 * Finds the distinct DocKey values in the AP payment, credit note and contra knock-off tables
 * whose KnockOffDocKey matches a given key, returning each set as a DataTable. Callers get an
 * instance from Create, which picks the implementation by the setting's server type and passes the
 * setting on for every query.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP
{
	public abstract class APDataAccess
	{
		public static APDataAccess Create(DBSetting dbSetting) 
		{
			if (dbSetting == null)
				throw new ArgumentNullException("setting");

			switch (dbSetting.ServerType)
			{
				case DBServerType.SQL:
					return new SqlAPDataAccess(dbSetting);
			}

			// Any server type other than SQL ends here, so Create never returns null.
			throw new ArgumentException("Server type: "+dbSetting.ServerType+" is not supported.");
		}

		public abstract DataTable GetPayments(long docKey);
		public abstract DataTable GetCreditNotes(long docKey);
		public abstract DataTable GetContras(long docKey);
	}

	class SqlAPDataAccess : APDataAccess
	{
		private DBSetting myDBSetting;

		public SqlAPDataAccess(DBSetting dbSetting) 
		{ 
			myDBSetting = dbSetting; 
		}

		public override DataTable GetPayments(long docKey)
		{
			// The result holds a single DocKey column, with each key listed once.
			return myDBSetting.GetDataTable("SELECT DISTINCT DocKey FROM APPaymentKnockOff WHERE KnockOffDocKey=" + docKey, false);
		}

		public override DataTable GetCreditNotes(long docKey)
		{
			return myDBSetting.GetDataTable("SELECT DISTINCT DocKey FROM APCNKnockOff WHERE KnockOffDocKey=" + docKey, false);
		}

		public override DataTable GetContras(long docKey)
		{
			return myDBSetting.GetDataTable("SELECT DISTINCT DocKey FROM APContraKnockOff WHERE KnockOffDocKey=" + docKey, false);
		}
	}
}
