using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.GSTSetting {
	/// <summary>
	/// Handling database access for GST setting.
	/// </summary>
	public class GSTSettingCommand {

		protected DBSetting myDBSetting;

		/// <summary>
		/// Create GSTSettingCommand Instance
		/// </summary>
		/// <param name="dbSetting">Accounting book DBSetting</param>
		/// <returns>GSTSettingCommand instance</returns>
		public static GSTSettingCommand Create(DBSetting dbSetting) {
			GSTSettingCommand o = null;
			// Only the SQL server type has an implementation; any other type goes to
			// ThrowServerTypeNotSupportedException.
			if (dbSetting.ServerType == DBServerType.SQL) {
				o = new GSTSettingSQL();
			} else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			o.myDBSetting = dbSetting;
			return o;
		}
		/// <summary>
		/// Get GST Setting In string
		/// </summary>
		/// <param name="name">GSTSettingName</param>
		/// <returns>GST Setting in string</returns>
		public virtual string GetGSTSettingInString(GSTSettingName name) {
			return "";
		}
		/// <summary>
		/// Get GST Setting In boolean
		/// </summary>
		/// <param name="name">GSTSettingName</param>
		/// <returns>GST Setting in boolean</returns>
		public virtual bool GetGSTSettingInBoolean(GSTSettingName name) {
			return false;
		}
		/// <summary>
		/// Set GST Setting
		/// </summary>
		/// <param name="name">GSTSettingName</param>
		/// <param name="value">value in string</param>
		public virtual void SetGSTSetting(GSTSettingName name, string value) {
		}
		/// <summary>
		/// Is Incurred GST Processor Exempt Input Tax
		/// </summary>
		/// <returns>true or false</returns>
		internal virtual bool IsIncurredGSTProcessorExemptInputTax() {
			// Base default; GSTSettingSQL overrides this with a count over GSTPartialExemption.
			return false;
		}
		/// <summary>
		/// SQL class for GSTSettingCommand
		/// </summary>
		public class GSTSettingSQL : GSTSettingCommand {
			/// <summary>
			/// Get GST Setting In string
			/// </summary>
			/// <param name="name">GSTSettingName</param>
			/// <returns>GST Setting in string</returns>
			public override string GetGSTSettingInString(GSTSettingName name) {
				string result = "";
				// Keyed by the enum member's name, so renaming a GSTSettingName member stops
				// finding rows stored under the old name.
				object dbvalue = myDBSetting.ExecuteScalar("Select GSTValue From GSTSetting Where GSTName=?", new object[] { name.ToString() });
				// No matching row returns the empty string.
				if(dbvalue != null) {
					result = dbvalue.ToString();
				}
				return result;
			}
			/// <summary>
			/// Get GST Setting In boolean
			/// </summary>
			/// <param name="name">GSTSettingName</param>
			/// <returns>GST Setting in boolean</returns>
			public override bool GetGSTSettingInBoolean(GSTSettingName name) {
				bool result = false;
				object dbvalue = myDBSetting.ExecuteScalar("Select GSTValue From GSTSetting Where GSTName=?", new object[] { name.ToString() });
				// No matching row leaves the result false.
				if (dbvalue != null) {
					result = CYDETOR.Data.Convert.ToBoolean(dbvalue);
				}
				return result;
			}
			/// <summary>
			/// Set GST Setting
			/// </summary>
			/// <param name="name">GSTSettingName</param>
			/// <param name="value">value in string</param>
			public override void SetGSTSetting(GSTSettingName name, string value) {
				try {
					// Update the existing row for this name, otherwise insert one; Count(*) is
					// cast straight to int.
					if ((int)myDBSetting.ExecuteScalar("Select Count(*) From GSTSetting Where GSTName=?", new object[] { name.ToString() }) > 0) {
						myDBSetting.ExecuteNonQuery("Update GSTSetting Set GSTValue=? Where GSTName=?", new object[] { value, name.ToString() });
					} else {
						myDBSetting.ExecuteNonQuery("INSERT INTO GSTSetting(GSTName, GSTValue) VALUES(?, ?)", new object[] { name.ToString(), value });
					}
				} catch (DBConcurrencyException e) {
					// Only DBConcurrencyException is wrapped as DataAccessException; other
					// exceptions propagate unchanged.
					throw new DataAccessException(e.Message, e);
				}
			}
			/// <summary>
			/// Is Incurred GST Processor Exempt Input Tax
			/// </summary>
			/// <returns>true or false</returns>
			internal override bool IsIncurredGSTProcessorExemptInputTax() {
				// True when at least one GSTPartialExemption row has GSTSeq above -1; an empty
				// table gives false.
				return (int)myDBSetting.ExecuteScalar("Select Count(*) From GSTPartialExemption Where GSTSeq > -1") > 0;
			}
		}
	}

}
