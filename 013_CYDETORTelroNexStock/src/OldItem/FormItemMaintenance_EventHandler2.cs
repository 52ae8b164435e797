/*
 * Event handlers for the legacy item maintenance form. They cover copying the current item into a
 * new form, copying data between units of measure, and switching to edit mode. They also handle
 * closing, keyboard shortcuts, item images, deleting or deactivating the item, and editing
 * replacement notes. All of them work on the form's shared state: myItemMaint holds the item data,
 * myAction is the current entry mode, myDBSetting serves access-right and module checks, and
 * myEntrySetting keeps display options that are written to disk on close. Several steps raise
 * named hooks on myScriptObject at fixed points: edit mode, showing and closing.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraBars;
using CYDETOR.Localization;

using CYDETOR.Utils;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Stock.OldItem
{
	public partial class FormItemMaintenance : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Requires the STK_ITEM_NEW right. It commits pending edits, builds a fresh maintenance
		/// object and fills it from a copy of this item's dataset. It then opens that object in
		/// another FormItemMaintenance, so the original form stays open.
		/// </summary>
		private void barbtnCopytoNewItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("STK_ITEM_NEW", this))
			{
				return;
			}
			
			// Commits values still held in the bound editors, so the dataset copied below includes
			// them. Only the item code's binding manager is used without a null check.
			txtItemCode.BindingManager.EndCurrentEdit();
			
			if (txtUOM.BindingManager != null) txtUOM.BindingManager.EndCurrentEdit();
			if (txtFixedPrice.BindingManager != null) txtFixedPrice.BindingManager.EndCurrentEdit();
			
			if (txtCustFixedPrice.BindingManager != null) txtCustFixedPrice.BindingManager.EndCurrentEdit();
			if (txtSuppFixedPrice.BindingManager != null) txtSuppFixedPrice.BindingManager.EndCurrentEdit();
			AcceptGridEdit();
			
			StockItemMaintenance itemMaintenance = StockItemMaintenance.Create(myDBSetting);
			try
			{
				// If NewItem throws, the message is shown and itemMaintenance becomes null, so no
				// new form is opened.
				itemMaintenance.NewItem();
			}			
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				itemMaintenance = null;
			}
			
			if (itemMaintenance != null)
			{
				// Copy() gives the new item its own dataset rather than sharing rows with this
				// form. The user's yes/no answer to the opening-balance question is passed as the
				// second argument, so the prompt appears before the copy runs.
				itemMaintenance.CopyToNewItem(myItemMaint.ItemDataSet.Copy(), AppMessage.ShowConfirmMessage(this, Localizer.GetString(OldItemStringId.ConfirmMessage_CopyItemOpeningBalance)));
				itemMaintenance.BaseAction = FormEntryAction.New;
				
				// ThreadForm receives the form's assembly-qualified type name and the argument
				// array {myDBSetting, itemMaintenance}, which matches what the new form is built
				// from.
				ThreadForm thf = new ThreadForm(typeof(FormItemMaintenance).AssemblyQualifiedName, new object[] { myDBSetting, itemMaintenance });
				thf.Show();
			}
		}
		
		/// <summary>
		/// Copies data from one UOM of this item to another through FormCopyUOM. The dialog opens
		/// with the focused UOM row preselected.
		/// </summary>
		private void barbtnCopyFromOtherUOM_ItemClick(object sender, ItemClickEventArgs e)
		{		
			txtItemCode.BindingManager.EndCurrentEdit();			
			if (txtUOM.BindingManager != null) txtUOM.BindingManager.EndCurrentEdit();
			if (txtFixedPrice.BindingManager != null) txtFixedPrice.BindingManager.EndCurrentEdit();
			
			if (txtCustFixedPrice.BindingManager != null) txtCustFixedPrice.BindingManager.EndCurrentEdit();
			if (txtSuppFixedPrice.BindingManager != null) txtSuppFixedPrice.BindingManager.EndCurrentEdit();
			AcceptGridEdit();
			
			
			// A negative FocusedRowHandle means no data row is focused, so the user is told to
			// select a UOM instead.
			if (0 <= gvItemUOM.FocusedRowHandle)
			{	 
				DataRow dr = gvItemUOM.GetDataRow(gvItemUOM.FocusedRowHandle);
				// The dialog gets a copy of the UOM grid's table, so its own changes do not touch
				// the bound data.
				using (FormCopyUOM f = new FormCopyUOM(((DataView)gvItemUOM.DataSource).Table.Copy(), dr["UOM"].ToString(), myDBSetting))
				{
					// CopyFromUOM runs only when the dialog returns OK. It takes the item code
					// from the first ItemTable row plus the source UOM, target UOM and delete flag
					// chosen in the dialog.
					if (DialogResult.OK == f.ShowDialog(this)) myItemMaint.CopyFromUOM(myItemMaint.ItemTable.Rows[0]["ItemCode"].ToString(), f.FromUOM, f.ToUOM, f.Delete);
				}
               
				// Grid editing and the delete button are reset whether the dialog was accepted or
				// cancelled.
				DisableEditingForGrid();
				DisableDelButton();
			}
			else
			{
				AppMessage.ShowMessage(Localizer.GetString(OldItemStringId.ShowMessage_SelectUOM));
			}
		}		
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Requires STK_ITEM_EDIT. It sets the mode first so SetControlState sees Edit, then raises
		/// the script hook.
		/// </summary>
		private void sbtnEdt_Click(object sender, System.EventArgs e)
		{		
			if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("STK_ITEM_EDIT", this))
			{
				return;
			}

			myAction = FormEntryAction.Edit;
			SetControlState();
			SwitchToEditMode();
		}
		
		/// <summary>
		/// Raises the OnSwitchToEditMode script hook, passing the form and the maintenance object.
		/// Nothing is raised when myItemMaint is null.
		/// </summary>
		private void SwitchToEditMode()
		{
			if (myItemMaint != null)
			{
				FormItemMaintenance.FormEventArgs e = new FormItemMaintenance.FormEventArgs(this, myItemMaint);
				myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new Object[] { e });
			}
		}

		private void FormItemMaintenance_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (myItemMaint == null) return;	// This is to prevent Item Maintenance from closing immediately without being initialized.
			
			// The save/discard check runs only for a visible form that is not in Inquiry mode.
			// CheckClose can cancel the close through e.
			if (this.Visible && myAction != FormEntryAction.Inquiry) CheckClose(e);

			// OnFormClosed is raised and CleanUp is called only when the close goes ahead. The
			// script runs before CleanUp.
			if (!e.Cancel)
			{
				FormItemMaintenance.FormClosedEventArgs ce = new FormItemMaintenance.FormClosedEventArgs(this, myItemMaint);
				myScriptObject.RunMethod("OnFormClosed", new Type[] { ce.GetType() }, new Object[] { ce });
				
				CleanUp();
			}
			
			// The maximized state is saved even when the close was cancelled. It is written
			// together with the size mode and alignment that the image handlers store in
			// myEntrySetting.
			myEntrySetting.Maximize = (this.WindowState == FormWindowState.Maximized);	
			PersistenceUtil.SaveUserSetting(myEntrySetting, "ItemMaintenanceEntry.setting");
		}

		/// <summary>
		/// Activated fires each time the form gains focus, so lookups are refreshed every time.
		/// Focusing the first control and checking the user script happen only on the first
		/// activation after load.
		/// </summary>
		private void FormItemMaintenance_Activated(object sender, System.EventArgs e)
		{		
			RefreshLookUpEdit();
			if( isJustFormLoad) 
			{
				FocusFirstControl();
				isJustFormLoad = false;
				
				CheckUserScript();
			}     
		}
		
		/// <summary>
		/// Looks up the script named "Item". If it has code other than trailing whitespace, the
		/// user must confirm staying in this older form, and declining closes it.
		/// </summary>
		private void CheckUserScript()
		{		
			Script script = new ScriptList(myDBSetting).GetScript("Item");
			
			if (script != null && script.Codes.TrimEnd().Length > 0)
			{	
				if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(OldItemStringId.ConfirmMessage_UsingOldItemMaint, Environment.NewLine)))
					Close();
			}
		}
		
		/// <summary>
		/// Each toggle writes the checkbox's Checked value to ItemMaintenance.setting.
		/// </summary>
		private void chkedtSaveNew_CheckedChanged(object sender, System.EventArgs e)
		{
			TelroNex.FormUtils.FormSettings settings = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
			settings.Add(chkedtSaveNew, "Checked");
			settings.Save("ItemMaintenance.setting");
		}

		/// <summary>
		/// Keyboard shortcuts. Ctrl+Shift+letter selects a tab page; the Alt, Escape and
		/// mode-dependent keys follow. The first matching branch wins, and unhandled keys fall
		/// through to the focused control.
		/// </summary>
		private void FormItemMaintenance_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Control && e.Shift)
			{
				//tab page shortcut key
				if (e.KeyCode == Keys.D)
				{
					tabCtrDtlItem.SelectedTabPage = tabUOM;
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.F)
				{
					tabCtrDtlItem.SelectedTabPage = tabFurtDesc;
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.I)
				{
					tabCtrDtlItem.SelectedTabPage = tabImg;
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.B)
				{
					tabCtrDtlItem.SelectedTabPage = tabBOM;
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.T)
				{
					tabCtrDtlItem.SelectedTabPage = tabItemBatch;
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.N)
				{
					tabCtrDtlItem.SelectedTabPage = tabNote;
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.R)
				{
					tabCtrDtlItem.SelectedTabPage = tabReplacementItem;
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.S)
				{
					tabCtrDtlItem.SelectedTabPage = tabSubCode;
					e.Handled = true;
				}
				else
				{
					// Letters not used by the outer tab control select a page of the UOM detail
					// tabs, but only while the UOM page is showing.
					if (tabCtrDtlItem.SelectedTabPage == tabUOM)
					{
						if (e.KeyCode == Keys.O)
						{
							tabCtrDtlUOM.SelectedTabPage = tabOpenBal;
							e.Handled = true;
						}
						else if (e.KeyCode == Keys.P)
						{
							tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
							e.Handled = true;
						}
						else if (e.KeyCode == Keys.C)
						{
							tabCtrDtlUOM.SelectedTabPage = tabCustomer;
							e.Handled = true;
						}
						else if (e.KeyCode == Keys.S)
						{
							// The supplier page can be chosen only when it is visible; otherwise
							// the key is left unhandled.
							if (tabSupplier.PageVisible) 
							{
								tabCtrDtlUOM.SelectedTabPage = tabSupplier;
								e.Handled = true;
							}
						}
						else if (e.KeyCode == Keys.L)
						{
							tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
							e.Handled = true;
						}
						else if (e.KeyCode == Keys.E)
						{
							tabCtrDtlUOM.SelectedTabPage = tabCostAndPrice;
							e.Handled = true;
						}
						else if (e.KeyCode == Keys.T)
						{
							tabCtrDtlUOM.SelectedTabPage = tabOthers;
							e.Handled = true;
						}
					}
				}
			}
			else if (e.Alt && e.KeyCode == Keys.Insert)
			{
				//Auto Generate ItemCode
				if (myIsNew)
					AutoGenerateItemCode();
			}
			else if (e.KeyCode == Keys.Escape)
			{					
				// Escape closes in any mode. The Closing handler still decides whether unsaved
				// changes block it.
				Close();
			}
			else
			{				
				// The remaining shortcuts work only outside Inquiry mode. F3 saves through the OK
				// button.
				if (myAction != FormEntryAction.Inquiry)
				{
					if (e.KeyCode == Keys.F3)
					{
						sbtnOK.PerformClick();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.Insert)
					{	
						// Insert clicks the add button of whichever page is showing. Pages without
						// one leave the key unhandled.
						if (tabCtrDtlItem.SelectedTabPage == tabUOM)
						{
							// With multi-UOM enabled, Insert on the cost and price, stock level or
							// others page adds a UOM row and returns. On other pages it falls
							// through to that page's own add button.
							if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable && tabCtrDtlItem.SelectedTabPage == tabUOM)
							{
								if (tabCtrDtlUOM.SelectedTabPage == tabCostAndPrice || tabCtrDtlUOM.SelectedTabPage == tabStockLevel || tabCtrDtlUOM.SelectedTabPage == tabOthers) 
								{
									sbtnAdd.PerformClick();
									e.Handled = true;
									return;
								}
							}
							if (tabCtrDtlUOM.SelectedTabPage == tabCustomer)
							{
								sbtnCustAdd.PerformClick();
								e.Handled = true;
							}
								else if (tabCtrDtlUOM.SelectedTabPage == tabPriceBook)
							{
								sbtnPriceBookAdd.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlUOM.SelectedTabPage == tabSupplier)
							{
								sbtnSuppAdd.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlUOM.SelectedTabPage == tabOpenBal)
							{
								sbtnOpenBalAdd.PerformClick();
								e.Handled = true;
							}
						}
						else
						{
							if (tabCtrDtlItem.SelectedTabPage == tabBOM)
							{
								sbtnBOMAdd.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlItem.SelectedTabPage == tabItemBatch)
							{
								sbtnItemBatchAdd.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlItem.SelectedTabPage == tabReplacementItem)
							{
								sbtnReplacementAdd.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlItem.SelectedTabPage == tabSubCode)
							{
								sbtnSubCodeAdd.PerformClick();
								e.Handled = true;
							}
						}
					}					
					else if (e.Control && e.KeyCode == Keys.Delete)
					{
						// Ctrl+Delete mirrors the Insert mapping, using each page's delete button.
						if (tabCtrDtlItem.SelectedTabPage == tabUOM)
						{
							if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable && tabCtrDtlItem.SelectedTabPage == tabUOM)
							{
								if (tabCtrDtlUOM.SelectedTabPage == tabCostAndPrice || tabCtrDtlUOM.SelectedTabPage == tabStockLevel || tabCtrDtlUOM.SelectedTabPage == tabOthers) 
								{
									sbtnDelete.PerformClick();
									e.Handled = true;
									return;
								}
							}
							if (tabCtrDtlUOM.SelectedTabPage == tabCustomer)
							{
								sbtnCustDel.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlUOM.SelectedTabPage == tabPriceBook)
							{
								sbtnPriceBookDel.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlUOM.SelectedTabPage == tabSupplier)
							{
								sbtnSuppDel.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlUOM.SelectedTabPage == tabOpenBal)
							{
								sbtnOpenBalDel.PerformClick();
								e.Handled = true;
							}
						}
						else
						{
							if (tabCtrDtlItem.SelectedTabPage == tabBOM)
							{
								sbtnBOMDel.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlItem.SelectedTabPage == tabItemBatch)
							{
								sbtnItemBatchDel.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlItem.SelectedTabPage == tabReplacementItem)
							{
								sbtnReplacementDel.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlItem.SelectedTabPage == tabSubCode)
							{
								sbtnSubCodeDel.PerformClick();
								e.Handled = true;
							}
						}
					}
						else if (e.Control && e.KeyCode == Keys.Z)
					{
						// Undo is taken only when focus is inside the selected page; otherwise
						// Ctrl+Z passes on unhandled.
						if (tabCtrDtlItem.SelectedTabPage == tabUOM)
						{
							if (tabCtrDtlUOM.SelectedTabPage == tabCustomer && tabCustomer.ContainsFocus)
							{
								sbtnCustUndo.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlUOM.SelectedTabPage == tabPriceBook && tabPriceBook.ContainsFocus)
							{
								sbtnPriceBookUndo.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlUOM.SelectedTabPage == tabSupplier && tabSupplier.ContainsFocus)
							{
								sbtnSuppUndo.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlUOM.SelectedTabPage == tabOpenBal && tabOpenBal.ContainsFocus)
							{
								sbtnOpenBalUndo.PerformClick();
								e.Handled = true;
							}
						}
						else
						{
							if (tabCtrDtlItem.SelectedTabPage == tabBOM && tabBOM.ContainsFocus)
							{
								sbtnBOMUndo.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlItem.SelectedTabPage == tabItemBatch && tabItemBatch.ContainsFocus)
							{
								sbtnItemBatchUndo.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlItem.SelectedTabPage == tabReplacementItem && tabReplacementItem.ContainsFocus)
							{
								sbtnReplamentUndo.PerformClick();
								e.Handled = true;
							}
							else if (tabCtrDtlItem.SelectedTabPage == tabSubCode && tabSubCode.ContainsFocus)
							{
								sbtnSubCodeUndo.PerformClick();
								e.Handled = true;
							}
						}
					}
					else
					{
						if (e.Control && e.Alt && e.KeyCode == Keys.A)
						{
							// Ctrl+Alt+A selects all opening-balance rows, and only while focus is
							// on that page.
							if (tabCtrDtlItem.SelectedTabPage == tabUOM && tabCtrDtlUOM.SelectedTabPage == tabOpenBal && tabOpenBal.ContainsFocus)
							{
								gvOBal.SelectAll();
								e.Handled = true;
							}
						}
						else if (e.Alt && e.Shift)
						{
							// Alt+Shift+Up or Down clicks the move-up or move-down button on the
							// opening-balance page.
							if (tabCtrDtlItem.SelectedTabPage == tabUOM && tabCtrDtlUOM.SelectedTabPage == tabOpenBal && tabOpenBal.ContainsFocus)
							{
								if (e.KeyCode == Keys.Up)
								{
									sbtnUp.PerformClick();
									e.Handled = true;
								}
								else if (e.KeyCode == Keys.Down)
								{
									sbtnDown.PerformClick();
									e.Handled = true;
								}
							}
						}
					}
				}				
			}
		}

		/// <summary>
		/// OnFormShow is raised every time the form turns visible, not only the first time.
		/// </summary>
		private void FormItemMaintenance_VisibleChanged(object sender, System.EventArgs e)
		{
			if (this.Visible)
			{
				FormShowEventArgs showEvent = new FormShowEventArgs(this, myItemMaint);
				myScriptObject.RunMethod("OnFormShow", new Type[] { showEvent.GetType() }, new Object[] { showEvent });
			}
		}
		
		/// <summary>
		/// Lets the user pick an image file, stores its path in txtImgFileName and previews it in
		/// picedtImg.
		/// </summary>
		private void sbtnImage_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = Localizer.GetString(OldItemStringId.Code_OpenImageFile);
			openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			openFileDialog.Filter = "All files (*.*)|*.*|JPEG Images (*.jpg,*.jpeg)|*.jpg;*.jpeg|Gif Images (*.gif)|*.gif|Bitmaps (*.bmp)|*.bmp";
			// FilterIndex starts at 1, so 2 preselects the JPEG filter.
			openFileDialog.FilterIndex = 2;
			openFileDialog.RestoreDirectory = true;
			
			try
			{
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					if (openFileDialog.OpenFile() != null)
					{
						// Paths over 120 characters are rejected before the text box changes. For
						// example, a 121-character path shows the error and returns focus to the
						// button.
						if (openFileDialog.FileName.Length > 120)
						{
							AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FileNameCharacterLargerThan120));
							
							sbtnImage.Focus();
							return;
						}
						
						// The path is set before the image loads, so a failed load keeps the name
						// but clears the picture.
						txtImgFileName.Text = openFileDialog.FileName;
						
						try
						{
							Image img = Image.FromFile(openFileDialog.FileName);
							this.picedtImg.Image = img;
						}
						catch(FileNotFoundException ex)
						{
							this.picedtImg.Image = null;
							AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ImageFileNotFound, ex.Message));
						}
						catch(BadImageFormatException ex)
						{
							this.picedtImg.Image = null;
							AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ImageFormatIncorect, ex.Message));
						}
						catch (Exception)
						{
							this.picedtImg.Image = null;
							AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ErrorLoadingImageFile));
						}
					}
				}
			}
			finally
			{
				// The finally block disposes the dialog on every exit, including the early return
				// above.
				openFileDialog.Dispose();
			}
		}
		
		/// <summary>
		/// Maps the combo index to a size mode: 0 Clip, 1 Stretch, 2 Zoom, 3 StretchHorizontal, 4
		/// StretchVertical, 5 Squeeze. Any other index leaves the mode unchanged.
		/// </summary>
		private void cbSizeMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbSizeMode.SelectedIndex == 0)
			{
				picedtImg.Properties.SizeMode = PictureSizeMode.Clip;
			}
			else if (cbSizeMode.SelectedIndex == 1)
			{
				picedtImg.Properties.SizeMode = PictureSizeMode.Stretch;
			}
			else if (cbSizeMode.SelectedIndex == 2)
			{
				picedtImg.Properties.SizeMode = PictureSizeMode.Zoom;
			}
			else if (cbSizeMode.SelectedIndex == 3)
			{
				picedtImg.Properties.SizeMode = PictureSizeMode.StretchHorizontal;
			}
			else if (cbSizeMode.SelectedIndex == 4)
			{
				picedtImg.Properties.SizeMode = PictureSizeMode.StretchVertical;
			}
			else if (cbSizeMode.SelectedIndex == 5)
			{
				picedtImg.Properties.SizeMode = PictureSizeMode.Squeeze;
			}
			
			// The index is stored whatever its value, and the Closing handler saves it to
			// ItemMaintenanceEntry.setting.
			myEntrySetting.SizeMode = cbSizeMode.SelectedIndex;
		}
		
		/// <summary>
		/// The index runs row by row through a 3×3 grid, so index = row*3 + column. For example, 5
		/// = 1*3 + 2 gives MiddleRight.
		/// </summary>
		private void cbAlignment_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbAlignment.SelectedIndex == 0)
			{
				picedtImg.Properties.PictureAlignment = ContentAlignment.TopLeft;
			}
			else if (cbAlignment.SelectedIndex == 1)
			{
				picedtImg.Properties.PictureAlignment = ContentAlignment.TopCenter;
			}
			else if (cbAlignment.SelectedIndex == 2)
			{
				picedtImg.Properties.PictureAlignment = ContentAlignment.TopRight;
			}
			else if (cbAlignment.SelectedIndex == 3)
			{
				picedtImg.Properties.PictureAlignment = ContentAlignment.MiddleLeft;
			}
			else if (cbAlignment.SelectedIndex == 4)
			{
				picedtImg.Properties.PictureAlignment = ContentAlignment.MiddleCenter;
			}
			else if (cbAlignment.SelectedIndex == 5)
			{
				picedtImg.Properties.PictureAlignment = ContentAlignment.MiddleRight;
			}
			else if (cbAlignment.SelectedIndex == 6)
			{
				picedtImg.Properties.PictureAlignment = ContentAlignment.BottomLeft;
			}
			else if (cbAlignment.SelectedIndex == 7)
			{
				picedtImg.Properties.PictureAlignment = ContentAlignment.BottomCenter;
			}
			else if (cbAlignment.SelectedIndex == 8)
			{
				picedtImg.Properties.PictureAlignment = ContentAlignment.BottomRight;
			}
			
			myEntrySetting.Alignment = cbAlignment.SelectedIndex;
		}
		
		/// <summary>
		/// Double-clicking opens the image in a modal viewer, and only when a file name is set.
		/// </summary>
		private void picedtImg_DoubleClick(object sender, EventArgs e)
		{
			if (txtImgFileName.Text.Length > 0)
			{
				using (CYDETOR.TelroNex.Inquiry.UserControls.FormStockImage formStkImage = new CYDETOR.TelroNex.Inquiry.UserControls.FormStockImage())
				{
					formStkImage.Initialize(txtImgFileName.Text);
					formStkImage.ShowInTaskbar = false;
					formStkImage.ShowDialog(this);
				}
			}
		}

		/// <summary>
		/// Requires STK_ITEM_DELETE. It shows a wait cursor while checking for opening records,
		/// then asks a different confirmation depending on whether any exist.
		/// </summary>
		private void sbtnDel_Click(object sender, System.EventArgs e)
		{
			if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("STK_ITEM_DELETE", this))
			{
				return;
			}
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			if (myItemMaint.QueryItemOpeningForItemCode(txtItemCode.EditValue.ToString()))
			{
				if (! AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ConfirmMessage_DeleteItemCodeWithItemOpening, txtItemCode.Text)))
				{
					return;
				}
			}
			else if (! AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ConfirmMessage_DeleteItemCode, txtItemCode.Text)))
			{
				return;
			}
			
			try
			{
				// Listeners are told about the deletion only when DeleteItem returns true. Without
				// an exception, the form closes either way.
				bool result = myItemMaint.DeleteItem(txtItemCode.EditValue.ToString());
				if (result)
					FormItemCmd.RecordDeleted(new string[] {txtItemCode.EditValue.ToString()});
				this.Close();
			}
			catch(DBConcurrencyException)
			{
				// A concurrency conflict goes to the shared document helper and the form stays
				// open.
				Document.DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
			}
			catch(AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}			
			finally
			{
				Cursor.Current = cursor;
			}
		}

		

		/// <summary>
		/// Requires STK_ITEM_ACTIVATE. It marks the item inactive, reports the dataset as updated
		/// with the current action, then closes.
		/// </summary>
		private void sbtInactive_Click(object sender, System.EventArgs e)
		{
			if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("STK_ITEM_ACTIVATE", this))
			{
				return;
			}
			myItemMaint.SetInActive(txtItemCode.EditValue.ToString());
			FormItemCmd.RecordUpdated(myItemMaint.ItemDataSet, myAction);
			this.Close();
		}

		private void repositorybtnNote_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// The grid's pending edit is committed first, and the focused handle is turned into a
			// data-source index. That index is the row of ItemReplacementTable whose Note column
			// the editor changes; the editor is writable unless the form is in Inquiry mode.
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvReplacement);
			int row = gvReplacement.GetDataSourceRowIndex(gvReplacement.FocusedRowHandle);
			using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor frm = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, myItemMaint.ItemReplacementTable, row, "Note", "Note", this.myAction != FormEntryAction.Inquiry))
				frm.ShowDialog();
		}
	}
}
