/*
 * Reads, writes and deletes consolidation profile rows, one per account book key, through a
 * database-specific subclass chosen by Create. Create builds the subclass and stores the DBSetting
 * that all data methods use. NewProfile and EditProfile wrap the loaded table in a
 * ConsolidateProfileEntity, whose Save calls back into SaveData.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ConsolidateFR
{
	public class ConsolidateProfile
	{
		/// <summary>
		/// Tells SaveData whether the entity's row is a new profile to insert or an existing one
		/// being edited.
		/// </summary>
		public enum Action
		{
			New,
			Edit,
			Delete
		}

		#region Create

		protected DBSetting myDBSetting;
		public DBSetting DBSetting
		{
			get {return this.myDBSetting;}
		}

		internal ConsolidateProfile()
		{

		}

		/// <summary>
		/// Only the SQL server type gets a subclass; for any other type
		/// ThrowServerTypeNotSupportedException is called before the setting is assigned.
		/// </summary>
		public static ConsolidateProfile Create(DBSetting dbSetting)
		{
			ConsolidateProfile result = null;
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				result = new ConsolidateProfileSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			result.myDBSetting = dbSetting;
			return result;
		}

		#endregion

		#region Load

		
		public virtual DataTable LoadConsolidateProfile(long accountBookKey)
		{
           return null;
		}

        public virtual DataTable GetAllConsolidateProfile()
        {
            return null;
        }
		#endregion

		#region Save

        public virtual void SaveData(ConsolidateProfileEntity entity)
        {
        }
        #endregion

		#region Delete

		public virtual void DeleteData(long accountBookKey)
		{

		}

		#endregion

		#region Create Entity

		public ConsolidateProfileEntity NewProfile()
		{
            // Key -1 is loaded only to get a table with the profile columns for the new row.
            DataTable dtbl = LoadConsolidateProfile(-1L);
            DataRow dr = dtbl.NewRow();
            // Placeholder key; the SQL SaveData replaces it with the next free key when the action
            // is New.
            dr["AccountBookKey"] = 99999999;
            dr["UseLiveDB"] = 'T';
            dr["LiveDBUserName"] = "sa";
            dr["CurrencyDecimal"] = 2;
            dr["UseLiveStockBalance"] = "F";
            dr["UseBankerRounding"] = "F";
            dr["OpeningBalanceInYTD"] = "F";
            dtbl.Rows.Add(dr);


            return new ConsolidateProfileEntity(this, dtbl, Action.New);
		}

		public ConsolidateProfileEntity EditProfile(long accountBookKey)
		{
			return new ConsolidateProfileEntity(this, this.LoadConsolidateProfile(accountBookKey), Action.Edit);
		}

		#endregion
	}
}
