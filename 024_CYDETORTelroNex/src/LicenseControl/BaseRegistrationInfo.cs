/*
 * Wraps a one-row DataTable of licence registration data and exposes its columns as typed
 * properties that read and write that row directly. The parameterless constructor gets its table
 * from the virtual CreateRegistrationInfoTable, which subclasses override with their schema and
 * seeded row. The internal constructor instead adopts a supplied table and adds any schema column
 * that table lacks. Both constructors then bind myRow to row 0, which every property uses. The
 * expiry setters zero the other unit whenever one is given a positive value, so months and weeks
 * are not both set.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.LicenseControl
{
	public class BaseRegistrationInfo
	{
		/// <summary>
		/// Shared with subclasses and the assembly. When the internal constructor is used, this is
		/// the caller's own table, so every property write also shows up in that caller's table.
		/// </summary>
		protected internal DataTable				myRegInfoTable;
		/// <summary>
		/// Always row 0 of myRegInfoTable; any further rows in the table are ignored by all
		/// properties.
		/// </summary>
		protected DataRow							myRow;

		public BaseRegistrationInfo()
		{
			// The virtual call runs the subclass override before the subclass constructor body, so
			// an override must not rely on subclass fields. A table with no rows makes the Rows[0]
			// index throw.
			this.myRegInfoTable = this.CreateRegistrationInfoTable();
			this.myRow = this.myRegInfoTable.Rows[0];
		}

		internal BaseRegistrationInfo(DataTable regInfoTable)
		{
			// Built only as a schema template; the values seeded in its row are not copied into
			// the adopted table.
			DataTable	newTable = this.CreateRegistrationInfoTable();

			this.myRegInfoTable = regInfoTable;
			foreach (DataColumn column in newTable.Columns)
			{
				bool	existed = false;

				foreach (DataColumn oldColumn in this.myRegInfoTable.Columns)
				{
					// The match is by exact, case-sensitive name. A same-named column of a
					// different type is kept as it is.
					if (column.ColumnName.Equals(oldColumn.ColumnName))
					{
						existed = true;
						break;
					}
				}

				if (!existed)
				{
					// The copy carries name, type, expression and mapping but no default value, so
					// the existing row holds DBNull in it. For example, an adopted table lacking
					// NoOfSyncDBs gains that column as DBNull, not the 0 a fresh table is seeded
					// with.
					DataColumn	newColumn = new DataColumn(column.ColumnName,
															column.DataType,
															column.Expression,
															column.ColumnMapping);

					this.myRegInfoTable.Columns.Add(newColumn);
				}
			}

			// Columns in the adopted table that the schema does not have are left in place and
			// untouched.
			this.myRow = this.myRegInfoTable.Rows[0];
		}

		/// <summary>
		/// The base returns null. Each concrete schema class overrides this with a table holding at
		/// least one row, which both constructors need.
		/// </summary>
		protected virtual DataTable CreateRegistrationInfoTable()
		{
			return null;
		}

		#region Registration Properties

		public string ProductID
		{
			// A DBNull cell reads as an empty string, since DBNull.ToString returns String.Empty,
			// so unset string columns read as empty rather than null.
			get { return this.myRow["ProductID"].ToString(); }
			set { this.myRow["ProductID"] = value; }
		}

		public string SystemCurrency
		{
			get { return this.myRow["SystemCurrency"].ToString(); }
			set { this.myRow["SystemCurrency"] = value; }
		}

		public string DealerCode
		{
			get { return this.myRow["DealerCode"].ToString(); }
			set { this.myRow["DealerCode"] = value; }
		}

		public string DealerName
		{
			get { return this.myRow["DealerName"].ToString(); }
			set { this.myRow["DealerName"] = value; }
		}

		public string DealerPhone
		{
			get { return this.myRow["DealerPhone"].ToString(); }
			set { this.myRow["DealerPhone"] = value; }
		}

		public string DealerFax
		{
			get { return this.myRow["DealerFax"].ToString(); }
			set { this.myRow["DealerFax"] = value; }
		}

		public string CompanyName
		{
			get { return this.myRow["CompanyName"].ToString(); }
			set { this.myRow["CompanyName"] = value; }
		}

		public string RegisterNo
		{
			get { return this.myRow["RegisterNo"].ToString(); }
			set { this.myRow["RegisterNo"] = value; }
		}

		public string Address1
		{
			get { return this.myRow["Address1"].ToString(); }
			set { this.myRow["Address1"] = value; }
		}

		public string Address2
		{
			get { return this.myRow["Address2"].ToString(); }
			set { this.myRow["Address2"] = value; }
		}

		public string Address3
		{
			get { return this.myRow["Address3"].ToString(); }
			set { this.myRow["Address3"] = value; }
		}

		public string Address4
		{
			get { return this.myRow["Address4"].ToString(); }
			set { this.myRow["Address4"] = value; }
		}

		public string PostCode
		{
			get { return this.myRow["PostCode"].ToString(); }
			set { this.myRow["PostCode"] = value; }
		}

		public string ContactPerson
		{
			get { return this.myRow["ContactPerson"].ToString(); }
			set { this.myRow["ContactPerson"] = value; }
		}

		public string Phone1
		{
			get { return this.myRow["Phone1"].ToString(); }
			set { this.myRow["Phone1"] = value; }
		}

		public string Phone2
		{
			get { return this.myRow["Phone2"].ToString(); }
			set { this.myRow["Phone2"] = value; }
		}

		public string Fax1
		{
			get { return this.myRow["Fax1"].ToString(); }
			set { this.myRow["Fax1"] = value; }
		}

		public string Fax2
		{
			get { return this.myRow["Fax2"].ToString(); }
			set { this.myRow["Fax2"] = value; }
		}

		public string EmailAddress
		{
			get { return this.myRow["EmailAddress"].ToString(); }
			set { this.myRow["EmailAddress"] = value; }
		}

		public string DigitalSign
		{
			get { return this.myRow["DigitalSign"].ToString(); }
			set { this.myRow["DigitalSign"] = value; }
		}

		public string Guid
		{
			get { return this.myRow["Guid"].ToString(); }
			set { this.myRow["Guid"] = value; }
		}

		public string Edition
		{
			get { return this.myRow["Edition"].ToString(); }
			set { this.myRow["Edition"] = value; }
		}

		public int NoOfExpiredMonths
		{
			get { return CYDETOR.Data.Convert.ToInt32(this.myRow["NoOfExpiredMonths"]); }
			set
			{
				// Negative input is stored as 0; for example, setting -3 stores 0.
				if (value < 0)
				{
					value = 0;
				}

				this.myRow["NoOfExpiredMonths"] = value;
				// Only a positive value clears weeks; setting 0 leaves weeks as they were. For
				// example, weeks 2 and then months 6 gives months 6 and weeks 0.
				if (value > 0)
				{
					this.myRow["NoOfExpiredWeeks"] = 0;
				}
			}
		}

		public int NoOfExpiredWeeks
		{
			get { return CYDETOR.Data.Convert.ToInt32(this.myRow["NoOfExpiredWeeks"]); }
			set
			{
				if (value < 0)
				{
					value = 0;
				}

				this.myRow["NoOfExpiredWeeks"] = value;
				// Mirrors the months setter: weeks 4 after months 3 gives weeks 4 and months 0,
				// while setting 0 leaves months unchanged.
				if (value > 0)
				{
					this.myRow["NoOfExpiredMonths"] = 0;
				}
			}
		}

		#endregion
	}
}
