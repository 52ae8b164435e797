/*
 * Edits one credit term in a modal dialog, moving between an encoded terms string, a CreditTerm
 * object and a set of editors. The Terms setter parses a string with CreditTerm and checks one of
 * six check edits that share a radio group. It also fills the day, month and discount fields for
 * that choice. Each CheckedChanged handler shows the matching panel and rebuilds the display text
 * through GetDisplayTerm. On OK, btnOK_Click validates the fields, builds a CreditTerm through
 * ValidateCreditTerm and stores its string, which the Terms getter returns. Setting DialogResult
 * to None keeps the dialog open after a failed check.
 */
using System;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Controls;
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using Convert = System.Convert;

namespace CYDETOR.TelroNex.GeneralMaint.Terms
{
	public class DialogTermsMaintenance : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Set by the edit and check handlers, and cleared by the Terms setter and ResetIsModified.
		/// myCancelButton_Click reads it to decide whether to ask before discarding changes.
		/// </summary>
		bool myIsModified = false;
		/// <summary>
		/// Re-entrancy guard. While one CheckedChanged handler runs, the others return at once.
		/// Those handlers never read Checked, so they would otherwise act on the uncheck events
		/// that the radio group raises.
		/// </summary>
		bool myInUpdate = false;
		private DBSetting myDBSetting;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitFormControls must run after myDBSetting is assigned, because the form-control
		/// utility is built from it.
		/// </summary>
		public DialogTermsMaintenance(DBSetting dbSetting)
		{
			InitializeComponent();
			this.AfterInitializeComponent();
			
			myDBSetting = dbSetting;
			this.Icon = Application.Icon;
			InitFormControls();
		}
		
		void InitFormControls()
		{
			new XtraUtils.FormControlUtil(myDBSetting).InitControls(this);
		}
		
		/// <summary>
		/// The getter trims the text, so btnOK_Click's empty and length checks ignore leading and
		/// trailing spaces.
		/// </summary>
		public string DisplayTerm
		{
			get {return edtDisplayTerm.Text.Trim();}
			set {edtDisplayTerm.Text = value;}
		}
		
		string myTerms;
		/// <summary>
		/// The setter does not store value. The getter returns only what btnOK_Click last built.
		/// </summary>
		public string Terms
		{
			get { return myTerms; }
			set
			{
				CreditTerm term = new CreditTerm(value);
				// Only the matching edit is checked here; the shared radio group unchecks the
				// others. A change fires that edit's handler, which marks the form modified and
				// rewrites edtDisplayTerm.
				if (term.TermType == CreditTermType.Cash)
				{
					chkedtCash.Checked = true;
				}
				else if (term.TermType == CreditTermType.COD)
				{
					chkedtCOD.Checked = true;
				}
				else if (term.TermType == CreditTermType.DueInNumberOfDays)
				{
					chkedtDuesInNoOfDay.Checked = true;
					edtNoOfDays.Text = term.Days.ToString();
				}
				else
				{
					// Here Days at 1 or more is a day of a later month. Days at 0 or below counts
					// back from month end.
					if (term.Days >= 1)
					{
						//1st day to 31th day of the next month
						chkedtDueNextMonth.Checked = true;
						edtDaysDueNextMonth.Text = term.Days.ToString();
						edtNoOfMonthsDueNextMonth.Text = term.NumOfMonths.ToString();
					}
					else
					{
						// Reverses the encoding in ValidateCreditTerm. For example, Days -4 gives
						// 5 days before month end, and Days 0 gives 1, which GetDisplayTerm calls
						// the last day.
						int daysBefore = (1 - term.Days);
						
						// NumOfMonths at 0 or below marks the current month, matching what
						// ValidateCreditTerm writes for chkedtDueBeforeEndOfTheMonth.
						if (term.NumOfMonths <= 0)
						{
							chkedtDueBeforeEndOfTheMonth.Checked = true;
							edtDaysDueBeforeEndOfTheMonth.Text = daysBefore.ToString();
						}
						else
						{
							chkedtDueBeforeEndOfNextMonth.Checked = true;
							edtDaysDueBeforeEndOfNextMonth.Text = daysBefore.ToString();
							edtNoOfMonthsDueBeforeEndOfNextMonth.Text = term.NumOfMonths.ToString();
						}
					}
				}
				
                // Discounts apply only to the dated term types. A negative DiscountDays means no
                // discount, and btnOK_Click stores -1 when the field is left empty.
                if ((term.TermType == CreditTermType.DueInNumberOfDays) || (term.TermType == CreditTermType.DueOnNextMonth))
                {
                    if (term.DiscountDays >= 0)
                    {
                        edtDiscountDays.Text = term.DiscountDays.ToString();
                        edtDiscountPercent.Text = term.DiscountPercent.ToString();
                    }
                }
                    
				// Cleared last, because the check edits set above may already have run handlers
				// that set the flag.
				myIsModified = false;
			}
		}
		
		public void ResetIsModified()
		{
			myIsModified = false;
		}
		
		/// <summary>
		/// Shows an error and focuses the editor, then returns -1 for text that is not an integer
		/// or is zero or negative. Callers treat any result of 0 or less as a failure.
		/// </summary>
		int ValidateNoOfDays(DevExpress.XtraEditors.TextEdit edit)
		{
			int value;
			if (int.TryParse(edit.Text.Trim(), out value))
			{
				if (value <= 0)
				{
					AppMessage.ShowErrorMessage(
							Localizer.GetString(GeneralMaintStringId.ErrorNoOfDaysMustBePositive));
					edit.Focus();
					return -1;
				}
				else
				{
					return value;
				}
			}
			else
			{
				AppMessage.ShowErrorMessage(
						Localizer.GetString(GeneralMaintStringId.ErrorInvalidNoOfDays));
				edit.Focus();
				return -1;
			}
		}
		
		/// <summary>
		/// Same contract as ValidateNoOfDays, but with the month error messages.
		/// </summary>
		int ValidateNoOfMonths(DevExpress.XtraEditors.TextEdit edit)
		{
			int value;
			if (int.TryParse(edit.Text.Trim(), out value))
			{
				if (value <= 0)
				{
					AppMessage.ShowErrorMessage(
							Localizer.GetString(GeneralMaintStringId.ErrorNoOfMonthsMustBePositive));
					edit.Focus();
					return -1;
				}
				else
				{
					return value;
				}
			}
			else
			{
				AppMessage.ShowErrorMessage(
						Localizer.GetString(GeneralMaintStringId.ErrorInvalidNoOfMonths));
				edit.Focus();
				return -1;
			}
		}
		
		/// <summary>
		/// Builds a CreditTerm from the checked option, using the encoding the Terms setter reads
		/// back. It returns null as soon as a field fails, and the error has already been shown by
		/// then. The final else also runs when no option is checked.
		/// </summary>
		CreditTerm ValidateCreditTerm()
		{
			CreditTerm term;
			
			if (chkedtCash.Checked)
			{
				// Cash and COD come from literal strings parsed by CreditTerm, the same texts
				// GetDisplayTerm shows.
				term = new CreditTerm("Cash");
			}
			else if (chkedtCOD.Checked)
			{
				term = new CreditTerm("C.O.D.");
			}
			else
			{
				term = new CreditTerm();
				if (chkedtDuesInNoOfDay.Checked)
				{
					term.TermType = CreditTermType.DueInNumberOfDays;
					int days = ValidateNoOfDays(edtNoOfDays);
					if (days <= 0)
					{
						return null;
					}
					else
					{
						term.Days = days;
					}
				}
				else if (chkedtDueNextMonth.Checked)
				{
					term.TermType = CreditTermType.DueOnNextMonth;
					int days = ValidateNoOfDays(edtDaysDueNextMonth);
					if (days <= 0)
					{
						return null;
					}
					else
					{
						term.Days = days;
					}
					
					int months = ValidateNoOfMonths(edtNoOfMonthsDueNextMonth);
					if (months <= 0)
					{
						return null;
					}
					else
					{
						term.NumOfMonths = months;
					}
				}
				else if (chkedtDueBeforeEndOfTheMonth.Checked)
				{
					term.TermType = CreditTermType.DueOnNextMonth;
					// Zero months marks the current month; the Terms setter tests for 0 or below.
					term.NumOfMonths = 0;
						
					int days = ValidateNoOfDays(edtDaysDueBeforeEndOfTheMonth);
					if (days <= 0)
					{
						return null;
					}
					else
					{
						// The count before month end is stored as 1 - days. For example, 5 gives
						// Days -4, and 1 gives Days 0, meaning the last day.
						term.Days = 1 - days;
					}
				}
				else
				{
					term.TermType = CreditTermType.DueOnNextMonth;
					
					int days = ValidateNoOfDays(edtDaysDueBeforeEndOfNextMonth);
					if (days <= 0)
					{
						return null;
					}
					else
					{
						term.Days = 1 - days;
					}
					
					int months = ValidateNoOfMonths(edtNoOfMonthsDueBeforeEndOfNextMonth);
					if (months <= 0)
					{
						return null;
					}
					else
					{
						term.NumOfMonths = months;
					}
				}
			}
			return term;
		}
		
		/// <summary>
		/// Silent version of ValidateNoOfDays for building display text. Bad or non-positive input
		/// gives 0 with no message, so typing never pops up errors.
		/// </summary>
		int GetNoOfDays(DevExpress.XtraEditors.TextEdit edit)
		{
			int value;
			if (int.TryParse(edit.Text.Trim(), out value))
			{
				if (value <= 0)
				{
					return 0;
				}
				else
				{
					return value;
				}
			}
			else
			{
				return 0;
			}
		}
		
		int GetNoOfMonths(DevExpress.XtraEditors.TextEdit edit)
		{
			int value;
			if (int.TryParse(edit.Text.Trim(), out value))
			{
				if (value <= 0)
				{
					return 0;
				}
				else
				{
					return value;
				}
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Builds the display text from the current editor values. The discount prefix appears only
		/// when both discount values parse and are positive. For example, percent 2, days 10 and
		/// Net 30 give "2% 10, Net 30 days".
		/// </summary>
		string GetDisplayTerm()
		{
			if (chkedtCash.Checked)
			{
				return "Cash";
			}
			if (chkedtCOD.Checked)
			{
				return "C.O.D.";
			}
			
			short discountDays = -1;
			decimal discountPercent = -1;
			if (edtDiscountDays.Text.Trim().Length > 0)
			{
				// Convert.ToInt16 throws on non-numeric or out-of-range text. The catch leaves -1,
				// which suppresses the prefix.
				try {discountDays = Convert.ToInt16(edtDiscountDays.Text.Trim());} catch {}
				
				if (edtDiscountPercent.Text.Trim().Length > 0)
				{
					try {discountPercent = Convert.ToDecimal(edtDiscountPercent.Text.Trim());} catch {}
				}
			}
					
			string discStr = "";
			if ((discountDays > 0) && (discountPercent > 0))
			{
				discStr = String.Format("{0}% {1}, ", discountPercent, discountDays);
			}
			
			if (chkedtDuesInNoOfDay.Checked)
			{
				return discStr + String.Format("Net {0} days", GetNoOfDays(edtNoOfDays));
			}
			else if (chkedtDueNextMonth.Checked)
			{
				int days = GetNoOfDays(edtDaysDueNextMonth);
				int months = GetNoOfMonths(edtNoOfMonthsDueNextMonth);

				// One month reads as "Next Month"; any other count names the number of months.
				if (months == 1)
				{
					return discStr + String.Format("Net {0}th days Next Month", days);
				}
				else
				{
					return discStr + String.Format("Net {0}th days Next {1} Month", days, months);
				}

			}
			else if (chkedtDueBeforeEndOfTheMonth.Checked)
			{
				int days = GetNoOfDays(edtDaysDueBeforeEndOfTheMonth);
				// A value of 1 means the last day, since it is stored as Days 0.
				if (days == 1)
				{
					return discStr + "Last day of the month";
				}
				else
				{
					return discStr + String.Format("{0} days before month end", days);
				}
			}
			else
			{
				int days = GetNoOfDays(edtDaysDueBeforeEndOfNextMonth);
				int months = GetNoOfMonths(edtNoOfMonthsDueBeforeEndOfNextMonth);
				
				// Months 1 to 3 get fixed wording; higher counts use a "th" suffix.
				if (days == 1)
				{
					if (months == 1)
					{
						return discStr + "Last day of the next month";
					}
					else if (months == 2)
					{
						return discStr + "Last day of the 2nd month";
					}
					else if (months == 3)
					{
						return discStr + "Last day of the 3rd month";
					}
					else
					{
						return discStr + String.Format("Last day of the {0}th month", months);
					}
				}
				else
				{
					if (months == 1)
					{
						return discStr + String.Format("{0} days before next month end", days);
					}
					else if (months == 2)
					{
						return discStr + String.Format("{0} days before 2nd month end", days);
					}
					else if (months == 3)
					{
						return discStr + String.Format("{0} days before 3rd month end", days);
					}
					else
					{
						return discStr + String.Format("{0} days before {1}th month end", days, months);
					}
				}
			}
			
		}

		/// <summary>
		/// myOKButton carries DialogResult.OK, so the dialog closes after this handler unless a
		/// check sets DialogResult to None.
		/// </summary>
		void btnOK_Click(object sender, EventArgs e)
		{
			if (DisplayTerm.Length == 0)
			{
				string message = Localizer.GetString(GeneralMaintStringId.ErrorEmptyDisplayTerm);
				AppMessage.ShowErrorMessage(this, message);
				this.DialogResult = DialogResult.None;
				edtDisplayTerm.Focus();
				return;
			}
			
			// edtDisplayTerm also has MaxLength 30, so this catches text set from code, such as a
			// long generated term.
			if (DisplayTerm.Length > 30)
			{
				string message = Localizer.GetString(GeneralMaintStringId.ErrorDisplayTermOverSize);
				AppMessage.ShowErrorMessage(this, message);
				this.DialogResult = DialogResult.None;
				edtDisplayTerm.Focus();
				return;
			}
			
			CreditTerm creditTerm = ValidateCreditTerm();
			if (creditTerm == null)
			{
				this.DialogResult = DialogResult.None;
				return;
            }
            
			// The -1 defaults stay for Cash and COD even when the discount fields hold text, and
			// also when a field is left empty.
			short discountDays = -1;
			decimal discountPercent = -1;
			if ((creditTerm.TermType == CreditTermType.DueOnNextMonth) || (creditTerm.TermType == CreditTermType.DueInNumberOfDays))
			{
				if (edtDiscountDays.Text.Trim().Length > 0)
				{
					try { discountDays = Convert.ToInt16(edtDiscountDays.Text.Trim()); }
					catch
					{
						AppMessage.ShowErrorMessage(this, Localizer.GetString(GeneralMaintStringId.TermsMaint_InvalidDiscDays));
						this.DialogResult = DialogResult.None;
						edtDiscountDays.Focus();
						return;
					}
					
					// The percent is read only when discount days were entered. A percent with no
					// days stays -1.
					if (edtDiscountPercent.Text.Trim().Length > 0)
					{
						try { discountPercent = Convert.ToDecimal(edtDiscountPercent.Text.Trim()); }
						catch
						{
							AppMessage.ShowErrorMessage(this, Localizer.GetString(GeneralMaintStringId.TermsMaint_InvalidDiscPercent));
							this.DialogResult = DialogResult.None;
							edtDiscountPercent.Focus();
							return;
						}
					}
				}
			}
			
			creditTerm.DiscountDays = discountDays;
			creditTerm.DiscountPercent = discountPercent;

			// myTerms is assigned only here, so Terms returns null until OK succeeds.
			myTerms = creditTerm.ToString();
		}
		
		/// <summary>
		/// myCancelButton carries DialogResult.Cancel. Setting None keeps the dialog open when the
		/// user declines to discard changes.
		/// </summary>
		void myCancelButton_Click(object sender, EventArgs e)
		{
			if (myIsModified)
			{
				if (!AppMessage.ShowConfirmCancelChangesMessage())
				{
					this.DialogResult = DialogResult.None;
				}
			}
		}
		
		void SetIsModified()
		{
			myIsModified = true;
		}
		
		void txtedtDisplayTerm_EditValueChanged(object sender, EventArgs e)
		{
			SetIsModified();
		}

		/// <summary>
		/// Each option handler follows one pattern: return if guarded, mark modified, set
		/// myInUpdate, then show only its own panel. The finally block resets the guard even if
		/// GetDisplayTerm throws.
		/// </summary>
		void chkedtDueNextMonth_CheckedChanged(object sender, EventArgs e)
		{
			if (myInUpdate)
			{
				return;
			}
			
			SetIsModified();
			
			myInUpdate = true;
			try
			{
				pnlDuesInNoOfDay.Visible = false;
				pnlDueNextMonth.Visible = true;
				pnlDueBeforeEndOfTheMonth.Visible = false;
				pnlDueBeforeEndOfNextMonth.Visible = false;
			
				// Overwrites any display text the user typed with text generated from the current
				// fields.
				edtDisplayTerm.Text = GetDisplayTerm();
				
				this.grpDiscount.Visible = true;
			}
			finally
			{
				myInUpdate = false;
			}
		}
		
		void chkedtDuesInNoOfDay_CheckedChanged(object sender, EventArgs e)
		{
			if (myInUpdate)
			{
				return;
			}
			
			SetIsModified();
			
			myInUpdate = true;
			try
			{
				pnlDuesInNoOfDay.Visible = true;
				pnlDueNextMonth.Visible = false;
				pnlDueBeforeEndOfTheMonth.Visible = false;
				pnlDueBeforeEndOfNextMonth.Visible = false;
				
				edtDisplayTerm.Text = GetDisplayTerm();
				
				this.grpDiscount.Visible = true;
			}
			finally
			{
				myInUpdate = false;
			}
		}

		/// <summary>
		/// COD and Cash have no fields, so all four panels and the discount group are hidden. The
		/// literal text matches what GetDisplayTerm returns for them.
		/// </summary>
		void chkedtCOD_CheckedChanged(object sender, EventArgs e)
		{
			if (myInUpdate)
			{
				return;
			}
			
			SetIsModified();
			
			myInUpdate = true;
			try
			{
				pnlDuesInNoOfDay.Visible = false;
				pnlDueNextMonth.Visible = false;
				pnlDueBeforeEndOfTheMonth.Visible = false;
				pnlDueBeforeEndOfNextMonth.Visible = false;
				
				edtDisplayTerm.Text = "C.O.D.";
				
				this.grpDiscount.Visible = false;
			}
			finally
			{
				myInUpdate = false;
			}
		}

		void chkedtCash_CheckedChanged(object sender, EventArgs e)
		{
			if (myInUpdate)
			{
				return;
			}
			
			SetIsModified();
			
			myInUpdate = true;
			try
			{
				pnlDuesInNoOfDay.Visible = false;
				pnlDueNextMonth.Visible = false;
				pnlDueBeforeEndOfTheMonth.Visible = false;
				pnlDueBeforeEndOfNextMonth.Visible = false;
				
				edtDisplayTerm.Text = "Cash";
				
				this.grpDiscount.Visible = false;
			}
			finally
			{
				myInUpdate = false;
			}
		}

		void chkedtDueBeforeEndOfTheMonth_CheckedChanged(object sender, EventArgs e)
		{
			if (myInUpdate)
			{
				return;
			}
			
			SetIsModified();
			
			myInUpdate = true;
			try
			{
				pnlDuesInNoOfDay.Visible = false;
				pnlDueNextMonth.Visible = false;
				pnlDueBeforeEndOfTheMonth.Visible = true;
				pnlDueBeforeEndOfNextMonth.Visible = false;
			
				edtDisplayTerm.Text = GetDisplayTerm();
				
				this.grpDiscount.Visible = true;
			}
			finally
			{
				myInUpdate = false;
			}
		}

		void chkedtDueBeforeEndOfNextMonth_CheckedChanged(object sender, EventArgs e)
		{
			if (myInUpdate)
			{
				return;
			}
			
			SetIsModified();
			
			myInUpdate = true;
			try
			{
				pnlDuesInNoOfDay.Visible = false;
				pnlDueNextMonth.Visible = false;
				pnlDueBeforeEndOfTheMonth.Visible = false;
				pnlDueBeforeEndOfNextMonth.Visible = true;
				
				edtDisplayTerm.Text = GetDisplayTerm();
				
				this.grpDiscount.Visible = true;
			}
			finally
			{
				myInUpdate = false;
			}
		}
		
		/// <summary>
		/// Wired to the Validated event of all eight number and discount editors, not only the one
		/// in its name. Leaving any of them rewrites the display text, and this path is not guarded
		/// by myInUpdate.
		/// </summary>
		void edtDaysDueBeforeEndOfTheMonth_Validated(object sender, EventArgs e)
		{
			SetIsModified();
			
			edtDisplayTerm.Text = GetDisplayTerm();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogTermsMaintenance));
			this.label1 = new System.Windows.Forms.Label();
			this.edtDisplayTerm = new DevExpress.XtraEditors.TextEdit();
			this.panel1 = new System.Windows.Forms.Panel();
			this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkedtDueBeforeEndOfNextMonth = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtDueBeforeEndOfTheMonth = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtDueNextMonth = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtDuesInNoOfDay = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtCOD = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtCash = new DevExpress.XtraEditors.CheckEdit();
			this.lblDue = new System.Windows.Forms.Label();
			this.lbldays = new System.Windows.Forms.Label();
			this.edtNoOfDays = new DevExpress.XtraEditors.TextEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.grpDiscount = new DevExpress.XtraEditors.GroupControl();
			this.label5 = new System.Windows.Forms.Label();
			this.edtDiscountPercent = new DevExpress.XtraEditors.TextEdit();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.edtDiscountDays = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlDueBeforeEndOfTheMonth = new DevExpress.XtraEditors.PanelControl();
			this.label13 = new System.Windows.Forms.Label();
			this.edtDaysDueBeforeEndOfTheMonth = new DevExpress.XtraEditors.TextEdit();
			this.label14 = new System.Windows.Forms.Label();
			this.pnlDueBeforeEndOfNextMonth = new DevExpress.XtraEditors.PanelControl();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.edtNoOfMonthsDueBeforeEndOfNextMonth = new DevExpress.XtraEditors.TextEdit();
			this.edtDaysDueBeforeEndOfNextMonth = new DevExpress.XtraEditors.TextEdit();
			this.label11 = new System.Windows.Forms.Label();
			this.pnlDueNextMonth = new DevExpress.XtraEditors.PanelControl();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.edtNoOfMonthsDueNextMonth = new DevExpress.XtraEditors.TextEdit();
			this.edtDaysDueNextMonth = new DevExpress.XtraEditors.TextEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.pnlDuesInNoOfDay = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.edtDisplayTerm.Properties)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtDueBeforeEndOfNextMonth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtDueBeforeEndOfTheMonth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtDueNextMonth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtDuesInNoOfDay.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtCOD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtCash.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtNoOfDays.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpDiscount)).BeginInit();
			this.grpDiscount.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtDiscountPercent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtDiscountDays.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDueBeforeEndOfTheMonth)).BeginInit();
			this.pnlDueBeforeEndOfTheMonth.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtDaysDueBeforeEndOfTheMonth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDueBeforeEndOfNextMonth)).BeginInit();
			this.pnlDueBeforeEndOfNextMonth.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtDaysDueBeforeEndOfNextMonth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDueNextMonth)).BeginInit();
			this.pnlDueNextMonth.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtNoOfMonthsDueNextMonth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtDaysDueNextMonth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDuesInNoOfDay)).BeginInit();
			this.pnlDuesInNoOfDay.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// edtDisplayTerm
			// 
			resources.ApplyResources(this.edtDisplayTerm, "edtDisplayTerm");
			this.edtDisplayTerm.Name = "edtDisplayTerm";
			this.edtDisplayTerm.Properties.AccessibleDescription = resources.GetString("edtDisplayTerm.Properties.AccessibleDescription");
			this.edtDisplayTerm.Properties.AccessibleName = resources.GetString("edtDisplayTerm.Properties.AccessibleName");
			this.edtDisplayTerm.Properties.AutoHeight = ((bool)(resources.GetObject("edtDisplayTerm.Properties.AutoHeight")));
			this.edtDisplayTerm.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDisplayTerm.Properties.Mask.AutoComplete")));
			this.edtDisplayTerm.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDisplayTerm.Properties.Mask.BeepOnError")));
			this.edtDisplayTerm.Properties.Mask.EditMask = resources.GetString("edtDisplayTerm.Properties.Mask.EditMask");
			this.edtDisplayTerm.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDisplayTerm.Properties.Mask.IgnoreMaskBlank")));
			this.edtDisplayTerm.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDisplayTerm.Properties.Mask.MaskType")));
			this.edtDisplayTerm.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDisplayTerm.Properties.Mask.PlaceHolder")));
			this.edtDisplayTerm.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDisplayTerm.Properties.Mask.SaveLiteral")));
			this.edtDisplayTerm.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDisplayTerm.Properties.Mask.ShowPlaceHolders")));
			this.edtDisplayTerm.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDisplayTerm.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtDisplayTerm.Properties.MaxLength = 30;
			this.edtDisplayTerm.Properties.NullValuePrompt = resources.GetString("edtDisplayTerm.Properties.NullValuePrompt");
			this.edtDisplayTerm.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDisplayTerm.Properties.NullValuePromptShowForEmptyValue")));
			this.edtDisplayTerm.EditValueChanged += new System.EventHandler(this.txtedtDisplayTerm_EditValueChanged);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.myCancelButton);
			this.panel1.Controls.Add(this.myOKButton);
			this.panel1.Name = "panel1";
			// 
			// myCancelButton
			// 
			resources.ApplyResources(this.myCancelButton, "myCancelButton");
			this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.myCancelButton.Name = "myCancelButton";
			this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
			// 
			// myOKButton
			// 
			resources.ApplyResources(this.myOKButton, "myOKButton");
			this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.myOKButton.Name = "myOKButton";
			this.myOKButton.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.chkedtDueBeforeEndOfNextMonth);
			this.groupBox1.Controls.Add(this.chkedtDueBeforeEndOfTheMonth);
			this.groupBox1.Controls.Add(this.chkedtDueNextMonth);
			this.groupBox1.Controls.Add(this.chkedtDuesInNoOfDay);
			this.groupBox1.Controls.Add(this.chkedtCOD);
			this.groupBox1.Controls.Add(this.chkedtCash);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// chkedtDueBeforeEndOfNextMonth
			// 
			resources.ApplyResources(this.chkedtDueBeforeEndOfNextMonth, "chkedtDueBeforeEndOfNextMonth");
			this.chkedtDueBeforeEndOfNextMonth.Name = "chkedtDueBeforeEndOfNextMonth";
			this.chkedtDueBeforeEndOfNextMonth.Properties.AccessibleDescription = resources.GetString("chkedtDueBeforeEndOfNextMonth.Properties.AccessibleDescription");
			this.chkedtDueBeforeEndOfNextMonth.Properties.AccessibleName = resources.GetString("chkedtDueBeforeEndOfNextMonth.Properties.AccessibleName");
			this.chkedtDueBeforeEndOfNextMonth.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDueBeforeEndOfNextMonth.Properties.AutoHeight")));
			this.chkedtDueBeforeEndOfNextMonth.Properties.Caption = resources.GetString("chkedtDueBeforeEndOfNextMonth.Properties.Caption");
			this.chkedtDueBeforeEndOfNextMonth.Properties.DisplayValueChecked = resources.GetString("chkedtDueBeforeEndOfNextMonth.Properties.DisplayValueChecked");
			this.chkedtDueBeforeEndOfNextMonth.Properties.DisplayValueGrayed = resources.GetString("chkedtDueBeforeEndOfNextMonth.Properties.DisplayValueGrayed");
			this.chkedtDueBeforeEndOfNextMonth.Properties.DisplayValueUnchecked = resources.GetString("chkedtDueBeforeEndOfNextMonth.Properties.DisplayValueUnchecked");
			this.chkedtDueBeforeEndOfNextMonth.Properties.RadioGroupIndex = 0;
			this.chkedtDueBeforeEndOfNextMonth.TabStop = false;
			this.chkedtDueBeforeEndOfNextMonth.CheckedChanged += new System.EventHandler(this.chkedtDueBeforeEndOfNextMonth_CheckedChanged);
			// 
			// chkedtDueBeforeEndOfTheMonth
			// 
			resources.ApplyResources(this.chkedtDueBeforeEndOfTheMonth, "chkedtDueBeforeEndOfTheMonth");
			this.chkedtDueBeforeEndOfTheMonth.Name = "chkedtDueBeforeEndOfTheMonth";
			this.chkedtDueBeforeEndOfTheMonth.Properties.AccessibleDescription = resources.GetString("chkedtDueBeforeEndOfTheMonth.Properties.AccessibleDescription");
			this.chkedtDueBeforeEndOfTheMonth.Properties.AccessibleName = resources.GetString("chkedtDueBeforeEndOfTheMonth.Properties.AccessibleName");
			this.chkedtDueBeforeEndOfTheMonth.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDueBeforeEndOfTheMonth.Properties.AutoHeight")));
			this.chkedtDueBeforeEndOfTheMonth.Properties.Caption = resources.GetString("chkedtDueBeforeEndOfTheMonth.Properties.Caption");
			this.chkedtDueBeforeEndOfTheMonth.Properties.DisplayValueChecked = resources.GetString("chkedtDueBeforeEndOfTheMonth.Properties.DisplayValueChecked");
			this.chkedtDueBeforeEndOfTheMonth.Properties.DisplayValueGrayed = resources.GetString("chkedtDueBeforeEndOfTheMonth.Properties.DisplayValueGrayed");
			this.chkedtDueBeforeEndOfTheMonth.Properties.DisplayValueUnchecked = resources.GetString("chkedtDueBeforeEndOfTheMonth.Properties.DisplayValueUnchecked");
			this.chkedtDueBeforeEndOfTheMonth.Properties.RadioGroupIndex = 0;
			this.chkedtDueBeforeEndOfTheMonth.TabStop = false;
			this.chkedtDueBeforeEndOfTheMonth.CheckedChanged += new System.EventHandler(this.chkedtDueBeforeEndOfTheMonth_CheckedChanged);
			// 
			// chkedtDueNextMonth
			// 
			resources.ApplyResources(this.chkedtDueNextMonth, "chkedtDueNextMonth");
			this.chkedtDueNextMonth.Name = "chkedtDueNextMonth";
			this.chkedtDueNextMonth.Properties.AccessibleDescription = resources.GetString("chkedtDueNextMonth.Properties.AccessibleDescription");
			this.chkedtDueNextMonth.Properties.AccessibleName = resources.GetString("chkedtDueNextMonth.Properties.AccessibleName");
			this.chkedtDueNextMonth.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDueNextMonth.Properties.AutoHeight")));
			this.chkedtDueNextMonth.Properties.Caption = resources.GetString("chkedtDueNextMonth.Properties.Caption");
			this.chkedtDueNextMonth.Properties.DisplayValueChecked = resources.GetString("chkedtDueNextMonth.Properties.DisplayValueChecked");
			this.chkedtDueNextMonth.Properties.DisplayValueGrayed = resources.GetString("chkedtDueNextMonth.Properties.DisplayValueGrayed");
			this.chkedtDueNextMonth.Properties.DisplayValueUnchecked = resources.GetString("chkedtDueNextMonth.Properties.DisplayValueUnchecked");
			this.chkedtDueNextMonth.Properties.RadioGroupIndex = 0;
			this.chkedtDueNextMonth.TabStop = false;
			this.chkedtDueNextMonth.CheckedChanged += new System.EventHandler(this.chkedtDueNextMonth_CheckedChanged);
			// 
			// chkedtDuesInNoOfDay
			// 
			resources.ApplyResources(this.chkedtDuesInNoOfDay, "chkedtDuesInNoOfDay");
			this.chkedtDuesInNoOfDay.Name = "chkedtDuesInNoOfDay";
			this.chkedtDuesInNoOfDay.Properties.AccessibleDescription = resources.GetString("chkedtDuesInNoOfDay.Properties.AccessibleDescription");
			this.chkedtDuesInNoOfDay.Properties.AccessibleName = resources.GetString("chkedtDuesInNoOfDay.Properties.AccessibleName");
			this.chkedtDuesInNoOfDay.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDuesInNoOfDay.Properties.AutoHeight")));
			this.chkedtDuesInNoOfDay.Properties.Caption = resources.GetString("chkedtDuesInNoOfDay.Properties.Caption");
			this.chkedtDuesInNoOfDay.Properties.DisplayValueChecked = resources.GetString("chkedtDuesInNoOfDay.Properties.DisplayValueChecked");
			this.chkedtDuesInNoOfDay.Properties.DisplayValueGrayed = resources.GetString("chkedtDuesInNoOfDay.Properties.DisplayValueGrayed");
			this.chkedtDuesInNoOfDay.Properties.DisplayValueUnchecked = resources.GetString("chkedtDuesInNoOfDay.Properties.DisplayValueUnchecked");
			this.chkedtDuesInNoOfDay.Properties.RadioGroupIndex = 0;
			this.chkedtDuesInNoOfDay.TabStop = false;
			this.chkedtDuesInNoOfDay.CheckedChanged += new System.EventHandler(this.chkedtDuesInNoOfDay_CheckedChanged);
			// 
			// chkedtCOD
			// 
			resources.ApplyResources(this.chkedtCOD, "chkedtCOD");
			this.chkedtCOD.Name = "chkedtCOD";
			this.chkedtCOD.Properties.AccessibleDescription = resources.GetString("chkedtCOD.Properties.AccessibleDescription");
			this.chkedtCOD.Properties.AccessibleName = resources.GetString("chkedtCOD.Properties.AccessibleName");
			this.chkedtCOD.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtCOD.Properties.AutoHeight")));
			this.chkedtCOD.Properties.Caption = resources.GetString("chkedtCOD.Properties.Caption");
			this.chkedtCOD.Properties.DisplayValueChecked = resources.GetString("chkedtCOD.Properties.DisplayValueChecked");
			this.chkedtCOD.Properties.DisplayValueGrayed = resources.GetString("chkedtCOD.Properties.DisplayValueGrayed");
			this.chkedtCOD.Properties.DisplayValueUnchecked = resources.GetString("chkedtCOD.Properties.DisplayValueUnchecked");
			this.chkedtCOD.Properties.RadioGroupIndex = 0;
			this.chkedtCOD.TabStop = false;
			this.chkedtCOD.CheckedChanged += new System.EventHandler(this.chkedtCOD_CheckedChanged);
			// 
			// chkedtCash
			// 
			resources.ApplyResources(this.chkedtCash, "chkedtCash");
			this.chkedtCash.Name = "chkedtCash";
			this.chkedtCash.Properties.AccessibleDescription = resources.GetString("chkedtCash.Properties.AccessibleDescription");
			this.chkedtCash.Properties.AccessibleName = resources.GetString("chkedtCash.Properties.AccessibleName");
			this.chkedtCash.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtCash.Properties.AutoHeight")));
			this.chkedtCash.Properties.Caption = resources.GetString("chkedtCash.Properties.Caption");
			this.chkedtCash.Properties.DisplayValueChecked = resources.GetString("chkedtCash.Properties.DisplayValueChecked");
			this.chkedtCash.Properties.DisplayValueGrayed = resources.GetString("chkedtCash.Properties.DisplayValueGrayed");
			this.chkedtCash.Properties.DisplayValueUnchecked = resources.GetString("chkedtCash.Properties.DisplayValueUnchecked");
			this.chkedtCash.Properties.RadioGroupIndex = 0;
			this.chkedtCash.TabStop = false;
			this.chkedtCash.CheckedChanged += new System.EventHandler(this.chkedtCash_CheckedChanged);
			// 
			// lblDue
			// 
			resources.ApplyResources(this.lblDue, "lblDue");
			this.lblDue.Name = "lblDue";
			// 
			// lbldays
			// 
			resources.ApplyResources(this.lbldays, "lbldays");
			this.lbldays.Name = "lbldays";
			// 
			// edtNoOfDays
			// 
			resources.ApplyResources(this.edtNoOfDays, "edtNoOfDays");
			this.edtNoOfDays.Name = "edtNoOfDays";
			this.edtNoOfDays.Properties.AccessibleDescription = resources.GetString("edtNoOfDays.Properties.AccessibleDescription");
			this.edtNoOfDays.Properties.AccessibleName = resources.GetString("edtNoOfDays.Properties.AccessibleName");
			this.edtNoOfDays.Properties.AutoHeight = ((bool)(resources.GetObject("edtNoOfDays.Properties.AutoHeight")));
			this.edtNoOfDays.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtNoOfDays.Properties.Mask.AutoComplete")));
			this.edtNoOfDays.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtNoOfDays.Properties.Mask.BeepOnError")));
			this.edtNoOfDays.Properties.Mask.EditMask = resources.GetString("edtNoOfDays.Properties.Mask.EditMask");
			this.edtNoOfDays.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtNoOfDays.Properties.Mask.IgnoreMaskBlank")));
			this.edtNoOfDays.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtNoOfDays.Properties.Mask.MaskType")));
			this.edtNoOfDays.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtNoOfDays.Properties.Mask.PlaceHolder")));
			this.edtNoOfDays.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtNoOfDays.Properties.Mask.SaveLiteral")));
			this.edtNoOfDays.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtNoOfDays.Properties.Mask.ShowPlaceHolders")));
			this.edtNoOfDays.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtNoOfDays.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtNoOfDays.Properties.NullValuePrompt = resources.GetString("edtNoOfDays.Properties.NullValuePrompt");
			this.edtNoOfDays.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtNoOfDays.Properties.NullValuePromptShowForEmptyValue")));
			this.edtNoOfDays.Validated += new System.EventHandler(this.edtDaysDueBeforeEndOfTheMonth_Validated);
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.grpDiscount);
			this.panelControl1.Controls.Add(this.edtDisplayTerm);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.groupBox1);
			this.panelControl1.Controls.Add(this.pnlDueBeforeEndOfTheMonth);
			this.panelControl1.Controls.Add(this.pnlDueBeforeEndOfNextMonth);
			this.panelControl1.Controls.Add(this.pnlDueNextMonth);
			this.panelControl1.Controls.Add(this.pnlDuesInNoOfDay);
			this.panelControl1.Name = "panelControl1";
			// 
			// grpDiscount
			// 
			resources.ApplyResources(this.grpDiscount, "grpDiscount");
			this.grpDiscount.Controls.Add(this.label5);
			this.grpDiscount.Controls.Add(this.edtDiscountPercent);
			this.grpDiscount.Controls.Add(this.label4);
			this.grpDiscount.Controls.Add(this.label3);
			this.grpDiscount.Controls.Add(this.edtDiscountDays);
			this.grpDiscount.Controls.Add(this.label2);
			this.grpDiscount.Name = "grpDiscount";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// edtDiscountPercent
			// 
			resources.ApplyResources(this.edtDiscountPercent, "edtDiscountPercent");
			this.edtDiscountPercent.Name = "edtDiscountPercent";
			this.edtDiscountPercent.Properties.AccessibleDescription = resources.GetString("edtDiscountPercent.Properties.AccessibleDescription");
			this.edtDiscountPercent.Properties.AccessibleName = resources.GetString("edtDiscountPercent.Properties.AccessibleName");
			this.edtDiscountPercent.Properties.AutoHeight = ((bool)(resources.GetObject("edtDiscountPercent.Properties.AutoHeight")));
			this.edtDiscountPercent.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDiscountPercent.Properties.Mask.AutoComplete")));
			this.edtDiscountPercent.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDiscountPercent.Properties.Mask.BeepOnError")));
			this.edtDiscountPercent.Properties.Mask.EditMask = resources.GetString("edtDiscountPercent.Properties.Mask.EditMask");
			this.edtDiscountPercent.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDiscountPercent.Properties.Mask.IgnoreMaskBlank")));
			this.edtDiscountPercent.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDiscountPercent.Properties.Mask.MaskType")));
			this.edtDiscountPercent.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDiscountPercent.Properties.Mask.PlaceHolder")));
			this.edtDiscountPercent.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDiscountPercent.Properties.Mask.SaveLiteral")));
			this.edtDiscountPercent.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDiscountPercent.Properties.Mask.ShowPlaceHolders")));
			this.edtDiscountPercent.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDiscountPercent.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtDiscountPercent.Properties.NullValuePrompt = resources.GetString("edtDiscountPercent.Properties.NullValuePrompt");
			this.edtDiscountPercent.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDiscountPercent.Properties.NullValuePromptShowForEmptyValue")));
			this.edtDiscountPercent.Validated += new System.EventHandler(this.edtDaysDueBeforeEndOfTheMonth_Validated);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// edtDiscountDays
			// 
			resources.ApplyResources(this.edtDiscountDays, "edtDiscountDays");
			this.edtDiscountDays.Name = "edtDiscountDays";
			this.edtDiscountDays.Properties.AccessibleDescription = resources.GetString("edtDiscountDays.Properties.AccessibleDescription");
			this.edtDiscountDays.Properties.AccessibleName = resources.GetString("edtDiscountDays.Properties.AccessibleName");
			this.edtDiscountDays.Properties.AutoHeight = ((bool)(resources.GetObject("edtDiscountDays.Properties.AutoHeight")));
			this.edtDiscountDays.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDiscountDays.Properties.Mask.AutoComplete")));
			this.edtDiscountDays.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDiscountDays.Properties.Mask.BeepOnError")));
			this.edtDiscountDays.Properties.Mask.EditMask = resources.GetString("edtDiscountDays.Properties.Mask.EditMask");
			this.edtDiscountDays.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDiscountDays.Properties.Mask.IgnoreMaskBlank")));
			this.edtDiscountDays.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDiscountDays.Properties.Mask.MaskType")));
			this.edtDiscountDays.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDiscountDays.Properties.Mask.PlaceHolder")));
			this.edtDiscountDays.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDiscountDays.Properties.Mask.SaveLiteral")));
			this.edtDiscountDays.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDiscountDays.Properties.Mask.ShowPlaceHolders")));
			this.edtDiscountDays.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDiscountDays.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtDiscountDays.Properties.NullValuePrompt = resources.GetString("edtDiscountDays.Properties.NullValuePrompt");
			this.edtDiscountDays.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDiscountDays.Properties.NullValuePromptShowForEmptyValue")));
			this.edtDiscountDays.Validated += new System.EventHandler(this.edtDaysDueBeforeEndOfTheMonth_Validated);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// pnlDueBeforeEndOfTheMonth
			// 
			resources.ApplyResources(this.pnlDueBeforeEndOfTheMonth, "pnlDueBeforeEndOfTheMonth");
			this.pnlDueBeforeEndOfTheMonth.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlDueBeforeEndOfTheMonth.Controls.Add(this.label13);
			this.pnlDueBeforeEndOfTheMonth.Controls.Add(this.edtDaysDueBeforeEndOfTheMonth);
			this.pnlDueBeforeEndOfTheMonth.Controls.Add(this.label14);
			this.pnlDueBeforeEndOfTheMonth.Name = "pnlDueBeforeEndOfTheMonth";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// edtDaysDueBeforeEndOfTheMonth
			// 
			resources.ApplyResources(this.edtDaysDueBeforeEndOfTheMonth, "edtDaysDueBeforeEndOfTheMonth");
			this.edtDaysDueBeforeEndOfTheMonth.Name = "edtDaysDueBeforeEndOfTheMonth";
			this.edtDaysDueBeforeEndOfTheMonth.Properties.AccessibleDescription = resources.GetString("edtDaysDueBeforeEndOfTheMonth.Properties.AccessibleDescription");
			this.edtDaysDueBeforeEndOfTheMonth.Properties.AccessibleName = resources.GetString("edtDaysDueBeforeEndOfTheMonth.Properties.AccessibleName");
			this.edtDaysDueBeforeEndOfTheMonth.Properties.AutoHeight = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfTheMonth.Properties.AutoHeight")));
			this.edtDaysDueBeforeEndOfTheMonth.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDaysDueBeforeEndOfTheMonth.Properties.Mask.AutoComplete")));
			this.edtDaysDueBeforeEndOfTheMonth.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfTheMonth.Properties.Mask.BeepOnError")));
			this.edtDaysDueBeforeEndOfTheMonth.Properties.Mask.EditMask = resources.GetString("edtDaysDueBeforeEndOfTheMonth.Properties.Mask.EditMask");
			this.edtDaysDueBeforeEndOfTheMonth.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfTheMonth.Properties.Mask.IgnoreMaskBlank")));
			this.edtDaysDueBeforeEndOfTheMonth.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDaysDueBeforeEndOfTheMonth.Properties.Mask.MaskType")));
			this.edtDaysDueBeforeEndOfTheMonth.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDaysDueBeforeEndOfTheMonth.Properties.Mask.PlaceHolder")));
			this.edtDaysDueBeforeEndOfTheMonth.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfTheMonth.Properties.Mask.SaveLiteral")));
			this.edtDaysDueBeforeEndOfTheMonth.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfTheMonth.Properties.Mask.ShowPlaceHolders")));
			this.edtDaysDueBeforeEndOfTheMonth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfTheMonth.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtDaysDueBeforeEndOfTheMonth.Properties.NullValuePrompt = resources.GetString("edtDaysDueBeforeEndOfTheMonth.Properties.NullValuePrompt");
			this.edtDaysDueBeforeEndOfTheMonth.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfTheMonth.Properties.NullValuePromptShowForEmptyValue")));
			this.edtDaysDueBeforeEndOfTheMonth.Validated += new System.EventHandler(this.edtDaysDueBeforeEndOfTheMonth_Validated);
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// pnlDueBeforeEndOfNextMonth
			// 
			resources.ApplyResources(this.pnlDueBeforeEndOfNextMonth, "pnlDueBeforeEndOfNextMonth");
			this.pnlDueBeforeEndOfNextMonth.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlDueBeforeEndOfNextMonth.Controls.Add(this.label9);
			this.pnlDueBeforeEndOfNextMonth.Controls.Add(this.label10);
			this.pnlDueBeforeEndOfNextMonth.Controls.Add(this.edtNoOfMonthsDueBeforeEndOfNextMonth);
			this.pnlDueBeforeEndOfNextMonth.Controls.Add(this.edtDaysDueBeforeEndOfNextMonth);
			this.pnlDueBeforeEndOfNextMonth.Controls.Add(this.label11);
			this.pnlDueBeforeEndOfNextMonth.Name = "pnlDueBeforeEndOfNextMonth";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// edtNoOfMonthsDueBeforeEndOfNextMonth
			// 
			resources.ApplyResources(this.edtNoOfMonthsDueBeforeEndOfNextMonth, "edtNoOfMonthsDueBeforeEndOfNextMonth");
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Name = "edtNoOfMonthsDueBeforeEndOfNextMonth";
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.AccessibleDescription = resources.GetString("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.AccessibleDescription");
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.AccessibleName = resources.GetString("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.AccessibleName");
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.AutoHeight = ((bool)(resources.GetObject("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.AutoHeight")));
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.AutoComplete")));
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.BeepOnError")));
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.EditMask = resources.GetString("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.EditMask");
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.IgnoreMaskBlank")));
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.MaskType")));
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.PlaceHolder")));
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.SaveLiteral")));
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.ShowPlaceHolders")));
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.NullValuePrompt = resources.GetString("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.NullValuePrompt");
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtNoOfMonthsDueBeforeEndOfNextMonth.Properties.NullValuePromptShowForEmptyValue")));
			this.edtNoOfMonthsDueBeforeEndOfNextMonth.Validated += new System.EventHandler(this.edtDaysDueBeforeEndOfTheMonth_Validated);
			// 
			// edtDaysDueBeforeEndOfNextMonth
			// 
			resources.ApplyResources(this.edtDaysDueBeforeEndOfNextMonth, "edtDaysDueBeforeEndOfNextMonth");
			this.edtDaysDueBeforeEndOfNextMonth.Name = "edtDaysDueBeforeEndOfNextMonth";
			this.edtDaysDueBeforeEndOfNextMonth.Properties.AccessibleDescription = resources.GetString("edtDaysDueBeforeEndOfNextMonth.Properties.AccessibleDescription");
			this.edtDaysDueBeforeEndOfNextMonth.Properties.AccessibleName = resources.GetString("edtDaysDueBeforeEndOfNextMonth.Properties.AccessibleName");
			this.edtDaysDueBeforeEndOfNextMonth.Properties.AutoHeight = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfNextMonth.Properties.AutoHeight")));
			this.edtDaysDueBeforeEndOfNextMonth.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDaysDueBeforeEndOfNextMonth.Properties.Mask.AutoComplete")));
			this.edtDaysDueBeforeEndOfNextMonth.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfNextMonth.Properties.Mask.BeepOnError")));
			this.edtDaysDueBeforeEndOfNextMonth.Properties.Mask.EditMask = resources.GetString("edtDaysDueBeforeEndOfNextMonth.Properties.Mask.EditMask");
			this.edtDaysDueBeforeEndOfNextMonth.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfNextMonth.Properties.Mask.IgnoreMaskBlank")));
			this.edtDaysDueBeforeEndOfNextMonth.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDaysDueBeforeEndOfNextMonth.Properties.Mask.MaskType")));
			this.edtDaysDueBeforeEndOfNextMonth.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDaysDueBeforeEndOfNextMonth.Properties.Mask.PlaceHolder")));
			this.edtDaysDueBeforeEndOfNextMonth.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfNextMonth.Properties.Mask.SaveLiteral")));
			this.edtDaysDueBeforeEndOfNextMonth.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfNextMonth.Properties.Mask.ShowPlaceHolders")));
			this.edtDaysDueBeforeEndOfNextMonth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfNextMonth.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtDaysDueBeforeEndOfNextMonth.Properties.NullValuePrompt = resources.GetString("edtDaysDueBeforeEndOfNextMonth.Properties.NullValuePrompt");
			this.edtDaysDueBeforeEndOfNextMonth.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDaysDueBeforeEndOfNextMonth.Properties.NullValuePromptShowForEmptyValue")));
			this.edtDaysDueBeforeEndOfNextMonth.Validated += new System.EventHandler(this.edtDaysDueBeforeEndOfTheMonth_Validated);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// pnlDueNextMonth
			// 
			resources.ApplyResources(this.pnlDueNextMonth, "pnlDueNextMonth");
			this.pnlDueNextMonth.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlDueNextMonth.Controls.Add(this.label6);
			this.pnlDueNextMonth.Controls.Add(this.label7);
			this.pnlDueNextMonth.Controls.Add(this.edtNoOfMonthsDueNextMonth);
			this.pnlDueNextMonth.Controls.Add(this.edtDaysDueNextMonth);
			this.pnlDueNextMonth.Controls.Add(this.label8);
			this.pnlDueNextMonth.Name = "pnlDueNextMonth";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// edtNoOfMonthsDueNextMonth
			// 
			resources.ApplyResources(this.edtNoOfMonthsDueNextMonth, "edtNoOfMonthsDueNextMonth");
			this.edtNoOfMonthsDueNextMonth.Name = "edtNoOfMonthsDueNextMonth";
			this.edtNoOfMonthsDueNextMonth.Properties.AccessibleDescription = resources.GetString("edtNoOfMonthsDueNextMonth.Properties.AccessibleDescription");
			this.edtNoOfMonthsDueNextMonth.Properties.AccessibleName = resources.GetString("edtNoOfMonthsDueNextMonth.Properties.AccessibleName");
			this.edtNoOfMonthsDueNextMonth.Properties.AutoHeight = ((bool)(resources.GetObject("edtNoOfMonthsDueNextMonth.Properties.AutoHeight")));
			this.edtNoOfMonthsDueNextMonth.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtNoOfMonthsDueNextMonth.Properties.Mask.AutoComplete")));
			this.edtNoOfMonthsDueNextMonth.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtNoOfMonthsDueNextMonth.Properties.Mask.BeepOnError")));
			this.edtNoOfMonthsDueNextMonth.Properties.Mask.EditMask = resources.GetString("edtNoOfMonthsDueNextMonth.Properties.Mask.EditMask");
			this.edtNoOfMonthsDueNextMonth.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtNoOfMonthsDueNextMonth.Properties.Mask.IgnoreMaskBlank")));
			this.edtNoOfMonthsDueNextMonth.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtNoOfMonthsDueNextMonth.Properties.Mask.MaskType")));
			this.edtNoOfMonthsDueNextMonth.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtNoOfMonthsDueNextMonth.Properties.Mask.PlaceHolder")));
			this.edtNoOfMonthsDueNextMonth.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtNoOfMonthsDueNextMonth.Properties.Mask.SaveLiteral")));
			this.edtNoOfMonthsDueNextMonth.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtNoOfMonthsDueNextMonth.Properties.Mask.ShowPlaceHolders")));
			this.edtNoOfMonthsDueNextMonth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtNoOfMonthsDueNextMonth.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtNoOfMonthsDueNextMonth.Properties.NullValuePrompt = resources.GetString("edtNoOfMonthsDueNextMonth.Properties.NullValuePrompt");
			this.edtNoOfMonthsDueNextMonth.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtNoOfMonthsDueNextMonth.Properties.NullValuePromptShowForEmptyValue")));
			this.edtNoOfMonthsDueNextMonth.Validated += new System.EventHandler(this.edtDaysDueBeforeEndOfTheMonth_Validated);
			// 
			// edtDaysDueNextMonth
			// 
			resources.ApplyResources(this.edtDaysDueNextMonth, "edtDaysDueNextMonth");
			this.edtDaysDueNextMonth.Name = "edtDaysDueNextMonth";
			this.edtDaysDueNextMonth.Properties.AccessibleDescription = resources.GetString("edtDaysDueNextMonth.Properties.AccessibleDescription");
			this.edtDaysDueNextMonth.Properties.AccessibleName = resources.GetString("edtDaysDueNextMonth.Properties.AccessibleName");
			this.edtDaysDueNextMonth.Properties.AutoHeight = ((bool)(resources.GetObject("edtDaysDueNextMonth.Properties.AutoHeight")));
			this.edtDaysDueNextMonth.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDaysDueNextMonth.Properties.Mask.AutoComplete")));
			this.edtDaysDueNextMonth.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDaysDueNextMonth.Properties.Mask.BeepOnError")));
			this.edtDaysDueNextMonth.Properties.Mask.EditMask = resources.GetString("edtDaysDueNextMonth.Properties.Mask.EditMask");
			this.edtDaysDueNextMonth.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDaysDueNextMonth.Properties.Mask.IgnoreMaskBlank")));
			this.edtDaysDueNextMonth.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDaysDueNextMonth.Properties.Mask.MaskType")));
			this.edtDaysDueNextMonth.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDaysDueNextMonth.Properties.Mask.PlaceHolder")));
			this.edtDaysDueNextMonth.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDaysDueNextMonth.Properties.Mask.SaveLiteral")));
			this.edtDaysDueNextMonth.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDaysDueNextMonth.Properties.Mask.ShowPlaceHolders")));
			this.edtDaysDueNextMonth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDaysDueNextMonth.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtDaysDueNextMonth.Properties.NullValuePrompt = resources.GetString("edtDaysDueNextMonth.Properties.NullValuePrompt");
			this.edtDaysDueNextMonth.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDaysDueNextMonth.Properties.NullValuePromptShowForEmptyValue")));
			this.edtDaysDueNextMonth.Validated += new System.EventHandler(this.edtDaysDueBeforeEndOfTheMonth_Validated);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// pnlDuesInNoOfDay
			// 
			resources.ApplyResources(this.pnlDuesInNoOfDay, "pnlDuesInNoOfDay");
			this.pnlDuesInNoOfDay.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlDuesInNoOfDay.Controls.Add(this.lbldays);
			this.pnlDuesInNoOfDay.Controls.Add(this.edtNoOfDays);
			this.pnlDuesInNoOfDay.Controls.Add(this.lblDue);
			this.pnlDuesInNoOfDay.Name = "pnlDuesInNoOfDay";
			// 
			// DialogTermsMaintenance
			// 
			this.AcceptButton = this.myOKButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.myCancelButton;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogTermsMaintenance";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.edtDisplayTerm.Properties)).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkedtDueBeforeEndOfNextMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtDueBeforeEndOfTheMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtDueNextMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtDuesInNoOfDay.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtCOD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtCash.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtNoOfDays.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpDiscount)).EndInit();
			this.grpDiscount.ResumeLayout(false);
			this.grpDiscount.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtDiscountPercent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtDiscountDays.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDueBeforeEndOfTheMonth)).EndInit();
			this.pnlDueBeforeEndOfTheMonth.ResumeLayout(false);
			this.pnlDueBeforeEndOfTheMonth.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtDaysDueBeforeEndOfTheMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDueBeforeEndOfNextMonth)).EndInit();
			this.pnlDueBeforeEndOfNextMonth.ResumeLayout(false);
			this.pnlDueBeforeEndOfNextMonth.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtNoOfMonthsDueBeforeEndOfNextMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtDaysDueBeforeEndOfNextMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDueNextMonth)).EndInit();
			this.pnlDueNextMonth.ResumeLayout(false);
			this.pnlDueNextMonth.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtNoOfMonthsDueNextMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtDaysDueNextMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDuesInNoOfDay)).EndInit();
			this.pnlDuesInNoOfDay.ResumeLayout(false);
			this.pnlDuesInNoOfDay.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The six check edits share RadioGroupIndex 0, so checking one unchecks the rest, and each
		/// has its own CheckedChanged handler.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit chkedtCash;
		private DevExpress.XtraEditors.CheckEdit chkedtCOD;
		private DevExpress.XtraEditors.CheckEdit chkedtDueBeforeEndOfNextMonth;
		private DevExpress.XtraEditors.CheckEdit chkedtDueBeforeEndOfTheMonth;
		private DevExpress.XtraEditors.CheckEdit chkedtDueNextMonth;
		private DevExpress.XtraEditors.CheckEdit chkedtDuesInNoOfDay;
		/// <summary>
		/// Hidden by the Cash and COD handlers and shown by the four dated-term handlers.
		/// </summary>
		private DevExpress.XtraEditors.GroupControl grpDiscount;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		/// <summary>
		/// Only one of these four panels is made visible at a time, by the CheckedChanged handlers.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl pnlDueBeforeEndOfNextMonth;
		private DevExpress.XtraEditors.PanelControl pnlDueBeforeEndOfTheMonth;
		private DevExpress.XtraEditors.PanelControl pnlDueNextMonth;
		private DevExpress.XtraEditors.PanelControl pnlDuesInNoOfDay;
		private DevExpress.XtraEditors.SimpleButton myCancelButton;
		private DevExpress.XtraEditors.SimpleButton myOKButton;
		private DevExpress.XtraEditors.TextEdit edtDaysDueBeforeEndOfNextMonth;
		private DevExpress.XtraEditors.TextEdit edtDaysDueBeforeEndOfTheMonth;
		private DevExpress.XtraEditors.TextEdit edtDaysDueNextMonth;
		private DevExpress.XtraEditors.TextEdit edtDiscountDays;
		private DevExpress.XtraEditors.TextEdit edtDiscountPercent;
		private DevExpress.XtraEditors.TextEdit edtDisplayTerm;
		private DevExpress.XtraEditors.TextEdit edtNoOfDays;
		private DevExpress.XtraEditors.TextEdit edtNoOfMonthsDueBeforeEndOfNextMonth;
		private DevExpress.XtraEditors.TextEdit edtNoOfMonthsDueNextMonth;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lbldays;
		private System.Windows.Forms.Label lblDue;
		private System.Windows.Forms.Panel panel1;
	}
}
