/*
 * Serializable holder of three public fields: two boolean flags and the integer InstantInfoHeight.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
	[Serializable]
	public class BonusPointAdjustmentKeepAfterSave
	{
        public bool CheckKeepAfterSave;
        public int InstantInfoHeight;
        public bool MaximizeWindow;
    }
}
