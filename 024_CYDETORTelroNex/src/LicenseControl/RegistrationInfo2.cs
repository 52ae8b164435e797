/*
 * Defines the second registration schema, tagged by its own Signature constant. It replaces the
 * pack-based user counts of RegistrationInfo with plain per-area counts. It adds an account
 * filter, two GST flags, an API flag, and a point-of-sale edition with two flags, and drops the
 * scheduled backup, branch synchronization and X64 columns. As in the sibling class,
 * CreateRegistrationInfoTable supplies the table and seeded row that the base constructors bind.
 * TotalNetworkUsers and TotalInternetUsers share names with RegistrationInfo's members but are
 * separate, non-virtual members computed differently.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.LicenseControl
{
	public class RegistrationInfo2 : RegistrationInfoForVersion1X
	{
		/// <summary>
		/// Serves as both the table name and the Signature cell value; it differs from
		/// RegistrationInfo.Signature, so the two schemas carry distinct tags.
		/// </summary>
		internal const string		Signature = "TelroNex Registration Info for version 1.8";

		public RegistrationInfo2()
		{
		}

		/// <summary>
		/// A table built by RegistrationInfo and passed here keeps its pack columns and gains
		/// NoOfNetUser and the other new columns, all holding DBNull.
		/// </summary>
		internal RegistrationInfo2(DataTable regInfoTable)
			: base(regInfoTable)
		{
		}

		protected override DataTable CreateRegistrationInfoTable()
		{
			DataTable	table = new DataTable(RegistrationInfo2.Signature)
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
					{ "NoOfNetUser", typeof(int) },
					{ "NoOfNetUserForAccount", typeof(int) },
					{ "NoOfNetUserForStock", typeof(int) },
					{ "NoOfInternetUser", typeof(int) },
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
					{ "ModuleFilterByAccount", typeof(bool) },
					{ "ModuleGSTPartialExemption", typeof(bool) },
					{ "ModuleGSTCapitalGoodsAdjustment", typeof(bool) },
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
					{ "ModulePocketTelroNexInquiry", typeof(bool) },
					{ "ModulePocketTelroNexDataEntry", typeof(bool) },
					{ "ModulePocketTelroNexExportByEmail", typeof(bool) },
					{ "ModuleExportGLARAP", typeof(bool) },
					{ "ModuleImportThirdPartyXml", typeof(bool) },
					{ "ModuleExportSSP", typeof(bool) },
					{ "ModuleMember", typeof(bool) },
					{ "ModuleActivityStream", typeof(bool) },
					{ "ModuleAPI", typeof(bool) },
					{ "ModuleUnrealizedGL", typeof(bool) },
					{ "ModuleConsolidate", typeof(bool) },

					{ "POSEdition", typeof(string) },
					{ "POSModuleSerialNo", typeof(bool) },
					{ "POSModuleBatchNo", typeof(bool) }
				}
			};
			// Seeds the same kinds of fields as RegistrationInfo, but with this schema's four
			// user-count columns. POSEdition and every flag start as DBNull.
			DataRow	row = table.NewRow();
			
			row["Signature"] = RegistrationInfo2.Signature;
			row["Edition"] = "Original";
			row["NoOfExpiredMonths"] = 0;
			row["NoOfExpiredWeeks"] = 0;
			row["NoOfNetUser"] = 0;
			row["NoOfNetUserForAccount"] = 0;
			row["NoOfNetUserForStock"] = 0;
			row["NoOfInternetUser"] = 0;
			row["NoOfPAProfile1"] = 0;
			row["NoOfSyncDBs"] = 0;
			row.EndEdit();
			// Added before return because the base constructors bind Rows[0].
			table.Rows.Add(row);

			return table;
		}

		#region Registration Properties

		/// <summary>
		/// Present only in this schema, alongside the inherited ModuleFilterBySalesman; the two
		/// columns are independent.
		/// </summary>
		public bool ModuleFilterByAccount
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleFilterByAccount"]); }
			set { this.myRow["ModuleFilterByAccount"] = value; }
		}

		/// <summary>
		/// The two GST flags are separate columns, and neither setter touches the other.
		/// </summary>
		public bool ModuleGSTPartialExemption
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleGSTPartialExemption"]); }
			set { this.myRow["ModuleGSTPartialExemption"] = value; }
		}

		public bool ModuleGSTCapitalGoodsAdjustment
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleGSTCapitalGoodsAdjustment"]); }
			set { this.myRow["ModuleGSTCapitalGoodsAdjustment"] = value; }
		}

		/// <summary>
		/// Unlike the packs in RegistrationInfo, each unit here counts as exactly one user.
		/// </summary>
		public int NoOfNetUser
		{
			get { return CYDETOR.Data.Convert.ToInt32(this.myRow["NoOfNetUser"]); }
			set { this.myRow["NoOfNetUser"] = value; }
		}

		public int NoOfNetUserForAccount
		{
			get { return CYDETOR.Data.Convert.ToInt32(this.myRow["NoOfNetUserForAccount"]); }
			set { this.myRow["NoOfNetUserForAccount"] = value; }
		}

		public int NoOfNetUserForStock
		{
			get { return CYDETOR.Data.Convert.ToInt32(this.myRow["NoOfNetUserForStock"]); }
			set { this.myRow["NoOfNetUserForStock"] = value; }
		}

		/// <summary>
		/// A plain sum with no added 1. For example, 5, 2 and 1 give 8, and all zeros give 0, where
		/// RegistrationInfo gives 1.
		/// </summary>
		public int TotalNetworkUsers
		{
			get { return this.NoOfNetUser + this.NoOfNetUserForAccount + this.NoOfNetUserForStock; }
		}

		public int NoOfInternetUser
		{
			get { return CYDETOR.Data.Convert.ToInt32(this.myRow["NoOfInternetUser"]); }
			set { this.myRow["NoOfInternetUser"] = value; }
		}

		/// <summary>
		/// Returns only the single internet count, so it always equals NoOfInternetUser.
		/// </summary>
		public int TotalInternetUsers
		{
			get { return this.NoOfInternetUser; }
		}

		/// <summary>
		/// Declared here because RegistrationInfo has no ModuleAPI column, just as its ModuleX64
		/// column has no counterpart in this schema.
		/// </summary>
		public bool ModuleAPI
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleAPI"]); }
			set { this.myRow["ModuleAPI"] = value; }
		}

		/// <summary>
		/// Unlike Edition, which is seeded as Original, POSEdition has no seed, so a fresh instance
		/// reads it as an empty string.
		/// </summary>
		public string POSEdition
		{
			get { return this.myRow["POSEdition"].ToString(); }
			set { this.myRow["POSEdition"] = value; }
		}

		/// <summary>
		/// Reads its own column, separate from the inherited ModuleSerialNo; setting one does not
		/// change the other.
		/// </summary>
		public bool POSModuleSerialNo
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["POSModuleSerialNo"]); }
			set { this.myRow["POSModuleSerialNo"] = value; }
		}

		/// <summary>
		/// Kept apart from the inherited ModuleItemBatch column; the two flags are not linked in
		/// code.
		/// </summary>
		public bool POSModuleBatchNo
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["POSModuleBatchNo"]); }
			set { this.myRow["POSModuleBatchNo"] = value; }
		}

		#endregion
	}
}
