/*
 * Lets the user choose how an import treats user access rights and user group access rights: one
 * of three update modes for each, with an admin check box tied to each of the two update modes.
 * The constructor copies the modes and admin flags from the given ImportCriteria into the check
 * boxes. The CheckedChanged handlers make each set of three mode boxes behave like radio buttons
 * and enable an admin box only while its mode is checked. OK writes the choices back into
 * myCriteria, which callers read through Criteria.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CYDETOR.TelroNex.ImportExport.ImportData
{
	public partial class XtraFormAccessRightOption : DevExpress.XtraEditors.XtraForm
	{
		#region ImportCriteria
		/// <summary>
		/// The criteria being edited: ControlSetting reads it and sBtnOK_Click writes the chosen
		/// modes and admin flags into it.
		/// </summary>
		private ImportCriteria myCriteria;
		public ImportCriteria Criteria
		{
			set { myCriteria = value; }
			get { return myCriteria; }
		}
		#endregion

		/// <summary>
		/// InitializeComponent must run before ControlSetting, which sets the check boxes, and
		/// myCriteria must be assigned before ControlSetting reads it.
		/// </summary>
		public XtraFormAccessRightOption(ImportCriteria criteria)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myCriteria = criteria;

			ControlSetting();
			this.Icon = Application.Icon;
		}

		#region ControlSetting
		private void ControlSetting()
		{
			// Clears every box first, so only the mode matching the criteria ends up checked; a
			// mode outside the three cases leaves all boxes unchecked and the admin boxes
			// disabled.
			SetControlToFalse();
			// Setting Checked below also fires the CheckedChanged handlers wired in the designer,
			// which clear the sibling boxes and set the admin box's Enabled state.
			switch (myCriteria.UserAccessRightUpdateMode)
			{
				case ImportCriteria.UpdateMode.Add:
					chkedtUserAccessRight1.Checked = true;
					break;

				case ImportCriteria.UpdateMode.AddAndUpdate:
					chkedtUserAccessRight2.Checked = true;
					chkedtIncludeAdmin2.Enabled = true;
					chkedtIncludeAdmin2.Checked = myCriteria.IncludeAdmin2;
					break;

				case ImportCriteria.UpdateMode.AddAndUpdate_DeleteRestMaster:
					chkedtUserAccessRight3.Checked = true;
					chkedtIncludeAdmin3.Enabled = true;
					chkedtIncludeAdmin3.Checked = myCriteria.IncludeAdmin3;
					break;
			}

			switch (myCriteria.UserGroupAccessRightUpdateMode)
			{
				case ImportCriteria.UpdateMode.Add:
					chkedtUserGroupAccessRight1.Checked = true;
					break;

				case ImportCriteria.UpdateMode.AddAndUpdate:
					chkedtUserGroupAccessRight2.Checked = true;
					chkedtIncludeAdmins2.Enabled = true;
					chkedtIncludeAdmins2.Checked = myCriteria.IncludeAdmins2;
					break;

				case ImportCriteria.UpdateMode.AddAndUpdate_DeleteRestMaster:
					chkedtUserGroupAccessRight3.Checked = true;
					chkedtIncludeAdmins3.Enabled = true;
					chkedtIncludeAdmins3.Checked = myCriteria.IncludeAdmins3;
					break;
			}
		}
		#endregion
                
                private void SetControlToFalse()
		{
                        chkedtUserAccessRight1.Checked = false;
			chkedtUserAccessRight2.Checked = false;
			chkedtUserAccessRight3.Checked = false;
                        chkedtIncludeAdmin2.Checked = false;
			chkedtIncludeAdmin3.Checked = false;
                        chkedtIncludeAdmin2.Enabled = false;
			chkedtIncludeAdmin3.Enabled = false;
                        chkedtUserGroupAccessRight1.Checked = false;
			chkedtUserGroupAccessRight2.Checked = false;
			chkedtUserGroupAccessRight3.Checked = false;
                        chkedtIncludeAdmins2.Checked = false;
			chkedtIncludeAdmins3.Checked = false;
                        chkedtIncludeAdmins2.Enabled = false;
			chkedtIncludeAdmins3.Enabled = false;
		}

		#region Event Handler
		#region Button Click
		private void sBtnOK_Click(object sender, System.EventArgs e)
		{
			// Both groups are checked even if the first fails, so one click can show both error
			// messages.
			bool ok = true;

			#region User Access Right
			if (chkedtUserAccessRight1.Checked)
			{
				myCriteria.UserAccessRightUpdateMode = ImportCriteria.UpdateMode.Add;
			}
			else if (chkedtUserAccessRight2.Checked)
			{
				myCriteria.UserAccessRightUpdateMode = ImportCriteria.UpdateMode.AddAndUpdate;
				myCriteria.IncludeAdmin2 = chkedtIncludeAdmin2.Checked;
			}
			else if (chkedtUserAccessRight3.Checked)
			{
				myCriteria.UserAccessRightUpdateMode = ImportCriteria.UpdateMode.AddAndUpdate_DeleteRestMaster;
				myCriteria.IncludeAdmin3 = chkedtIncludeAdmin3.Checked;
			}
			else
			{
				ok = false;
				AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_SelectUserAccessRightImportOption));
				// sBtnOK has DialogResult OK from the designer, so without resetting it to None
				// the click would close the dialog anyway.
				this.DialogResult = DialogResult.None;
			}
			#endregion

			#region User Group Access Right
			if (chkedtUserGroupAccessRight1.Checked)
			{
				myCriteria.UserGroupAccessRightUpdateMode = ImportCriteria.UpdateMode.Add;
			}
			else if (chkedtUserGroupAccessRight2.Checked)
			{
				myCriteria.UserGroupAccessRightUpdateMode = ImportCriteria.UpdateMode.AddAndUpdate;
				myCriteria.IncludeAdmins2 = chkedtIncludeAdmins2.Checked;
			}
			else if (chkedtUserGroupAccessRight3.Checked)
			{
				myCriteria.UserGroupAccessRightUpdateMode = ImportCriteria.UpdateMode.AddAndUpdate_DeleteRestMaster;
				myCriteria.IncludeAdmins3 = chkedtIncludeAdmins3.Checked;
			}
			else
			{
				ok = false;
				AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_SelectUserGroupAccessRightImportOption));
				this.DialogResult = DialogResult.None;
			}
			#endregion

			// For example, with user mode 2 checked and no group mode, the user mode and
			// IncludeAdmin2 are already saved, one error is shown and the form stays open.
			if (ok)
			{
				this.Close();
			}
		}
		#endregion

		#region CheckedChanged
		/// <summary>
		/// Clears the other two modes only when this box becomes checked; unchecking it leaves no
		/// mode selected, which sBtnOK_Click rejects. Unchecking a sibling fires its handler, which
		/// clears and disables its admin box.
		/// </summary>
		private void chkedtUserGroupAccessRight1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkedtUserGroupAccessRight1.Checked)
			{
				chkedtUserGroupAccessRight2.Checked = false;
				chkedtUserGroupAccessRight3.Checked = false;
			}
		}

		/// <summary>
		/// Unchecking mode 2 also unchecks its admin box, so a flag left checked here cannot reach
		/// the criteria once another mode is chosen.
		/// </summary>
		private void chkedtUserGroupAccessRight2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkedtUserGroupAccessRight2.Checked)
			{
				chkedtUserGroupAccessRight1.Checked = false;
				chkedtUserGroupAccessRight3.Checked = false;
			}
			else
			{
				chkedtIncludeAdmins2.Checked = false;
			}

			// Keeps the admin box editable only while its mode is checked.
			chkedtIncludeAdmins2.Enabled = chkedtUserGroupAccessRight2.Checked;
		}

		/// <summary>
		/// Same rule as mode 2, for mode 3 and chkedtIncludeAdmins3.
		/// </summary>
		private void chkedtUserGroupAccessRight3_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkedtUserGroupAccessRight3.Checked)
			{
				chkedtUserGroupAccessRight1.Checked = false;
				chkedtUserGroupAccessRight2.Checked = false;
			}
			else
			{
				chkedtIncludeAdmins3.Checked = false;
			}

			chkedtIncludeAdmins3.Enabled = chkedtUserGroupAccessRight3.Checked;
		}

		/// <summary>
		/// Mirrors the user group handler: it only clears siblings, since mode 1 has no admin box.
		/// </summary>
		private void chkedtUserAccessRight1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkedtUserAccessRight1.Checked)
			{
				chkedtUserAccessRight2.Checked = false;
				chkedtUserAccessRight3.Checked = false;
			}
		}

		/// <summary>
		/// Unchecking mode 2 clears chkedtIncludeAdmin2, and its Enabled state follows this box.
		/// </summary>
		private void chkedtUserAccessRight2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkedtUserAccessRight2.Checked)
			{
				chkedtUserAccessRight1.Checked = false;
				chkedtUserAccessRight3.Checked = false;
			}
			else
			{
				chkedtIncludeAdmin2.Checked = false;
			}

			chkedtIncludeAdmin2.Enabled = chkedtUserAccessRight2.Checked;
		}

		/// <summary>
		/// Same as mode 2, for mode 3 and chkedtIncludeAdmin3.
		/// </summary>
		private void chkedtUserAccessRight3_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkedtUserAccessRight3.Checked)
			{
				chkedtUserAccessRight1.Checked = false;
				chkedtUserAccessRight2.Checked = false;
			}
			else
			{
				chkedtIncludeAdmin3.Checked = false;
			}

			chkedtIncludeAdmin3.Enabled = chkedtUserAccessRight3.Checked;
		}
		#endregion
		#endregion
	}
}
