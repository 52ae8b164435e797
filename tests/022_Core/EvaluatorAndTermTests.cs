/*
 * Checks the formula evaluator and the credit term parser. The Eval helper turns the evaluator's
 * true/false result plus its ref output into a nullable value, so each test asserts either a
 * number or a failure. The CreditTerm tests turn term strings into a term type and a due date, and
 * check that ToString prints the term back.
 */
using System;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Evaluator;
using Xunit;

namespace Tests.Core
{
	public class NumberEvaluatorTests
	{
		/// <summary>
		/// Evaluate reports success through its return value and writes the number through the ref
		/// argument. A false result becomes null here, so Assert.Null means the formula was
		/// refused. When vars is left null, no system variable handler is set.
		/// </summary>
		private static decimal? Eval(string text, IsSystemVarEvent vars = null)
		{
			NumberEvaluator evaluator = new NumberEvaluator();
			evaluator.SystemVarEvent = vars;
			decimal result = 0;
			return evaluator.Evaluate(text, ref result) ? result : (decimal?)null;
		}

		[Fact]
		public void FormulasFollowPrecedenceAndFunctions()
		{
			Assert.Equal(7m, Eval("1+2*3"));
			Assert.Equal(9m, Eval("(1+2)*3"));
			// 200 less 10 percent of 200 (which is 20) gives 180.
			Assert.Equal(180m, Eval("DISC(200, 10%)"));
			Assert.Equal(5m, Eval("MAX(2, 5)"));
		}

		[Fact]
		public void SystemVariablesComeFromTheHandlerAndBadInputFails()
		{
			// The handler writes 4 for every token but reports success only for Qty, compared
			// without regard to case. So $Qty*10 gives 4 * 10 = 40.
			IsSystemVarEvent vars = (string token, ref decimal value) => { value = 4m; return string.Compare(token, "Qty", true) == 0; };
			Assert.Equal(40m, Eval("$Qty*10", vars));
			// The same formula fails with no handler set, and so do two operands with no operator
			// between them and an empty formula.
			Assert.Null(Eval("$Qty*10"));
			Assert.Null(Eval("2 3"));
			Assert.Null(Eval(""));
		}

		[Fact]
		public void IifComparesItsOperands()
		{
			Assert.Equal(10m, Eval("IIF(2 < 3, 10, 20)"));
			Assert.Equal(20m, Eval("IIF(2 >= 3, 10, 20)"));
		}

		[Fact]
		public void NestedFunctionsKeepTheOuterFunction()
		{
			Assert.Equal(3m, Eval("MAX(1, MIN(5, 3))"));
			// For DISC to give 18, its first argument must be 20: ROUND(17.5, 5) rounds to a
			// multiple of 5, and 20 less 10 percent is 18.
			Assert.Equal(18m, Eval("DISC(ROUND(17.5, 5), 10%)"));
		}
	}

	public class CreditTermTests
	{
		[Fact]
		public void TermStringsGiveTheDueDate()
		{
			CreditTerm net30 = new CreditTerm("2% 10, Net 30 days");
			Assert.Equal(CreditTermType.DueInNumberOfDays, net30.TermType);
			// The due date is the invoice day plus 30 days; the discount part "2% 10" does not
			// move it.
			Assert.Equal(new DateTime(2024, 2, 9), net30.GetDueDate(new DateTime(2024, 1, 10)));
			Assert.Equal("2% 10, Net 30 days", net30.ToString());

			CreditTerm nextMonth = new CreditTerm("Net 15th Next 2 Month");
			// "Next 2 Month" puts the due date on the 15th of the month two months after the
			// invoice month.
			Assert.Equal(new DateTime(2024, 3, 15), nextMonth.GetDueDate(new DateTime(2024, 1, 28)));
			// A day already past in the invoice month moves to the next month.
			Assert.Equal(new DateTime(2024, 2, 15), new CreditTerm("Net 15th Next 0 Month").GetDueDate(new DateTime(2024, 1, 20)));
		}

		[Fact]
		public void CashCodAndNoDaysAreDueAtOnce()
		{
			DateTime day = new DateTime(2024, 5, 5);
			Assert.Equal(CreditTermType.Cash, new CreditTerm("cash").TermType);
			Assert.Equal(CreditTermType.COD, new CreditTerm("").TermType);
			Assert.Equal(CreditTermType.COD, new CreditTerm("Net 0 days").TermType);
			Assert.Equal(day, new CreditTerm("C.O.D.").GetDueDate(day));
			Assert.Equal("C.O.D.", new CreditTerm("Net -5 days").ToString());
		}
	}
}
