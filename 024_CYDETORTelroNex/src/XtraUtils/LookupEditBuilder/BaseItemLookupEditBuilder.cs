/*
 * Extends the lookup-edit builder for item pickers with a remembered search column, type-to-open
 * popups and a "New" button inside the popup. SetupLookupEdit lets a subclass add columns through
 * SetupLookupEditColumns, then restores the column index that OnColumnHeaderSelected saved in the
 * "ItemSearchIndex.Data" cache and makes that column both the sort column and the auto-search
 * column. When AutoPopup is on, the key handlers open the popup on the first printable key and
 * replay that key into it, and the Popup handler re-applies the search column and adds the button.
 * Creating an item from the button or with Alt+Insert refreshes the data, selects the new code and
 * closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using DevExpress.Utils;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
	public class BaseItemLookupEditBuilder : LookupEditBuilderEx
	{
		/// <summary>
		/// Printable key that opened the popup, held until lookupEdit_Popup replays it; '\0' means
		/// no key is waiting.
		/// </summary>
		private char myKeyChar = '\0';
		bool myAutoPopup = true;
		/// <summary>
		/// Column used for sorting and incremental search; it is clamped to the column range before
		/// use.
		/// </summary>
		int mySearchIndex;
		public int SearchIndex
		{
			get { return this.mySearchIndex; }
			set { this.mySearchIndex = value; }
		}
		public bool AutoPopup
		{
			get { return myAutoPopup; }
			set { myAutoPopup = value; }
		}
		private bool myShowNewButton = true;

		public bool ShowNewButton
		{
			get { return myShowNewButton; }
			set { myShowNewButton = value; }
		}

		/// <summary>
		/// Hook for subclasses to add columns. It runs after the base setup and before the search
		/// index is range-checked, so the columns must exist by then.
		/// </summary>
		protected virtual void SetupLookupEditColumns(RepositoryItemLookUpEdit lookupEdit)
		{
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
		{
			base.SetupLookupEdit(lookupEdit);

			this.SetupLookupEditColumns(lookupEdit);

			// A missing or unreadable cache entry is ignored, and the current SearchIndex is kept.
			try
			{
				ItemSearchIndex itemSearchIndex = (ItemSearchIndex)PersistenceUtil.LoadCacheData(myDBSetting, "ItemSearchIndex.Data");
				if (itemSearchIndex != null)
				{
					this.SearchIndex = itemSearchIndex.ColumnIndex;
				}
			}
			catch
			{
				//nothing here!
			}
			// Clamps an out-of-range saved index: index 4 saved when the layout now has only 3
			// columns falls back to 0.
			if (this.SearchIndex < 0 || this.SearchIndex >= lookupEdit.Columns.Count)
			{
				this.SearchIndex = 0;
			}

			this.SetControlSearchIndex(lookupEdit);

			// Handlers are attached only if AutoPopup is true at setup time, so changing it later
			// affects only editors set up afterwards.
			if (myAutoPopup)
			{
				lookupEdit.KeyPress += new KeyPressEventHandler(ItemCode_KeyPress);
				lookupEdit.KeyDown += new KeyEventHandler(lookupEdit_KeyDown);
				lookupEdit.Popup += new EventHandler(lookupEdit_Popup);
			}

		}

		/// <summary>
		/// Only the search column keeps a sort order. For 3 columns and index 1, column 1 becomes
		/// Ascending and columns 0 and 2 become None.
		/// </summary>
		private void SetControlSearchIndex(RepositoryItemLookUpEdit lookupEdit)
		{
			lookupEdit.AutoSearchColumnIndex = this.SearchIndex;
			lookupEdit.SortColumnIndex = this.SearchIndex;
			lookupEdit.Columns[this.SearchIndex].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			for (int i = 0; i < lookupEdit.Columns.Count; i++)
			{
				if (i != this.SearchIndex)
				{
					lookupEdit.Columns[i].SortOrder = DevExpress.Data.ColumnSortOrder.None;
				}
			}
		}

		public override void UnlinkEventHandlers(RepositoryItemLookUpEdit lookupEdit)
		{
			if (lookupEdit == null)
			{
				return;
			}
			// Removing freshly created delegates works because delegates compare equal by target
			// and method.
			base.UnlinkEventHandlers(lookupEdit);
			lookupEdit.KeyPress -= new KeyPressEventHandler(ItemCode_KeyPress);
			lookupEdit.KeyDown -= new KeyEventHandler(lookupEdit_KeyDown);
			lookupEdit.Popup -= new EventHandler(lookupEdit_Popup);
		}

		private void ItemCode_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (sender is LookUpEdit)
			{
				LookUpEdit lookupEdit = sender as LookUpEdit;

				// While the popup is open, the key is left to the popup, but the view info is
				// forced back to SearchIndex.
				if (lookupEdit.IsPopupOpen)
				{
					PopupLookUpEditForm popup = this.GetPopupForm(lookupEdit);

					if (popup != null)
					{
						PopupLookUpEditFormViewInfo vi = this.GetPopupFormViewInfo(popup);
						if (vi.SortHeaderIndex != this.SearchIndex)
						{
							vi.SortHeaderIndex = this.SearchIndex;
						}

						if (vi.AutoSearchHeaderIndex != this.SearchIndex)
						{
							vi.AutoSearchHeaderIndex = this.SearchIndex;
						}
					}
				}
				else
				{
					// Control characters such as Backspace or Enter do not open the popup.
					if (char.IsControl(e.KeyChar))
					{
						return;
					}

					myKeyChar = e.KeyChar;

					lookupEdit.ShowPopup();

					// The key is marked handled so it is not also typed into the closed editor;
					// lookupEdit_Popup feeds it to the popup instead.
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Stores the chosen column both in memory and in the cache file that SetupLookupEdit
		/// reads. A failed save is ignored, so the choice then lasts only for this builder.
		/// </summary>
		protected override void OnColumnHeaderSelected(int newColumnIndex)
		{
			this.SearchIndex = newColumnIndex;

			try
			{
				ItemSearchIndex itemSearchIndex = new ItemSearchIndex();
				itemSearchIndex.ColumnIndex = newColumnIndex;
				PersistenceUtil.SaveCacheData(myDBSetting, itemSearchIndex, "ItemSearchIndex.Data");
			}
			catch
			{
				//nothing here!
			}
		}

		private void lookupEdit_Popup(object sender, EventArgs e)
		{
			LookUpEdit lookupEdit = sender as LookUpEdit;
			PopupLookUpEditForm popup = this.GetPopupForm(lookupEdit);

			if (myShowNewButton)
			{
				SimpleButton newButton = null;
				// The button is found by its localized caption. Removing an earlier one stops
				// repeated popups from stacking duplicate buttons.
				foreach (Control c in popup.Controls)
				{
					if (c is SimpleButton && (c as SimpleButton).Text == Localizer.GetString(GridButtonStringId.New))
					{
						newButton = (SimpleButton)c;
						break;
					}
				}
				if (newButton != null)
				{
					popup.Controls.Remove(newButton);
				}

				newButton = new SimpleButton();
				// Placed 2 pixels to the right of the close button, with the same top and height.
				newButton.Left = popup.CloseButton.Left + popup.CloseButton.Width + 2;
				newButton.Width = 36;
				newButton.Top = popup.CloseButton.Top;
				newButton.Height = popup.CloseButton.Height;
				newButton.Text = Localizer.GetString(GridButtonStringId.New);
				newButton.ToolTip = "Alt-Insert";
				// The Tag carries the editor, so newButton_Click knows which editor to update.
				newButton.Tag = lookupEdit;
				newButton.TabStop = false;
				newButton.Click += new EventHandler(newButton_Click);
				popup.Controls.Add(newButton);
				// Detaching before attaching keeps exactly one handler, even though this code runs
				// on every popup.
				popup.CloseButton.LocationChanged -= new EventHandler(CloseButton_LocationChanged);
				popup.CloseButton.LocationChanged += new EventHandler(CloseButton_LocationChanged);
			}

			PopupLookUpEditFormViewInfo vi = this.GetPopupFormViewInfo(popup);

			// Checked again here because OnColumnHeaderSelected may have changed SearchIndex since
			// setup.
			if (this.SearchIndex < 0 || this.SearchIndex >= lookupEdit.Properties.Columns.Count)
			{
				this.SearchIndex = 0;
			}

			if (vi.SortHeaderIndex != this.SearchIndex)
			{
				vi.SortHeaderIndex = this.SearchIndex;
			}

			if (vi.AutoSearchHeaderIndex != this.SearchIndex)
			{
				vi.AutoSearchHeaderIndex = this.SearchIndex;
			}

			if (myKeyChar != '\0')
			{
				char keyChar = myKeyChar;
				// The field is cleared before the replay, so the key is processed only once.
				myKeyChar = '\0';
				popup.ProcessKeyPress(new KeyPressEventArgs(keyChar));
			}
		}

		/// <summary>
		/// Keeps the New button beside the close button whenever the popup layout moves the close
		/// button.
		/// </summary>
		private void CloseButton_LocationChanged(object sender, EventArgs e)
		{
			SimpleButton closeButton = (SimpleButton)sender;
			PopupLookUpEditForm popup = (PopupLookUpEditForm)closeButton.Parent;
			SimpleButton newButton = null;
			foreach (Control c in popup.Controls)
			{
				if (c is SimpleButton && (c as SimpleButton).Text == Localizer.GetString(GridButtonStringId.New))
				{
					newButton = (SimpleButton)c;
					break;
				}
			}
			if (newButton != null)
			{
				newButton.Left = closeButton.Left + closeButton.Width + 2;
				newButton.Top = closeButton.Top;
			}
		}

		private void newButton_Click(object sender, EventArgs e)
		{
			string itemCode = CommandCenter.NewItem();
			// Nothing happens unless NewItem returns a non-empty code; otherwise the popup stays
			// open.
			if (itemCode.Length > 0)
			{
				LookUpEdit lookupEdit = (sender as SimpleButton).Tag as LookUpEdit;
				// Refresh runs before EditValue is set, so the new code is assigned after the
				// lookup data is reloaded.
				this.Refresh(lookupEdit.Properties);
				lookupEdit.EditValue = itemCode;
				lookupEdit.ClosePopup();
			}
		}

		private void lookupEdit_KeyDown(object sender, KeyEventArgs e)
		{
			if (sender is LookUpEdit)
			{
				LookUpEdit lookupEdit = sender as LookUpEdit;

				// Alt+Insert, only while the popup is open, does the same as clicking the New
				// button.
				if (lookupEdit.IsPopupOpen && e.KeyCode == Keys.Insert && e.Alt )
				{
					string itemCode = CommandCenter.NewItem();
					if (itemCode.Length > 0)
					{
						this.Refresh(lookupEdit.Properties);
						lookupEdit.EditValue = itemCode;
						lookupEdit.ClosePopup();
					}
				}
			}
		}

		/// <summary>
		/// Reads a per-database registry flag; a new DBRegistry is created on each call.
		/// </summary>
		protected bool IsShowItemDescription2(CYDETOR.Data.DBSetting dbSetting)
		{
			return CYDETOR.Data.DBRegistry.Create(dbSetting).GetBoolean(new TelroNex.RegistryID.Misc.ShowItemDescription2InLookupEdit());
		}

		protected bool IsShowQuantity(CYDETOR.Data.DBSetting dbSetting)
		{
			return CYDETOR.Data.DBRegistry.Create(dbSetting).GetBoolean(new TelroNex.RegistryID.Misc.ShowQuantityInItemLookupEdit());
		}
	}
}
