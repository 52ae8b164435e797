/*
 * Builds lookup editors for debtor accounts, creditor accounts and both together. The shared base
 * class lays out the account columns and picks the search and sort column from
 * mySearchAccountMode. Each subclass sets its query text, its cache settings and its change
 * counter. The debtor and creditor builders run their own query on MSSQL, appending an agent
 * filter and an ORDER BY. They also add a New button and an Alt+Insert key to the popup, which
 * create a record, refresh the list and select the new account. When the agent-filter registry
 * setting is on, SetDBSetting turns caching off for these two.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.Misc;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	public class DebtorNCreditorBaseLookupEditBuilder : BaseAccountLookupEditBuilder {
		public DebtorNCreditorBaseLookupEditBuilder()
			: base() {
			// With this false, the debtor and creditor FillDataTable overrides build a fresh
			// DataTable on every fill and skip BeginLoadData/EndLoadData.
			myUseSameDataTableObject = false;
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.DisplayMember = "AccNo";
			lookupEdit.ValueMember = "AccNo";
			lookupEdit.Columns.Clear();
			lookupEdit.Columns.Add(
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("AccNo", Localizer.GetString(GridColumnStringId.AccNo), 100));
			lookupEdit.Columns.Add(
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CompanyName", Localizer.GetString(GridColumnStringId.CompanyName), 300));
			// Desc2 is the only optional column and comes third, so indexes 0 and 1 below always
			// mean AccNo and CompanyName.
			if(IsShowDescription2()) {
				lookupEdit.Columns.Add(
					new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Desc2", Localizer.GetString(GridColumnStringId.Desc2), 300));
			}
			lookupEdit.Columns.Add(
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CurrencyCode", Localizer.GetString(GridColumnStringId.CurrencyCode), 70));
			// The width does not grow with Desc2: 100 + 300 + 70 = 470 without it, while showing
			// Desc2 brings the columns to 770.
			lookupEdit.PopupWidth = 470;
			// Smart and AlwaysAccountNo search and sort on AccNo (index 0); every other mode uses
			// CompanyName (index 1). mySearchIndex is kept equal to AutoSearchColumnIndex.
			if(mySearchAccountMode == SearchAccountMode.Smart || mySearchAccountMode == SearchAccountMode.AlwaysAccountNo) {
				mySearchIndex = 0;
				lookupEdit.AutoSearchColumnIndex = 0;
				lookupEdit.SortColumnIndex = 0;
				lookupEdit.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				lookupEdit.Columns[1].SortOrder = DevExpress.Data.ColumnSortOrder.None;
			} else {
				mySearchIndex = 1;
				lookupEdit.AutoSearchColumnIndex = 1;
				lookupEdit.SortColumnIndex = 1;
				lookupEdit.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.None;
				lookupEdit.Columns[1].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			}
		}
	}

	public class DebtorLookupEditBuilder : DebtorNCreditorBaseLookupEditBuilder {
		public DebtorLookupEditBuilder()
			: base() {
			// The query ends in a WHERE clause with no ORDER BY, because FillDataTable appends an
			// optional " AND" agent filter and then " ORDER BY AccNo". IsActive is selected but
			// not filtered on here.
			myUseCaching = true;
			myCacheFileName = "Debtor2.Data";
			myHasActiveSet = true;
			myCmdString = "SELECT AccNo, CompanyName, Desc2, CurrencyCode, IsActive FROM Debtor WHERE IsGroupCompany='F'";
		}

		public DebtorLookupEditBuilder(bool showGroupCompany, bool showActiveOnly)
			: base() {
			// "(1=1)" lets each optional condition be appended with AND. For example,
			// showGroupCompany false and showActiveOnly true give "... WHERE (1=1) AND
			// IsGroupCompany='F' AND IsActive='T'". This constructor sets no cache file name.
			myCmdString = "SELECT AccNo, CompanyName, Desc2, CurrencyCode FROM Debtor WHERE (1=1)";
			if(!showGroupCompany) {
				myCmdString += " AND IsGroupCompany='F'";
			}
			if(showActiveOnly) {
				myCmdString += " AND IsActive='T'";
			}
		}

		public override void SetDBSetting(CYDETOR.Data.DBSetting dbSetting) {
			base.SetDBSetting(dbSetting);
			// With the agent filter on, the rows depend on the current user's agent filter, so
			// caching is switched off and the remembered change count is set to -1.
			if(DBRegistry.Create(dbSetting).GetBoolean(new ApplyFilterByAgentInLookupEdit())) {
				myUseCaching = false;
				myLastChangeCount = -1;
			}
		}

		protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEdit) {
			base.SetupLookupEdit(lookupEdit);
			// These handlers add the New button to the popup and the Alt+Insert shortcut.
			lookupEdit.Popup += new EventHandler(lookupEdit_Popup);
			lookupEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(lookupEdit_KeyDown);
		}

		protected override int GetChangeCount() {
			return myChangeCount.GetDebtorChangeCount();
		}

		protected override void FillDataTable(string SQLSelect) {
			// An empty query returns before the lock and leaves the table as it was.
			if(SQLSelect == "")
				return;
			// Locking the builder keeps two fills from replacing or clearing myDataTable at the
			// same time.
			lock(this) {
				if(myUseSameDataTableObject) {
					// This is paired with EndLoadData in the outer finally, so the table leaves
					// load mode even when the fill fails.
					myDataTable.BeginLoadData();
				}
				try {
					// Only MSSQL is queried; for other server types the table is left unchanged.
					if(myDBSetting.ServerType == DBServerType.MSSQL) {
						SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
						try {
							conn.Open();
							SqlCommand command = conn.CreateCommand();
							if(DBRegistry.Create(myDBSetting).GetBoolean(new ApplyFilterByAgentInLookupEdit())) {
								// The agent-filter builder is given the command that will run the
								// query. An empty result adds no condition.
								string filterAgentSQL = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(command);
								if(filterAgentSQL.Length > 0) {
									SQLSelect += " AND " + filterAgentSQL;
								}
							}
							// ORDER BY goes last, after any agent clause. For example, "... WHERE
							// IsGroupCompany='F'" becomes "... WHERE IsGroupCompany='F' AND <agent
							// clause> ORDER BY AccNo".
							SQLSelect += " ORDER BY AccNo";
							command.CommandText = SQLSelect;
							SqlDataAdapter adapter = new SqlDataAdapter(command);
							if(!myUseSameDataTableObject) {
								myDataTable = new DataTable();
							} else {
								myDataTable.Clear();
							}
							adapter.Fill(myDataTable);
							// This runs only after a successful fill.
							AfterFillDataTable();
						} catch(SqlException ex) {
							// SqlExceptions are handed to DataError; other exceptions propagate
							// after the finally below closes the connection.
							DataError.HandleSqlException(ex);
						} finally {
							conn.Close();
							conn.Dispose();
						}
					}
				} finally {
					if(myUseSameDataTableObject) {
						myDataTable.EndLoadData();
					}
				}
			}
		}

		void lookupEdit_Popup(object sender, EventArgs e) {
			DevExpress.XtraEditors.LookUpEdit editor = sender as DevExpress.XtraEditors.LookUpEdit;
			// A New button left from an earlier opening of the popup is found by its localized
			// text and removed, so repeated openings do not stack buttons.
			DevExpress.XtraEditors.Popup.PopupLookUpEditForm f = this.GetPopupForm(editor);
			DevExpress.XtraEditors.SimpleButton newButton = null;
			foreach(System.Windows.Forms.Control ctrl in f.Controls) {
				if(ctrl is DevExpress.XtraEditors.SimpleButton && ctrl.Text == Localizer.GetString(GridButtonStringId.New)) {
					newButton = (DevExpress.XtraEditors.SimpleButton)ctrl;
					break;
				}
			}
			if(newButton != null) {
				f.Controls.Remove(newButton);
			}
			newButton = new DevExpress.XtraEditors.SimpleButton();
			// The button sits 2 pixels right of the close button and matches its top and height.
			// For example, a close button at Left 100 with Width 60 puts it at Left 162.
			newButton.Left = f.CloseButton.Left + f.CloseButton.Width + 2;
			newButton.Width = 36;
			newButton.Top = f.CloseButton.Top;
			newButton.Height = f.CloseButton.Height;
			newButton.Text = Localizer.GetString(GridButtonStringId.New);
			newButton.ToolTip = "Alt-Insert";
			// Tag carries the editor, so the click handler knows which editor to refresh and set.
			newButton.Tag = editor;
			newButton.TabStop = false;
			newButton.Click += new EventHandler(newButton_Click);
			f.Controls.Add(newButton);
			// Removing the handler before adding it keeps exactly one LocationChanged handler on
			// the close button across repeated popups.
			f.CloseButton.LocationChanged -= new EventHandler(CloseButton_LocationChanged);
			f.CloseButton.LocationChanged += new EventHandler(CloseButton_LocationChanged);
		}

		/// <summary>
		/// This keeps the New button beside the close button whenever the close button moves, using
		/// the same offset as the popup handler.
		/// </summary>
		void CloseButton_LocationChanged(object sender, EventArgs e) {
			DevExpress.XtraEditors.SimpleButton closeButton = (DevExpress.XtraEditors.SimpleButton)sender;
			DevExpress.XtraEditors.Popup.PopupLookUpEditForm f = (DevExpress.XtraEditors.Popup.PopupLookUpEditForm)closeButton.Parent;
			DevExpress.XtraEditors.SimpleButton newButton = null;
			foreach(System.Windows.Forms.Control ctrl in f.Controls) {
				if(ctrl is DevExpress.XtraEditors.SimpleButton && ctrl.Text == Localizer.GetString(GridButtonStringId.New)) {
					newButton = (DevExpress.XtraEditors.SimpleButton)ctrl;
					break;
				}
			}
			if(newButton != null) {
				newButton.Left = closeButton.Left + closeButton.Width + 2;
				newButton.Top = closeButton.Top;
			}
		}

		void newButton_Click(object sender, EventArgs e) {
			string accNo = CYDETOR.TelroNex.Controller.CommandCenter.NewDebtor();
			// An empty account number means no debtor was created, and the editor is left
			// untouched.
			if(accNo.Length > 0) {
				DevExpress.XtraEditors.LookUpEdit editor = ((DevExpress.XtraEditors.SimpleButton)sender).Tag as DevExpress.XtraEditors.LookUpEdit;
				// The list is refreshed before EditValue is set, so the new AccNo is among the
				// rows when it is selected.
				this.Refresh(editor.Properties);
				editor.EditValue = accNo;
				editor.ClosePopup();
			}
		}

		void lookupEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(sender is DevExpress.XtraEditors.LookUpEdit) {
				DevExpress.XtraEditors.LookUpEdit editor = sender as DevExpress.XtraEditors.LookUpEdit;
				if(editor.IsPopupOpen) {
					// Alt+Insert acts only while the popup is open and does what the New button
					// does.
					if(e.KeyCode == System.Windows.Forms.Keys.Insert && e.Alt) {
						string accNo = CYDETOR.TelroNex.Controller.CommandCenter.NewDebtor();
						if(accNo.Length > 0) {
							this.Refresh(editor.Properties);
							editor.EditValue = accNo;
							editor.ClosePopup();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The creditor builder mirrors the debtor builder, using the Creditor table and the creditor
	/// change counter.
	/// </summary>
	public class CreditorLookupEditBuilder : DebtorNCreditorBaseLookupEditBuilder {
		public CreditorLookupEditBuilder()
			: base() {
			myUseCaching = true;
			myCacheFileName = "Creditor2.Data";
			myHasActiveSet = true;
			// The query has no ORDER BY because FillDataTable appends the filter and the ordering.
			myCmdString = "SELECT AccNo, CompanyName, Desc2, CurrencyCode, IsActive FROM Creditor WHERE IsGroupCompany='F'";
		}

		public CreditorLookupEditBuilder(bool showGroupCompany, bool showActiveOnly)
			: base() {
			// "(1=1)" allows each chosen condition to be appended with AND.
			myCmdString = "SELECT AccNo, CompanyName, Desc2, CurrencyCode FROM Creditor WHERE (1=1)";
			if(!showGroupCompany) {
				myCmdString += " AND IsGroupCompany='F'";
			}
			if(showActiveOnly) {
				myCmdString += " AND IsActive='T'";
			}
		}

		public override void SetDBSetting(CYDETOR.Data.DBSetting dbSetting) {
			base.SetDBSetting(dbSetting);
			// Caching is switched off for the agent filter, as in the debtor builder.
			if(DBRegistry.Create(dbSetting).GetBoolean(new ApplyFilterByAgentInLookupEdit())) {
				myUseCaching = false;
				myLastChangeCount = -1;
			}
		}

		protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEdit) {
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.Popup += new EventHandler(lookupEdit_Popup);
			lookupEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(lookupEdit_KeyDown);
		}

		protected override int GetChangeCount() {
			return myChangeCount.GetCreditorChangeCount();
		}

		protected override void FillDataTable(string SQLSelect) {
			if(SQLSelect == "")
				return;
			// The locking, table reuse and connection handling are the same as in the debtor
			// FillDataTable.
			lock(this) {
				if(myUseSameDataTableObject) {
					myDataTable.BeginLoadData();
				}
				try {
					if(myDBSetting.ServerType == DBServerType.MSSQL) {
						SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
						try {
							conn.Open();
							SqlCommand command = conn.CreateCommand();
							if(DBRegistry.Create(myDBSetting).GetBoolean(new ApplyFilterByAgentInLookupEdit())) {
								// The creditor list is narrowed with the purchase-agent clause,
								// where the debtor list uses the sales-agent clause.
								string filterAgentSQL = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(command);
								if(filterAgentSQL.Length > 0) {
									SQLSelect += " AND " + filterAgentSQL;
								}
							}
							// ORDER BY must come after any agent clause, so the stored query
							// carries none.
							SQLSelect += " ORDER BY AccNo";
							command.CommandText = SQLSelect;
							SqlDataAdapter adapter = new SqlDataAdapter(command);
							if(!myUseSameDataTableObject) {
								myDataTable = new DataTable();
							} else {
								myDataTable.Clear();
							}
							adapter.Fill(myDataTable);
							AfterFillDataTable();
						} catch(SqlException ex) {
							DataError.HandleSqlException(ex);
						} finally {
							conn.Close();
							conn.Dispose();
						}
					}
				} finally {
					if(myUseSameDataTableObject) {
						myDataTable.EndLoadData();
					}
				}
			}
		}

		/// <summary>
		/// This rebuilds a single New button next to the close button on every popup, as in the
		/// debtor builder.
		/// </summary>
		void lookupEdit_Popup(object sender, EventArgs e) {
			DevExpress.XtraEditors.LookUpEdit editor = sender as DevExpress.XtraEditors.LookUpEdit;
			DevExpress.XtraEditors.Popup.PopupLookUpEditForm f = this.GetPopupForm(editor);
			DevExpress.XtraEditors.SimpleButton newButton = null;
			foreach(System.Windows.Forms.Control ctrl in f.Controls) {
				if(ctrl is DevExpress.XtraEditors.SimpleButton && ctrl.Text == Localizer.GetString(GridButtonStringId.New)) {
					newButton = (DevExpress.XtraEditors.SimpleButton)ctrl;
					break;
				}
			}
			if(newButton != null) {
				f.Controls.Remove(newButton);
			}
			newButton = new DevExpress.XtraEditors.SimpleButton();
			newButton.Left = f.CloseButton.Left + f.CloseButton.Width + 2;
			newButton.Width = 36;
			newButton.Top = f.CloseButton.Top;
			newButton.Height = f.CloseButton.Height;
			newButton.Text = Localizer.GetString(GridButtonStringId.New);
			newButton.ToolTip = "Alt-Insert";
			newButton.Tag = editor;
			newButton.TabStop = false;
			newButton.Click += new EventHandler(newButton_Click);
			f.Controls.Add(newButton);
			// Removing before adding keeps a single LocationChanged handler on the close button.
			f.CloseButton.LocationChanged -= new EventHandler(CloseButton_LocationChanged);
			f.CloseButton.LocationChanged += new EventHandler(CloseButton_LocationChanged);
		}

		void CloseButton_LocationChanged(object sender, EventArgs e) {
			DevExpress.XtraEditors.SimpleButton closeButton = (DevExpress.XtraEditors.SimpleButton)sender;
			DevExpress.XtraEditors.Popup.PopupLookUpEditForm f = (DevExpress.XtraEditors.Popup.PopupLookUpEditForm)closeButton.Parent;
			DevExpress.XtraEditors.SimpleButton newButton = null;
			foreach(System.Windows.Forms.Control ctrl in f.Controls) {
				if(ctrl is DevExpress.XtraEditors.SimpleButton && ctrl.Text == Localizer.GetString(GridButtonStringId.New)) {
					newButton = (DevExpress.XtraEditors.SimpleButton)ctrl;
					break;
				}
			}
			if(newButton != null) {
				newButton.Left = closeButton.Left + closeButton.Width + 2;
				newButton.Top = closeButton.Top;
			}
		}

		void newButton_Click(object sender, EventArgs e) {
			// New creditor accounts come from CommandCenter.NewCreditor; an empty result leaves
			// the editor unchanged.
			string accNo = CYDETOR.TelroNex.Controller.CommandCenter.NewCreditor();
			if(accNo.Length > 0) {
				DevExpress.XtraEditors.LookUpEdit editor = ((DevExpress.XtraEditors.SimpleButton)sender).Tag as DevExpress.XtraEditors.LookUpEdit;
				this.Refresh(editor.Properties);
				editor.EditValue = accNo;
				editor.ClosePopup();
			}
		}

		void lookupEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(sender is DevExpress.XtraEditors.LookUpEdit) {
				DevExpress.XtraEditors.LookUpEdit editor = sender as DevExpress.XtraEditors.LookUpEdit;
				if(editor.IsPopupOpen) {
					// Alt+Insert works only while the popup is open.
					if(e.KeyCode == System.Windows.Forms.Keys.Insert && e.Alt) {
						string accNo = CYDETOR.TelroNex.Controller.CommandCenter.NewCreditor();
						if(accNo.Length > 0) {
							this.Refresh(editor.Properties);
							editor.EditValue = accNo;
							editor.ClosePopup();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// This combines debtor and creditor rows. It keeps the base FillDataTable and SetupLookupEdit,
	/// so its queries carry their own ORDER BY and its popup gets no New button.
	/// </summary>
	public class DebtorAndCreditorLookupEditBuilder : DebtorNCreditorBaseLookupEditBuilder {
		public DebtorAndCreditorLookupEditBuilder()
			: base() {
			myUseCaching = true;
			myCacheFileName = "DebtorAndCreditor2.Data";
			// UNION ALL keeps duplicates, so an AccNo present in both tables appears twice. The
			// default list keeps only active accounts and leaves out group companies.
			myCmdString = "SELECT AccNo, CompanyName, Desc2, CurrencyCode FROM Debtor WHERE IsActive='T' AND IsGroupCompany='F'\n" +
				"UNION ALL\n" +
				"SELECT AccNo, CompanyName, Desc2, CurrencyCode FROM Creditor WHERE IsActive='T' AND IsGroupCompany='F'\n" +
				"ORDER BY ACCNO";
		}

		/// <summary>
		/// Each half of the UNION gets the same optional conditions. For example, showGroupCompany
		/// true and showActiveOnly true add " AND IsActive='T'" to both the Debtor and the Creditor
		/// SELECT.
		/// </summary>
		public DebtorAndCreditorLookupEditBuilder(bool showGroupCompany, bool showActiveOnly)
			: base() {
			myCmdString = "SELECT AccNo, CompanyName, Desc2, CurrencyCode FROM Debtor WHERE (1=1)";
			if(!showGroupCompany) {
				myCmdString += " AND IsGroupCompany='F'";
			}
			if(showActiveOnly) {
				myCmdString += " AND IsActive='T'";
			}
			myCmdString += " UNION ALL SELECT AccNo, CompanyName, Desc2, CurrencyCode FROM Creditor WHERE (1=1)";
			if(!showGroupCompany) {
				myCmdString += " AND IsGroupCompany='F'";
			}
			if(showActiveOnly) {
				myCmdString += " AND IsActive='T'";
			}
			myCmdString += " ORDER BY ACCNO";
		}

		/// <summary>
		/// The combined list uses the general account change counter rather than a debtor or
		/// creditor one.
		/// </summary>
		protected override int GetChangeCount() {
			return myChangeCount.GetAccountChangeCount();
		}
	}
}
