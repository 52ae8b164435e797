/*
 * Prepares cash book reports for printing and for the report designer. BeforePrint registers
 * display formats by column name (short dates, rates, amounts and percentages, including tax
 * columns numbered 0 to 9) and applies them with InitReport. It then calls SetSupplierDocNoBinding
 * for two knock-off levels of the master–detail data. That method walks every band, nested detail
 * report band and panel, collecting document-number labels, and rebinds them to the supplier
 * document number only when the layout has no label for it already. Three concrete handlers supply
 * designer data sources built from fresh CashBookReportCriteria through CashBookReportCommand.
 */
using System.Collections.Generic;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.GL.CashBook
{
	public abstract partial class CashBookReportTypeHandler : CYDETOR.TelroNex.Report.BaseReportTypeHandler
	{
		/// <summary>
		/// The report is cast to BaseReport to reach its DBSetting, so a report of another type
		/// throws InvalidCastException here.
		/// </summary>
		public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
		{
			CYDETOR.TelroNex.Report.ReportFormatter formatter = new CYDETOR.TelroNex.Report.ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)report).DBSetting);
			formatter.AddColumnFormat("DocDate", CYDETOR.TelroNex.Report.FormatStringType.ShortDate);
			formatter.AddColumnFormat("FromDate", CYDETOR.TelroNex.Report.FormatStringType.ShortDate);
			formatter.AddColumnFormat("ToDate", CYDETOR.TelroNex.Report.FormatStringType.ShortDate);
            formatter.AddColumnFormat("HandOverDate", CYDETOR.TelroNex.Report.FormatStringType.ShortDate);
            formatter.AddColumnFormat("KnockOffDate", CYDETOR.TelroNex.Report.FormatStringType.ShortDate);
            formatter.AddColumnFormat("CurrencyRate", CYDETOR.TelroNex.Report.FormatStringType.Rate);
            formatter.AddColumnFormat("ToTaxCurrencyRate", CYDETOR.TelroNex.Report.FormatStringType.Rate);
            formatter.AddColumnFormat("TotalPayment", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("Total", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTotal", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("TaxableAmt", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTaxableAmt", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("TaxCurrencyTaxableAmt", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("Tax", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTax", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("TaxCurrencyTax", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("ExTax", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("LocalExTax", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("NetTotal", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("LocalNetTotal", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("ToAccountRate", CYDETOR.TelroNex.Report.FormatStringType.Rate);
            formatter.AddColumnFormat("Amount", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("LocalAmount", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("RCHQAmount", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("TaxAdjustment", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTaxAdjustment", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("TaxRate", CYDETOR.TelroNex.Report.FormatStringType.Rate);
			formatter.AddColumnFormat("ToBankRate", CYDETOR.TelroNex.Report.FormatStringType.Rate);
			formatter.AddColumnFormat("BankCharge", CYDETOR.TelroNex.Report.FormatStringType.Amount);
			formatter.AddColumnFormat("PaymentAmt", CYDETOR.TelroNex.Report.FormatStringType.Amount);
			formatter.AddColumnFormat("Outstanding", CYDETOR.TelroNex.Report.FormatStringType.Amount);
			formatter.AddColumnFormat("RCHQDate", CYDETOR.TelroNex.Report.FormatStringType.ShortDate);
			formatter.AddColumnFormat("BankChargePercent", CYDETOR.TelroNex.Report.FormatStringType.Percentage);
            formatter.AddColumnFormat("OrgAmount", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("PaidAmount", CYDETOR.TelroNex.Report.FormatStringType.Amount);
			formatter.AddColumnFormat("DR", CYDETOR.TelroNex.Report.FormatStringType.Amount);
			formatter.AddColumnFormat("CR", CYDETOR.TelroNex.Report.FormatStringType.Amount);
			formatter.AddColumnFormat("HomeDR", CYDETOR.TelroNex.Report.FormatStringType.Amount);
			formatter.AddColumnFormat("HomeCR", CYDETOR.TelroNex.Report.FormatStringType.Amount);
			formatter.AddColumnFormat("OrgDR", CYDETOR.TelroNex.Report.FormatStringType.Amount);
			formatter.AddColumnFormat("OrgCR", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("AmountExTax", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("LocalAmountExTax", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("AmountWithTax", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("LocalAmountWithTax", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("TotalExTax", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTotalExTax", CYDETOR.TelroNex.Report.FormatStringType.Amount);

            formatter.AddColumnFormat("TaxableAmt", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            // Adds four names per pass for suffixes 0 through 9, such as TaxableAmt0, Tax0,
            // LocalTaxableAmt0 and LocalTax0, which makes 40 names in all.
            for (int i = 0; i < 10; i++)
            {
                formatter.AddColumnFormat("TaxableAmt" + i, CYDETOR.TelroNex.Report.FormatStringType.Amount);
                formatter.AddColumnFormat("Tax" + i, CYDETOR.TelroNex.Report.FormatStringType.Amount);
                formatter.AddColumnFormat("LocalTaxableAmt" + i, CYDETOR.TelroNex.Report.FormatStringType.Amount);
                formatter.AddColumnFormat("LocalTax" + i, CYDETOR.TelroNex.Report.FormatStringType.Amount);
            }

			// Every format above is registered before this call applies them to the report.
			formatter.InitReport(report);

			// Two independent passes. The first pairs DocNo with SupplierDocNo on the knock-off
			// rows under each cash book detail; the second does the same one level deeper, on the
			// knock-off detail rows. Each pass decides on its own whether to rebind.
			SetSupplierDocNoBinding(report, "CB_Master.MasterDetailRelation.CashBookDetail_CashBookDetailKnockOffRelation.DocNo", "CB_Master.MasterDetailRelation.CashBookDetail_CashBookDetailKnockOffRelation.SupplierDocNo");
			SetSupplierDocNoBinding(report, "CB_Master.MasterDetailRelation.CashBookDetail_CashBookDetailKnockOffRelation.CashBookDetailKnockOff_CashBookDetailKnockOffDetailRelation.DocNo", "CB_Master.MasterDetailRelation.CashBookDetail_CashBookDetailKnockOffRelation.CashBookDetailKnockOff_CashBookDetailKnockOffDetailRelation.SupplierDocNo");
		}

		/// <summary>
		/// Lets a layout that only shows the document number print the supplier's document number
		/// instead. Every band is searched first: labels whose Text binding uses docNoDataMember
		/// are collected, and the flag records whether any label anywhere uses
		/// supplierDocNoDataMember. Example: with one DocNo label and no SupplierDocNo label, that
		/// label is rebound; add a SupplierDocNo label in any band and nothing is changed.
		/// </summary>
		public static void SetSupplierDocNoBinding(DevExpress.XtraReports.UI.XtraReport report, string docNoDataMember, string supplierDocNoDataMember)
		{
			bool foundSupplierDocNoTextBox = false;
			List<DevExpress.XtraReports.UI.XRLabel> docNoControlList = new List<DevExpress.XtraReports.UI.XRLabel>();
			// The flag is combined over all bands without stopping early, so every band is still
			// visited and all document-number labels get collected.
			foreach (DevExpress.XtraReports.UI.Band band in report.Bands)
			{
				if (TraverseBand(band, docNoControlList, docNoDataMember, supplierDocNoDataMember))
				{
					foundSupplierDocNoTextBox = true;
				}
			}

			// No change is made when no label matched docNoDataMember or when a supplier-number
			// label already exists.
			if (docNoControlList.Count > 0 && !foundSupplierDocNoTextBox)
			{
				foreach (DevExpress.XtraReports.UI.XRLabel label in docNoControlList)
				{
					DevExpress.XtraReports.UI.XRBinding docNoBinding = label.DataBindings["Text"];
					if (docNoBinding != null)
					{
						// The binding is replaced rather than edited: the new one keeps the
						// property name, data source and format string and only swaps the data
						// member.
						label.DataBindings.Remove(docNoBinding);
						label.DataBindings.Add(new DevExpress.XtraReports.UI.XRBinding(docNoBinding.PropertyName, docNoBinding.DataSource, supplierDocNoDataMember, docNoBinding.FormatString));
					}
				}
			}
		}

		/// <summary>
		/// TraverseControls over one band's controls, and over the bands of a detail report band
		/// in turn; true when any of them holds a label bound to the supplier number.
		/// </summary>
		private static bool TraverseBand(DevExpress.XtraReports.UI.Band band, List<DevExpress.XtraReports.UI.XRLabel> docNoControlList, string docNoDataMember, string supplierDocNoDataMember)
		{
			// Controls of this band are searched first. Then a detail report band's own bands are
			// visited, recursing through any depth of nested detail reports.
			bool foundSupplierDocNoTextBox = TraverseControls(band.Controls, docNoControlList, docNoDataMember, supplierDocNoDataMember);
			if (band is DevExpress.XtraReports.UI.DetailReportBand)
			{
				foreach (DevExpress.XtraReports.UI.Band childBand in ((DevExpress.XtraReports.UI.DetailReportBand)band).Bands)
				{
					// Every child is visited even after a match, so labels in later bands are
					// still collected.
					if (TraverseBand(childBand, docNoControlList, docNoDataMember, supplierDocNoDataMember))
						foundSupplierDocNoTextBox = true;
				}
			}
			return foundSupplierDocNoTextBox;
		}

		/// <summary>
		/// Scans one control collection. A label whose Text binding matches docNoDataMember is
		/// added to the list, and one matching supplierDocNoDataMember sets the result. Nested
		/// controls are reached only through XRPanel, so labels inside other containers are not
		/// examined. Labels with no Text binding are skipped.
		/// </summary>
		private static bool TraverseControls(DevExpress.XtraReports.UI.XRControlCollection collection, List<DevExpress.XtraReports.UI.XRLabel> docNoControlList, string docNoDataMember, string supplierDocNoDataMember)
		{
			bool foundSupplierDocNoTextBox = false;
			foreach (DevExpress.XtraReports.UI.XRControl control in collection)
			{
				if (control is DevExpress.XtraReports.UI.XRLabel)
				{
					DevExpress.XtraReports.UI.XRLabel label = (DevExpress.XtraReports.UI.XRLabel)control;
					DevExpress.XtraReports.UI.XRBinding binding = label.DataBindings["Text"];
					if (binding != null)
					{
						if (binding.DataMember == docNoDataMember)
						{
							docNoControlList.Add(label);
						}
						else if (binding.DataMember == supplierDocNoDataMember)
						{
							foundSupplierDocNoTextBox = true;
						}
					}
				}

				// A panel's children are searched recursively, and a supplier label found inside
				// makes the whole result true.
				if (control is DevExpress.XtraReports.UI.XRPanel)
				{
					if (TraverseControls(((DevExpress.XtraReports.UI.XRPanel)control).Controls, docNoControlList, docNoDataMember, supplierDocNoDataMember))
					{
						foundSupplierDocNoTextBox = true;
					}
				}
			}

			return foundSupplierDocNoTextBox;
		}

        /// <summary>
        /// Adds GST control insertion to the designer, passing the tax summary relation name and
        /// the master table name; the created object is not kept in a field.
        /// </summary>
        public override void InitReportDesigner(CYDETOR.Data.DBSetting dbSetting, DevExpress.XtraReports.UserDesigner.XRDesignBarManager xrDesignBarManager, DevExpress.XtraBars.BarSubItem editMenu, DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
        {
            new CYDETOR.TelroNex.Report.AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "CashBookTaxSummaryRelation", "CB_Master");
        }
	}

	public class CashTransactionListingReportTypeHandler : CashBookReportTypeHandler
	{
		/// <summary>
		/// Unlike the voucher handlers, this switches on both reference-number options before
		/// building the command, and asks for the listing data source instead of the voucher one.
		/// </summary>
		public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
		{
			CashBookReportCriteria criteria = new CashBookReportCriteria(dbSetting);
			criteria.IsShowRefNo1 = true;
			criteria.IsShowRefNo2 = true;

			CashBookReportCommand cmd = CashBookReportCommand.Create(dbSetting, criteria);
			return cmd.GetCashTransactionListingReportDesignerDataSource("Cash Transaction Listing");
		}
	}

    public class PaymentVoucherReportTypeHandler : CashBookReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            // Uses a criteria object with all default settings; only the name passed to
            // GetReportDesignerDataSource tells this handler apart from the official receipt one.
            return CashBookReportCommand.Create(dbSetting, new CashBookReportCriteria(dbSetting)).GetReportDesignerDataSource("Payment Voucher");
        }   
    }

    public class OfficialReceiptReportTypeHandler : CashBookReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            // Same as the payment voucher handler apart from the name passed.
            return CashBookReportCommand.Create(dbSetting, new CashBookReportCriteria(dbSetting)).GetReportDesignerDataSource("Official Receipt");
        }
    }
}
