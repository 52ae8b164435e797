using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.SSTSetting {
	/// <summary>
	/// Handling database access for SST setting.
	/// </summary>
	public class SSTSettingCommand {

		protected DBSetting myDBSetting;

		/// <summary>
		/// Create SSTSettingCommand Instance
		/// </summary>
		/// <param name="dbSetting">Accounting book DBSetting</param>
		/// <returns>SSTSettingCommand instance</returns>
		public static SSTSettingCommand Create(DBSetting dbSetting) {
			SSTSettingCommand o = null;
			// Only the SQL server type has an implementation; any other type goes to
			// ThrowServerTypeNotSupportedException.
			if (dbSetting.ServerType == DBServerType.SQL) {
				o = new SSTSettingSQL();
			} else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			o.myDBSetting = dbSetting;
			return o;
		}
		/// <summary>
		/// Get SST Setting In string
		/// </summary>
		/// <param name="name">SSTSettingName</param>
		/// <returns>SST Setting in string</returns>
		public virtual string GetSSTSettingInString(SSTSettingName name) {
			// Base default; SSTSettingSQL overrides this with the database lookup.
			return "";
		}
		/// <summary>
		/// Get SST Setting In boolean
		/// </summary>
		/// <param name="name">SSTSettingName</param>
		/// <returns>SST Setting in boolean</returns>
		public virtual bool GetSSTSettingInBoolean(SSTSettingName name) {
			return false;
		}
		/// <summary>
		/// Set SST Setting
		/// </summary>
		/// <param name="name">SSTSettingName</param>
		/// <param name="value">value in string</param>
		public virtual void SetSSTSetting(SSTSettingName name, string value) {
		}
		/// <summary>
		/// SQL class for SSTSettingCommand
		/// </summary>
		public class SSTSettingSQL : SSTSettingCommand {
			/// <summary>
			/// Get SST Setting In string
			/// </summary>
			/// <param name="name">SSTSettingName</param>
			/// <returns>SST Setting in string</returns>
			public override string GetSSTSettingInString(SSTSettingName name) {
				string result = "";
				// The setting is keyed by the enum member's name, so renaming an SSTSettingName
				// member stops finding rows stored under the old name.
				object dbvalue = myDBSetting.ExecuteScalar("Select SSTValue From SSTSetting Where SSTName=?", new object[] { name.ToString() });
				// When no row matches, the empty string is returned.
				if (dbvalue != null) {
					result = dbvalue.ToString();
				}
				return result;
			}
			/// <summary>
			/// Get SST Setting In boolean
			/// </summary>
			/// <param name="name">SSTSettingName</param>
			/// <returns>SST Setting in boolean</returns>
			public override bool GetSSTSettingInBoolean(SSTSettingName name) {
				bool result = false;
				object dbvalue = myDBSetting.ExecuteScalar("Select SSTValue From SSTSetting Where SSTName=?", new object[] { name.ToString() });
				// No matching row leaves the result false.
				if (dbvalue != null) {
					result = CYDETOR.Data.Convert.ToBoolean(dbvalue);
				}
				return result;
			}
			/// <summary>
			/// Set SST Setting
			/// </summary>
			/// <param name="name">SSTSettingName</param>
			/// <param name="value">value in string</param>
			public override void SetSSTSetting(SSTSettingName name, string value) {
				try {
					// Update when a row already exists for the name, insert otherwise; the
					// Count(*) result is cast straight to int.
					if ((int)myDBSetting.ExecuteScalar("Select Count(*) From SSTSetting Where SSTName=?", new object[] { name.ToString() }) > 0) {
						myDBSetting.ExecuteNonQuery("Update SSTSetting Set SSTValue=? Where SSTName=?", new object[] { value, name.ToString() });
					} else {
						myDBSetting.ExecuteNonQuery("INSERT INTO SSTSetting(SSTName, SSTValue) VALUES(?, ?)", new object[] { name.ToString(), value });
					}
				} catch (DBConcurrencyException e) {
					// Only DBConcurrencyException is wrapped as DataAccessException; other
					// exceptions pass through unchanged.
					throw new DataAccessException(e.Message, e);
				}
			}
		}
	}
}
