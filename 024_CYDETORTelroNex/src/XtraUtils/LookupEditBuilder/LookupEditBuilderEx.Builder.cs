/*
 * Builds and refreshes the DataTable behind DevExpress lookup edits and wires their popup events.
 * Callers go through BuildLookupEdit or BuildDataTable, which set the DBSetting, read any cached
 * table, ask NeedUpdate whether the change count has moved and, if so, call FillDataTable and save
 * the cache. Derived builders set myCmdString and the flags in their constructors and override
 * FillDataTable, AfterFillDataTable, SetupLookupEdit and the change count methods. Access to
 * myDataTable is guarded by lock(this). While a popup is open, the class keeps its form so that
 * clicks on column headers change the sort and search column.
 */
using System;
using System.Text;
using DevExpress.XtraEditors;
using System.Data;
using CYDETOR.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Popup;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class LookupEditBuilderEx : ILookupEditBuilder  {
        #region Protected Members
        protected const string mySpecialItemCode = "!@#!@#!!@#";
        protected DBSetting myDBSetting;
        protected Common.ChangeCount myChangeCount;
        protected string myCmdString;
        /// <summary>
        /// Values passed together with myCmdString to LoadDataTable or GetDataTable in the base
        /// FillDataTable.
        /// </summary>
        protected Object[] myCmdParamValues;
        protected bool myUseCaching;
        protected string myCacheFileName;
        /// <summary>
        /// When true, BuildLookupEdit hooks QueryPopUp and QueryCloseUp, so the popup lists only
        /// rows with IsActive = 'T'.
        /// </summary>
        protected bool myHasActiveSet;
        /// <summary>
        /// When true, NeedUpdate also compares GetChangeCount2 against myLastChangeCount2 whenever
        /// the first count has not moved.
        /// </summary>
        protected bool myUseChangeCount2;
        /// <summary>
        /// When true, FillDataTable reloads into the same DataTable object; when false, it replaces
        /// myDataTable, and bound editors need BindLookupEdits to see the new table.
        /// </summary>
        protected bool myUseSameDataTableObject;
        /// <summary>
        /// -1 means nothing is loaded yet; InitCacheData reads the cache only while the count is
        /// -1, and NeedUpdate treats any negative count as changed.
        /// </summary>
        protected int myLastChangeCount = -1;
        protected bool myUseCustomDisplayText;        
        protected DataTable myDataTable = new DataTable();
        protected int myLastChangeCount2 = -1;
        #endregion
        #region Public Methods & Properties

        /// <summary>
        /// Acts on an editor rather than a repository item and does not touch the builder; it only
        /// allows null input and sets a localized tooltip.
        /// </summary>
        public static void SetAllowNullInput(DevExpress.XtraEditors.LookUpEdit lookupEdit) {
            lookupEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            lookupEdit.ToolTip = CYDETOR.Localization.Localizer.GetString(LookupEditBuilderStringId.AllowNullInputToolTip);
        }
            
        /// <summary>
        /// A different setting replaces myDBSetting and the ChangeCount with it, so change counts
        /// are never read through a transaction that has ended.
        /// </summary>
        public virtual void SetDBSetting(DBSetting dbSetting) {
            if (dbSetting != myDBSetting) {
                myDBSetting = dbSetting;
                myChangeCount = CYDETOR.TelroNex.Common.ChangeCount.Create(dbSetting);
            }
        }

        public DataTable GetDataTable() {
            return myDataTable;
        }

        /// <summary>
        /// Runs only when both this builder and the application have caching on and nothing is
        /// loaded yet. A cache that is found replaces myDataTable and restores both counts, so
        /// NeedUpdate can skip the query while the server counts still match.
        /// </summary>
        private void InitCacheData() {
            if (myUseCaching && CYDETOR.Application.ThreadForm.CacheData) {
                if (myLastChangeCount > -1) {
                    return;
                }

                lock (this) {
                    LookupEditCacheData cacheData = (LookupEditCacheData)CYDETOR.TelroNex.PersistenceUtil.LoadCacheData(myDBSetting, myCacheFileName);
                    if (cacheData != null) {
                        myLastChangeCount = cacheData.ChangeCount;
                        myLastChangeCount2 = cacheData.ChangeCount2;
                        myDataTable = cacheData.Table;
                        // For these three cache files the cached table is tied to the user who
                        // saved it; a different login resets both counts to -1, so NeedUpdate
                        // forces a reload.
                        if (myCacheFileName == "NewDebtor.Data" || myCacheFileName == "NewCreditor.Data" || myCacheFileName == "InquiryAccount.Data") {
                            if (cacheData.LastUserID != UserAuthentication.GetOrCreate(myDBSetting).LoginUserID) {
                                myLastChangeCount = -1;
                                myLastChangeCount2 = -1;
                            }
                        }
                    } else {
                        myLastChangeCount = -1;
                        myLastChangeCount2 = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the current table with both counts and the login user ID, which InitCacheData
        /// checks for the per-user files.
        /// </summary>
        private void SaveCacheData() {
            if (!myUseCaching || !CYDETOR.Application.ThreadForm.CacheData) {
                return;
            }

            lock (this) {
                LookupEditCacheData cacheData = new LookupEditCacheData();
                cacheData.ChangeCount = myLastChangeCount;
                cacheData.ChangeCount2 = myLastChangeCount2;
                cacheData.LastUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                cacheData.Table = myDataTable;
                CYDETOR.TelroNex.PersistenceUtil.SaveCacheData(myDBSetting, cacheData, myCacheFileName);
            }
        }

        public DataTable BuildDataTable(DBSetting dbSetting) {
            SetDBSetting(dbSetting);
            return BuildDataTable();
        }

        /// <summary>
        /// The ChangeCount is created here if SetDBSetting never created one. Example: the cache
        /// holds count 7 and GetChangeCount returns 7, so NeedUpdate is false and the cached table
        /// is returned without a query; a count of 8 triggers UpdateDataTable.
        /// </summary>
        protected DataTable BuildDataTable() {            
            if (myChangeCount == null) {
                myChangeCount = CYDETOR.TelroNex.Common.ChangeCount.Create(myDBSetting);
            }

            // Must come before NeedUpdate, because it loads the cached counts that NeedUpdate
            // compares against.
            InitCacheData();
            
            if (NeedUpdate()) {
                UpdateDataTable();
            }
            return myDataTable;
        }

        public void BuildLookupEdit(RepositoryItemLookUpEdit lookupEdit, DBSetting dbSetting) {
            SetDBSetting(dbSetting);
            BuildLookupEdit(lookupEdit);
        }

        public void BuildLookupEdit(RepositoryItemLookUpEdit lookupEdit, DBSetting dbSetting, bool useCustomDisplayText) {
            SetDBSetting(dbSetting);
            BuildLookupEdit(lookupEdit, useCustomDisplayText);
        }

        protected void BuildLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            BuildLookupEdit(lookupEdit, true);
        }

        protected void BuildLookupEdit(RepositoryItemLookUpEdit lookupEdit, bool useCustomDisplayText) {
            myUseCustomDisplayText = useCustomDisplayText;
            
            // The table is built before SetupLookupEdit, so the editor's DataSource is set to the
            // loaded table.
            BuildDataTable();
            lock (this) {
                SetupLookupEdit(lookupEdit);
            }

            if (lookupEdit != null) {
                lookupEdit.Popup += new EventHandler(myLookupEdit_Popup);
                lookupEdit.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(myLookupEdit_CloseUp);
                if (useCustomDisplayText) {
                    lookupEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(lookupEdit_CustomDisplayText);
                }
            }
            
            if (myHasActiveSet) {
                lookupEdit.QueryPopUp += new CancelEventHandler(myLookupEdit_QueryPopUp);
                lookupEdit.QueryCloseUp += new CancelEventHandler(myLookupEdit_QueryCloseUp);
            }
        }

        /// <summary>
        /// Shows the raw edit value as text instead of the matching DisplayMember entry, so a value
        /// with no row in the table still shows; for a null value the editor keeps its own text.
        /// </summary>
        void lookupEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e) {
            if(e.Value != null)
                e.DisplayText = e.Value.ToString();
        }

        /// <summary>
        /// Removes the handlers that BuildLookupEdit added; CustomDisplayText is removed only if
        /// the last BuildLookupEdit call on this builder asked for it.
        /// </summary>
        public virtual void UnlinkEventHandlers(RepositoryItemLookUpEdit lookupEdit) {
            if (lookupEdit == null) {
                return;
            }
            lookupEdit.Popup -= new EventHandler(myLookupEdit_Popup);
            lookupEdit.CloseUp -= new DevExpress.XtraEditors.Controls.CloseUpEventHandler(myLookupEdit_CloseUp);
            lookupEdit.QueryPopUp -= new CancelEventHandler(myLookupEdit_QueryPopUp);
            lookupEdit.QueryCloseUp -= new CancelEventHandler(myLookupEdit_QueryCloseUp);
            if (myUseCustomDisplayText) {
                lookupEdit.CustomDisplayText -= new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(lookupEdit_CustomDisplayText);
            }
        }
        /// <summary>
        /// Derived builders can override this to reload differently; Refresh(params) always follows
        /// it with BindLookupEdits.
        /// </summary>
        protected virtual void Refresh() {
            if (NeedUpdate()) {
                UpdateDataTable();
            }            
        }
        public void Refresh(RepositoryItemLookUpEdit lookupEdit) {
            Refresh(new RepositoryItemLookUpEdit[1] { lookupEdit });
        }

        public void Refresh(params RepositoryItemLookUpEdit[] lookupEdits) {
            Refresh();
            BindLookupEdits(lookupEdits);
        }

        /// <summary>
        /// Rebinding is needed because FillDataTable may have replaced myDataTable; an editor
        /// already bound to the current table is left alone.
        /// </summary>
        protected virtual void BindLookupEdits(RepositoryItemLookUpEdit[] lookupEdits) {
            lock (this) {
                foreach (RepositoryItemLookUpEdit lookupEdit in lookupEdits) {
                    if (lookupEdit.DataSource == null || !lookupEdit.DataSource.Equals(myDataTable)) {
                        lookupEdit.DataSource = myDataTable;
                    }
                }
            }
        }

        /// <summary>
        /// FillDataTable runs under the lock, and SaveCacheData takes the lock itself afterwards.
        /// </summary>
        private void UpdateDataTable() {
            lock (this) {
                FillDataTable(myCmdString);
            }
            SaveCacheData();
        }

        /// <summary>
        /// A null or empty query leaves the table untouched. The same-object branch clears and
        /// loads inside BeginLoadData and EndLoadData, while the other branch swaps in a new table.
        /// AfterFillDataTable runs in both branches, after the rows are in.
        /// </summary>
        protected virtual void FillDataTable(string SQLSelect) {
            if (SQLSelect == null || SQLSelect == "") {
                return;
            }
            
            lock (this) {
                if (myUseSameDataTableObject) {
                    try {
                        myDataTable.BeginLoadData();
                        myDataTable.Clear();
                        myDBSetting.LoadDataTable(myDataTable, SQLSelect, false, myCmdParamValues);
                        AfterFillDataTable();
                    } finally {
                        myDataTable.EndLoadData();
                    }
                } else {
                    myDataTable = myDBSetting.GetDataTable(SQLSelect, false, myCmdParamValues);
                    AfterFillDataTable();
                }
            }
        }

        /// <summary>
        /// Derived builders call this first and then set members, columns and width; it also binds
        /// DataSource to the current table.
        /// </summary>
        protected virtual void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            lookupEdit.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            lookupEdit.NullText = String.Empty;
            lookupEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lookupEdit.HotTrackItems = false;
            lookupEdit.UseCtrlScroll = true;
            lookupEdit.DataSource = myDataTable;
        }

        /// <summary>
        /// Hook for derived builders to add rows after each load, for example an extra "(null)"
        /// row.
        /// </summary>
        protected virtual void AfterFillDataTable() {
        }

        /// <summary>
        /// Records the counts it reads, so a second call in a row returns false if nothing moved.
        /// If GetChangeCount throws, the stored count is used, which counts as no change unless it
        /// is negative. Example: stored 5 and read 6 makes the stored value 6, refreshes count2 and
        /// returns true; reading 5 with myUseChangeCount2 lets the second count decide.
        /// </summary>
        protected virtual bool NeedUpdate() {
            int currentChangeCount;
            try {
                currentChangeCount = GetChangeCount();
            } catch {
                currentChangeCount = myLastChangeCount; // Use Old Cache Data
            }
            if (currentChangeCount != myLastChangeCount || currentChangeCount < 0) {
                myLastChangeCount = currentChangeCount;
                // An exception here leaves myLastChangeCount2 as it was, and the reload still goes
                // ahead.
                try { 
                    myLastChangeCount2 = GetChangeCount2(); 
                } catch {                    
                }
                return true;
            } else {
                if (myUseChangeCount2) {
                    try {
                        currentChangeCount = GetChangeCount2();
                    } catch {
                        currentChangeCount = myLastChangeCount2; // Use Old Cache Data
                    }

                    if (currentChangeCount != myLastChangeCount2 || currentChangeCount < 0) {
                        myLastChangeCount2 = currentChangeCount;
                        return true;
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            }
        }

        /// <summary>
        /// NeedUpdate treats -1 as changed, so a builder that keeps this default reloads on every
        /// build and refresh.
        /// </summary>
        protected virtual int GetChangeCount() {
            return -1;
        }

        protected virtual int GetChangeCount2() {
            return -1;
        }

        /// <summary>
        /// Limits the list to active rows while the popup is open. A failed RowFilter assignment is
        /// retried up to three times with 100 ms pauses; if all three fail, the popup opens
        /// unfiltered, because e is never cancelled.
        /// </summary>
        void myLookupEdit_QueryPopUp(object sender, CancelEventArgs e) {
            lock (this) {
                string rowFilterString = "IsActive = 'T'";
                if (myDataTable.DefaultView.RowFilter != rowFilterString) {
                    // Lets try to set filter for 3 times
                    for (int i = 0; i < 3; i++) {
                        try {
                            myDataTable.DefaultView.RowFilter = rowFilterString;
                            return;
                        } catch {
                            System.Threading.Thread.Sleep(100);
                        }                    
                    }
                }
            }
        }

        /// <summary>
        /// Removes the IsActive filter when the popup closes, with the same three-try retry.
        /// </summary>
        void myLookupEdit_QueryCloseUp(object sender, CancelEventArgs e) {
            lock (this) {
                if (myDataTable.DefaultView.RowFilter != "") {
                    // Lets try to set filter for 3 times
                    for (int i = 0; i < 3; i++) {
                        try {
                            myDataTable.DefaultView.RowFilter = "";
                            return;
                        } catch {
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These helpers read non-public DevExpress members by name through reflection; the `as`
        /// cast yields null when the field holds another type.
        /// </summary>
        protected PopupLookUpEditForm GetPopupForm(DevExpress.XtraEditors.LookUpEdit edit) {
            return typeof(DevExpress.XtraEditors.PopupBaseEdit).GetField("_popupForm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(edit) as PopupLookUpEditForm;
        }

        protected PopupLookUpEditFormViewInfo GetPopupFormViewInfo(PopupLookUpEditForm popupForm) {
            return typeof(DevExpress.XtraEditors.Popup.PopupBaseForm).GetField("_viewInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(popupForm) as PopupLookUpEditFormViewInfo;
        }

        protected LookUpPopupHitTest GetPressInfo(PopupLookUpEditForm popupForm) {
            return typeof(PopupLookUpEditForm).GetField("_pressInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(popupForm) as LookUpPopupHitTest;
        }

        private void SavePopupParams(PopupLookUpEditForm popupForm) {
            typeof(PopupLookUpEditForm).GetMethod("SavePopupParams", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(popupForm, null);
        }

        /// <summary>
        /// Treats a mouse-up as a header click when it lands on the same column header as the press
        /// and has moved less than the system drag size in each direction. Example: with a 4×4 drag
        /// size, a press at (100,10) and a release at (102,11) on the same header counts, while a
        /// release at (106,11) does not. The clicked column becomes the sort and auto-search
        /// column, and SavePopupParams stores the popup settings before OnColumnHeaderSelected
        /// runs.
        /// </summary>
        void popupForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            PopupLookUpEditForm form = sender as PopupLookUpEditForm;
            PopupLookUpEditFormViewInfo viewInfo = GetPopupFormViewInfo(form);
            LookUpPopupHitTest hitTest = viewInfo.GetHitTest(new System.Drawing.Point(e.X, e.Y));
            LookUpPopupHitTest pressInfo = GetPressInfo(sender as PopupLookUpEditForm);

            if (hitTest.HitType == pressInfo.HitType && hitTest.Index == pressInfo.Index && hitTest.HitType == LookUpPopupHitType.Column) {
                if (Math.Abs(hitTest.Point.X - pressInfo.Point.X) < System.Windows.Forms.SystemInformation.DragSize.Width) {
                    if (Math.Abs(hitTest.Point.Y - pressInfo.Point.Y) < System.Windows.Forms.SystemInformation.DragSize.Height) {
                        viewInfo.AutoSearchHeaderIndex = hitTest.Index;
                        viewInfo.SortHeaderIndex = hitTest.Index;
                        SavePopupParams(myPopupForm);
                        OnColumnHeaderSelected(hitTest.Index);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the open popup's form between Popup and CloseUp; a builder tracks only one open
        /// popup at a time.
        /// </summary>
        PopupLookUpEditForm myPopupForm = null;
        protected void myLookupEdit_Popup(object sender, EventArgs e) {
            myPopupForm = GetPopupForm(sender as DevExpress.XtraEditors.LookUpEdit);
            if (myPopupForm != null) {
                myPopupForm.MouseUp += new System.Windows.Forms.MouseEventHandler(popupForm_MouseUp);
            }
        }

        /// <summary>
        /// Detaches the MouseUp handler attached in myLookupEdit_Popup and forgets the form.
        /// </summary>
        protected void myLookupEdit_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e) {
            if (myPopupForm != null) {
                myPopupForm.MouseUp -= new System.Windows.Forms.MouseEventHandler(popupForm_MouseUp);
                myPopupForm = null;
            }
        }

        /// <summary>
        /// Hook for derived builders, called with the column index of the clicked header.
        /// </summary>
        protected virtual void OnColumnHeaderSelected(int newColumnIndex) {
        }

        #endregion

    }
}
