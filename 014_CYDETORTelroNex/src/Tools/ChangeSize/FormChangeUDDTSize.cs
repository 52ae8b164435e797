/*
 * Lets the user pick a user-defined type, see its current length and set a new one. The
 * constructor builds the resizer and fills the combo from the enum's localized names, so a combo
 * index is cast straight back to the enum. Selecting a name reloads the current size and the spin
 * editor's bounds. The Change button runs the resize and reports the outcome in the status log and
 * a message box. It then reloads the values so the editor shows the size now stored in the
 * database.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Tools.ChangeSize {
	public partial class FormChangeUDDTSize : DevExpress.XtraEditors.XtraForm {

        private DBSetting myDBSetting;
		private ChangeSizeUserDefinedDataTypeName myUDDTName;
		private ChangeSizeDataType myDataType;
		private ChangeSize myChangeSize;
		/// <summary>
		/// Size read just before the last change or reload; shown as the old size in status and
		/// activity messages.
		/// </summary>
		private Int64 myCurrSize;

        public FormChangeUDDTSize(DBSetting dbSetting) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = CYDETOR.TelroNex.Application.Icon;

			this.myDBSetting = dbSetting;
			myChangeSize = ChangeSize.Create(this.myDBSetting);
			// Designer items are replaced by the enum's localized names in enum order, which every
			// index-to-enum cast in this form depends on.
			cbEdtUDDTName.Properties.Items.Clear();
			cbEdtUDDTName.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ChangeSizeUserDefinedDataTypeName)));
			myUDDTName = ChangeSizeUserDefinedDataTypeName.d_AccNo;
			myDataType = ChangeSizeDataType.NVarChar;
			// Starts on d_AccNo; the load handler selects its index to bring the combo in line.
			myCurrSize = myChangeSize.QueryCurrUDDTSize(myUDDTName);
		}

		private void ShowStatusLog() {
			SuspendLayout();
			if (chkedtShowStatusLog.Checked) {
				this.pnBottomStatusLog.Visible = true;
			}
			else {
				this.pnBottomStatusLog.Visible = false;
			}
			ResumeLayout();
		}

		private void FormChangeUDDTSize_Load(object sender, System.EventArgs e) {
			this.ShowStatusLog();
			// When this changes the edit value, the change handler runs ReloadUDDTValue, setting
			// the bounds and current size for the selected type.
			cbEdtUDDTName.SelectedIndex= (int)myUDDTName;
			new FormControlUtil(myDBSetting).InitControls(this);

			// ActivityStream
			Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangeUDDTSizeWindow, new object[] { UserAuthentication.GetOrCreate(myDBSetting).LoginUserID }), "");
		}

		private void chkedtShowStatusLog_EditValueChanged(object sender, System.EventArgs e) {
			this.ShowStatusLog();
		}

		private void sbtnChange_Click(object sender, System.EventArgs e) {
			Int64 newSize = CYDETOR.Data.Convert.ToInt64(spEdtUDDTSize.Value);
			Boolean bOK = false;
			string errMsg = string.Empty;
			// Both buttons stay disabled until the finally block, so a second click or a close
			// cannot start while the resize runs.
			this.sbtnChange.Enabled = false;
			this.sbtnClose.Enabled = false;
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				myUDDTName = (ChangeSizeUserDefinedDataTypeName)cbEdtUDDTName.SelectedIndex;
				myDataType = ChangeSizeDataType.NVarChar;
				// Re-read here so the status log reports the size before this change.
				myCurrSize = myChangeSize.QueryCurrUDDTSize(myUDDTName);
				bOK = myChangeSize.ChangeUDDTSize(myUDDTName, myDataType, newSize);
			} catch (Exception ex) {
				errMsg = ex.Message;
				// A SQL truncation error means existing data is longer than the requested length,
				// so it is replaced by a shrink-failure text naming the type and new size.
				if (ex is SqlException && ex.Message.Contains("String or binary data would be truncated")) {
					errMsg = Localizer.GetString(ToolsStringId.Status_UnableShrinkUDDTSize, myUDDTName.ToString(), newSize);
				}
			} finally {
				// On success, the sizes are written to the log and the activity is recorded with
				// that text. The completion message is then appended and shown.
				if (bOK) {
					String message = Localizer.GetString(ToolsStringId.ShowMessage_ChangeUDDTSizeCompleted, myUDDTName.ToString());
					memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_ChangeUDDTSizeSuccessfully,
						myUDDTName.ToString(),
						myCurrSize.ToString(),
						newSize.ToString());
					memoedtStatusLog.Update();
					Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.ChangedUDDTSize, new object[] { UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, myUDDTName.ToString() }), memoedtStatusLog.Text);
					this.memoedtStatusLog.Text = this.memoedtStatusLog.Text + Environment.NewLine + Environment.NewLine + message;
					memoedtStatusLog.Update();
					AppMessage.ShowMessage(this, message);
				}
				else {
					String message = Localizer.GetString(ToolsStringId.Status_FailedToChangeUDDTSize,
						myUDDTName.ToString(),
						myCurrSize.ToString(),
						newSize.ToString(),
						errMsg);

					memoedtStatusLog.Text = message;
					memoedtStatusLog.Update();
					AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeUDDTSize, myUDDTName.ToString()));
					// On failure the status log is forced visible so the error details can be
					// read.
					if (!chkedtShowStatusLog.Checked) {
						chkedtShowStatusLog.Checked = true;
					}
				}
				Cursor.Current = oldCursor;
				this.sbtnChange.Enabled = true;
				this.sbtnClose.Enabled = true;
			}
			// Reloads after either outcome so the editor shows the size now stored and the bounds
			// for the selected type.
			ReloadUDDTValue();
		}

		private void sbtnClose_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void cbEdtUDDTName_EditValueChanged(object sender, EventArgs e) {
			ReloadUDDTValue();
		}

		private void ReloadUDDTValue() {
			myUDDTName = (ChangeSizeUserDefinedDataTypeName)cbEdtUDDTName.SelectedIndex;
			myDataType = ChangeSizeDataType.NVarChar;
			myCurrSize = myChangeSize.QueryCurrUDDTSize(myUDDTName);
			// Bounds are set before the value so the current size is applied within the new type's
			// range; e.g. d_ItemGroup allows 8 to 50.
			spEdtUDDTSize.Properties.MinValue = myChangeSize.GetUDDTMinSize(myUDDTName);
			spEdtUDDTSize.Properties.MaxValue = myChangeSize.GetUDDTMaxSize(myUDDTName);
			spEdtUDDTSize.Value = myCurrSize;
		}
	}
}
