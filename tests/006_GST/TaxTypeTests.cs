using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.GeneralMaint.TaxType;
using CYDETOR.TelroNex.Scripting;
using Xunit;

namespace Tests.GST
{
	/// <summary>
	/// Tax code maintenance and the GST configuration it offers: the standard Malaysian tax codes at
	/// the registry's GST rate, the proposed GST accounts shaped to the book's account code format,
	/// the save rule and the audit text of an edited code. Run without a server: the command is made
	/// without its constructor, which reads the login and the settings from the database.
	/// </summary>
	public class TaxTypeTests
	{
		private static TaxTypeCommand Command()
		{
			return (TaxTypeCommand)FormatterServices.GetUninitializedObject(typeof(TaxTypeCommand.TaxTypeCommandSQL));
		}

		[Fact]
		public void SupplyCodesCarryTheGSTRateAndZeroRatedCodesNone()
		{
			DataTable supply = Command().CreateGSTSupplyTaxCodeTable(6m, "6");
			DataRow standard = supply.Rows.Find("SR-S");
			Assert.Equal(6m, standard["TaxRate"]);
			Assert.Equal("Output Tax 6% - Standard Rated Supplies", standard["Description"]);
			Assert.Equal("SR", standard["IRASTaxCode"]);
			Assert.False((bool)standard["IsZeroRate"]);
			DataRow export = supply.Rows.Find("ZRE");
			Assert.Equal(0m, export["TaxRate"]);
			Assert.True((bool)export["IsZeroRate"]);
		}

		[Fact]
		public void PurchaseCodesFollowTheRateExceptTheFlatRateScheme()
		{
			DataTable purchase = Command().CreateGSTPurchaseTaxCodeTable(6m, "6");
			Assert.Equal(6m, purchase.Rows.Find("TX-S")["TaxRate"]);
			Assert.Equal(2m, purchase.Rows.Find("TX-FRS")["TaxRate"]);
			Assert.Null(purchase.Rows.Find("SR-S"));
		}

		[Fact]
		public void ProposedAccountsTakeTheBooksAccountCodeFormat()
		{
			TaxTypeCommand command = Command();
			Assert.Equal("GST-3010", command.CreateProposedAccountTable("")
				.Rows.Cast<DataRow>().First()["AccNo"]);
			string[] shaped = command.CreateProposedAccountTable("LLL-0000").Rows.Cast<DataRow>().Select(r => (string)r["AccNo"]).ToArray();
			Assert.Equal("GST-3010", shaped[0]);
			// A short format cuts the number; a long one pads it; a digit at a letter place gives "A".
			Assert.Equal("GST3-01", command.CreateProposedAccountTable("0000-00").Rows[0]["AccNo"]);
			Assert.Equal("G-ST30100", command.CreateProposedAccountTable("L-0000000").Rows[0]["AccNo"]);
			Assert.Equal("GSTA3010", command.CreateProposedAccountTable("LLLL0000").Rows[0]["AccNo"]);
		}

		[Fact]
		public void OnlyTheTaxAccountsListTaxCodesToApplyTo()
		{
			DataTable accounts = Command().CreateProposedAccountTable("");
			Assert.Equal(5, accounts.Rows.Cast<DataRow>().Count(r => (bool)r["IsTaxAccNo"]));
			DataRow input = accounts.Rows.Find("GST-3010");
			Assert.Equal((int)ProposedAccountApplyType.InputTax, System.Convert.ToInt32(input["ApplyType"]));
			Assert.Equal("CA", input["AccType"]);
			Assert.Contains("TX-S", (string)input["ApplyValue"]);
			Assert.Equal((int)ProposedAccountApplyType.OutputTax, System.Convert.ToInt32(accounts.Rows.Find("GST-4010")["ApplyType"]));
		}

		[Fact]
		public void ATaxCodeWithoutCodeIsRefused()
		{
			DataTable table = new DataTable("TaxType");
			table.Columns.Add("TaxType", typeof(string));
			table.Columns.Add("LastUpdate", typeof(int));
			table.Rows.Add("", 0);
			TaxTypeEntity entity = (TaxTypeEntity)FormatterServices.GetUninitializedObject(typeof(TaxTypeEntity));
			typeof(CYDETOR.TelroNex.Data.BaseRecord).GetField("myRow", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(entity, table.Rows[0]);
			EmptyTaxTypeException e = Assert.Throws<EmptyTaxTypeException>(() => Command().SaveTaxType(entity));
			Assert.Equal("You must enter a Tax Code.", e.Message);
		}

		[Fact]
		public void AnEditedCodeIsAuditedBySideAndCalculationInWords()
		{
			DataTable table = new DataTable("TaxType");
			table.Columns.Add("TaxType", typeof(string));
			table.Columns.Add("SupplyPurchase", typeof(string));
			table.Columns.Add("Inclusive", typeof(string));
			table.Columns.Add("LastUpdate", typeof(int));
			table.Rows.Add("SR", "S", "F", 1);
			table.AcceptChanges();
			DataRow row = table.Rows[0];
			row["SupplyPurchase"] = "P";
			row["Inclusive"] = "T";
			row["LastUpdate"] = 2;
			MethodInfo generate = typeof(TaxTypeCommand).GetMethod("GenerateAuditTrailEventMessage", BindingFlags.NonPublic | BindingFlags.Instance);
			string[] lines = ((string)generate.Invoke(Command(), new object[] { row })).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal(new[] { "Supply/Purchase: Supply to Purchase", "Tax Calculation Method: Exclusive to Inclusive" }, lines);
		}

		/// <summary>A BeforeSave script that refuses every save.</summary>
		public class RefusingScript
		{
			public void BeforeSave(TaxTypeBeforeSaveEventArgs e) { e.ErrorMessage = "Refused"; }
		}

		/// <summary>A command whose save fails as it does on a code that already exists.</summary>
		public class DuplicateCodeCommand : TaxTypeCommand.TaxTypeCommandSQL
		{
			protected override void SaveData(DataTable dt) { throw new CYDETOR.Data.PrimaryKeyException("Tax Code SR already exists."); }
		}

		private static TaxTypeEntity EditedCode(params object[] scripts)
		{
			DataTable table = new DataTable("TaxType");
			table.Columns.Add("TaxType", typeof(string));
			table.Columns.Add("IRASTaxCode", typeof(string));
			table.Columns.Add("UseTrxTaxAccNo", typeof(string));
			table.Columns.Add("LastUpdate", typeof(int));
			table.Rows.Add("SR", "", "F", 1);
			table.AcceptChanges();
			table.Rows[0]["UseTrxTaxAccNo"] = "T";
			TaxTypeEntity entity = (TaxTypeEntity)FormatterServices.GetUninitializedObject(typeof(TaxTypeEntity));
			typeof(CYDETOR.TelroNex.Data.BaseRecord).GetField("myRow", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(entity, table.Rows[0]);
			entity.myDataTable = table;
			entity.myScriptObject = new ScriptObject("TaxType", new ArrayList(scripts), false, "");
			return entity;
		}

		// A save the script refuses, or the database turns down, stops before the audit trail and
		// the activity log are written (with no server behind them, writing them would fail first).
		[Fact]
		public void ARefusedOrFailedTaxCodeSaveIsNotAudited()
		{
			StandardApplicationException refused = Assert.Throws<StandardApplicationException>(() => Command().SaveTaxType(EditedCode(new RefusingScript())));
			Assert.Equal("Refused", refused.Message);
			TaxTypeCommand failing = (TaxTypeCommand)FormatterServices.GetUninitializedObject(typeof(DuplicateCodeCommand));
			CYDETOR.Data.PrimaryKeyException duplicate = Assert.Throws<CYDETOR.Data.PrimaryKeyException>(() => failing.SaveTaxType(EditedCode()));
			Assert.Equal("Tax Code SR already exists.", duplicate.Message);
		}
	}
}
