/*
 * Lets the user choose one-level or multiple-level opening FIFO cost and writes the choice into
 * the stored option. Both check boxes share radio group 0 and one CheckedChanged handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Tools
{
	/// <summary>
	/// FormFIFOCostOption
	/// </summary>
	public partial class FormFIFOCostOption : DevExpress.XtraEditors.XtraForm
	{
		YearEndClosingOption myYearEndClosingOption;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="option"></param>
		public FormFIFOCostOption(YearEndClosingOption option)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			this.AfterInitializeComponent();

			this.Icon = Application.Icon;

			myYearEndClosingOption = option;

			// Any value other than OneLevelFIFOCost preselects the multiple-level box, and the
			// resulting CheckedChanged stores MultipleLevelFIFOCost.
			if(myYearEndClosingOption.ItemOpeningFIFOCostOption == ItemOpeningFIFOCostOption.OneLevelFIFOCost)
				ckEdtOneLevelFIFOCost.Checked = true;
			else
				ckEdtMultipleLevelFIFOCost.Checked = true;
		}

		private void ckEdtOneLevelFIFOCost_CheckedChanged(object sender, EventArgs e)
		{
			// Radio grouping makes the one-level box's state enough to decide.
			if(ckEdtOneLevelFIFOCost.Checked)
				myYearEndClosingOption.ItemOpeningFIFOCostOption = ItemOpeningFIFOCostOption.OneLevelFIFOCost;
			else
				myYearEndClosingOption.ItemOpeningFIFOCostOption = ItemOpeningFIFOCostOption.MultipleLevelFIFOCost;
		}
	}
}
