/*
 * Four filter choices are valued by position, so Runtime is 0 and the default.
 */
using System;

namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	public enum FilterOption
	{
		Runtime,
		All,
		Range,
		Individual
	};
}
