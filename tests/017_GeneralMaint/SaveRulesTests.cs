/*
 * Checks the rules that maintenance saves apply before touching the database. Entities and
 * commands are built without a server by Offline, except the address entity, which goes through
 * its own constructor. A blank key, a rate period whose end precedes its start, and a negative
 * commission day each raise their own exception. A second group plants a script object whose
 * BeforeSave handlers set an error message, and expects that message back as a
 * StandardApplicationException.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using CYDETOR.TelroNex.GeneralMaint.Address;
using CYDETOR.TelroNex.GeneralMaint.Area;
using CYDETOR.TelroNex.GeneralMaint.Currency;
using CYDETOR.TelroNex.GeneralMaint.JournalType;
using CYDETOR.TelroNex.GeneralMaint.SalesAgent;
using CYDETOR.TelroNex.GeneralMaint.WithholdingTax;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Scripting;
using Xunit;

namespace Tests.GeneralMaint
{
	/// <summary>
	/// What each maintenance command refuses before it logs or writes anything: the key left blank,
	/// a currency rate period that ends before it starts, a negative commission day.
	/// </summary>
	public class SaveRulesTests
	{
		[Fact]
		public void AddressWithoutNameIsRefused()
		{
			DataSet ds = new DataSet();
			DataTable table = ds.Tables.Add("Address");
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add("   ");
			// The command is the nested SQL subclass made without its constructor, held through
			// its base type to pass to the entity's constructor.
			AddressCommand command = Offline.Command<AddressCommand.AddressCommandSQL>();
			AddressEntity address = new AddressEntity(command, ds);
			// A name of only spaces counts as empty, and the exact message text is part of what is
			// checked.
			EmptyAddressNameException e = Assert.Throws<EmptyAddressNameException>(() => address.Save());
			Assert.Equal("Empty Address Name is not allowed.", e.Message);
		}

		[Fact]
		public void AreaWithoutCodeIsRefused()
		{
			// A code of a single space is refused just like an empty one.
			AreaEntity area = Offline.Entity<AreaEntity>("AreaCode", " ", "Description", "North");
			Assert.Throws<EmptyAreaMaintenanceException>(() => Offline.Command<AreaCommand>().SaveArea(area));
		}

		[Fact]
		public void JournalTypeWithoutCodeIsRefused()
		{
			JournalTypeEntity journalType = Offline.Entity<JournalTypeEntity>("JournalType", "", "EntryType", 1);
			Assert.Throws<EmptyJournalTypeException>(() => Offline.Command<JournalTypeCommand>().SaveJournalType(journalType));
		}

		[Fact]
		public void WithholdingTaxWithoutCodeIsRefused()
		{
			// Two spaces are refused too, so surrounding whitespace is not treated as a code.
			WithholdingTaxEntity tax = Offline.Entity<WithholdingTaxEntity>("WithholdingTaxCode", "  ", "WithholdingTaxRate", 2m);
			Assert.Throws<EmptyWithholdingTaxException>(() => Offline.Command<WithholdingTaxCommand>().SaveWithholdingTax(tax));
		}

		[Fact]
		public void CurrencyRateMustNotEndBeforeItStarts()
		{
			// The start is one day after the end, so the date rule stops the save.
			CurrRateEntity rate = Offline.Entity<CurrRateEntity>("CurrencyCode", "USD",
				"FromDate", new DateTime(2026, 3, 1), "ToDate", new DateTime(2026, 2, 28));
			Assert.Throws<GreaterFromDateException>(() => Offline.Command<CurrRateCommand>().SaveCurrRate(rate));

			// With equal dates, the blank currency code is what stops this save.
			CurrRateEntity noCurrency = Offline.Entity<CurrRateEntity>("CurrencyCode", "",
				"FromDate", new DateTime(2026, 3, 1), "ToDate", new DateTime(2026, 3, 1));
			Assert.Throws<EmptyCurrRateException>(() => Offline.Command<CurrRateCommand>().SaveCurrRate(noCurrency));
		}

		/// <summary>A BeforeSave script that refuses every save.</summary>
		public class RefusingScript
		{
			/// <summary>
			/// Each overload sets ErrorMessage rather than throwing. The tests expect that text as
			/// the message of the exception the save raises.
			/// </summary>
			public void BeforeSave(AreaBeforeSaveEventArgs e) { e.ErrorMessage = "Refused"; }
			public void BeforeSave(CurrencyBeforeSaveEventArgs e) { e.ErrorMessage = "Refused"; }
			public void BeforeSave(CurrRateBeforeSaveEventArgs e) { e.ErrorMessage = "Refused"; }
		}

		/// <summary>
		/// GetField on T does not see private fields declared in T's base classes, so T itself must
		/// provide myScriptObject. The ScriptObject wraps a single RefusingScript.
		/// </summary>
		private static T Refusing<T>(T entity)
		{
			typeof(T).GetField("myScriptObject", BindingFlags.NonPublic | BindingFlags.Instance)
				.SetValue(entity, new ScriptObject("Refusing", new ArrayList { new RefusingScript() }, false, ""));
			return entity;
		}

		// A save the script refuses stops with its message before the audit trail is written (with
		// no server behind it, writing the audit trail would fail first).
		[Fact]
		public void ARefusedAreaSaveIsNotAudited()
		{
			AreaEntity area = Refusing(Offline.Entity<AreaEntity>("AreaCode", "N", "Description", "North", "LastUpdate", 1));
			StandardApplicationException e = Assert.Throws<StandardApplicationException>(() => Offline.Command<AreaCommand>().SaveArea(area));
			Assert.Equal("Refused", e.Message);
		}

		[Fact]
		public void ARefusedCurrencySaveIsNotAudited()
		{
			CurrencyEntity currency = Refusing(Offline.Entity<CurrencyEntity>("CurrencyCode", "USD", "LastUpdate", 1));
			StandardApplicationException e = Assert.Throws<StandardApplicationException>(() => Offline.Command<CurrencyCommand>().SaveCurrency(currency));
			Assert.Equal("Refused", e.Message);
		}

		[Fact]
		public void ARefusedCurrencyRateSaveIsNotAudited()
		{
			// The dates here are in order, so the script's refusal is the only thing that can stop
			// the save.
			CurrRateEntity rate = Refusing(Offline.Entity<CurrRateEntity>("CurrencyCode", "USD",
				"FromDate", new DateTime(2026, 3, 1), "ToDate", new DateTime(2026, 3, 31)));
			StandardApplicationException e = Assert.Throws<StandardApplicationException>(() => Offline.Command<CurrRateCommand>().SaveCurrRate(rate));
			Assert.Equal("Refused", e.Message);
		}

		[Fact]
		public void CommissionDaysMustNotBeNegative()
		{
			// Offline.Entity types each column from its value, so the cast makes WithinDay an
			// Int16 column. The rule is checked by the agent entity's own save method, with no
			// command involved.
			SalesAgentCommissionEntity commission = Offline.Entity<SalesAgentCommissionEntity>("WithinDay", (short)-1, "Percentage", 5m);
			SalesAgentEntity agent = Offline.Entity<SalesAgentEntity>("SalesAgent", "ANN");
			Assert.Throws<WithinDayMustBeNonNegativeException>(() => agent.SaveSalesAgentCommission(commission));
		}
	}
}
