using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.MainPageOrganizer;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.HomePage
{
	public partial class FormHome : System.Windows.Forms.Form
	{
		#region Custom Function

		/// <summary>
		/// Builds the default settings string from the localized texts that Localizer returns for
		/// the four default-function enums, followed by the default report-link block. Items are
		/// kept exactly as Localizer returns them; ConvertToSaveDefaultString is the variant that
		/// converts each item for storage.
		/// </summary>
		string ConvertToDisplayDefaultString()
		{
			string mytempString = "";
			string[] customerFunctions = Localizer.GetEnumStrings(typeof(DEFAULTCUSTOMERFUNCTIONSStringId));
			// The loops below append to these fields, so they must be cleared first or the text
			// from the previous call would stay in front. myLinkMyFavorite is not cleared here, so
			// the MyFavorite section takes whatever value the field already holds, for example
			// from the last ConvertToDisplay call.
			myLinkCustomer = "";
			myLinkSupplier = "";
			myLinkStock = "";
			myLinkBankingGL = "";
			// Joins the items with commas and puts no comma after the last one. For ["A","B","C"]
			// the result is "A,B,C". An empty array leaves the field as "", which gives an empty
			// section "Label#".
			for (int i = 0; i < customerFunctions.Length; i++)
			{
				if (i != (customerFunctions.Length - 1))
				{
					myLinkCustomer = myLinkCustomer + customerFunctions[i] + ",";
				}
				else
				{
					myLinkCustomer = myLinkCustomer + customerFunctions[i];
				}
			}

			string[] supplierFunctions = Localizer.GetEnumStrings(typeof(DEFAULTSUPPLIERFUNCTIONSStringId));
			for (int j = 0; j < supplierFunctions.Length; j++)
			{
				if (j != (supplierFunctions.Length - 1))
				{
					myLinkSupplier = myLinkSupplier + supplierFunctions[j] + ",";
				}
				else
				{
					myLinkSupplier = myLinkSupplier + supplierFunctions[j];
				}
			}
			string[] stockFunctions = Localizer.GetEnumStrings(typeof(DEFAULTSTOCKFUNCTIONSStringId));
			for (int k = 0; k < stockFunctions.Length; k++)
			{
				if (k != (stockFunctions.Length - 1))
				{
					myLinkStock = myLinkStock + stockFunctions[k] + ",";
				}
				else
				{
					myLinkStock = myLinkStock + stockFunctions[k];
				}
			}

			string[] bankingGLFunctions = Localizer.GetEnumStrings(typeof(DEFAULTBANKINGANDGLFUNCTIONSStringId));
			for (int l = 0; l < bankingGLFunctions.Length; l++)
			{
				if (l != (bankingGLFunctions.Length - 1))
				{
					myLinkBankingGL = myLinkBankingGL + bankingGLFunctions[l] + ",";
				}
				else
				{
					myLinkBankingGL = myLinkBankingGL + bankingGLFunctions[l];
				}
			}

			// Puts the five sections together in the fixed order Customer, Supplier, Stock,
			// BankingGL, MyFavorite. ConvertToDisplay reads them back by position, so this order
			// must not change.
			mytempString = MainGroup.Customer + "#" + myLinkCustomer + ":" + MainGroup.Supplier + "#" + myLinkSupplier + ":" + MainGroup.Stock + "#" + myLinkStock + ":" + MainGroup.BankingGL + "#" + myLinkBankingGL + ":" + MainGroup.MyFavorite + "#" + myLinkMyFavorite;
			// The report block starts with "@". That marker is what ConvertToDisplay splits on to
			// separate functions from reports.
			mytempString += ConvertToDisplayReportLinkSetting();
			return mytempString;
		}

		/// <summary>
		/// Produces the same layout as ConvertToDisplayDefaultString, but each default item goes
		/// through SaveStringEnumConversion. The result is the storable form of the default setting
		/// rather than the display form.
		/// </summary>
		string ConvertToSaveDefaultString()
		{
			string mytempString = "";
			string[] customerFunctions = Localizer.GetEnumStrings(typeof(DEFAULTCUSTOMERFUNCTIONSStringId));
			myLinkCustomer = "";
			myLinkSupplier = "";
			myLinkStock = "";
			myLinkBankingGL = "";
			for (int i = 0; i < customerFunctions.Length; i++)
			{
				if (i != (customerFunctions.Length - 1))
				{
					// Each item is converted before it is appended. Joining and comma placement
					// work as in the display builder.
					myLinkCustomer = myLinkCustomer + SaveStringEnumConversion(customerFunctions[i]) + ",";
				}
				else
				{
					myLinkCustomer = myLinkCustomer + SaveStringEnumConversion(customerFunctions[i]);
				}
			}

			string[] supplierFunctions = Localizer.GetEnumStrings(typeof(DEFAULTSUPPLIERFUNCTIONSStringId));
			for (int j = 0; j < supplierFunctions.Length; j++)
			{
				if (j != (supplierFunctions.Length - 1))
				{
					myLinkSupplier = myLinkSupplier + SaveStringEnumConversion(supplierFunctions[j]) + ",";
				}
				else
				{
					myLinkSupplier = myLinkSupplier + SaveStringEnumConversion(supplierFunctions[j]);
				}
			}
			string[] stockFunctions = Localizer.GetEnumStrings(typeof(DEFAULTSTOCKFUNCTIONSStringId));
			for (int k = 0; k < stockFunctions.Length; k++)
			{
				if (k != (stockFunctions.Length - 1))
				{
					myLinkStock = myLinkStock + SaveStringEnumConversion(stockFunctions[k]) + ",";
				}
				else
				{
					myLinkStock = myLinkStock + SaveStringEnumConversion(stockFunctions[k]);
				}
			}

			string[] bankingGLFunctions = Localizer.GetEnumStrings(typeof(DEFAULTBANKINGANDGLFUNCTIONSStringId));
			for (int l = 0; l < bankingGLFunctions.Length; l++)
			{
				if (l != (bankingGLFunctions.Length - 1))
				{
					myLinkBankingGL = myLinkBankingGL + SaveStringEnumConversion(bankingGLFunctions[l]) + ",";
				}
				else
				{
					myLinkBankingGL = myLinkBankingGL + SaveStringEnumConversion(bankingGLFunctions[l]);
				}
			}

			// The layout is the same as the display default string, so a saved string can be
			// parsed back by ConvertToDisplay with any conversion type.
			mytempString = MainGroup.Customer + "#" + myLinkCustomer + ":" + MainGroup.Supplier + "#" + myLinkSupplier + ":" + MainGroup.Stock + "#" + myLinkStock + ":" + MainGroup.BankingGL + "#" + myLinkBankingGL + ":" + MainGroup.MyFavorite + "#" + myLinkMyFavorite;
			mytempString += ConvertToSaveReportLinkSetting();
			return mytempString;
		}

		/// <summary>
		/// Builds the "@"-prefixed report-link block from the four report-link enums and converts
		/// every item with SaveStringEnumConversion. It resets and overwrites the myReport* fields.
		/// </summary>
		public string ConvertToSaveReportLinkSetting()
		{
			// The result starts with the "@" separator, so callers can append it directly after a
			// function block.
			string mytempString = "@";

			myReportCustomer = "";
			myReportSupplier = "";
			myReportStock = "";
			myReportBankingGL = "";

			// With a single item the loop takes only the else branch, so "X" comes out with no
			// comma.
			string[] customerReports = Localizer.GetEnumStrings(typeof(REPORTLINKCUSTOMERStringId));
			for (int i = 0; i < customerReports.Length; i++)
			{
				if (i != (customerReports.Length - 1))
				{
					myReportCustomer = myReportCustomer + SaveStringEnumConversion(customerReports[i]) + ",";
				}
				else
				{
					myReportCustomer = myReportCustomer + SaveStringEnumConversion(customerReports[i]);
				}
			}

			string[] supplierReports = Localizer.GetEnumStrings(typeof(REPORTLINKSUPPLIERStringId));
			for (int j = 0; j < supplierReports.Length; j++)
			{
				if (j != (supplierReports.Length - 1))
				{
					myReportSupplier = myReportSupplier + SaveStringEnumConversion(supplierReports[j]) + ",";
				}
				else
				{
					myReportSupplier = myReportSupplier + SaveStringEnumConversion(supplierReports[j]);
				}
			}
			string[] stockReports = Localizer.GetEnumStrings(typeof(REPORTLINKSTOCKStringId));
			for (int k = 0; k < stockReports.Length; k++)
			{
				if (k != (stockReports.Length - 1))
				{
					myReportStock = myReportStock + SaveStringEnumConversion(stockReports[k]) + ",";
				}
				else
				{
					myReportStock = myReportStock + SaveStringEnumConversion(stockReports[k]);
				}
			}

			string[] bankingGLReports = Localizer.GetEnumStrings(typeof(REPORTLINKBANKINGGLStringId));
			for (int l = 0; l < bankingGLReports.Length; l++)
			{
				if (l != (bankingGLReports.Length - 1))
				{
					myReportBankingGL = myReportBankingGL + SaveStringEnumConversion(bankingGLReports[l]) + ",";
				}
				else
				{
					myReportBankingGL = myReportBankingGL + SaveStringEnumConversion(bankingGLReports[l]);
				}
			}

			// No report enum exists for MyFavorite, so its report section is always written empty
			// as "Label#".
			myReportMyFavorite = "";
			mytempString += MainGroup.Customer + "#" + myReportCustomer + ":" + MainGroup.Supplier + "#" + myReportSupplier + ":" + MainGroup.Stock + "#" + myReportStock + ":" + MainGroup.BankingGL + "#" + myReportBankingGL + ":" + MainGroup.MyFavorite + "#" + myReportMyFavorite;

			return mytempString;
		}

		/// <summary>
		/// Display counterpart of ConvertToSaveReportLinkSetting: it keeps the localized report
		/// texts unconverted. It also clears myReportMyFavorite and writes that section empty.
		/// </summary>
		public string ConvertToDisplayReportLinkSetting()
		{
			string mytempString = "@";

			myReportCustomer = "";
			myReportSupplier = "";
			myReportStock = "";
			myReportBankingGL = "";

			string[] customerReports = Localizer.GetEnumStrings(typeof(REPORTLINKCUSTOMERStringId));
			for (int i = 0; i < customerReports.Length; i++)
			{
				if (i != (customerReports.Length - 1))
				{
					myReportCustomer = myReportCustomer + customerReports[i] + ",";
				}
				else
				{
					myReportCustomer = myReportCustomer + customerReports[i];
				}
			}

			string[] supplierReports = Localizer.GetEnumStrings(typeof(REPORTLINKSUPPLIERStringId));
			for (int j = 0; j < supplierReports.Length; j++)
			{
				if (j != (supplierReports.Length - 1))
				{
					myReportSupplier = myReportSupplier + supplierReports[j] + ",";
				}
				else
				{
					myReportSupplier = myReportSupplier + supplierReports[j];
				}
			}
			string[] stockReports = Localizer.GetEnumStrings(typeof(REPORTLINKSTOCKStringId));
			for (int k = 0; k < stockReports.Length; k++)
			{
				if (k != (stockReports.Length - 1))
				{
					myReportStock = myReportStock + stockReports[k] + ",";
				}
				else
				{
					myReportStock = myReportStock + stockReports[k];
				}
			}

			string[] bankingGLReports = Localizer.GetEnumStrings(typeof(REPORTLINKBANKINGGLStringId));
			for (int l = 0; l < bankingGLReports.Length; l++)
			{
				if (l != (bankingGLReports.Length - 1))
				{
					myReportBankingGL = myReportBankingGL + bankingGLReports[l] + ",";
				}
				else
				{
					myReportBankingGL = myReportBankingGL + bankingGLReports[l];
				}
			}

			// As in the save variant, the MyFavorite report list is emptied before the block is
			// assembled.
			myReportMyFavorite = "";
			mytempString += MainGroup.Customer + "#" + myReportCustomer + ":" + MainGroup.Supplier + "#" + myReportSupplier + ":" + MainGroup.Stock + "#" + myReportStock + ":" + MainGroup.BankingGL + "#" + myReportBankingGL + ":" + MainGroup.MyFavorite + "#" + myReportMyFavorite;

			return mytempString;
		}

		/// <summary>
		/// Convert all the link setting to be stored ot read.
		/// </summary>
		/// <param name="myFunctionSetting">The original arrangement of the link setting from other classes</param>
		/// <param name="typeOfConversion">0:Localization, 1:Default, 2:Save, 3:Replace</param>
		/// <returns>A string containing all of the link setting</returns>
		public string ConvertToDisplay(string myFunctionSetting, int typeOfConversion)
		{
			// Position of the first "@". It stays -1 when the string has no report block.
			int index = -1;
			string[] mytempString = new string[5];
			// Starts as five empty strings so that, when there is no "@" part, every
			// reports[n].Length check below sees 0. In that case no report list is split or
			// converted and no report block is emitted.
			string[] reports = new string[] { "", "", "", "", "" };
			string[] myFunctions = null;
			string[] myFunctions2 = null;
			string[] myFunctions3 = null;
			string[] myFunctions4 = null;
			string[] myFunctions5 = null;
			string[] myReports = null;
			string[] myReports2 = null;
			string[] myReports3 = null;
			string[] myReports4 = null;
			string[] myReports5 = null;

			// All ten scratch fields are cleared because the branches below only append to them.
			// The final string is then assembled from these fields.
			myLinkCustomer = "";
			myLinkSupplier = "";
			myLinkStock = "";
			myLinkBankingGL = "";
			myLinkMyFavorite = "";
			myReportCustomer = "";
			myReportSupplier = "";
			myReportStock = "";
			myReportBankingGL = "";
			myReportMyFavorite = "";

			string tempString = "";
			string tempString1 = "";
			string tempString2 = "";

			// Only the first "@" counts. Everything before it is the function block and everything
			// after it is the report block.
			index = myFunctionSetting.IndexOf("@");
			if (index != -1)
			{
				string functionPart = myFunctionSetting.Substring(0, index);
				// Takes the text after the "@" up to the end. A trailing "@" therefore gives "",
				// which splits to [""], and the report branches are skipped.
				tempString1 = myFunctionSetting.Substring(index + 1, myFunctionSetting.Length - (index + 1));
				mytempString = functionPart.Split(':');
				reports = tempString1.Split(':');
			}
			else
			{
				// When there is no report block, the whole string is the function block. reports
				// keeps its five empty entries.
				mytempString = myFunctionSetting.Split(':');
			}

			// Removes the "Label#" marker and splits the rest on commas. Replace removes every
			// occurrence of the label text, not just the leading one. An empty section such as
			// "Label#" becomes [""], so the per-item converter is still called once, with "".
			myFunctions = mytempString[0].Replace(MainGroup.Customer + "#", "").Split(',');
			myFunctions2 = mytempString[1].Replace(MainGroup.Supplier + "#", "").Split(',');
			myFunctions3 = mytempString[2].Replace(MainGroup.Stock + "#", "").Split(',');
			myFunctions4 = mytempString[3].Replace(MainGroup.BankingGL + "#", "").Split(',');
			// The MyFavorite section is optional. A string with only four sections leaves
			// myFunctions5 null, and the null checks later skip it.
			if (mytempString.Length > 4)
				myFunctions5 = mytempString[4].Replace(MainGroup.MyFavorite + "#", "").Split(',');

			// Each report list is split only when its section text is non-empty. The matching
			// loops below test the same condition, so they never touch a null array.
			if (reports[0].Length > 0) myReports = reports[0].Replace(MainGroup.Customer + "#", "").Split(',');
			if (reports[1].Length > 0) myReports2 = reports[1].Replace(MainGroup.Supplier + "#", "").Split(',');
			if (reports[2].Length > 0) myReports3 = reports[2].Replace(MainGroup.Stock + "#", "").Split(',');
			if (reports[3].Length > 0) myReports4 = reports[3].Replace(MainGroup.BankingGL + "#", "").Split(',');
			if (reports.Length > 4 && reports[4].Length > 0) myReports5 = reports[4].Replace(MainGroup.MyFavorite + "#", "").Split(',');

			// typeOfConversion picks the per-item converter: 0 uses StringEnumConversion, 1 uses
			// StringDefaultConversion, 2 uses SaveStringEnumConversion and 3 uses
			// ReplaceConversion. Any other value skips every branch, so the result is five labels
			// with empty lists. Example, writing each MainGroup label as its member name:
			// "Customer#a,b:Supplier#c:Stock#:BankingGL#d" gives myFunctions ["a","b"], ["c"],
			// [""], ["d"] and a null myFunctions5. The output has the same shape with each item
			// converted, plus an empty "MyFavorite#" section.
			if (typeOfConversion == 0)
			{
				for (int i = 0; i < myFunctions.Length; i++)
				{
					// Same join rule as the builders: a comma after every converted item except
					// the last, so the item count and order are kept.
					if (i != (myFunctions.Length - 1))
					{
						myLinkCustomer = myLinkCustomer + StringEnumConversion(myFunctions[i]) + ",";
					}
					else
					{
						myLinkCustomer = myLinkCustomer + StringEnumConversion(myFunctions[i]);
					}
				}

				for (int j = 0; j < myFunctions2.Length; j++)
				{
					if (j != (myFunctions2.Length - 1))
					{
						myLinkSupplier = myLinkSupplier + StringEnumConversion(myFunctions2[j]) + ",";
					}
					else
					{
						myLinkSupplier = myLinkSupplier + StringEnumConversion(myFunctions2[j]);
					}
				}

				for (int k = 0; k < myFunctions3.Length; k++)
				{
					if (k != (myFunctions3.Length - 1))
					{
						myLinkStock = myLinkStock + StringEnumConversion(myFunctions3[k]) + ",";
					}
					else
					{
						myLinkStock = myLinkStock + StringEnumConversion(myFunctions3[k]);
					}
				}

				for (int l = 0; l < myFunctions4.Length; l++)
				{
					if (l != (myFunctions4.Length - 1))
					{
						myLinkBankingGL = myLinkBankingGL + StringEnumConversion(myFunctions4[l]) + ",";
					}
					else
					{
						myLinkBankingGL = myLinkBankingGL + StringEnumConversion(myFunctions4[l]);
					}
				}
				// A null or zero-length MyFavorite list leaves myLinkMyFavorite empty.
				if (myFunctions5 != null)
					if (myFunctions5.Length != 0)
					{
						for (int l = 0; l < myFunctions5.Length; l++)
						{
							if (l != (myFunctions5.Length - 1))
							{
								myLinkMyFavorite = myLinkMyFavorite + StringEnumConversion(myFunctions5[l]) + ",";
							}
							else
							{
								myLinkMyFavorite = myLinkMyFavorite + StringEnumConversion(myFunctions5[l]);
							}
						}
					}

				// myReports was split under this same condition, so it is non-null here.
				if (reports[0].Length > 0)
				{
					for (int i = 0; i < myReports.Length; i++)
					{
						if (i != (myReports.Length - 1))
						{
							myReportCustomer = myReportCustomer + StringEnumConversion(myReports[i]) + ",";
						}
						else
						{
							myReportCustomer = myReportCustomer + StringEnumConversion(myReports[i]);
						}
					}
				}

				if (reports[1].Length > 0)
				{
					for (int j = 0; j < myReports2.Length; j++)
					{
						if (j != (myReports2.Length - 1))
						{
							myReportSupplier = myReportSupplier + StringEnumConversion(myReports2[j]) + ",";
						}
						else
						{
							myReportSupplier = myReportSupplier + StringEnumConversion(myReports2[j]);
						}
					}
				}

				if (reports[2].Length > 0)
				{
					for (int k = 0; k < myReports3.Length; k++)
					{
						if (k != (myReports3.Length - 1))
						{
							myReportStock = myReportStock + StringEnumConversion(myReports3[k]) + ",";
						}
						else
						{
							myReportStock = myReportStock + StringEnumConversion(myReports3[k]);
						}
					}
				}

				if (reports[3].Length > 0)
				{
					for (int l = 0; l < myReports4.Length; l++)
					{
						if (l != (myReports4.Length - 1))
						{
							myReportBankingGL = myReportBankingGL + StringEnumConversion(myReports4[l]) + ",";
						}
						else
						{
							myReportBankingGL = myReportBankingGL + StringEnumConversion(myReports4[l]);
						}
					}
				}
				// The MyFavorite report section is processed only when the function block had a
				// fifth section and the report block's fifth entry is non-empty.
				if (mytempString.Length > 4)
					if (reports[4].Length > 0)
					{
						for (int k = 0; k < myReports5.Length; k++)
						{
							if (k != (myReports5.Length - 1))
							{
								myReportMyFavorite = myReportMyFavorite + StringEnumConversion(myReports5[k]) + ",";
							}
							else
							{
								myReportMyFavorite = myReportMyFavorite + StringEnumConversion(myReports5[k]);
							}
						}
					}
			}
			else if (typeOfConversion == 1)
			{
				// Type 1: every function and report item goes through StringDefaultConversion. The
				// section handling is otherwise the same as in type 0.
				for (int i = 0; i < myFunctions.Length; i++)
				{
					if (i != (myFunctions.Length - 1))
					{
						myLinkCustomer = myLinkCustomer + StringDefaultConversion(myFunctions[i]) + ",";
					}
					else
					{
						myLinkCustomer = myLinkCustomer + StringDefaultConversion(myFunctions[i]);
					}
				}

				for (int j = 0; j < myFunctions2.Length; j++)
				{
					if (j != (myFunctions2.Length - 1))
					{
						myLinkSupplier = myLinkSupplier + StringDefaultConversion(myFunctions2[j]) + ",";
					}
					else
					{
						myLinkSupplier = myLinkSupplier + StringDefaultConversion(myFunctions2[j]);
					}
				}

				for (int k = 0; k < myFunctions3.Length; k++)
				{
					if (k != (myFunctions3.Length - 1))
					{
						myLinkStock = myLinkStock + StringDefaultConversion(myFunctions3[k]) + ",";
					}
					else
					{
						myLinkStock = myLinkStock + StringDefaultConversion(myFunctions3[k]);
					}
				}

				for (int l = 0; l < myFunctions4.Length; l++)
				{
					if (l != (myFunctions4.Length - 1))
					{
						myLinkBankingGL = myLinkBankingGL + StringDefaultConversion(myFunctions4[l]) + ",";
					}
					else
					{
						myLinkBankingGL = myLinkBankingGL + StringDefaultConversion(myFunctions4[l]);
					}
				}
				// The null and length checks are combined here. An empty list leaves the
				// MyFavorite links empty.
				if (myFunctions5 != null && myFunctions5.Length != 0)
				{
					for (int l = 0; l < myFunctions5.Length; l++)
					{
						if (l != (myFunctions5.Length - 1))
						{
							myLinkMyFavorite = myLinkMyFavorite + StringDefaultConversion(myFunctions5[l]) + ",";
						}
						else
						{
							myLinkMyFavorite = myLinkMyFavorite + StringDefaultConversion(myFunctions5[l]);
						}
					}
				}
				if (reports[0].Length > 0)
				{
					for (int i = 0; i < myReports.Length; i++)
					{
						if (i != (myReports.Length - 1))
						{
							myReportCustomer = myReportCustomer + StringDefaultConversion(myReports[i]) + ",";
						}
						else
						{
							myReportCustomer = myReportCustomer + StringDefaultConversion(myReports[i]);
						}
					}
				}

				if (reports[1].Length > 0)
				{
					for (int j = 0; j < myReports2.Length; j++)
					{
						if (j != (myReports2.Length - 1))
						{
							myReportSupplier = myReportSupplier + StringDefaultConversion(myReports2[j]) + ",";
						}
						else
						{
							myReportSupplier = myReportSupplier + StringDefaultConversion(myReports2[j]);
						}
					}
				}

				if (reports[2].Length > 0)
				{
					for (int k = 0; k < myReports3.Length; k++)
					{
						if (k != (myReports3.Length - 1))
						{
							myReportStock = myReportStock + StringDefaultConversion(myReports3[k]) + ",";
						}
						else
						{
							myReportStock = myReportStock + StringDefaultConversion(myReports3[k]);
						}
					}
				}

				if (reports[3].Length > 0)
				{
					for (int l = 0; l < myReports4.Length; l++)
					{
						if (l != (myReports4.Length - 1))
						{
							myReportBankingGL = myReportBankingGL + StringDefaultConversion(myReports4[l]) + ",";
						}
						else
						{
							myReportBankingGL = myReportBankingGL + StringDefaultConversion(myReports4[l]);
						}
					}
				}
				if (mytempString.Length > 4)
					if (reports[4].Length > 0)
					{
						for (int k = 0; k < myReports5.Length; k++)
						{
							if (k != (myReports5.Length - 1))
							{
								myReportMyFavorite = myReportMyFavorite + StringDefaultConversion(myReports5[k]) + ",";
							}
							else
							{
								myReportMyFavorite = myReportMyFavorite + StringDefaultConversion(myReports5[k]);
							}
						}
					}
			}
			else if (typeOfConversion == 2)
			{
				// Type 2: items go through SaveStringEnumConversion, which turns a parsed setting
				// into its stored form.
				for (int i = 0; i < myFunctions.Length; i++)
				{
					if (i != (myFunctions.Length - 1))
					{
						myLinkCustomer = myLinkCustomer + SaveStringEnumConversion(myFunctions[i]) + ",";
					}
					else
					{
						myLinkCustomer = myLinkCustomer + SaveStringEnumConversion(myFunctions[i]);
					}
				}

				for (int j = 0; j < myFunctions2.Length; j++)
				{
					if (j != (myFunctions2.Length - 1))
					{
						myLinkSupplier = myLinkSupplier + SaveStringEnumConversion(myFunctions2[j]) + ",";
					}
					else
					{
						myLinkSupplier = myLinkSupplier + SaveStringEnumConversion(myFunctions2[j]);
					}
				}

				for (int k = 0; k < myFunctions3.Length; k++)
				{
					if (k != (myFunctions3.Length - 1))
					{
						myLinkStock = myLinkStock + SaveStringEnumConversion(myFunctions3[k]) + ",";
					}
					else
					{
						myLinkStock = myLinkStock + SaveStringEnumConversion(myFunctions3[k]);
					}
				}

				for (int l = 0; l < myFunctions4.Length; l++)
				{
					if (l != (myFunctions4.Length - 1))
					{
						myLinkBankingGL = myLinkBankingGL + SaveStringEnumConversion(myFunctions4[l]) + ",";
					}
					else
					{
						myLinkBankingGL = myLinkBankingGL + SaveStringEnumConversion(myFunctions4[l]);
					}
				}
				// Only null is tested here. A zero-length array simply makes the loop run no
				// times.
				if (myFunctions5 != null)
					for (int l = 0; l < myFunctions5.Length; l++)
					{
						if (l != (myFunctions5.Length - 1))
						{
							myLinkMyFavorite = myLinkMyFavorite + SaveStringEnumConversion(myFunctions5[l]) + ",";
						}
						else
						{
							myLinkMyFavorite = myLinkMyFavorite + SaveStringEnumConversion(myFunctions5[l]);
						}
					}

				if (reports[0].Length > 0)
				{
					for (int i = 0; i < myReports.Length; i++)
					{
						if (i != (myReports.Length - 1))
						{
							myReportCustomer = myReportCustomer + SaveStringEnumConversion(myReports[i]) + ",";
						}
						else
						{
							myReportCustomer = myReportCustomer + SaveStringEnumConversion(myReports[i]);
						}
					}
				}

				if (reports[1].Length > 0)
				{
					for (int j = 0; j < myReports2.Length; j++)
					{
						if (j != (myReports2.Length - 1))
						{
							myReportSupplier = myReportSupplier + SaveStringEnumConversion(myReports2[j]) + ",";
						}
						else
						{
							myReportSupplier = myReportSupplier + SaveStringEnumConversion(myReports2[j]);
						}
					}
				}

				if (reports[2].Length > 0)
				{
					for (int k = 0; k < myReports3.Length; k++)
					{
						if (k != (myReports3.Length - 1))
						{
							myReportStock = myReportStock + SaveStringEnumConversion(myReports3[k]) + ",";
						}
						else
						{
							myReportStock = myReportStock + SaveStringEnumConversion(myReports3[k]);
						}
					}
				}

				if (reports[3].Length > 0)
				{
					for (int l = 0; l < myReports4.Length; l++)
					{
						if (l != (myReports4.Length - 1))
						{
							myReportBankingGL = myReportBankingGL + SaveStringEnumConversion(myReports4[l]) + ",";
						}
						else
						{
							myReportBankingGL = myReportBankingGL + SaveStringEnumConversion(myReports4[l]);
						}
					}
				}
				if (mytempString.Length > 4)
					if (reports[4].Length > 0)
					{
						for (int k = 0; k < myReports5.Length; k++)
						{
							if (k != (myReports5.Length - 1))
							{
								myReportMyFavorite = myReportMyFavorite + SaveStringEnumConversion(myReports5[k]) + ",";
							}
							else
							{
								myReportMyFavorite = myReportMyFavorite + SaveStringEnumConversion(myReports5[k]);
							}
						}
					}
			}
			else if (typeOfConversion == 3)
			{
				// Type 3: items go through ReplaceConversion. The section handling is the same as
				// in the other branches.
				for (int i = 0; i < myFunctions.Length; i++)
				{
					if (i != (myFunctions.Length - 1))
					{
						myLinkCustomer = myLinkCustomer + ReplaceConversion(myFunctions[i]) + ",";
					}
					else
					{
						myLinkCustomer = myLinkCustomer + ReplaceConversion(myFunctions[i]);
					}
				}

				for (int j = 0; j < myFunctions2.Length; j++)
				{
					if (j != (myFunctions2.Length - 1))
					{
						myLinkSupplier = myLinkSupplier + ReplaceConversion(myFunctions2[j]) + ",";
					}
					else
					{
						myLinkSupplier = myLinkSupplier + ReplaceConversion(myFunctions2[j]);
					}
				}

				for (int k = 0; k < myFunctions3.Length; k++)
				{
					if (k != (myFunctions3.Length - 1))
					{
						myLinkStock = myLinkStock + ReplaceConversion(myFunctions3[k]) + ",";
					}
					else
					{
						myLinkStock = myLinkStock + ReplaceConversion(myFunctions3[k]);
					}
				}

				for (int l = 0; l < myFunctions4.Length; l++)
				{
					if (l != (myFunctions4.Length - 1))
					{
						myLinkBankingGL = myLinkBankingGL + ReplaceConversion(myFunctions4[l]) + ",";
					}
					else
					{
						myLinkBankingGL = myLinkBankingGL + ReplaceConversion(myFunctions4[l]);
					}
				}
				if (myFunctions5 != null)
				{
					for (int l = 0; l < myFunctions5.Length; l++)
					{
						if (l != (myFunctions5.Length - 1))
						{
							myLinkMyFavorite = myLinkMyFavorite + ReplaceConversion(myFunctions5[l]) + ",";
						}
						else
						{
							myLinkMyFavorite = myLinkMyFavorite + ReplaceConversion(myFunctions5[l]);
						}
					}
				}

				if (reports[0].Length > 0)
				{
					for (int i = 0; i < myReports.Length; i++)
					{
						if (i != (myReports.Length - 1))
						{
							myReportCustomer = myReportCustomer + ReplaceConversion(myReports[i]) + ",";
						}
						else
						{
							myReportCustomer = myReportCustomer + ReplaceConversion(myReports[i]);
						}
					}
				}

				if (reports[1].Length > 0)
				{
					for (int j = 0; j < myReports2.Length; j++)
					{
						if (j != (myReports2.Length - 1))
						{
							myReportSupplier = myReportSupplier + ReplaceConversion(myReports2[j]) + ",";
						}
						else
						{
							myReportSupplier = myReportSupplier + ReplaceConversion(myReports2[j]);
						}
					}
				}

				if (reports[2].Length > 0)
				{
					for (int k = 0; k < myReports3.Length; k++)
					{
						if (k != (myReports3.Length - 1))
						{
							myReportStock = myReportStock + ReplaceConversion(myReports3[k]) + ",";
						}
						else
						{
							myReportStock = myReportStock + ReplaceConversion(myReports3[k]);
						}
					}
				}

				if (reports[3].Length > 0)
				{
					for (int l = 0; l < myReports4.Length; l++)
					{
						if (l != (myReports4.Length - 1))
						{
							myReportBankingGL = myReportBankingGL + ReplaceConversion(myReports4[l]) + ",";
						}
						else
						{
							myReportBankingGL = myReportBankingGL + ReplaceConversion(myReports4[l]);
						}
					}
				}
				// This branch tests the report array's own length before reading reports[4],
				// instead of the function block's section count.
				if (reports.Length > 4 && reports[4].Length > 0)
				{
					for (int k = 0; k < myReports5.Length; k++)
					{
						if (k != (myReports5.Length - 1))
						{
							myReportMyFavorite = myReportMyFavorite + ReplaceConversion(myReports5[k]) + ",";
						}
						else
						{
							myReportMyFavorite = myReportMyFavorite + ReplaceConversion(myReports5[k]);
						}
					}
				}
			}

			// The function block is always rebuilt with all five sections, even when the input had
			// only four. For the four-section example above, this adds an empty "MyFavorite#"
			// section.
			tempString = MainGroup.Customer + "#" + myLinkCustomer + ":" + MainGroup.Supplier + "#" + myLinkSupplier + ":" + MainGroup.Stock + "#" + myLinkStock + ":" + MainGroup.BankingGL + "#" + myLinkBankingGL + ":" + MainGroup.MyFavorite + "#" + myLinkMyFavorite;
			// The report block is appended only when the Customer report section was non-empty.
			// Otherwise the result has no "@" part, whatever the other report sections held.
			if (reports[0].Length > 0)
				tempString2 = "@" + MainGroup.Customer + "#" + myReportCustomer + ":" + MainGroup.Supplier + "#" + myReportSupplier + ":" + MainGroup.Stock + "#" + myReportStock + ":" + MainGroup.BankingGL + "#" + myReportBankingGL + ":" + MainGroup.MyFavorite + "#" + myReportMyFavorite;

			return tempString + tempString2;
		}

		/// <summary>
		/// Discards and rebuilds all group state, then shows the currently selected group again.
		/// Only that group's form is created; the other four keep the null formMainFunctions set by
		/// ResetGroupDtl and are built on demand, as linkMyFavorite_Click does.
		/// </summary>
		public void RefreshFunctionVisibility()
		{
			// A fresh main-page object is created from the database setting and image collection.
			// The group function calls in the switch below run on this new instance.
			myMainPage = new A2006MainPage(myDBSetting, imageCollection2);
			// Each GroupDtl is fully nulled, so a group's form is rebuilt the next time it is
			// shown instead of reusing stale lists.
			ResetGroupDtl(out custModule);
			ResetGroupDtl(out supplierModule);
			ResetGroupDtl(out stockModule);
			ResetGroupDtl(out bankingGLModule);
			ResetGroupDtl(out myFavoriteModule);
			InitializeNewFunction();
			// Converts the stored setting with type 0 (StringEnumConversion on every item) and
			// writes the result back. The helper then holds the converted form, and that string is
			// what the next conversion starts from.
			myHomeFormHelper.StringFunctionsSetting = ConvertToDisplay(myHomeFormHelper.StringFunctionsSetting, 0);

			// Only the selected group is rebuilt: group functions first, then its form, then
			// ChangeFunction with the localized group caption. A module value that matches no case
			// leaves every group without a form.
			switch (myCriteria.SelectedModule)
			{
				case MainGroup.Customer:
					myMainPage.CustomerGroupFunctions();
					CreateCustomerModuleNFunctionForm();
					ChangeFunction(custModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_Customer));
					break;

				case MainGroup.Supplier:
					myMainPage.SupplierGroupFunctions();
					CreateSupplierModuleNFunctionForm();
					ChangeFunction(supplierModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_Supplier));
					break;

				case MainGroup.Stock:
					myMainPage.StockGroupFunctions();
					CreateStockModuleNFunctionForm();
					ChangeFunction(stockModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_Stock));
					break;

				case MainGroup.BankingGL:
					myMainPage.BankingGLGroupFunctions();
					CreateBankingModuleNFunctionForm();
					ChangeFunction(bankingGLModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_BankingGL));
					break;

				case MainGroup.MyFavorite:
					myMainPage.MyFavoriteGroupFunctions();
					CreateMyFavoriteModuleNFunctionForm();
					ChangeFunction(myFavoriteModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_MyFavorite));
					break;
			}
		}

		/// <summary>
		/// Sets every field of the GroupDtl to null. For an out parameter the compiler requires
		/// each field to be assigned before return, so a field added to GroupDtl must also be
		/// nulled here.
		/// </summary>
		private void ResetGroupDtl(out GroupDtl gDtl)
		{
			gDtl.formMainFunctions = null;
			gDtl.arrFunctionImage = null;
			gDtl.classActionLink = null;
			gDtl.groupName = null;
			gDtl.strModAllFunctions = null;
			gDtl.strModDefaultFunctions = null;
			gDtl.strModFilteredFunctions = null;
			gDtl.strModReportLinks = null;
			gDtl.strModVisibleFunctions = null;
			gDtl.strModVisibleReportLinks = null;
		}

		/// <summary>
		/// Switches to the MyFavorite group and builds its function form only if it does not exist
		/// yet. After RefreshFunctionVisibility has reset the groups, that includes the first
		/// click.
		/// </summary>
		private void linkMyFavorite_Click(object sender, EventArgs e)
		{
			myCriteria.SelectedModule = MainGroup.MyFavorite;
			// A non-null form is reused as is. Group functions and the form are recreated only
			// when the form is missing.
			if (myFavoriteModule.formMainFunctions == null)
			{
				myMainPage.MyFavoriteGroupFunctions();
				CreateMyFavoriteModuleNFunctionForm();
			}
			ChangeFunction(myFavoriteModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_MyFavorite));
		}

		#endregion

		/// <summary>
		/// Rebuilds the main page and all group data through RefreshFunctionVisibility, then shows
		/// the selected group again.
		/// </summary>
		private void simpleButton1_Click(object sender, EventArgs e)
		{
			RefreshFunctionVisibility();
		}

		/// <summary>
		/// Copies myShowNews into the menu item's check state each time the menu opens, so the
		/// check mark always reflects the current setting.
		/// </summary>
		private void popupMenu1_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			barShowNews.Checked = myShowNews;
		}

		/// <summary>
		/// Flips the show-news setting, shows or hides the news button to match, and stores the new
		/// value in the database registry through DBRegistry.
		/// </summary>
		private void barShowNews_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The field is toggled first because the button visibility and the stored registry
			// value are both read from it.
			myShowNews = !myShowNews;
			sbtnShowNews.Visible = myShowNews;

			// A DBRegistry created for the current database setting receives the ShowNews entry
			// with its new value, so the choice is kept between sessions.
			DBRegistry reg = DBRegistry.Create(myDBSetting);
			CYDETOR.TelroNex.RegistryID.Misc.ShowNews registry = new CYDETOR.TelroNex.RegistryID.Misc.ShowNews();
			registry.NewValue = myShowNews;
			reg.SetValue(registry);
		}

		/// <summary>
		/// Opens the news display through ShowNews. The button is only visible while myShowNews is
		/// true.
		/// </summary>
		private void sbtnShowNews_Click(object sender, EventArgs e)
		{
			ShowNews();
		}
	}
}
