using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList;
using CYDETOR.TelroNex.Scripting;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// The cash sale's stored payment mode (1 cash, 2 credit card, 3 multi-payment, 4 credit
	/// sales) as the entry windows, the POS entry and posting to GL read it, and the customer
	/// price list's queries.
	/// </summary>
	public class CashSalePaymentModeTests
	{
		[Fact]
		public void StoredPaymentModeReadsAsTheSameModeInEveryWindow()
		{
			DBInt16 stored = (short)4;
			Assert.True((PaymentMode)(short)stored == PaymentMode.CreditSales);
			Assert.False(stored != PaymentMode.Credit);
			Assert.True(stored == CSPaymentMode.CreditSales);
			Assert.True((CashSaleDocPaymentMode)stored == CashSaleDocPaymentMode.CreditSale);

			DBInt16 cash = (short)PaymentMode.Ca;
			Assert.Equal((short)1, (short)cash);
			Assert.True((PaymentMode)(short)cash == PaymentMode.Cash);
			Assert.True((short)PaymentMode.Mp == CSPaymentMode.MultiPayment);
			Assert.True((PaymentMode)(short)0 == PaymentMode.Others);
		}

		[Fact]
		public void AModeNotChosenYetReadsAsNoneInThePOSEntry()
		{
			Assert.True((CashSaleDocPaymentMode)new DBInt16(System.DBNull.Value) == CashSaleDocPaymentMode.None);
			Assert.True((CashSaleDocPaymentMode)(DBInt16)(short)2 != CashSaleDocPaymentMode.Cash);
		}

		[Fact]
		public void PriceListQueriesTakeTheDebtorOnlyThroughItsPlaceholderAndShareTheirColumns()
		{
			string[] names = { "DebtorPriceListSQL", "CategoryPriceListSQL", "DebtorZeroPriceListSQL" };
			string columns = null;
			foreach (string name in names)
			{
				string sql = (string)typeof(CustomerPriceListSQL).GetField(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public).GetValue(null);
				Assert.Contains("D.AccNo = DebtorCode1234567", sql);
				Assert.Equal(sql.IndexOf("DebtorCode1234567"), sql.LastIndexOf("DebtorCode1234567"));
				string select = sql.Substring(0, sql.IndexOf(" FROM "));
				columns = columns ?? select;
				Assert.Equal(columns, select);
			}
			Assert.Contains("DebtorSalesAgentDescription", columns);
			Assert.Contains("ItemDescription", columns);
		}
	

		/// <summary>A form script whose BeforeSave refuses the save by throwing.</summary>
		public class RefusingScript
		{
			public void BeforeSave(FormCashSaleEntry.FormBeforeSaveEventArgs e)
			{
				throw new InvalidOperationException("Refused");
			}
		}

		/// <summary>
		/// Save on a new cash sale whose form script refuses it in BeforeSave: the refusal is shown
		/// and auto-save is on again afterwards, so a later Save is not turned away.
		/// </summary>
		[Fact]
		public void CashSaleSaveRefusedByBeforeSaveScriptLeavesAutoSaveOn()
		{
			const BindingFlags Instance = BindingFlags.NonPublic | BindingFlags.Instance;
			CYDETOR.Application.OEM.SetCurrentOEM(new CYDETOR.Application.OEM("CYDETOR", "TelroNex Accounting", "TelroNex"));
			CashSale cashSale = (CashSale)FormatterServices.GetUninitializedObject(typeof(CashSale));
			Type document = typeof(CYDETOR.TelroNex.Invoicing.InvoicingDocument);
			document.GetField("myAction", Instance).SetValue(cashSale, CYDETOR.TelroNex.Invoicing.Action.New);
			document.GetField("mydtMaster", Instance).SetValue(cashSale, new DataTable("Master"));
			document.GetField("myScriptObject", Instance).SetValue(cashSale, new ScriptObject("Doc", null, false, ""));
			FormCashSaleEntry form = (FormCashSaleEntry)FormatterServices.GetUninitializedObject(typeof(FormCashSaleEntry));
			typeof(DevExpress.XtraEditors.XtraForm).GetConstructor(Type.EmptyTypes).Invoke(form, null);
			GC.SuppressFinalize(form); // its Dispose reaches for the account book
			typeof(FormCashSaleEntry).GetMethod("InitializeComponent", Instance).Invoke(form, null);
			typeof(FormCashSaleEntry).GetField("myCashSale", Instance).SetValue(form, cashSale);
			typeof(FormCashSaleEntry).GetField("myScriptObject", Instance).SetValue(form, new ScriptObject("Form", new ArrayList { new RefusingScript() }, false, ""));
			typeof(FormCashSaleEntry).GetField("myLastValidationSuccess", Instance).SetValue(form, true);
			typeof(FormCashSaleEntry).GetField("myProfiler", Instance).SetValue(form, new CYDETOR.Misc.Profiler("Cash Sale", ""));
			MethodInfo save = typeof(FormCashSaleEntry).GetMethod("Save", Instance, null, new[] { typeof(CYDETOR.TelroNex.Document.SaveDocumentAction), typeof(bool) }, null);

			List<string> shown = null;
			try
			{
				shown = Tests.Invoicing.InvoicingFixWindowTests.AnswerMessages(() => save.Invoke(form, new object[] { CYDETOR.TelroNex.Document.SaveDocumentAction.Save, true }));
			}
			catch (TargetInvocationException)
			{
				// A Save that lets the script's error escape is caught by the checks below.
			}
			Assert.False((bool)typeof(FormCashSaleEntry).GetMethod("IsAutoSaveDisabled", Instance).Invoke(form, null));
			Assert.NotNull(shown);
			Assert.Contains(shown, text => text.Contains("Refused"));
		}
	}
}
