/*
 * Same single option as the other declaration: ShowProceedNewCreditor starts true, and the empty
 * constructor adds nothing.
 */
#region Using Directives

using System;

#endregion

namespace CYDETOR.TelroNex.ARAP.Creditor
{
	public class FormCreditorEditOption
	{
		public Boolean ShowProceedNewCreditor { get; set; } = true;

		#region FormCreditorEditOption Construct
		public FormCreditorEditOption()
		{

		}
		#endregion
	}
}
