/*
 * Edits the document report settings for one document type and saves them. The constructor loads
 * the stored setting for the type. If there is none, it creates a new DocumentReportSetting, then
 * copies its values into the controls. Merge checkboxes for modules the license leaves off are
 * hidden, and the rest are moved into the freed slots. While the user edits, the style combos and
 * format boxes update a live sample label. OK validates both format strings, writes every control
 * back into the same setting object and saves it under the document type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Invoicing
{
	public partial class FormDocumentReportControlSetting : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Database context passed to the setting load, the new default setting, the module-license
		/// lookup and the final save.
		/// </summary>
		DBSetting myDBSetting = null;
		/// <summary>
		/// The single setting object this form edits: loaded or newly created in the constructor,
		/// read into controls once, and written back only by the OK handler.
		/// </summary>
		DocumentReportSetting mySetting = null;
		/// <summary>
		/// Document type code; it picks the default-setting flag, decides whether batch merging is
		/// disabled, and is the key under which the setting is saved.
		/// </summary>
		string myDocType;
		public FormDocumentReportControlSetting(DBSetting dbSetting, string docType)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.AfterInitializeComponent();
			myDBSetting = dbSetting;
			this.Icon = TelroNex.Application.Icon;
			this.myDocType = docType;

                // Any exception from loading or from the cast is swallowed, leaving mySetting
                // null, so the default branch below runs instead of the form failing to open.
                try
                {
                    mySetting = (DocumentReportSetting)DocumentReportControl.LoadSetting(myDBSetting, docType);
                }
                catch { }

                if (mySetting == null)
                {
                    // These eight purchase-side type codes get a new setting built with false;
                    // every other code, including unknown ones, gets true.
                    if (docType == "RQ" || docType == "PO" || docType == "PI" || docType == "CP" || docType == "XP" || docType == "GR" || docType == "GT" || docType == "PR")
                    {
                        mySetting = new DocumentReportSetting(dbSetting, false);
                    }
                    else
                    {
                        mySetting = new DocumentReportSetting(dbSetting, true);
                    }
                }

                // Must run after the fallback above, because InitializeControls reads mySetting
                // without a null check.
                InitializeControls();
		}

		private void InitializeControls()
		{ 
            // Items must exist before SelectedIndex is set below. The combo index is treated as
            // the Style value both here and on OK, so the item order must match the enum order.
            cbStyleDetail.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(Style)));
            cbStylePackageDetail.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(Style)));
			// Styles are set before the format texts so that the text change events, which rebuild
			// the sample labels, already see the stored style.
			cbStyleDetail.SelectedIndex = (int)mySetting.DetailStyle;
            cbStylePackageDetail.SelectedIndex = (int)mySetting.PackageDetailStyle;
            txtedtDetailFormat.Text = mySetting.DetailFormat;
            txtedtPackageDetailFormat.Text = mySetting.PackageDetailFormat;
            txtedtSubTotal.Text = mySetting.SubTotalText;
            txtedtUnitPriceDetail.Text = mySetting.UnitPriceTextDetail;
            txtedtUnitPricePackageDetail.Text = mySetting.UnitPriceTextPackageDetail;

            chkedtAutoMergeDetail.Checked = mySetting.IsApplyAutoMergeDetail;
            chkedtShowNumEachLinesDetail.Checked = mySetting.IsShowNumEachLinesDetail;
            chkedtShowNumEachLinesPackageDetail.Checked = mySetting.IsShowNumEachLinesPackageDetail;
            chkedtMergeDescription.Checked = mySetting.IsMergeDescription;
            chkedtMergeLocation.Checked = mySetting.IsMergeLocation;
            chkedtMergeBatchNo.Checked = mySetting.IsMergeBatchNo;
            chkedtMergeProjNo.Checked = mySetting.IsMergeProjNo;
            chkedtMergeDeptNo.Checked = mySetting.IsMergeDeptNo;
            chkedtMergeUDF.Checked = mySetting.IsMergeUDF;
            chkedtMergeAdjacentLines.Checked = mySetting.IsMergeAdjacentLines;
            chkedtMergeNonAdjacentLines.Checked = mySetting.IsMergeNonAdjacentLines;

            // For these types the batch merge box is only greyed out. Its loaded value is still
            // written back on OK.
            if (myDocType == "QT" ||
                myDocType == "SO" ||
                myDocType == "XS" ||
                myDocType == "RQ" ||
                myDocType == "PO" ||
                myDocType == "XP")
            {
                chkedtMergeBatchNo.Enabled = false;
            }
            // Runs after the values are loaded, so hidden checkboxes keep their loaded Checked
            // state and are saved unchanged.
            SetModuleFeature();
		}

        /// <summary>
        /// Hides merge checkboxes whose module is off. It places each enabled one, in the fixed
        /// order Location, BatchNo, ProjNo, DeptNo, UDF, into the next free slot.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController ctlr = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            List<DevExpress.XtraEditors.CheckEdit> checkboxList = new List<DevExpress.XtraEditors.CheckEdit>();
            // Five slots in 96-DPI design units scaled by AutoScaleDimensions.Height/96. With
            // Height 120 the factor is 1.25, so 64 becomes 80, and 14 becomes 17.5, which
            // Math.Round (to even) turns into 18.
            Point[] point = new Point[]{
                new Point(){X=CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 14)),Y=CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 39))},
                new Point(){X=CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 14)),Y=CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 64))},
                new Point(){X=CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 149 )),Y=CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 14))},
                new Point(){X=CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 149 )),Y=CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 39))},
                new Point(){X=CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 149 )),Y=CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 64))},
            };
            // The add order decides the slot. With only Project and UDF enabled, ProjNo takes the
            // first slot at (14,39) and UDF the second at (14,64).
            if (ctlr.MultiLocationStock.Enable) checkboxList.Add(chkedtMergeLocation);
            else this.chkedtMergeLocation.Visible = false;
            if (ctlr.BatchNo.Enable) checkboxList.Add(chkedtMergeBatchNo);
            else this.chkedtMergeBatchNo.Visible = false;
            if (ctlr.Project.Enable) checkboxList.Add(chkedtMergeProjNo);
            else this.chkedtMergeProjNo.Visible = false;
            if (ctlr.Department.Enable) checkboxList.Add(chkedtMergeDeptNo);
            else this.chkedtMergeDeptNo.Visible = false;
            if (ctlr.UDF.Has) checkboxList.Add(chkedtMergeUDF);
            else this.chkedtMergeUDF.Visible = false;

            // At most five checkboxes can be added, matching the five points, so the index never
            // runs past the array.
            for (int i = 0; i < checkboxList.Count; i++)
            {
                checkboxList[i].Location = point[i];
            }
        }

		/// <summary>
		/// The checks run in order, and the first failure shows an error and returns with the form
		/// still open. In that case nothing is copied into mySetting or saved.
		/// </summary>
		private void sbtnOK_Click(object sender, System.EventArgs e)
		{
            if (txtedtDetailFormat.Text.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.ErrorMsg_DetailFormatCannotEmpty));
                return;
            }

            if (txtedtPackageDetailFormat.Text.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.ErrorMsg_PackageDetailFormatCannotEmpty));
                return;
            }

            // Each format must hold the placeholder that string.Format fills with the line number.
            if (!txtedtDetailFormat.Text.Contains("{0}"))
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.ErrorMsg_DetailFormatMustContainWord) + " {0}.");
                return;
            }

            if (!txtedtPackageDetailFormat.Text.Contains("{0}"))
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.ErrorMsg_PackageDetailFormatMustContainWord) + " {0}.");
                return;
            }

            try
            {
                // Contains alone accepts strings such as "{0} of {1}" or "{0} {", which throw
                // FormatException here because only one argument exists. "No. {0}" formats to "No.
                // 1" and passes.
                string.Format(txtedtDetailFormat.Text, "1");
            }
            catch (FormatException)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.ErrorMsg_DetailIncorrectFormat, txtedtDetailFormat.Text));
                return;
            }

            try
            {
                string.Format(txtedtPackageDetailFormat.Text, "1");
            }
            catch (FormatException)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.ErrorMsg_PackageDetailIncorrectFormat, txtedtPackageDetailFormat.Text));
                return;
            }


            // All values are copied only after every check has passed, so a rejected OK leaves
            // mySetting untouched.
            mySetting.IsApplyAutoMergeDetail = chkedtAutoMergeDetail.Checked;
            mySetting.IsShowNumEachLinesDetail = chkedtShowNumEachLinesDetail.Checked;
            mySetting.IsShowNumEachLinesPackageDetail = chkedtShowNumEachLinesPackageDetail.Checked;
            mySetting.IsMergeDescription = chkedtMergeDescription.Checked;
            mySetting.IsMergeLocation = chkedtMergeLocation.Checked;
            mySetting.IsMergeBatchNo = chkedtMergeBatchNo.Checked;
            mySetting.IsMergeProjNo = chkedtMergeProjNo.Checked;
            mySetting.IsMergeDeptNo = chkedtMergeDeptNo.Checked;
            mySetting.IsMergeUDF = chkedtMergeUDF.Checked;
            mySetting.IsMergeAdjacentLines = chkedtMergeAdjacentLines.Checked;
            mySetting.IsMergeNonAdjacentLines = chkedtMergeNonAdjacentLines.Checked;
            
            // Casts the combo index back to Style, mirroring the load in InitializeControls.
            mySetting.DetailStyle = (Style)cbStyleDetail.SelectedIndex;
            mySetting.PackageDetailStyle = (Style)cbStylePackageDetail.SelectedIndex;
            mySetting.DetailFormat = txtedtDetailFormat.Text;
            mySetting.PackageDetailFormat = txtedtPackageDetailFormat.Text;
            mySetting.SubTotalText = txtedtSubTotal.Text;
            mySetting.UnitPriceTextDetail = txtedtUnitPriceDetail.Text;
            mySetting.UnitPriceTextPackageDetail = txtedtUnitPricePackageDetail.Text;

			// Saves under myDocType, the same key the constructor loaded from.
			DocumentReportControl.SaveSetting(myDBSetting, mySetting, myDocType);
            this.Close();
		}

		/// <summary>
		/// Closes without touching mySetting, so every edit made in the form is discarded.
		/// </summary>
		private void sbtnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Rebuilds the detail sample. Style index 0 to 4 picks "1", "A", "a", "I" or "i", and any
        /// other index leaves an empty token. With style 3 and "Item {0})" the label reads the
        /// localized Sample text plus ": Item I)". A malformed format shows only the prefix instead
        /// of throwing.
        /// </summary>
        private void txtedtDetailFormat_EditValueChanged(object sender, EventArgs e)
        {
            string sSample = "";
            if (cbStyleDetail.SelectedIndex == 0) sSample = "1";
            if (cbStyleDetail.SelectedIndex == 1) sSample = "A";
            if (cbStyleDetail.SelectedIndex == 2) sSample = "a";
            if (cbStyleDetail.SelectedIndex == 3) sSample = "I";
            if (cbStyleDetail.SelectedIndex == 4) sSample = "i";
            try
            {
                lblSampleDetail.Text = CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.Sample) + ": " + string.Format(txtedtDetailFormat.Text, sSample);
            }
            catch
            {
                lblSampleDetail.Text = CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.Sample) + ": ";
            }
        }

        /// <summary>
        /// Same preview as the detail handler, driven by the package-detail combo and format box.
        /// </summary>
        private void txtedtPackageDetailFormat_EditValueChanged(object sender, EventArgs e)
        {
            string sSample = "";
            if (cbStylePackageDetail.SelectedIndex == 0) sSample = "1";
            if (cbStylePackageDetail.SelectedIndex == 1) sSample = "A";
            if (cbStylePackageDetail.SelectedIndex == 2) sSample = "a";
            if (cbStylePackageDetail.SelectedIndex == 3) sSample = "I";
            if (cbStylePackageDetail.SelectedIndex == 4) sSample = "i";
            try
            {
                lblSamplePackageDetail.Text = CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.Sample) + ": " + string.Format(txtedtPackageDetailFormat.Text, sSample);
            }
            catch
            {
                lblSamplePackageDetail.Text = CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.Sample) + ": ";
            }
        }

        /// <summary>
        /// Triggered by a style change rather than a text change. It rebuilds the same detail
        /// sample so both edits keep the label current.
        /// </summary>
        private void cbStyleDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sSample = "";
            if (cbStyleDetail.SelectedIndex == 0) sSample = "1";
            if (cbStyleDetail.SelectedIndex == 1) sSample = "A";
            if (cbStyleDetail.SelectedIndex == 2) sSample = "a";
            if (cbStyleDetail.SelectedIndex == 3) sSample = "I";
            if (cbStyleDetail.SelectedIndex == 4) sSample = "i";
            try
            {
                lblSampleDetail.Text = CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.Sample) + ": " + string.Format(txtedtDetailFormat.Text, sSample);
            }
            catch
            {
                lblSampleDetail.Text = CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.Sample) + ": ";
            }
        }

        /// <summary>
        /// Style-change counterpart for the package-detail sample.
        /// </summary>
        private void cbStylePackageDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sSample = "";
            if (cbStylePackageDetail.SelectedIndex == 0) sSample = "1";
            if (cbStylePackageDetail.SelectedIndex == 1) sSample = "A";
            if (cbStylePackageDetail.SelectedIndex == 2) sSample = "a";
            if (cbStylePackageDetail.SelectedIndex == 3) sSample = "I";
            if (cbStylePackageDetail.SelectedIndex == 4) sSample = "i";
            try
            {
                lblSamplePackageDetail.Text = CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.Sample) + ": " + string.Format(txtedtPackageDetailFormat.Text, sSample);
            }
            catch
            {
                lblSamplePackageDetail.Text = CYDETOR.Localization.Localizer.GetString(DocumentReportControlStringId.Sample) + ": ";
            }
        }

        /// <summary>
        /// Keeps the two merge modes mutually exclusive. Checking Adjacent clears NonAdjacent,
        /// whose handler sets Adjacent true again, which is unchanged, so the chain stops there.
        /// </summary>
        private void chkedtMergeAdjacentLines_CheckedChanged(object sender, EventArgs e)
        {
            chkedtMergeNonAdjacentLines.Checked = !chkedtMergeAdjacentLines.Checked;
        }

        /// <summary>
        /// Mirror of the Adjacent handler. Together the two keep exactly one of the pair checked
        /// after any change.
        /// </summary>
        private void chkedtMergeNonAdjacentLines_CheckedChanged(object sender, EventArgs e)
        {
            chkedtMergeAdjacentLines.Checked = !chkedtMergeNonAdjacentLines.Checked;
        }
	}
}
