/*
 * Drives the GST processor form's actions: committing a GST period, opening linked documents from
 * its grids, and exporting GST attachment files to Excel. A commit runs re-authentication, a
 * confirmation, a GST-03 declaration check and a control-account check, then saves and submits
 * through myEntity. Each grid double-click handler requires a left-button double-click inside a
 * row and the "SYS_BHV_DRILLDOWN" access right, then passes a document type code and key from the
 * focused row to GoToDocument. The export path keeps the attachment-2 include options in form
 * fields, so choices carry over to the next export.
 */
#region UsingDirective
using System;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.ActivityStream;
using System.Drawing;
#endregion

namespace CYDETOR.TelroNex.GSTProcessor
{
	partial class FormGSTProcessor
	{								
		#region GenerateGSTProcessorJE()

		/// <summary>
		/// When the period is not yet submitted, this first asks for credentials, a confirmation
		/// and complete GST-03 info, and any refusal ends it. The later steps run whether or not it
		/// was already submitted.
		/// </summary>
		private void GenerateGSTProcessorJE()
		{
			if (!this.myEntity.Submitted)
			{															
				// The dialog is prefilled with the logged-in user ID, but the ID and password
				// typed into it are what get authenticated. A null result from Authenticate counts
				// as a wrong password.
				using (FormGetUserPassword form = new FormGetUserPassword(Localizer.GetString(GSTProcessorString.ShowMessage_ADMINPasswordRequired), Localizer.GetString(GSTProcessorString.ShowMessage_EnterADMINPassword), UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID))
				{
					if (form.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}

					if (UserAuthentication.Authenticate(this.myDBSetting, form.UserID, form.Password) == null)
					{
						AppMessage.ShowErrorMessage(Localizer.GetString((CYDETORStringId.PasswordIncorrect)));						
						return;
					}
				}
					
				// Invariant culture keeps English month abbreviations whatever the UI language. A
				// January-to-March period gives "Jan - Mar" followed by the to-date's year; the
				// from-date's year is not shown.
				string dateRangeStr = myEntity.FromDate.ToString("MMM", System.Globalization.CultureInfo.InvariantCulture) + " - " + myEntity.ToDate.ToString("MMM yyyy", System.Globalization.CultureInfo.InvariantCulture);
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(FormGSTProcessorStringId.ComfirmMessage_CommitGSTProcessor, dateRangeStr)))
				{
					return;
				}

				// Passing true re-raises the tab-change handler, so the GST-03 page is redrawn if
				// it is the one on screen.
				if (!ValidateGST03Info(true))
				{
					return;
				}
			}

			// Settings are reloaded before the check below so that an account set elsewhere since
			// the form opened is seen.
			myEntity.Command.ReloadGSTSetting();

			// An empty account number opens the setting dialog; cancelling it ends the commit
			// before anything is saved.
			if (myEntity.Command.TaxControlAccNo.Length == 0)	//Account Number > GST Control Account
			{
				using (GL.GSTSetting.FormGSTControlAccNoSetting form = new GL.GSTSetting.FormGSTControlAccNoSetting(myDBSetting))
				{
					if (form.ShowDialog() != DialogResult.OK)
					{
						return;
					}
				}
			}	
			
			// Only AppException is caught and shown; other exception types propagate to the
			// caller.
			try
			{
				myEntity.SaveAndSubmitGSTProcessor();
			}
			catch (CYDETOR.Application.AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}

			// The button changes only once the entity reports it is submitted and its journal
			// entry exists, so a failed save leaves the button as it was.
			if (myEntity.Submitted && myEntity.IsJEDocExist)
			{
				// Resizing happens only while the caption is still "Commit". This way a repeat
				// call does not widen the button and move the Close button by another 100 pixels
				// each time.
				if (this.sbtnViewAndGenerateJE.Text.ToString() == Localizer.GetString(FormGSTProcessorStringId.Commit))
				{
					this.sbtnViewAndGenerateJE.Size = new Size(this.sbtnViewAndGenerateJE.Size.Width + 100, this.sbtnViewAndGenerateJE.Size.Height);
					this.sbtnClose.Location = new Point(this.sbtnClose.Location.X + 100, this.sbtnClose.Location.Y);
				}

				this.sbtnViewAndGenerateJE.Text = Localizer.GetString(FormGSTProcessorStringId.ViewCommittedJournalEntry);
			}
		}

		#endregion

        /// <summary>
        /// Requires an authorizer name, a declaration date, and either an IC number or a passport
        /// number. If any is missing, it warns and opens the GST-03 info dialog. OK returns true
        /// without checking the fields again; Cancel returns false.
        /// </summary>
        private bool ValidateGST03Info(bool refreshGST03Page)
        {
			//Tax Dealer Section > GST Return is completed and authorized by section	//AuthorizerName + Declaration date
            //If ICNo is Empty then take Passport No section by Other Info enter
			if ((myEntity.AuthorizerName.Length == 0 || (myEntity.NewICNo.Length == 0 && myEntity.PassportNo.Length == 0) || !myEntity.DeclarationDate.HasValue))
			{
				AppMessage.ShowWarningMessage(Localizer.GetString(FormGSTProcessorStringId.FillInGSTBeforeCommit));

                using (FormGST03Info form = new FormGST03Info(this.myEntity, myEntity.Submitted))
				{
					if (form.ShowDialog() == DialogResult.OK)
					{
                        // The SelectedPageChanged handler is called by hand for xtraTabPage4 to
                        // reload that page, but only if it is the selected tab.
                        if (refreshGST03Page && this.xtraTabControl1.SelectedTabPage.Name == xtraTabPage4.Name)
						{
                            this.xtraTabControl1_SelectedPageChanged(this.xtraTabControl1, new DevExpress.XtraTab.TabPageChangedEventArgs(null, this.xtraTabPage4));
						}
					}
					else
						return false;
				}
			}

            return true;
        }
        
        #region gvDOMaster_DoubleClick(...)
		/// <summary>
		/// The row is read from gvDOMaster's focused row, not from the sender. The journal entry
		/// columns open the GST journal entry; any other column opens the row with the fixed type
		/// "DO".
		/// </summary>
		private void gvDOMaster_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}
            
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

			if (GridViewUtils.GetGridHitInfo(view).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
                DataRow row = this.gvDOMaster.GetDataRow(this.gvDOMaster.FocusedRowHandle);
                if (row != null)
				{
                    if (this.gvDOMaster.FocusedColumn == colDOJEDocNo1 ||
						this.gvDOMaster.FocusedColumn == colDOJEDocKey1)
					{
						GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(row["GSTJEDocKey"]));
					}
					else
					{
						GoToDocument("DO", CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
					}
				}
				else
					return;
			}
        }
		#endregion

        #region gvReverseDOMaster_DoubleClick(...)
		/// <summary>
		/// Rows here carry their own DocType, and the journal entry key is read from "JEDocKey"
		/// rather than "GSTJEDocKey".
		/// </summary>
		private void gvReverseDOMaster_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

			if (GridViewUtils.GetGridHitInfo(view).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
                DataRow row = this.gvReverseDOMaster.GetDataRow(this.gvReverseDOMaster.FocusedRowHandle);
                
                if (row != null)
					{
                    if (this.gvReverseDOMaster.FocusedColumn == colDOJEDocNo2 ||
						this.gvReverseDOMaster.FocusedColumn == colDOJEDocKey2)
						{
						GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(row["JEDocKey"]));
						}
						else
						{
						GoToDocument(row["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
					}
				}
				else
					return;
			}
		}
		#endregion

        #region gvPayment_DoubleClick(...)

		/// <summary>
		/// Journal entry columns open the GST journal entry from "GSTJEDocKey"; other columns open
		/// the row's own DocType and DocKey.
		/// </summary>
		private void gvPayment_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

			if (GridViewUtils.GetGridHitInfo(view).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
                DataRow row = this.gvPayment.GetDataRow(this.gvPayment.FocusedRowHandle);
                if (row != null)
				{
                    if (this.gvPayment.FocusedColumn == colPJEDocNo1 ||
						this.gvPayment.FocusedColumn == colPJEDocKey1)
					{
						GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(row["GSTJEDocKey"]));
					}
					else
					{
						GoToDocument(row["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
					}
				}
				else
					return;
			}
		}
		#endregion

        #region gvReversePaymentMaster_DoubleClick(...)
		/// <summary>
		/// The row comes from gctrReversePaymentMaster's focused view, which may be a master or a
		/// detail level. Every column opens the row's own document; there is no journal entry
		/// column branch.
		/// </summary>
		private void gvReversePaymentMaster_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

			if (GridViewUtils.GetGridHitInfo(view).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{               
                DevExpress.XtraGrid.Views.Base.ColumnView gv = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gctrReversePaymentMaster.FocusedView;
                DataRow row = gv.GetDataRow(gv.FocusedRowHandle);
                if (row != null)
				{
					GoToDocument(row["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
				}
				else
					return;
			}
		}
		#endregion
		#region gvReversePaymentDetail_DoubleClick(...)
		/// <summary>
		/// The view is again taken from the grid control's focused view. Columns are matched by
		/// their Name string instead of by field reference.
		/// </summary>
		private void gvReversePaymentDetail_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

			DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

			if (GridViewUtils.GetGridHitInfo(view).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
				DevExpress.XtraGrid.Views.Base.ColumnView gv = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gctrReversePaymentMaster.FocusedView;
				DataRow row = gv.GetDataRow(gv.FocusedRowHandle);
				if (row != null)
				{
					if (gv.FocusedColumn.Name == "colPJEDocNo2" ||
					gv.FocusedColumn.Name == "colPJEDocKey2")
					{
						GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(row["JEDocKey"]));
					}
					else if ((row["DocType"].ToString() == "RP" && row["AppliedDocType"].ToString() == "RP") ||
						(row["DocType"].ToString() == "RS" && row["AppliedDocType"].ToString() == "RS") ||
						(row["DocType"].ToString() == "RS" && row["AppliedDocType"].ToString() == "RF"))
					{
						GoToDocument(row["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
					}
					else
					{
						GoToDocument(row["AppliedDocType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["AppliedDocKey"]));
					}
				}
				else
					return;
			}
		}
		#endregion
		
		#region sbtnViewSubmittedPaymentVoucher_Click(...)
		/// <summary>
		/// Does nothing until the period is submitted and a positive CBKey exists.
		/// </summary>
		private void sbtnViewSubmittedPaymentVoucher_Click(object sender, EventArgs e)
		{
			if (myEntity.Submitted && myEntity.CBKey > 0)
			{
				GoToDocument("PV", myEntity.CBKey);
			}
		}
		#endregion

        #region sbtnOtherGST03Info_Click(...)
		/// <summary>
		/// Opens the GST-03 info dialog with no completeness check. Submitted is passed to the
		/// dialog, and the GST-03 tab is redrawn after OK only if it is selected.
		/// </summary>
		private void sbtnOtherGST03Info_Click(object sender, EventArgs e)
		{
            using (FormGST03Info form = new FormGST03Info(this.myEntity, myEntity.Submitted))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					if (this.xtraTabControl1.SelectedTabPage.Name == xtraTabPage4.Name)
					{
                        this.xtraTabControl1_SelectedPageChanged(this.xtraTabControl1, new DevExpress.XtraTab.TabPageChangedEventArgs(null, this.xtraTabPage4));
					}
				}
			}
        }
        #endregion

        #region sbtnViewGSTOnRealizedGainLoss_Click(...)
		/// <summary>
		/// A key of zero or less means there is no gain/loss journal entry, so nothing opens.
		/// </summary>
		private void sbtnViewGSTOnRealizedGainLoss_Click(object sender, EventArgs e)
		{
			if (myEntity.JEGainLossDocKey > 0)
			{
				GoToDocument("JE", myEntity.JEGainLossDocKey);
			}
		}
		#endregion

        #region gvGainLoss_DoubleClick(...)
		/// <summary>
		/// Gain/loss rows name their source through SourceType and SourceKey, not DocType and
		/// DocKey.
		/// </summary>
		private void gvGainLoss_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

			if (GridViewUtils.GetGridHitInfo(view).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
                DataRow row = this.gvGainLoss.GetDataRow(this.gvGainLoss.FocusedRowHandle);
                if (row != null)
				{
					GoToDocument(row["SourceType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["SourceKey"]));
				}
				else
					return;
			}
		}
		#endregion

        #region GSTAttachment

		/// <summary>
		/// Compares the full date-time values. Any selected index other than 0 exports the B_0_ATS
		/// file.
		/// </summary>
		private void sbtnExportGSTAttachmentToExcel_Click(object sender, EventArgs e)
		{
			if (this.dateEditFrom.Time > this.dateEditTo.Time)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(GSTProcessorString.DateRangeIncorrectly));
				this.dateEditFrom.Focus();
				return;
			}

			if (cbEditGSTAttachmentType.SelectedIndex == -1)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(GSTProcessorString.SelectTypeofGSTAttachmentFileToExport));
				return;
			}

			if (cbEditGSTAttachmentType.SelectedIndex == 0)
			{
				ExportGSTAttachment2();
			}
			else
			{
				ExportGSTAttachmentB_0_ATS();
			}
		}


		/// <summary>
		/// The options dialog starts from the stored include flags. OK writes them back for later
		/// exports; Cancel returns before the file dialog appears.
		/// </summary>
		private void ExportGSTAttachment2()
		{
			try
			{
				using (FormGSTAttachment2Option form = new FormGSTAttachment2Option())
				{
					form.IncludeZeroInputTax = this.myIncludeZeroInputTax;
					form.IncludeZeroOutputTax = this.myIncludeZeroOutputTax;
					form.IncludeBLTax = this.myIncludeBLTax;

					if (form.ShowDialog(this) == DialogResult.OK)
					{
						this.myIncludeZeroInputTax = form.IncludeZeroInputTax;
						this.myIncludeZeroOutputTax = form.IncludeZeroOutputTax;
						this.myIncludeBLTax = form.IncludeBLTax;
					}
					else
						return;
				}

				SaveFileDialog dlg = new SaveFileDialog();
				// Default name is the company name, " - GST Lampiran 2 File [", the from-date as
				// ddMMyyyy, "]to[", then the to-date as ddMMyyyy and "]".
				dlg.FileName = txtedtCompanyName.Text + " - GST Lampiran 2 File [" + dateEditFrom.Time.Date.ToString("ddMMyyyy") + "]to[" + dateEditTo.Time.Date.ToString("ddMMyyyy") + "]";
				dlg.DefaultExt = "xls";
				dlg.Filter = "Excel file (*.xls)|*.xls|All files (*.*)|*.*";
				dlg.AddExtension = true;
				dlg.RestoreDirectory = true;
				dlg.Title = Localizer.GetString(GSTProcessorString.SaveGSTAttachment2File);
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					string path = dlg.FileName;
					// The check is case-sensitive, so a chosen name "Report.XLS" becomes
					// "Report.XLS.xls".
					if (!path.EndsWith(".xls"))
					{
						path = path + ".xls";
					}

					SaveAsGSTAttachment2Excel(path);
					if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(GSTProcessorString.GSTAttachment2FileSaveSuccessfully)))
					{
						// Answering yes opens the saved file with the program Windows associates
						// with .xls.
						System.Diagnostics.Process.Start(path);
					}
				}
				dlg.Dispose();
				dlg = null;

				// The activity entry is written even when the save dialog was cancelled, because
				// logging sits outside the OK branch.
				Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(FormGSTProcessorStringId.GeneratedGSTAttachment2File, myUserAuthentication.LoginUserID), "");
			}
			catch (CYDETOR.Application.AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		#endregion
	}
}
