/*
 * Holds the choices for a year-end closing run as five read/write properties, each backed by a
 * private field, with no validation or logic. Callers set these properties before passing the
 * object on.
 */
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ARAP;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Tools
{
	public class YearEndClosingOption
	{
        /// <summary>
        /// With no initializer this starts false, so completed quotations are kept unless a caller
        /// opts in.
        /// </summary>
        private bool myDeleteCompletedQuotation;
		public bool DeleteCompletedQuotation {
            get { return myDeleteCompletedQuotation; }
            set { myDeleteCompletedQuotation = value; }
        }

        /// <summary>
        /// Starts true, so a caller must set it false explicitly to opt out.
        /// </summary>
        private bool myCreateNegativeQuantityItemOpening = true;
        public bool CreateNegativeQuantityItemOpening
        {
            get { return myCreateNegativeQuantityItemOpening; }
            set { myCreateNegativeQuantityItemOpening = value; }
        }

		/// <summary>
		/// With no initializer this holds the enum's zero value until assigned.
		/// </summary>
		private CYDETOR.TelroNex.ARAP.UpdateDocumentMethod myUpdateDocumentMethod;
		public CYDETOR.TelroNex.ARAP.UpdateDocumentMethod UpdateDocumentMethod {
			get { return myUpdateDocumentMethod; }
			set { myUpdateDocumentMethod = value; }
		}

		/// <summary>
		/// Starts true, like the negative-quantity option.
		/// </summary>
		private bool myCalcItemOpening = true;
		public bool CalcItemOpening {
			get { return myCalcItemOpening; }
			set { myCalcItemOpening = value; }
		}

		/// <summary>
		/// Defaults to multiple-level FIFO cost when the caller sets nothing.
		/// </summary>
		private ItemOpeningFIFOCostOption myItemOpeningFIFOCostOption = ItemOpeningFIFOCostOption.MultipleLevelFIFOCost;
		public ItemOpeningFIFOCostOption ItemOpeningFIFOCostOption {
			get { return myItemOpeningFIFOCostOption; }
			set { myItemOpeningFIFOCostOption = value; }
		}
	}
}
