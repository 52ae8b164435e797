/*
 * Builds and saves the Lampiran B-0 (ATS) Excel statement from the purchase lines, and handles
 * colouring, double-click and button events on the tax summary, partial exemption and capital
 * goods grids. ExportGSTAttachmentB_0_ATS asks for options and a file path, then
 * SaveAsGSTAttachmentB_0_ATSExcel writes the workbook. Both read form state: myIncludeCompanyInfo,
 * myDataSet, myGSTRate, myEntity and the company text boxes. The partial exemption grids send
 * double-clicks to GoToPartialExemptionDocument, which picks an editor or drill-down window from
 * the focused column.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Application;
using CYDETOR.Localization;
using System.ComponentModel.Design;
using DevExpress.Spreadsheet;
using System.Diagnostics;
using System.Collections;
using System.IO;
using DevExpress.XtraExport;
using CYDETOR.Misc;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.GST;
using CYDETOR.TelroNex.CommonForms;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
	public partial class FormGSTProcessor : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Runs the export in a fixed order: option dialog, save dialog, workbook write, then an
		/// offer to open the file. myIncludeCompanyInfo is written back only on OK, so the choice
		/// persists for the next export. Only AppException is caught here; any other exception
		/// propagates to the caller.
		/// </summary>
		private void ExportGSTAttachmentB_0_ATS()
		{
			try
			{
				using (FormGSTAttachmentB_0_ATSOption frm = new FormGSTAttachmentB_0_ATSOption())
				{
					frm.IncludeCompanyInfo = myIncludeCompanyInfo;

					if (frm.ShowDialog(this) == DialogResult.OK)
					{
						myIncludeCompanyInfo = frm.IncludeCompanyInfo;
					}
					else
					{
						// Cancelling the option dialog leaves before the save dialog, so no file
						// is written and no activity is logged.
						return;
					}
				}

				SaveFileDialog saveFileDialog = new SaveFileDialog();
				// The default file name combines the company name with the From and To dates
				// formatted as ddMMyyyy, e.g. "Acme - GST Lampiran B-0 (ATS) File
				// [01012017]to[31012017]".
				saveFileDialog.FileName = txtedtCompanyName.Text + " - GST Lampiran B-0 (ATS) File [" +
							dateEditFrom.Time.Date.ToString("ddMMyyyy") + "]to[" +
							dateEditTo.Time.Date.ToString("ddMMyyyy") + "]";
				saveFileDialog.DefaultExt = @"xls";
				saveFileDialog.Filter = @"Excel file (*.xls)|*.xls|All files (*.*)|*.*";
				saveFileDialog.AddExtension = true;
				saveFileDialog.RestoreDirectory = true;
				saveFileDialog.Title = Localizer.GetString(GSTProcessorString.SaveGSTAttachmentB_0_ATSFile);

				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					string pathExcel = saveFileDialog.FileName;
					// The check is case-sensitive, so a name typed as "report.XLS" is saved as
					// "report.XLS.xls".
					if (!pathExcel.EndsWith(".xls"))
					{
						pathExcel = pathExcel + ".xls";
					}

					SaveAsGSTAttachmentB_0_ATSExcel(pathExcel);


					// The file is opened with its associated program only if the user confirms the
					// success message.
					if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(GSTProcessorString.GSTAttachmentB_0_ATSFileSaveSuccessfully)))
					{
						Process.Start(pathExcel);
					}
				}

				saveFileDialog.Dispose();
				saveFileDialog = null;

				// This log entry is written even when the save dialog was cancelled, as long as
				// the option dialog was accepted.
				Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(FormGSTProcessorStringId.GeneratedGSTAttachmentB_0_ATSFile, myUserAuthentication.LoginUserID));
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Writes one worksheet: a title block, company details, an "IS" tax code table with a
		/// totals row, and a declaration footer. lineNo is the running 1-based row and each section
		/// advances it. Column letters are plain chars, so the widest layout (A to K) stays within
		/// single letters.
		/// </summary>
		private void SaveAsGSTAttachmentB_0_ATSExcel(string pathExcel)
		{
			DataView dv = myDataSet.Tables["PurchaseLines"].DefaultView;
			// Rows are sorted by invoice date, invoice number, source key and sequence, so the
			// running "Bil" numbers follow that order.
			dv.Sort = @"InvoiceDate, InvoiceNo, SourceKey, Seq ASC";
			DataTable dt = dv.ToTable();

			char fromColumn = 'B';
			char supplierCompanyNameColumn = 'D';
			char supplierCompanyIDColumn = 'E';
			char valueInMalaysianRingitColumn = 'F';
			char gstAmountColumn = 'G';

			if (myIncludeCompanyInfo)
			{
				fromColumn = (char)((int)fromColumn + 4);
				supplierCompanyNameColumn = (char)((int)supplierCompanyNameColumn + 4);
				supplierCompanyIDColumn = (char)((int)supplierCompanyIDColumn + 4);
				valueInMalaysianRingitColumn = (char)((int)valueInMalaysianRingitColumn + 4);
				gstAmountColumn = (char)((int)gstAmountColumn + 4);
			}

			Workbook workbook = new Workbook();

			DevExpress.Spreadsheet.Font normalFont = workbook.Styles["Normal"].Font;
			normalFont.Name = "Calibri";
			normalFont.Size = 12F;

			// With the invariant culture, the number formats and ROUND/SUM formulas below are read
			// the same way on any machine locale.
			workbook.Options.Culture = System.Globalization.CultureInfo.InvariantCulture;

			Worksheet worksheet = workbook.Worksheets[0];
			worksheet.ActiveView.Zoom = 72;

			int lineNo = 1;

			// The title block goes in row 2 of the last table column, so it sits at the top right.
			lineNo++;
			worksheet.Cells[string.Format("{0}{1}", gstAmountColumn, lineNo)].Value = "LAMPIRAN B\r\nLAMPIRAN B – 0\r\nP.T. GST BIL.2B";

			worksheet.Cells[string.Format("{0}{1}", gstAmountColumn, lineNo)].Font.Bold = true;
			worksheet.Cells[string.Format("{0}{1}", gstAmountColumn, lineNo)].Alignment.WrapText = true;
			worksheet.Cells[string.Format("{0}{1}", gstAmountColumn, lineNo)].Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
			worksheet.Cells[string.Format("{0}{1}", gstAmountColumn, lineNo)].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);

			// Row 4 carries the merged heading across all table columns. Its height of 136 points
			// leaves room for the two wrapped lines.
			lineNo = lineNo + 2;
			Range rg = worksheet.Range[string.Format("A{0}:{1}{0}", lineNo, gstAmountColumn)];
			worksheet.MergeCells(rg);
			rg.Value = "PENYATA BULANAN BAGI PERGERAKAN BARANG YANG DIIMPORT\nDI BAWAH SKIM PEDAGANG DILULUSKAN (SPL)";
			rg.Alignment.WrapText = true;
			rg.Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
			rg.Font.Bold = true;

			worksheet.Rows[lineNo.ToString()].Height = 34F * 4F;

			string companyName = txtedtCompanyName.Text;
			string companyAddress = string.Empty;
			string companyGSTNo = txtedtTaxRegisterNo.Text;
			// The SPL number comes from the GST setting ATSSPLNo, not from the form.
			string companyGSTTaxKey = GSTSettingCommand.Create(myDBSetting).GetGSTSettingInString(GSTSettingName.ATSSPLNo);

			DataRow aDataRow = myDBSetting.GetFirstDataRow("SELECT Address1, Address2, Address3, Address4 FROM Profile");
			// If the Profile query returns no row, the address stays empty and the "Alamat
			// Syarikat" line shows only its label.
			if (aDataRow != null)
			{
				companyAddress = String.Format("{0} {1} {2} {3}", aDataRow["Address1"].ToString(),
										aDataRow["Address2"].ToString(),
										aDataRow["Address3"].ToString(),
										aDataRow["Address4"].ToString());
			}

			// Company name, address, GST number and SPL number fill rows 6 to 9. Each row is
			// merged from B to the last table column.
			lineNo = lineNo + 2;
			worksheet.Cells[string.Format("B{0}", lineNo)].Value = string.Format("Nama Syarikat: {0}", companyName);
			rg = worksheet.Range[string.Format("B{0}:{1}{0}", lineNo, gstAmountColumn)];
			worksheet.MergeCells(rg);

			lineNo++;
			worksheet.Cells[string.Format("B{0}", lineNo)].Value = string.Format("Alamat Syarikat: {0}", companyAddress);
			rg = worksheet.Range[string.Format("B{0}:{1}{0}", lineNo, gstAmountColumn)];
			worksheet.MergeCells(rg);

			lineNo++;
			worksheet.Cells[string.Format("B{0}", lineNo)].Value = string.Format("No. GST: {0}", companyGSTNo);
			rg = worksheet.Range[string.Format("B{0}:{1}{0}", lineNo, gstAmountColumn)];
			worksheet.MergeCells(rg);

			lineNo++;
			worksheet.Cells[string.Format("B{0}", lineNo)].Value = string.Format("No.SPL: {0}", companyGSTTaxKey);
			rg = worksheet.Range[string.Format("B{0}:{1}{0}", lineNo, gstAmountColumn)];
			worksheet.MergeCells(rg);

			#region Tax Code "IS"
			ArrayList columnList = new ArrayList();
			// Widths apply to whole columns: every table column is set to 25 characters, then
			// column A, which holds the running number, is narrowed to 5.
			rg = worksheet.Range[string.Format("A{0}:{1}{0}", lineNo, gstAmountColumn)];
			rg.ColumnWidthInCharacters = 25;
			rg[0].ColumnWidthInCharacters = 5;
			const string FilterStr1 = "TaxCode = 'IS'";
			Range rg4Sum;
			// dr1 is used for two things: skipping the whole table when there are no IS rows, and
			// its Length sets where the totals SUM ranges end.
			System.Data.DataRow[] dr1 = dt.Select(FilterStr1);
			// With no IS rows, lineNo stays at 9 and the footer starts at row 11.
			if (dr1.Length > 0)
			{
				// Rows 11 (blank) and 12 (headers) come first. The header list has 7 entries, or
				// 11 with company info, matching columns A to G or A to K of rg.
				lineNo = lineNo + 2;
				columnList = new ArrayList();
				columnList.Add(new string[] { "Bil" });
				if (myIncludeCompanyInfo)
				{
					columnList.Add(new string[] { "Nama pembekal" });
					columnList.Add(new string[] { "No. BR pembekal" });
					columnList.Add(new string[] { "Tarikh invois / nota debit & nota kredit" });
					columnList.Add(new string[] { "Nombor invois / nota debit & nota kredit" });
				}
				columnList.Add(new string[] { "Tarikh Pengimportan" });
				columnList.Add(new string[] { "No. Borang Kastam 1" });
				columnList.Add(new string[] { "Kuantiti Diimport" });
				columnList.Add(new string[] { "Nilai Barang Diimport" });
				columnList.Add(new string[] { "Amaun GST digantung" });
				columnList.Add(new string[] { "Catatan" });

				lineNo++;
				rg = worksheet.Range[string.Format("A{0}:{1}{0}", lineNo, gstAmountColumn)];
				for (int i = 0; i < columnList.Count; i++)
				{
					string[] line = ((string[])columnList[i]);
					rg[i].Value = line[0];
					rg[i].Alignment.WrapText = true;
					rg[i].Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
					rg[i].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
				}

				// lineNoNo is the visible running number. innerRowNo is a 0-based offset into the
				// current row's cells, despite its name. startLineNo is the first data row, 13
				// when the table starts as above.
				int lineNoNo = 0;
				int startLineNo = lineNo + 1;
				int innerRowNo = 0;

				foreach (DataRow dr in dt.Rows)
				{
					// Only rows whose TaxCode is exactly "IS" are written. The SUM ranges assume
					// this loop writes as many rows as dr1 holds.
					if (dr["TaxCode"].ToString() == "IS")
					{
						lineNo++;
						rg4Sum = worksheet.Range[string.Format("A{0}:{1}{0}", lineNo, gstAmountColumn)];
						rg4Sum.Alignment.WrapText = true;
						rg4Sum.Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
						lineNoNo++;

						DateTime docDate = Convert.ToDateTime(dr["DocDate"]);
						DateTime invoiceDate = Convert.ToDateTime(dr["InvoiceDate"]);
						decimal purchaseValueMYR = Convert.ToDecimal(dr["PurchaseValueMYR"]);

						// GST is derived here rather than read from the row. For example, 1,000.00
						// at a myGSTRate of 6 gives 60.00, rounded to 2 places when written.
						decimal gstAmount = purchaseValueMYR * myGSTRate / 100;
						innerRowNo = 0;
						rg4Sum[innerRowNo].Value = lineNoNo;
						rg4Sum[innerRowNo].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);

						if (myIncludeCompanyInfo)
						{
							innerRowNo++;
							rg4Sum[innerRowNo].Value = dr["SupplierName"].ToString();
							rg4Sum[innerRowNo].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);

							innerRowNo++;
							// SupplierID is optional in the source table, and a missing column
							// leaves the cell empty.
							rg4Sum[innerRowNo].Value = dr.Table.Columns.Contains("SupplierID") ? dr["SupplierID"].ToString() : string.Empty;
							rg4Sum[innerRowNo].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);

							innerRowNo++;
							rg4Sum[innerRowNo].Value = docDate;
							rg4Sum[innerRowNo].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);

							innerRowNo++;
							rg4Sum[innerRowNo].Value = dr["InvoiceNo"].ToString();
							rg4Sum[innerRowNo].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
						}

						innerRowNo++;
						rg4Sum[innerRowNo].Value = invoiceDate;
						rg4Sum[innerRowNo].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);

						innerRowNo++;
						rg4Sum[innerRowNo].Value = dr["PermitNo"].ToString();
						rg4Sum[innerRowNo].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);

						innerRowNo++;
						// The quantity cell stays blank when the table has no ItemQty column, but
						// it still gets its border.
						if (dr.Table.Columns.Contains("ItemQty"))
						{
							rg4Sum[innerRowNo].Value = (double)Convert.ToDecimal(dr["ItemQty"]);
						}
						rg4Sum[innerRowNo].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);

						innerRowNo++;
						rg4Sum[innerRowNo].Value = (double)Math.Round(purchaseValueMYR, 2);
						rg4Sum[innerRowNo].NumberFormat = "#,##0.00";
						rg4Sum[innerRowNo].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);

						innerRowNo++;
						rg4Sum[innerRowNo].Value = (double)Math.Round(gstAmount, 2);
						rg4Sum[innerRowNo].NumberFormat = "#,##0.00";
						rg4Sum[innerRowNo].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);

						// The last column is left empty for remarks and only gets a border.
						innerRowNo++;
						rg4Sum[innerRowNo].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
					}
				}

				lineNo++;
				worksheet.Cells[string.Format("{0}{1}", fromColumn, lineNo)].Value = "JUMLAH ";
				worksheet.Cells[string.Format("{0}{1}", supplierCompanyNameColumn, lineNo)].Value = "RM ";
				worksheet.Cells[string.Format("{0}{1}", supplierCompanyIDColumn, lineNo)].Formula =
					string.Format("=ROUND(SUM({0}{1}:{0}{2}),2)", supplierCompanyIDColumn, startLineNo, startLineNo + dr1.Length - 1);
				worksheet.Cells[string.Format("{0}{1}", supplierCompanyIDColumn, lineNo)].Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
				worksheet.Cells[string.Format("{0}{1}", supplierCompanyIDColumn, lineNo)].NumberFormat = "#,##0.00";

				worksheet.Cells[string.Format("{0}{1}", valueInMalaysianRingitColumn, lineNo)].Formula =
					string.Format("=ROUND(SUM({0}{1}:{0}{2}),2)", valueInMalaysianRingitColumn, startLineNo, startLineNo + dr1.Length - 1);
				worksheet.Cells[string.Format("{0}{1}", valueInMalaysianRingitColumn, lineNo)].Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
				worksheet.Cells[string.Format("{0}{1}", valueInMalaysianRingitColumn, lineNo)].NumberFormat = "#,##0.00";

				Range rgX = worksheet.Range[string.Format("A{0}:{1}{0}", lineNo, gstAmountColumn)];
				for (int icr = 0; icr < rgX.ColumnCount; icr++)
				{
					rgX[icr].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
				}
			}
			#endregion

			#region Footer

			// The declaration row is merged across the whole table width two rows after the last
			// content row.
			lineNo = lineNo + 2;
			rg = worksheet.Range[string.Format("A{0}:{1}{0}", lineNo, gstAmountColumn)];
			worksheet.MergeCells(rg);
			rg.Alignment.WrapText = true;
			rg.Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
			rg[0].Value = "Saya mengaku bahawa maklumat-maklumat yang diberi di atas adalah benar dan betul";

			string authorizerName = myEntity.AuthorizerName;
			// The new identity number is used when it is non-empty; otherwise the old one is used.
			string authorizerIdentityNo = (myEntity.NewICNo.Length > 0) ? myEntity.NewICNo : myEntity.OldICNo;

			lineNo = lineNo + 2;

			worksheet.Cells[string.Format("B{0}", lineNo)].Value = "Tandatangan: ";
			rg = worksheet.Range[string.Format("B{0}:{1}{0}", lineNo, gstAmountColumn)];
			worksheet.MergeCells(rg);

			lineNo++;
			worksheet.Cells[string.Format("B{0}", lineNo)].Value = string.Format("Nama: {0}", authorizerName);
			rg = worksheet.Range[string.Format("B{0}:{1}{0}", lineNo, gstAmountColumn)];
			worksheet.MergeCells(rg);

			lineNo++;
			worksheet.Cells[string.Format("B{0}", lineNo)].Value = string.Format("No.Kad Pengenalan: {0}", authorizerIdentityNo);
			rg = worksheet.Range[string.Format("B{0}:{1}{0}", lineNo, gstAmountColumn)];
			worksheet.MergeCells(rg);

			lineNo++;
			worksheet.Cells[string.Format("B{0}", lineNo)].Value = "Jawatan:";
			rg = worksheet.Range[string.Format("B{0}:{1}{0}", lineNo, gstAmountColumn)];
			worksheet.MergeCells(rg);

			lineNo++;
			worksheet.Cells[string.Format("B{0}", lineNo)].Value = "Cop Syarikat:";
			rg = worksheet.Range[string.Format("B{0}:{1}{0}", lineNo, gstAmountColumn)];
			worksheet.MergeCells(rg);
			#endregion

			// The file is written only after the whole sheet is built. Any write error goes to the
			// caller.
			workbook.SaveDocument(pathExcel);
		}

		/// <summary>
		/// Shows in red any tax summary row whose Remarks is "Difference". Rows without a Remarks
		/// column, and handles without a data row, keep the default colour.
		/// </summary>
		private void gvTaxSummary_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			DataRow aDataRow = ((GridView)sender).GetDataRow(e.RowHandle);
			if (aDataRow != null && aDataRow.Table.Columns.Contains("Remarks") && aDataRow["Remarks"].ToString() == "Difference")
			{
				e.Appearance.ForeColor = Color.Red;
			}
		}

		/// <summary>
		/// Opens the period journal entry only when a document key has been set; a key of 0 or less
		/// does nothing. The next buttons work the same way for their own keys.
		/// </summary>
		private void sbtnViewJEPeriod_Click(object sender, EventArgs e)
		{
			if (myJEPeriodDocKey > 0)
			{
				GoToDocument("JE", myJEPeriodDocKey);
			}
		}

		private void sbtnViewJEPeriodAdj_Click(object sender, EventArgs e)
		{
			if (myJEPeriodAdjDocKey > 0)
			{
				GoToDocument("JE", myJEPeriodAdjDocKey);
			}
		}

		private void sbtnViewJEDeminimis_Click(object sender, EventArgs e)
		{
			if (myJEDeminimisDocKey > 0)
			{
				GoToDocument("JE", myJEDeminimisDocKey);
			}
		}

		/// <summary>
		/// Double-clicks open a document only when they are left-button clicks and land inside a
		/// data row, not on headers or empty space.
		/// </summary>
		private void gvPartialExemptionPeriod_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

			if (GridViewUtils.GetGridHitInfo(gvPartialExemptionPeriod).InRow)
			{
				GoToPartialExemptionDocument(gctrPartialExemptionPeriod);
			}
		}

		/// <summary>
		/// Colours only the Status cell by status value: final is green, interim orange, GST
		/// set-off yellow, annual cornflower blue, and anything else white. The text colour is
		/// derived from the background by RgbHsl.GetOppositeColor.
		/// </summary>
		private void gvPartialExemptionPeriod_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			GridView view = (GridView)sender;
			DataRow row = view.GetDataRow(e.RowHandle);

			if (e.Column.FieldName == "Status")
			{
				object objStatus = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);
				Color backColor = Color.White;
				if (objStatus.ToString() == PartialExemptionStatus.FinalCalculation.ToString())
				{
					backColor = Color.FromArgb(164, 211, 71);
				}
				else if (objStatus.ToString() == PartialExemptionStatus.InterimCalculation.ToString())
				{
					backColor = Color.Orange;
				}
				else if (objStatus.ToString() == PartialExemptionStatus.IncludeGSTSetOff.ToString())
				{
					backColor = Color.Yellow;
				}
				else if (objStatus.ToString() == PartialExemptionStatus.AnnualCalculation.ToString())
				{
					backColor = Color.CornflowerBlue;
				}
				e.Appearance.BackColor = backColor;
				e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
			}
		}

		private void sbtnViewJEAnnualAdj_Click(object sender, EventArgs e)
		{
			if (myJEAnnualAdjDocKey > 0)
			{
				GoToDocument("JE", myJEAnnualAdjDocKey);
			}
		}

		private void gvPartialExemptionAnnual_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

			if (GridViewUtils.GetGridHitInfo(gvPartialExemptionAnnual).InRow)
			{
				GoToPartialExemptionDocument(gctrPartialExemptionAnnual);
			}
		}

		private void gvPartialExemptionDeminimis_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

			if (GridViewUtils.GetGridHitInfo(gvPartialExemptionDeminimis).InRow)
			{
				GoToPartialExemptionDocument(gctrPartialExemptionDeminimis);
			}
		}

		/// <summary>
		/// Chooses an action from the focused column of the focused row. The O1 and O2 taxable
		/// amount columns open the excluded supplies editor without an access check. Other columns
		/// need the drill-down right. The grid's DataSource must be a DataTable for the cast below.
		/// </summary>
		private void GoToPartialExemptionDocument(DevExpress.XtraGrid.GridControl gridControl)
		{
			ColumnView colView = (ColumnView)gridControl.FocusedView;
			int rowHandle = colView.FocusedRowHandle;
			// rowIndex is the position in the underlying table, which the editors below use. It is
			// negative for rows with no data source row.
			int rowIndex = colView.GetDataSourceRowIndex(colView.FocusedRowHandle);

			DataRow currentRow = colView.GetDataRow(rowHandle);
			if (currentRow != null)
			{
				DateTime fromDate = Convert.ToDateTime(currentRow["FromDate"]);
				DateTime toDate = Convert.ToDateTime(currentRow["ToDate"]);

				// For O1 and O2 taxable amounts, a negative rowIndex stops the action before the
				// editor is opened.
				if (colView.FocusedColumn.FieldName == "O1TaxableAmt" || colView.FocusedColumn.FieldName == "O2TaxableAmt")
				{
					if (rowIndex < 0)
					{
						return;
					}

					bool isForTaxableAmt = false;
					// The editor works in taxable-amount mode for de minimis rows with a GSTSeq of
					// 0 or more, and for any row of the de minimis grid. The view name match
					// ignores case.
					if ((currentRow["Type"].ToString() == PartialExemptionType.DeMinimis.ToString() && Convert.ToInt32(currentRow["GSTSeq"]) > -1) ||
						string.Compare(colView.Name, gvPartialExemptionDeminimis.Name, true) == 0)
					{
						isForTaxableAmt = true;	
					}

					using (FormSetPartialExemptionExcludedSupplies frm = new FormSetPartialExemptionExcludedSupplies(myDBSetting, (DataTable)gridControl.DataSource, rowIndex, false, isForTaxableAmt, fromDate, toDate))
					{
						frm.ShowDialog(this);
					}

					return;
				}

				// Every path below needs the SYS_BHV_DRILLDOWN access right. Without it the
				// double-click does nothing.
				if (!myUserAuthentication.AccessRight.IsAccessible(@"SYS_BHV_DRILLDOWN"))
				{
					return;
				}

				// IsDeMinimis and IRRate open the stored calculation text from the row's
				// IsDeMinimisCalcContent or IRRateCalcContent column.
				if (colView.FocusedColumn.FieldName == "IsDeMinimis")
				{
					using (FormRichTextEditor frm = new FormRichTextEditor(
										myDBSetting,
										currentRow.Table,
										rowIndex,
										"IsDeMinimisCalcContent",
										Localizer.GetString(GSTPartialExemptionStringId.PartialExemptionGSTDeterminationCalc), false))
					{
						frm.ShowDialog(this);
					}

				}
				else if (colView.FocusedColumn.FieldName == "IRRate")
				{
					using (FormRichTextEditor frm = new FormRichTextEditor(
										myDBSetting,
										currentRow.Table,
										rowIndex,
										"IRRateCalcContent",
										Localizer.GetString(GSTPartialExemptionStringId.IncurredRatioCalc), false))
					{
						frm.ShowDialog(this);
					}
				}
				else if (Convert.ToInt32(currentRow["GSTSeq"]) > -1 || string.Compare(colView.Name, gvPartialExemptionDeminimis.Name, true) == 0)
				{
					if (colView.FocusedColumn.FieldName == "TTaxableAmt")
					{
						// The transaction list comes from form-level lists filled elsewhere, not
						// from the clicked row. The row supplies only the date range. These
						// windows are shown modeless and are not disposed here.
						FormTaxTransactionDrillDown frmGSTTrxDrillDown = new FormTaxTransactionDrillDown(myDBSetting, myTTaxableAmtList.ToArray(), fromDate, toDate);
						frmGSTTrxDrillDown.Show();
					}
					else if (colView.FocusedColumn.FieldName == "ETaxableAmt")
					{
						FormTaxTransactionDrillDown frmGSTTrxDrillDown = new FormTaxTransactionDrillDown(myDBSetting, myETaxableAmtList.ToArray(), fromDate, toDate);
						frmGSTTrxDrillDown.Show();
					}
					else if (colView.FocusedColumn.FieldName == "R4TaxableAmt")
					{
						FormTaxTransactionDrillDown frmGSTTrxDrillDown = new FormTaxTransactionDrillDown(myDBSetting, myR4TaxableAmtList.ToArray(), fromDate, toDate);
						frmGSTTrxDrillDown.Show();
					}
					else if (colView.FocusedColumn.FieldName == "ESTax")
					{
						FormTaxTransactionDrillDown frmGSTTrxDrillDown = new FormTaxTransactionDrillDown(myDBSetting, myESTaxAmtList.ToArray(), fromDate, toDate);
						frmGSTTrxDrillDown.Show();
					}
					else if (colView.FocusedColumn.FieldName == "RETax")
					{
						FormTaxTransactionDrillDown frmGSTTrxDrillDown = new FormTaxTransactionDrillDown(myDBSetting, myRETaxAmtList.ToArray(), fromDate, toDate);
						frmGSTTrxDrillDown.Show();
					}
				}
			}
		}

		/// <summary>
		/// Works like the period grid's colouring, except there is no GST set-off case, so that
		/// status shows white here.
		/// </summary>
		private void gvPartialExemptionAnnual_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			GridView view = (GridView)sender;
			DataRow row = view.GetDataRow(e.RowHandle);

			if (e.Column.FieldName == "Status")
			{
				object objStatus = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);
				Color backColor = Color.White;
				if (objStatus.ToString() == PartialExemptionStatus.FinalCalculation.ToString())
				{
					backColor = Color.FromArgb(164, 211, 71);
				}
				else if (objStatus.ToString() == PartialExemptionStatus.InterimCalculation.ToString())
				{
					backColor = Color.Orange;
				}
				else if (objStatus.ToString() == PartialExemptionStatus.AnnualCalculation.ToString())
				{
					backColor = Color.CornflowerBlue;
				}
				e.Appearance.BackColor = backColor;
				e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
			}
		}

		/// <summary>
		/// Uses the same left-button and in-row checks as the partial exemption grids before
		/// opening the capital goods adjustment document.
		/// </summary>
		private void gvCapitalGoodsAdj_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

			if (GridViewUtils.GetGridHitInfo(gvCapitalGoodsAdj).InRow)
			{
				GoToCapitalGoodsAdjDocument(gctrCapitalGoodsAdj);
			}
		}
	}
}
