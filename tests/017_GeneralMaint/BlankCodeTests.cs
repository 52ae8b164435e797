/*
 * Runs the blank-code rule over thirteen maintenance commands by reflection. Each data row names
 * the type path, the save method, the key column and the expected exception. The test builds the
 * command and entity by name, saves an entity whose key is an empty string, and compares the full
 * type name of the exception thrown.
 */
using System;
using System.Reflection;
using Xunit;

namespace Tests.GeneralMaint
{
	/// <summary>
	/// The other maintenance commands keep the same rule as area and address: a record whose code
	/// is left empty is refused with the command's own "empty code" exception before anything is
	/// logged or written.
	/// </summary>
	public class BlankCodeTests
	{
		/// <summary>
		/// For some commands the key column differs from the type path, such as CurrencyCode for
		/// Currency and MemberNo for Member, so it is given separately.
		/// </summary>
		[Theory]
		[InlineData("CreditorType.CreditorType", "SaveCreditorType", "CreditorType", "CreditorType.EmptyCreditorTypeException")]
		[InlineData("DebtorType.DebtorType", "SaveDebtorType", "DebtorType", "DebtorType.EmptyDebtorTypeException")]
		[InlineData("CNType.CreditNoteType", "SaveCreditNoteType", "CNType", "CNType.EmptyCreditNoteTypeException")]
		[InlineData("DNType.DebitNoteType", "SaveDebitNoteType", "DNType", "DNType.EmptyDebitNoteTypeException")]
		[InlineData("Currency.Currency", "SaveCurrency", "CurrencyCode", "Currency.EmptyCurrencyException")]
		[InlineData("PaymentMethod.PaymentMethod", "SavePaymentMethod", "PaymentMethod", "PaymentMethod.EmptyPaymentMethodException")]
		[InlineData("PostingAccountGroup.PostingAccountGroup", "SavePostingAccountGroup", "AccountGroup", "PostingAccountGroup.EmptyPostingAccountGroupException")]
		[InlineData("PurchaseAgent.PurchaseAgent", "SavePurchaseAgent", "PurchaseAgent", "PurchaseAgent.EmptyPurchaseAgentException")]
		[InlineData("ShippingMethod.ShippingMethod", "SaveShippingMethod", "ShippingMethod", "ShippingMethod.EmptyShippingMethodException")]
		[InlineData("Tariff.Tariff", "SaveTariff", "TariffCode", "Tariff.EmptyTariffCodeException")]
		[InlineData("RaceMaintenance.Race", "SaveRace", "Race", "RaceMaintenance.EmptyRaceException")]
		[InlineData("MemberTypeMaintenance.MemberType", "SaveMemberType", "MemberType", "MemberTypeMaintenance.EmptyMemberTypeException")]
		[InlineData("MemberMaintenance.Member", "SaveMember", "MemberNo", "MemberMaintenance.EmptyMemberNoException")]
		public void ARecordWithoutCodeIsRefused(string kind, string save, string keyColumn, string exception)
		{
			// All commands are looked up in the assembly that holds AreaCommand. GetType with true
			// throws on a misspelled name instead of returning null.
			Assembly library = typeof(CYDETOR.TelroNex.GeneralMaint.Area.AreaCommand).Assembly;
			string prefix = "CYDETOR.TelroNex.GeneralMaint.";
			Type command = library.GetType(prefix + kind + "Command", true);
			Type entity = library.GetType(prefix + kind + "Entity", true);
			// Offline.Entity is generic, so it is closed over the entity type at run time. Its
			// argument array pairs the key column with an empty string.
			object record = typeof(Offline).GetMethod("Entity").MakeGenericMethod(entity).Invoke(null, new object[] { new object[] { keyColumn, "" } });
			// Invoke wraps whatever the save throws in TargetInvocationException, so the rule is
			// checked on InnerException. The command comes from Offline.Command, which skips its
			// constructor.
			TargetInvocationException e = Assert.Throws<TargetInvocationException>(
				() => command.GetMethod(save).Invoke(typeof(Offline).GetMethod("Command").MakeGenericMethod(command).Invoke(null, null), new[] { record }));
			Assert.Equal(prefix + exception, e.InnerException.GetType().FullName);
		}
	}
}
