using System.Reflection;
using CYDETOR.TelroNex.Stock.GlobalPriceChange;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Global price change (part 013 GlobalPriceChange): a new price is the base cost worked with
	/// the markup by the chosen method, then taken to the chosen cents step.
	/// </summary>
	public class GlobalPriceChangeTests
	{
		private static decimal Calculate(decimal cost, decimal markup, CalculateMethods method)
		{
			GlobalPriceChangeFormCriteria criteria = new GlobalPriceChangeFormCriteria();
			criteria.CalculateMethod = method;
			MethodInfo m = typeof(GlobalPriceChange).GetMethod("GetValueAfterCalculateMethods", BindingFlags.NonPublic | BindingFlags.Instance);
			return (decimal)m.Invoke(new GlobalPriceChangeSQL(), new object[] { cost, markup, criteria });
		}

		private static decimal Round(decimal value, int cents, Roundings rounding)
		{
			GlobalPriceChangeFormCriteria criteria = new GlobalPriceChangeFormCriteria();
			criteria.Rounding = rounding;
			criteria.Cents = cents;
			MethodInfo m = typeof(GlobalPriceChange).GetMethod("GetRounding", BindingFlags.NonPublic | BindingFlags.Instance);
			return (decimal)m.Invoke(new GlobalPriceChangeSQL(), new object[] { value, (decimal)cents, criteria });
		}

		[Fact]
		public void MarkupIsAppliedByTheChosenMethod()
		{
			Assert.Equal(12.5m, Calculate(10m, 1.25m, CalculateMethods.Multiply));
			Assert.Equal(8m, Calculate(10m, 1.25m, CalculateMethods.Divide));
			Assert.Equal(12m, Calculate(10m, 2m, CalculateMethods.Add));
			Assert.Equal(8m, Calculate(10m, 2m, CalculateMethods.Subtract));
		}

		[Fact]
		public void ZeroMarkupLeavesTheBaseValue()
		{
			// An item not ticked for a markup reads 0, and Divide must not divide by it.
			Assert.Equal(10m, Calculate(10m, 0m, CalculateMethods.Divide));
		}

		[Fact]
		public void PricesGoToTheCentsStep()
		{
			Assert.Equal(12.40m, Round(12.37m, 5, Roundings.RoundUpto));
			Assert.Equal(12.35m, Round(12.37m, 5, Roundings.RoundDownto));
			Assert.Equal(12.35m, Round(12.35m, 5, Roundings.RoundUpto));
			Assert.Equal(2.34m, Round(2.345m, 5, Roundings.StandardRounding));
		}
	}
}
