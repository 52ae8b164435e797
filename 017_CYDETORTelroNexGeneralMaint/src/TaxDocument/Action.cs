/*
 * Two action modes for tax documents: New (0) and Edit (1).
 */
using System;

namespace CYDETOR.TelroNex.GeneralMaint.TaxDocument {
	public enum Action {
		New,
		Edit,
	}
}
