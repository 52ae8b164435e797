/*
 * Adds, on top of the base accessors, the properties that both registration schemas share: two
 * counters and the full set of common module flags. Each property reads or writes one column of
 * the single row the base class binds. Reads go through the project's Convert helpers, and writes
 * assign the value straight into the cell. The table comes from the concrete subclass's
 * CreateRegistrationInfoTable override, or from a table handed to the internal constructor. Every
 * column named here is present in both the RegistrationInfo and RegistrationInfo2 schemas, so
 * these properties work on instances of either.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.LicenseControl
{
	public class RegistrationInfoForVersion1X : BaseRegistrationInfo
	{
		/// <summary>
		/// Passes straight to the base constructor, which calls the virtual
		/// CreateRegistrationInfoTable; for the two subclasses that is their own override.
		/// </summary>
		public RegistrationInfoForVersion1X()
		{
		}

		/// <summary>
		/// Called by the subclasses to wrap an existing table. The base constructor adds any column
		/// the subclass schema has and the table lacks, then binds row 0.
		/// </summary>
		internal RegistrationInfoForVersion1X(DataTable regInfoTable)
			: base(regInfoTable)
		{
		}

		#region Registration Properties

		/// <summary>
		/// The property name drops the trailing 1 of its column, NoOfPAProfile1, so a rename must
		/// keep this literal in step with both schemas.
		/// </summary>
		public int NoOfPAProfile
		{
			// Both schemas seed this column with 0, so a fresh instance reads 0. An adopted table
			// that lacked the column gets it added as DBNull instead.
			get { return CYDETOR.Data.Convert.ToInt32(this.myRow["NoOfPAProfile1"]); }
			set { this.myRow["NoOfPAProfile1"] = value; }
		}

		public int NoOfSyncDBs
		{
			// Seeded with 0 in both schemas, like NoOfPAProfile1, so a fresh instance reads 0
			// here.
			get { return CYDETOR.Data.Convert.ToInt32(this.myRow["NoOfSyncDBs"]); }
			// No range check is made, unlike the expiry setters in the base class, so a negative
			// count is stored as given.
			set { this.myRow["NoOfSyncDBs"] = value; }
		}

		/// <summary>
		/// Neither schema's initial row sets the module flags, so a new table holds DBNull in each
		/// one until it is assigned. What a read then returns depends on
		/// CYDETOR.Data.Convert.ToBoolean.
		/// </summary>
		public bool ModuleGL
		{
			// The indexer looks the column up by name, so a mistyped literal throws
			// ArgumentException on the first read or write rather than at build time.
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleGL"]); }
			// Writes into the shared row, so the change is visible to every holder of the same
			// DataTable, including a caller that passed it to the internal constructor.
			set { this.myRow["ModuleGL"] = value; }
		}

		public bool ModuleAR
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleAR"]); }
			set { this.myRow["ModuleAR"] = value; }
		}

		public bool ModuleAP
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleAP"]); }
			set { this.myRow["ModuleAP"] = value; }
		}

		public bool ModuleSales
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleSales"]); }
			set { this.myRow["ModuleSales"] = value; }
		}

		public bool ModulePurchase
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModulePurchase"]); }
			set { this.myRow["ModulePurchase"] = value; }
		}

		public bool ModuleStock
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleStock"]); }
			set { this.myRow["ModuleStock"] = value; }
		}

		public bool ModuleBudget
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleBudget"]); }
			set { this.myRow["ModuleBudget"] = value; }
		}

		public bool ModuleAdvancedFinancialReport
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleAdvancedFinancialReport"]); }
			set { this.myRow["ModuleAdvancedFinancialReport"] = value; }
		}

		public bool ModuleProject
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleProject"]); }
			set { this.myRow["ModuleProject"] = value; }
		}

		/// <summary>
		/// This flag and ModuleAdvancedMultiCurrency are separate columns with no coupling in code;
		/// setting the advanced one leaves this one as it was.
		/// </summary>
		public bool ModuleMultiCurrency
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleMultiCurrency"]); }
			set { this.myRow["ModuleMultiCurrency"] = value; }
		}

		public bool ModuleAdvancedMultiCurrency
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleAdvancedMultiCurrency"]); }
			set { this.myRow["ModuleAdvancedMultiCurrency"] = value; }
		}

		public bool ModuleUDF
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleUDF"]); }
			set { this.myRow["ModuleUDF"] = value; }
		}

		public bool ModuleLandingCost
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleLandingCost"]); }
			set { this.myRow["ModuleLandingCost"] = value; }
		}

		public bool ModuleMultiLocation
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleMultiLocation"]); }
			set { this.myRow["ModuleMultiLocation"] = value; }
		}

		/// <summary>
		/// Not tied to ModuleAdvancedMultiUOM; unlike the expiry months and weeks, neither setter
		/// clears the other.
		/// </summary>
		public bool ModuleBasicMultiUOM
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleBasicMultiUOM"]); }
			set { this.myRow["ModuleBasicMultiUOM"] = value; }
		}

		public bool ModuleConsignment
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleConsignment"]); }
			set { this.myRow["ModuleConsignment"] = value; }
		}

		public bool ModuleFOCQuantity
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleFOCQuantity"]); }
			set { this.myRow["ModuleFOCQuantity"] = value; }
		}

		public bool ModuleScripting
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleScripting"]); }
			set { this.myRow["ModuleScripting"] = value; }
		}

		public bool ModuleAdvancedMultiUOM
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleAdvancedMultiUOM"]); }
			set { this.myRow["ModuleAdvancedMultiUOM"] = value; }
		}

		/// <summary>
		/// This column is in both schemas; the related ModuleFilterByAccount exists only in
		/// RegistrationInfo2 and is declared there.
		/// </summary>
		public bool ModuleFilterBySalesman
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleFilterBySalesman"]); }
			set { this.myRow["ModuleFilterBySalesman"] = value; }
		}

		public bool ModuleItemBatch
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleItemBatch"]); }
			set { this.myRow["ModuleItemBatch"] = value; }
		}

		public bool ModuleRemoteCreditControl
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleRemoteCreditControl"]); }
			set { this.myRow["ModuleRemoteCreditControl"] = value; }
		}

		public bool ModuleItemPackage
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleItemPackage"]); }
			set { this.myRow["ModuleItemPackage"] = value; }
		}

		public bool ModuleBOM
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleBOM"]); }
			set { this.myRow["ModuleBOM"] = value; }
		}

		/// <summary>
		/// Separate from the POSModuleSerialNo column that RegistrationInfo2 adds; the two are read
		/// and written independently.
		/// </summary>
		public bool ModuleSerialNo
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleSerialNo"]); }
			set { this.myRow["ModuleSerialNo"] = value; }
		}

		public bool ModuleMultiDimensionalAnalysis
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleMultiDimensionalAnalysis"]); }
			set { this.myRow["ModuleMultiDimensionalAnalysis"] = value; }
		}

		public bool ModuleBonusPoint
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleBonusPoint"]); }
			set { this.myRow["ModuleBonusPoint"] = value; }
		}

		public bool ModuleMultiDimensionalPriceBook
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleMultiDimensionalPriceBook"]); }
			set { this.myRow["ModuleMultiDimensionalPriceBook"] = value; }
		}

		public bool ModuleMultiLevelAssembly
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleMultiLevelAssembly"]); }
			set { this.myRow["ModuleMultiLevelAssembly"] = value; }
		}

		public bool ModuleDepartment
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleDepartment"]); }
			set { this.myRow["ModuleDepartment"] = value; }
		}

		public bool ModuleSalesOrderProcessing
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleSalesOrderProcessing"]); }
			set { this.myRow["ModuleSalesOrderProcessing"] = value; }
		}

		public bool ModuleAssemblyOrderProcessing
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleAssemblyOrderProcessing"]); }
			set { this.myRow["ModuleAssemblyOrderProcessing"] = value; }
		}

		/// <summary>
		/// The three handheld flags are independent columns, so enabling one sets none of the
		/// others.
		/// </summary>
		public bool ModulePocketTelroNexInquiry
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModulePocketTelroNexInquiry"]); }
			set { this.myRow["ModulePocketTelroNexInquiry"] = value; }
		}

		public bool ModulePocketTelroNexDataEntry
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModulePocketTelroNexDataEntry"]); }
			set { this.myRow["ModulePocketTelroNexDataEntry"] = value; }
		}

		public bool ModulePocketTelroNexExportByEmail
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModulePocketTelroNexExportByEmail"]); }
			set { this.myRow["ModulePocketTelroNexExportByEmail"] = value; }
		}

		public bool ModuleExportGLARAP
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleExportGLARAP"]); }
			set { this.myRow["ModuleExportGLARAP"] = value; }
		}

		public bool ModuleImportThirdPartyXml
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleImportThirdPartyXml"]); }
			set { this.myRow["ModuleImportThirdPartyXml"] = value; }
		}

		public bool ModuleExportSSP
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleExportSSP"]); }
			set { this.myRow["ModuleExportSSP"] = value; }
		}

		public bool ModuleMember
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleMember"]); }
			set { this.myRow["ModuleMember"] = value; }
		}

		public bool ModuleActivityStream
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleActivityStream"]); }
			set { this.myRow["ModuleActivityStream"] = value; }
		}

		/// <summary>
		/// This and ModuleConsolidate sit near the end of both column lists, but cells are reached
		/// by name, so column position has no effect on these accessors.
		/// </summary>
		public bool ModuleUnrealizedGL
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleUnrealizedGL"]); }
			set { this.myRow["ModuleUnrealizedGL"] = value; }
		}

		public bool ModuleConsolidate
		{
			get { return CYDETOR.Data.Convert.ToBoolean(this.myRow["ModuleConsolidate"]); }
			set { this.myRow["ModuleConsolidate"] = value; }
		}

		#endregion
	}
}
