/*
 * Defines the first registration schema. It is a one-row table named after the Signature constant,
 * with columns for contact fields, expiry counts, user counts sold in single and three-user packs,
 * and one bool column per licensed module. CreateRegistrationInfoTable builds that table and seeds
 * its row, and the base constructors call it and bind the row. The properties declared here cover
 * the columns only this schema has. The internal constructor lets a stored table be brought up to
 * this schema by adding any missing columns.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.LicenseControl
{
	public class RegistrationInfo : RegistrationInfoForVersion1X
	{
		/// <summary>
		/// Used both as the table name and as the value of the Signature column, so a table built
		/// here carries the tag in two places.
		/// </summary>
		internal const string			Signature = "TelroNex Registration Info";

		public RegistrationInfo()
		{
		}

		/// <summary>
		/// Adopts regInfoTable rather than copying it; the base constructor adds to it any column
		/// from this class's schema that it lacks.
		/// </summary>
		internal RegistrationInfo(DataTable regInfoTable)
			: base(regInfoTable)
		{
		}

		/// <summary>
		/// Runs from inside the base constructor, before this class's own constructor body.
		/// </summary>
		protected override DataTable CreateRegistrationInfoTable()
		{
			DataTable	table = new DataTable(RegistrationInfo.Signature)
			{
				Columns =
				{
					{ "Signature", typeof(string) },
					
					{ "ProductID", typeof(string) },
					{ "SystemCurrency", typeof(string) },
					{ "DealerCode", typeof(string) },
					{ "DealerName", typeof(string) },
					{ "DealerPhone", typeof(string) },
					{ "DealerFax", typeof(string) },
					{ "CompanyName", typeof(string) },
					{ "RegisterNo", typeof(string) },
					{ "Address1", typeof(string) },
					{ "Address2", typeof(string) },
					{ "Address3", typeof(string) },
					{ "Address4", typeof(string) },
					{ "PostCode", typeof(string) },
					{ "ContactPerson", typeof(string) },
					{ "Phone1", typeof(string) },
					{ "Phone2", typeof(string) },
					{ "Fax1", typeof(string) },
					{ "Fax2", typeof(string) },
					{ "EmailAddress", typeof(string) },
					{ "DigitalSign", typeof(string) },
					{ "Guid", typeof(string) },
					{ "Edition", typeof(string) },
					{ "NoOfExpiredMonths", typeof(int) },
					{ "NoOfExpiredWeeks", typeof(int) },
					{ "NoOfNet3", typeof(int) },
					{ "NoOfNet1", typeof(int) },
					{ "NoOfInternet3", typeof(int) },
					{ "NoOfInternet1", typeof(int) },
					{ "NoOfPAProfile1", typeof(int) },
					{ "NoOfSyncDBs", typeof(int) },

					{ "ModuleGL", typeof(bool) },
					{ "ModuleAR", typeof(bool) },
					{ "ModuleAP", typeof(bool) },
					{ "ModuleSales", typeof(bool) },
					{ "ModulePurchase", typeof(bool) },
					{ "ModuleStock", typeof(bool) },
					{ "ModuleBudget", typeof(bool) },
					{ "ModuleAdvancedFinancialReport", typeof(bool) },
					{ "ModuleProject", typeof(bool) },
					{ "ModuleMultiCurrency", typeof(bool) },
					{ "ModuleAdvancedMultiCurrency", typeof(bool) },
					{ "ModuleUDF", typeof(bool) },
					{ "ModuleLandingCost", typeof(bool) },
					{ "ModuleMultiLocation", typeof(bool) },
					{ "ModuleBasicMultiUOM", typeof(bool) },
					{ "ModuleConsignment", typeof(bool) },
					{ "ModuleFOCQuantity", typeof(bool) },
					{ "ModuleScripting", typeof(bool) },
					{ "ModuleAdvancedMultiUOM", typeof(bool) },
					{ "ModuleFilterBySalesman", typeof(bool) },
					{ "ModuleItemBatch", typeof(bool) },
					{ "ModuleRemoteCreditControl", typeof(bool) },
					{ "ModuleItemPackage", typeof(bool) },
					{ "ModuleBOM", typeof(bool) },
					{ "ModuleSerialNo", typeof(bool) },
					{ "ModuleMultiDimensionalAnalysis", typeof(bool) },
					{ "ModuleBonusPoint", typeof(bool) },
					{ "ModuleMultiDimensionalPriceBook", typeof(bool) },
					{ "ModuleMultiLevelAssembly", typeof(bool) },
					{ "ModuleDepartment", typeof(bool) },
					{ "ModuleSalesOrderProcessing", typeof(bool) },
					{ "ModuleAssemblyOrderProcessing", typeof(bool) },
					{ "ModuleScheduledBackup", typeof(bool) },
					{ "ModuleBranchSynchronization", typeof(bool) },
					{ "ModulePocketTelroNexInquiry", typeof(bool) },
					{ "ModulePocketTelroNexDataEntry", typeof(bool) },
					{ "ModulePocketTelroNexExportByEmail", typeof(bool) },
					{ "ModuleExportGLARAP", typeof(bool) },
					{ "ModuleImportThirdPartyXml", typeof(bool) },
					{ "ModuleExportSSP", typeof(bool) },
					{ "ModuleMember", typeof(bool) },
					{ "ModuleActivityStream", typeof(bool) },
					{ "ModuleX64", typeof(bool) },
					{ "ModuleUnrealizedGL", typeof(bool) },
					{ "ModuleConsolidate", typeof(bool) }
				}
			};
			// Only Signature, Edition and the int counters are seeded. The other string columns
			// and every module flag start as DBNull.
			DataRow	row = table.NewRow();
			
			row["Signature"] = RegistrationInfo.Signature;
			row["Edition"] = "Original";
			row["NoOfExpiredMonths"] = 0;
			row["NoOfExpiredWeeks"] = 0;
			row["NoOfNet3"] = 0;
			row["NoOfNet1"] = 0;
			row["NoOfInternet3"] = 0;
			row["NoOfInternet1"] = 0;
			row["NoOfPAProfile1"] = 0;
			row["NoOfSyncDBs"] = 0;
			row.EndEdit();
			// The row must be in the table before returning, because the base constructor reads
			// Rows[0].
			table.Rows.Add(row);

			return table;
		}

		#region Registration Properties

		/// <summary>
		/// No lower bound is enforced on any of the four pack counts, so a negative value lowers
		/// the totals computed below.
		/// </summary>
		public int NoOfNet3
		{
			get { return CYDETOR.Data.Convert.ToInt32(this.myRow["NoOfNet3"]); }
			set { this.myRow["NoOfNet3"] = value; }
		}

		public int NoOfNet1
		{
			get { return CYDETOR.Data.Convert.ToInt32(this.myRow["NoOfNet1"]); }
			set { this.myRow["NoOfNet1"] = value; }
		}

		/// <summary>
		/// Each three-user pack counts as 3, and 1 is always added. For example, NoOfNet1 2 and
		/// NoOfNet3 4 give 2 + 12 + 1 = 15, and all zeros give 1.
		/// </summary>
		public int TotalNetworkUsers
		{
			get { return this.NoOfNet1 + this.NoOfNet3 * 3 + 1; }
		}

		public int NoOfInternet3
		{
			get { return CYDETOR.Data.Convert.ToInt32(this.myRow["NoOfInternet3"]); }
			set { this.myRow["NoOfInternet3"] = value; }
		}

		public int NoOfInternet1
		{
			get { return CYDETOR.Data.Convert.ToInt32(this.myRow["NoOfInternet1"]); }
			set { this.myRow["NoOfInternet1"] = value; }
		}

		/// <summary>
		/// Uses the same pack weighting but adds no extra 1. For example, NoOfInternet1 2 and
		/// NoOfInternet3 4 give 14, and zeros give 0.
		/// </summary>
		public int TotalInternetUsers
		{
			get { return this.NoOfInternet1 + this.NoOfInternet3 * 3; }
		}

		/// <summary>
		/// This flag, ModuleBranchSynchronization and ModuleX64 have columns only in this schema,
		/// so they are declared here and not in the shared parent.
		/// </summary>
		public bool ModuleScheduledBackup
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleScheduledBackup"]); }
			set { this.myRow["ModuleScheduledBackup"] = value; }
		}

		public bool ModuleBranchSynchronization
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleBranchSynchronization"]); }
			set { this.myRow["ModuleBranchSynchronization"] = value; }
		}


		public bool ModuleX64
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleX64"]); }
			set { this.myRow["ModuleX64"] = value; }
		}

		#endregion
	}
}
