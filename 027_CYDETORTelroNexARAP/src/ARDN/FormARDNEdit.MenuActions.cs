/*
 * Handles the menu items, buttons and key presses of the AR debit note edit form, working on the
 * shared debit note entity myDN, the database setting myDBSetting and the current form action
 * myFormAction. Handlers that read the document first commit the pending edit of the bound header
 * controls and of gridView1, so myDN holds what is on screen. Copy and paste move whole DataSets
 * through the clipboard, and each paste runs ImportData between a pause and a resume of the detail
 * undo capture. The six rounding method check items act as one exclusive group, kept in step with
 * myDN.RoundingMethod. Other handlers set the tax date, drill into bad debt source documents and
 * scale 96-dpi coordinates to the form's scale.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;

using System.Collections;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Controls;


namespace CYDETOR.TelroNex.ARAP.ARDN
{
	public partial class FormARDNEdit : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Shows the GL transactions of this note. In View mode they are loaded by the saved DocKey
		/// under type "RD". In any other mode GetGLTrans builds them from the in-memory entity, so
		/// unsaved changes are reflected.
		/// </summary>
		private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Commits the pending edit in the bound header controls and the grid, so myDN holds
			// the values shown on screen before it is read.
			this.textEditDocNo.BindingManager.EndCurrentEdit();
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
			
			// Without a debtor the transaction window is not opened; the user is told to pick one
			// and focus moves to the debtor lookup.
			if(  this.myDN.DebtorCode.Length == 0 )
			{
				CYDETOR.Application.AppMessage.ShowMessage( this , CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.ShowMsg_SelectDebtor) );
				this.lookUpEditDebtorCode.Focus();

				return;
			}

			string t = CYDETOR.Localization.Localizer.GetString( CYDETOR.TelroNex.ARAP.ARAPStringId.Code_ARDebitNote, myDN.DocNo);
			string stype = "RD"; 
			
			CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails f;
			if( this.myFormAction == CYDETOR.TelroNex.ARAP.ARDN.ARDNFormAction.View )
				f = new CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails( myDBSetting, t , stype, myDN.DocKey);
			else
				f = new CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails( myDBSetting, t , CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess.Create( myDBSetting ).GetGLTrans( myDN ));

			// The dialog is disposed in finally, so it is released even if ShowDialog throws.
			try
			{
				f.ShowDialog(this);
			}
			finally
			{
				f.Dispose();
			}

		}

		/// <summary>
		/// Puts the whole document's DataSet on the clipboard after committing pending edits.
		/// </summary>
		private void barButtonItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.textEditDocNo.BindingManager.EndCurrentEdit();
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
			CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(this.myDN.Data);
		}

		/// <summary>
		/// Copies the document with only the selected detail rows. It collects the selected
		/// DataRows, lists every other non-deleted detail row, then deletes those rows from a copy
		/// of the DataSet. The copy goes to the clipboard and the open document is left as it is.
		/// </summary>
		private void barButtonItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.textEditDocNo.BindingManager.EndCurrentEdit();
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
			// GetSelectedRows returns grid row handles; GetDataRow maps each handle to its
			// DataRow, so it can be matched by reference against the rows of ARDNDTLTable.
			int[] handles = this.gridView1.GetSelectedRows();
			ArrayList selectedRecord = new ArrayList();

			for (int i = 0; i < handles.Length; i++)
			{
				DataRow row = this.gridView1.GetDataRow(handles[i]);
				selectedRecord.Add(row);
			}

			ArrayList removalRecord = new ArrayList();

			foreach (DataRow row in myDN.ARDNDTLTable.Rows)
			{
				// Deleted rows are skipped because reading their current fields throws. Example:
				// with detail rows A to E and B and D selected, the removal list holds A, C and E,
				// and the copied detail keeps only B and D.
				if (row.RowState != DataRowState.Deleted && !selectedRecord.Contains(row)) removalRecord.Add(row);
			}

			// DataSet.Copy copies schema and data, so the deletions below touch only the clipboard
			// copy.
			System.Data.DataSet ds = myDN.Data.Copy();

			// remove unselected record(s)
			foreach (DataRow row in removalRecord)
			{
				// The filter is built from the key's text, such as "DtlKey=42", and the first
				// match in the copy is deleted.
				ds.Tables["ARDNDTL"].Select("DtlKey=" + row["DtlKey"].ToString())[0].Delete();
			}

			CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(ds);
		}

		/// <summary>
		/// If the clipboard holds a DataSet, it is imported with the true flag. Undo capture is
		/// paused so the import is recorded as one state; in finally that state is saved and
		/// capture resumes, even if ImportData throws.
		/// </summary>
		private void barButtonItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			System.Windows.Forms.IDataObject obj = System.Windows.Forms.Clipboard.GetDataObject();

			if( obj.GetDataPresent( typeof( System.Data.DataSet ) ) )
			{
				System.Data.DataSet dataSet= (System.Data.DataSet) obj.GetData( typeof( System.Data.DataSet ) );
				this.myDetailRecordUndo.PauseCapture();
				try
				{
					this.myDN.ImportData( dataSet , true);
				}
				finally
				{
					this.myDetailRecordUndo.SaveState();
					this.myDetailRecordUndo.ResumeCapture();
				}
			}
		}

		/// <summary>
		/// Same flow as pasting the whole document, except that ImportData receives false as its
		/// second argument.
		/// </summary>
		private void barButtonItemPasteItemDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			System.Windows.Forms.IDataObject obj = System.Windows.Forms.Clipboard.GetDataObject();

			if( obj.GetDataPresent( typeof( System.Data.DataSet ) ) )
			{
				System.Data.DataSet dataSet= (System.Data.DataSet) obj.GetData( typeof( System.Data.DataSet ) );
				this.myDetailRecordUndo.PauseCapture();
				try
				{
					this.myDN.ImportData( dataSet , false);
				}
				finally
				{
					this.myDetailRecordUndo.SaveState();
					this.myDetailRecordUndo.ResumeCapture();
				}
			}
		}

		/// <summary>
		/// ShowFindARDNDialog returns -1 when no note is chosen. Otherwise the chosen note is
		/// loaded by its key and its data is imported into this document with the true flag. Any
		/// failure is shown as an error message and does not reach the caller.
		/// </summary>
		private void barButtonItemCopyFromOtherDebitNote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			long selectedDocKey = FormARDNList.ShowFindARDNDialog( this.myDBSetting );
			
			if( selectedDocKey == -1 )
				return;

			try
			{
				CYDETOR.TelroNex.ARAP.ARDN.ARDNEntity e1 = CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess.Create( this.myDBSetting).GetARDN( selectedDocKey );
				this.myDN.ImportData( e1.Data , true );
			}
			catch( Exception e2 )
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage( null, e2.Message );
			}
		}

		/// <summary>
		/// Needs the AR_DN_NEW access right. A new entity is created, the current document data is
		/// imported into it, and it is opened in a new FormARDNEdit on a ThreadForm. The arguments
		/// form action, entity and database setting are passed in that order.
		/// </summary>
		private void barButtonItemCopyToNewDebitNote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if( !this.myDN.UserAuthentication.AccessRight.IsAccessible( "AR_DN_NEW", true ) )
				return;

			this.textEditDocNo.BindingManager.EndCurrentEdit();
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
			try
			{
				CYDETOR.TelroNex.ARAP.ARDN.ARDNEntity e1 = CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess.Create( this.myDBSetting ).NewARDN();

				e1.ImportData( this.myDN.Data , true );
				new CYDETOR.Application.ThreadForm( typeof(FormARDNEdit).AssemblyQualifiedName,
					new object[]{ ARDNFormAction.New , e1 , this.myDBSetting } ).Show();
			}
			catch( Exception e2 )
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage( null, e2.Message );
			}
		}

		/// <summary>
		/// Runs when the submenu opens: copying from another note is disabled while the form is in
		/// View mode.
		/// </summary>
		private void barSubItem2_Popup(object sender, System.EventArgs e)
		{
			this.barButtonItemCopyFromOtherDebitNote.Enabled = !(this.myFormAction == CYDETOR.TelroNex.ARAP.ARDN.ARDNFormAction.View );
		}

		/// <summary>
		/// The dialog is prefilled with the current local net total. The value is written back only
		/// on OK and only when it differs, so an unchanged confirm does not assign the property.
		/// </summary>
		private void simpleButtonChangeLocalNetTotal_Click(object sender, System.EventArgs e)
		{
			using( CYDETOR.TelroNex.ARAP.FormSetLocalNetTotal form = new CYDETOR.TelroNex.ARAP.FormSetLocalNetTotal( this.myDBSetting ) )
			{
				form.LocalNetTotal = this.myDN.LocalNetTotal;
				if( form.ShowDialog() == DialogResult.OK )
				{
					if( form.LocalNetTotal != this.myDN.LocalNetTotal )
					{
						this.myDN.LocalNetTotal = form.LocalNetTotal;
					}
				}
			}
		}

		/// <summary>
		/// Ctrl+Down or F4 in the document number box opens the number format lookup, but only
		/// while that lookup is visible. Handled stops the text box from also processing the key.
		/// </summary>
		private void textEditDocNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( (e.Control && e.KeyCode == System.Windows.Forms.Keys.Down ) || e.KeyCode == System.Windows.Forms.Keys.F4 )
			{
				if( this.lookUpEditDocNoFormat.Visible )
				{	
					this.lookUpEditDocNoFormat.ShowPopup();
					this.lookUpEditDocNoFormat.Focus();
					e.Handled = true;
				}
			}
		}


		/// <summary>
		/// Copies the displayed text of the chosen tax number format into the tax document number
		/// box. That edit in turn raises textEditTaxDocNo_EditValueChanged, which refreshes the
		/// tooltip.
		/// </summary>
		private void lookUpEdit_TaxDocNoFormat_EditValueChanged(object sender, System.EventArgs e)
		{
			this.textEditTaxDocNo.Text = this.lookUpEdit_TaxDocNoFormat.Text;
		}

		private void textEditTaxDocNo_EditValueChanged(object sender, System.EventArgs e)
		{
			this.SetTaxDocNoToolTip();
		}

		private void ckEdtInclusiveTax_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each toggle is written straight into the entity.
			myDN.InclusiveTax = ckEdtInclusiveTax.Checked;
		}

		private void barBtnShowTaxSummary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Passes the header and detail tables of the current note to the tax summary window,
			// with null for the fifth argument.
			CYDETOR.TelroNex.Tax.FormTaxSummary.ShowTaxSummary( this, this.myDBSetting, this.myDN.ARDNTable, this.myDN.ARDNDTLTable, null, CYDETOR.TelroNex.Common.TaxSummaryCallerType.ARAP );
		}

		private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelperReason.EditMRUItems();
		}

		/// <summary>
		/// Treats the six rounding method items as one exclusive group. The handler first detaches
		/// itself from all six, because setting Checked on the other items would re-enter it, and
		/// reattaches at the end. enabled is true only when the registry allows changing the
		/// rounding method and the form is not in View mode.
		/// </summary>
		private void barChkItmCalcFormat_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DevExpress.XtraBars.BarCheckItem barCheckItem = (DevExpress.XtraBars.BarCheckItem)e.Item;

			this.barChkItmOldARAPDocumentRounding.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver1.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver2.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver3.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver1.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver2.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);

			bool enabled = DBRegistry.Create( this.myDBSetting ).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod()) && this.myFormAction != ARDNFormAction.View;

			// Only checking an item can change the method; an uncheck falls through to the Enabled
			// update below. Each branch acts only when myDN.RoundingMethod differs from the
			// clicked item and asks for confirmation. On yes it unchecks the other five, sets
			// their Enabled to enabled and assigns the method. On no it unchecks the clicked item
			// again.
			if( barCheckItem.Checked )
			{
				if( barCheckItem == this.barChkItmOldARAPDocumentRounding )
				{
					if( this.myDN.RoundingMethod != DocumentRoundingMethod.OldARAPRounding )
					{   

						// The first two branches use their own confirmation text; the remaining
						// four share ConfirmMsg_ChangeRoundingMethod with the localized method
						// name.
						if( AppMessage.ShowConfirmMessage( this , Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToOldARAPRoundingMethod , Localizer.GetString( DocumentRoundingMethod.OldARAPRounding ) ) ) == true )
						{   
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = enabled;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = enabled;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = enabled;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled = enabled;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = enabled;

							this.myDN.RoundingMethod = DocumentRoundingMethod.OldARAPRounding;
						}
						else
						{
							barCheckItem.Checked = false;
						}
					}
				}
				else if( barCheckItem == this.barChkItmWholeDocument_Ver1)
				{
					if( this.myDN.RoundingMethod != DocumentRoundingMethod.WholeDocumentVer1)
					{   

						if( AppMessage.ShowConfirmMessage( this , Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1, Localizer.GetString( DocumentRoundingMethod.WholeDocumentVer1 ) ) ) == true )
						{   
							this.barChkItmOldARAPDocumentRounding.Checked = false;
							this.barChkItmOldARAPDocumentRounding.Enabled = enabled;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = enabled;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = enabled;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled = enabled;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = enabled;

							this.myDN.RoundingMethod = DocumentRoundingMethod.WholeDocumentVer1;
						}
						else
						{
							barCheckItem.Checked = false;
						}

					}
				}
				else if( barCheckItem == this.barChkItmWholeDocument_Ver2)
				{
					if( this.myDN.RoundingMethod != DocumentRoundingMethod.WholeDocumentVer2)
					{   

						if( AppMessage.ShowConfirmMessage( this , Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString( DocumentRoundingMethod.WholeDocumentVer2 ) ) ) == true )
						{   
							this.barChkItmOldARAPDocumentRounding.Checked = false;
							this.barChkItmOldARAPDocumentRounding.Enabled = enabled;
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = enabled;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = enabled;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled = enabled;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = enabled;

							this.myDN.RoundingMethod = DocumentRoundingMethod.WholeDocumentVer2;
						}
						else
						{
							barCheckItem.Checked = false;
						}

					}
				}
				else if( barCheckItem == this.barChkItmWholeDocument_Ver3)
				{
					if( this.myDN.RoundingMethod != DocumentRoundingMethod.WholeDocumentVer3)
					{   

						if( AppMessage.ShowConfirmMessage( this , Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString( DocumentRoundingMethod.WholeDocumentVer3 ) ) ) == true )
						{   
							this.barChkItmOldARAPDocumentRounding.Checked = false;
							this.barChkItmOldARAPDocumentRounding.Enabled = enabled;
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = enabled;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = enabled;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled = enabled;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = enabled;
							this.myDN.RoundingMethod = DocumentRoundingMethod.WholeDocumentVer3;
						}
						else
						{
							barCheckItem.Checked = false;
						}
					}
				}
				else if( barCheckItem == this.barChkItmLineByLine_Ver1)
				{
					if( this.myDN.RoundingMethod != DocumentRoundingMethod.LineByLineVer1)
					{
						if( AppMessage.ShowConfirmMessage( this , Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod , Localizer.GetString( DocumentRoundingMethod.LineByLineVer1)) ) == true)
						{
							this.barChkItmOldARAPDocumentRounding.Checked = false;
							this.barChkItmOldARAPDocumentRounding.Enabled = enabled;
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = enabled;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = enabled;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = enabled;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = enabled;
							this.myDN.RoundingMethod = DocumentRoundingMethod.LineByLineVer1;
						}
						else
						{
							barCheckItem.Checked = false;
						}
					}
				}
				else if( barCheckItem == this.barChkItmLineByLine_Ver2)
				{
					if( this.myDN.RoundingMethod != DocumentRoundingMethod.LineByLineVer2)
					{
						if( AppMessage.ShowConfirmMessage( this , Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod , Localizer.GetString( DocumentRoundingMethod.LineByLineVer2)) ) == true)
						{
							this.barChkItmOldARAPDocumentRounding.Checked = false;
							this.barChkItmOldARAPDocumentRounding.Enabled = enabled;
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = enabled;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = enabled;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = enabled;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled = enabled;
							this.myDN.RoundingMethod = DocumentRoundingMethod.LineByLineVer2;
						}
						else
						{
							barCheckItem.Checked = false;
						}
					}
				}
			}

			// The checked item is disabled, so the chosen method can't be cleared by clicking it
			// again. An unchecked item is enabled only when changes are allowed. Example: current
			// WholeDocumentVer1, the user checks LineByLineVer2 and confirms; the other five are
			// unchecked, the method becomes LineByLineVer2, and this line disables LineByLineVer2.
			barCheckItem.Enabled = (barCheckItem.Checked == false && enabled );
			
			// Reattaches the handler to the same six items it was detached from at the start.
			this.barChkItmOldARAPDocumentRounding.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
		}
		private void iSetTaxDate_ItemClick(object sender, ItemClickEventArgs e)
		{
			SetTaxDateForm();
		}

		/// <summary>
		/// Opens the tax date dialog seeded with the document date and the current tax date. It
		/// returns true after storing the new date on OK, and false when the dialog is cancelled.
		/// After a change it re-checks whether the tax type column is editable (the entity allows
		/// it and the user has the TaxType right) and refreshes the tax date label.
		/// </summary>
		private bool SetTaxDateForm()
		{
			using (CYDETOR.TelroNex.CommonForms.FormSetTaxDate form = new CYDETOR.TelroNex.CommonForms.FormSetTaxDate(myDBSetting, myDN.DocDate))
			{
				form.TaxDate = myDN.TaxDate;
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					myDN.TaxDate = form.TaxDate;

					bool hasAccessTaxType = this.myDN.UserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.TaxType.ToString());

					this.gridColumnTaxType.OptionsColumn.AllowEdit = this.myDN.IsAllowRunTaxType && hasAccessTaxType;

					string taxTypeDisplayName = this.myReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());

					// TaxDate can be null; the label is then hidden. Otherwise the date is
					// formatted dd/MM/yyyy with the invariant culture, so the label does not
					// follow the user's regional settings.
					this.lblTaxDateDisplay.Visible = (myDN.TaxDate != null);
					if (this.myDN.TaxDate != null)
					{
						this.lblTaxDateDisplay.Text = CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)myDN.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
					}


					return true;
				}
			}

			return false;
		}

		private void barSubItemRoundingMethod_Popup(object sender, System.EventArgs e)
		{
			// Sets each item's check state to match the entity's current method when the submenu
			// opens. If this raises the group handler, the clicked item always matches
			// myDN.RoundingMethod, so no confirmation is asked and only each item's Enabled state
			// is refreshed.
			this.barChkItmOldARAPDocumentRounding.Checked = myDN.RoundingMethod == DocumentRoundingMethod.OldARAPRounding;
			this.barChkItmWholeDocument_Ver1.Checked = myDN.RoundingMethod == DocumentRoundingMethod.WholeDocumentVer1;
			this.barChkItmWholeDocument_Ver2.Checked = myDN.RoundingMethod == DocumentRoundingMethod.WholeDocumentVer2;
			this.barChkItmWholeDocument_Ver3.Checked = myDN.RoundingMethod == DocumentRoundingMethod.WholeDocumentVer3;
			this.barChkItmLineByLine_Ver1.Checked = myDN.RoundingMethod == DocumentRoundingMethod.LineByLineVer1;
			this.barChkItmLineByLine_Ver2.Checked = myDN.RoundingMethod == DocumentRoundingMethod.LineByLineVer2;
		}

		private void sbtnViewBadDebtJESource_Click(object sender, EventArgs e)
		{
			if (myDN == null) return;

			// Opens the journal entry ("JE") recorded on the note's bad debt entity.
			CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, "JE", (long)myDN.ARBadDebtEntity.JEDocKey);
		}

		private void sbtnViewBadDebtARCNSource_Click(object sender, EventArgs e)
		{
			if (myDN == null) return;
			// The credit note opened as "RC" depends on the bad debt type: BD uses BDCNDocKey and
			// BDWithBDR uses BDWithBDRCNDocKey. Any other type opens nothing.
			if (myDN.ARBadDebtEntity.BadDebtType == ARBadDebtType.BD)
			{
				CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, "RC", (long)myDN.ARBadDebtEntity.BDCNDocKey);
			}
			else if (myDN.ARBadDebtEntity.BadDebtType == ARBadDebtType.BDWithBDR)
			{
				CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, "RC", (long)myDN.ARBadDebtEntity.BDWithBDRCNDocKey);
			}
		}

		private void gvBadDebtRecovery_DoubleClick(object sender, EventArgs e)
		{
			// Drill-down acts only for a left-button double click that lands on a data row, and
			// only with the SYS_BHV_DRILLDOWN right.
			if (!myMouseDownHelper.IsLeftMouseDown) return;

			if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
			{
				if (myDN.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
				{
					DataRow selectedRow = gvBadDebtRecovery.GetDataRow(gvBadDebtRecovery.FocusedRowHandle);
					if (selectedRow != null)
					{
						// A double click in the recovery number column opens the recovery journal
						// entry by BadDebtRecoveryDocKey. Any other column opens the row's own
						// document using its Type and DocKey.
						if (gvBadDebtRecovery.FocusedColumn == gridColumnBadDebtRecoveryNo)
						{
							GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(selectedRow["BadDebtRecoveryDocKey"]));
						}
						else
						{
							GoToDocument(selectedRow["Type"].ToString(), CYDETOR.Data.Convert.ToInt64(selectedRow["DocKey"]));
						}
					}
				}
			}
		}

		private void GoToDocument(string sourceType, long sourceKey)
		{
			CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
		}

		/// <summary>
		/// Scales an x coordinate designed at 96 dpi to the form's AutoScaleDimensions width.
		/// Example: width 120 and x = 200 give 120 * 200 / 96 = 250. For x = 10 the result is 12.5,
		/// which Math.Round rounds to even, giving 12.
		/// </summary>
		private int CalcNewX(int x)
		{
			return CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width * x / 96));
		}

		/// <summary>
		/// Same scaling as CalcNewX, using the AutoScaleDimensions height for y coordinates.
		/// </summary>
		private int CalcNewY(int y)
		{
			return CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height * y / 96));
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// When called from Dispose(), the listener held in myModuleDelegate is first removed
			// from the module controller, so the controller no longer calls into this form. The
			// designer components are released next. base.Dispose runs on both paths.
			if (disposing)
			{
				if (this.myModuleDelegate != null)
				{
					CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
				}

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
