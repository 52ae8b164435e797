/*
 * Holds the top-level page and content settings of a report: page size, orientation, margins,
 * title and column positions, page header and footer, titles, report footer items and the report
 * table. The constructor gives every reference a value, and the setters for Margins, Header and
 * Footer reject null, so those members never return null. Titles, ReportFooter and Table have no
 * setters; callers change their contents in place.
 */
using System;
using System.Collections;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
	public class ReportModel
	{
		private bool myLandscape;
		private int myPageWidth;
		private int myPageHeight;
		private Margins myMargins;
		private int myTitleTop;
		private int myColumnTop;
		private PageInfo myHeader;
		private PageInfo myFooter;
		private bool myReportFooterNewPage;
		private ArrayList myTitles;
		private ArrayList myReportFooter;
		private ReportTable myTable;
		private bool myTrialVersion;

		/// <summary>
		/// Stored on its own; setting it changes neither PageWidth nor PageHeight here.
		/// </summary>
		public bool Landscape
		{
			get { return myLandscape; }
			set { myLandscape = value; }
		}

		/// <summary>
		/// Page width, page height, TitleTop and ColumnTop take any integer with no range check.
		/// </summary>
		public int PageWidth
		{
			get
			{
				return myPageWidth;
			}
			set
			{
				myPageWidth = value;
			}
		}

		public int PageHeight
		{
			get
			{
				return myPageHeight;
			}
			set
			{
				myPageHeight = value;
			}
		}

		public Margins Margins
		{
			get
			{
				return myMargins;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myMargins = value;
			}
		}

		public int TitleTop
		{
			get
			{
				return myTitleTop;
			}
			set
			{
				myTitleTop = value;
			}
		}

		public int ColumnTop
		{
			get
			{
				return myColumnTop;
			}
			set
			{
				myColumnTop = value;
			}
		}

		public PageInfo Header
		{
			get
			{
				return myHeader;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myHeader = value;
			}
		}

		public PageInfo Footer
		{
			get
			{
				return myFooter;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myFooter = value;
			}
		}

		public bool ReportFooterNewPage
		{
			get
			{
				return myReportFooterNewPage;
			}
			set
			{
				myReportFooterNewPage = value;
			}
		}

		public ArrayList Titles
		{
			get { return myTitles; }
		}

		public ArrayList ReportFooter
		{
			get { return myReportFooter; }
		}

		public ReportTable Table
		{
			get { return myTable; }
		}

		public bool TrialVersion
		{
			get { return myTrialVersion; }
			set { myTrialVersion = value; }
		}

		public ReportModel()
		{
			// The collections and table are created once here and stay the same instances for the
			// model's lifetime.
			myHeader = new PageInfo();
			myFooter = new PageInfo();
			myTitles = new ArrayList();
			myReportFooter = new ArrayList();
			myTable = new ReportTable();

			// Default page size and margins. Margins takes left, right, top and bottom in that
			// order, so the left margin starts at twice the other three.
			PageWidth = 2159;
			PageHeight = 2794;
			Margins = new Margins(50, 25, 25, 25);
		}
	}
}
