/*
 * Underline styles are valued by position, so default-initialized values hold None.
 */
using System;

namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	public enum UnderlineStyle
	{
		None,
		Single,
		Double,
		Full
	};
}
