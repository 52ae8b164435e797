/*
 * Drives the setup and state of the stock assembly entry form. It captions remark labels and
 * builds MRU and lookup editors, subscribes the form to events raised by myStockAssembly, and
 * builds undo managers over its master and detail tables. It then shows, enables and places
 * controls, tree columns and panels according to the View/Edit action, the user's access rights
 * and the enabled license modules. On load, the designer column positions are recorded before
 * SetModuleFeature can hide any. Listeners then re-run the module and doc-no-format logic when
 * licenses or access rights change. Pause/resume calls from the business object suspend undo
 * capture, auto-save and tree redraws together, and serial-number prompts are posted and queued so
 * only one is handled at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{  
	public partial class FormStockAssemblyEntry : XtraForm
	{
        #region Setup Remark

        /// <summary>
        /// Setup labelRemarkXX with user friendly remark name (if specified)
        /// Disable MRU list if not supported
        /// </summary>
        private void SetupRemark()
        {
            // The index passed to GetRemarkName matches the numeric suffix of the label, so remark
            // 1 captions labelRemark1, and so on up to 4.
            labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);

            // This method only disables MRU editors. An editor whose remark supports MRU keeps
            // whatever Enabled state it already had.
            if (!myRemarkNameEntity.IsRemarkSupportMRU(1))
                iEditRemark1MRU.Enabled = false;
            if (!myRemarkNameEntity.IsRemarkSupportMRU(2))
                iEditRemark2MRU.Enabled = false;
            if (!myRemarkNameEntity.IsRemarkSupportMRU(3))
                iEditRemark3MRU.Enabled = false;
            if (!myRemarkNameEntity.IsRemarkSupportMRU(4))
                iEditRemark4MRU.Enabled = false;
        }
        #endregion


        /// <summary>
        /// Each MRUHelper is created from the database setting, a numeric id and one editor's
        /// Properties. The description and each of the four remark editors get a distinct id.
        /// </summary>
        private void InitMRUHelper()
        {
            //// Description
            myMRUHelper = MRUHelper.Create(myDBSetting, 13, mruEdtDescription.Properties); 
            myMRUHelperRemark1 = MRUHelper.Create(myDBSetting, 42, mruEdtRemark1.Properties);
            myMRUHelperRemark2 = MRUHelper.Create(myDBSetting, 43, mruEdtRemark2.Properties);
            myMRUHelperRemark3 = MRUHelper.Create(myDBSetting, 44, mruEdtRemark3.Properties);
            myMRUHelperRemark4 = MRUHelper.Create(myDBSetting, 45, mruEdtRemark4.Properties);

        }

        /// <summary>
        /// Subscribes seven form handlers to myStockAssembly. The two serial-number handlers only
        /// post work through BeginInvoke, so the dialogs open after the business object's current
        /// call returns.
        /// </summary>
        private void InitDelegate()
        {
            myStockAssembly.MasterItemCodeChangedEvent += new ConfirmChangingItemCodeEventHandler(MasterItemCodeChanged);
            myStockAssembly.DetailItemCodeChangedEvent += new ConfirmChangingItemCodeEventHandler(DetailItemCodeChanged);
            myStockAssembly.PauseUndoEvent += new CYDETOR.Application.PauseUndoDelegate(PauseUndo);
            myStockAssembly.ResumeUndoEvent += new CYDETOR.Application.ResumeUndoDelegate(ResumeUndo);

            myStockAssembly.ShowSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(myStockAssembly_ShowSerialNumberEntryFormEvent);
            myStockAssembly.ShowMasterSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(myStockAssembly_ShowMasterSerialNumberEntryFormEvent);
            myStockAssembly.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
        }

        /// <summary>
        /// Selects a document number format only when the name exists in the lookup's bound
        /// DataTable. A null DataSource, an unknown name or a table without a Name column leaves
        /// the current selection untouched.
        /// </summary>
        private void SetDocNoFormatName(String docNoFormatName)
        {

            DataTable dtDocNoF = (DataTable)luEdtDocNoFormat.Properties.DataSource;
            if (dtDocNoF == null)
                return;

            // Rows.Find with a single value matches against the table's primary key, so in this
            // branch the key column is expected to hold the format name.
            if (dtDocNoF.PrimaryKey.Length != 0)
            {
                // Primary Key
                if (dtDocNoF.Rows.Find(docNoFormatName) != null)
                {
                    // The assignment is skipped when the editor already displays this name.
                    if (luEdtDocNoFormat.Text != docNoFormatName)
                        luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
            else
            {
                // Search Key
                if (dtDocNoF.Columns.Contains("Name"))
                    if (dtDocNoF.Select("Name = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length != 0)
                    {
                        // Without a primary key, the same check is done by filtering on the Name
                        // column. The name is passed through StringHelper.ToSingleQuoteString
                        // before being embedded in the quoted filter expression.
                        if (luEdtDocNoFormat.Text != docNoFormatName)
                            luEdtDocNoFormat.EditValue = docNoFormatName;
                    }
            }
        }

        /// <summary>
        /// BeginInvoke posts the real handler to the form's message queue, so it runs after the
        /// code that raised the event has finished rather than inside it.
        /// </summary>
        private void myStockAssembly_ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), new object[] { dtlKey });
        }

        /// <summary>
        /// myLockSerialNumFormEvent keeps handling to one key at a time, and any call arriving
        /// while it is set only queues its key. Example: keys 5 and 7 arrive while key 3 is being
        /// handled, giving a queue of [5,7]. When 3 finishes, 5 is removed and posted, leaving [7].
        /// When 5 runs, it removes and posts 7.
        /// </summary>
        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            if (!myLockSerialNumFormEvent)
            {
                myLockSerialNumFormEvent = true;

                // When no detail row has this DtlKey, the lock is released before returning, so
                // later calls are not turned away.
                DataRow[] myDtlRows = myStockAssembly.DataTableDetail.Select("DtlKey = " + dtlKey.ToString());
                if (myDtlRows.Length == 0)
                {
                    myLockSerialNumFormEvent = false;
                    return;
                }
                DataRow myDtlRow = myDtlRows[0];

                if (myDtlRow != null)
                {
                    //If enable serial no
                    if (InvoicingHelper.HasSerialNo(myDBSetting, myDtlRow["ItemCode"].ToString()))
                    {
                        // The same event object goes to BeforePromptSerialNumberEntry in the
                        // form's script object and then in the business object's script. The
                        // built-in entry form opens only if Handled is still false after both.
                        FormStockAssemblyEntry.BeforePromptSerialNumberEntryEventArgs myEvent =
                            new FormStockAssemblyEntry.BeforePromptSerialNumberEntryEventArgs(this, this.myStockAssembly, dtlKey);
                        myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { myEvent.GetType() }, new object[] { myEvent });
                        myStockAssembly.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { myEvent.GetType() }, new object[] { myEvent });
                        if (!myEvent.Handled)
                            ShowSerialNumberEntryForm(myDtlRow);
                    }
                }

                // A key that was also queued while it was being handled is dropped here, so it is
                // not prompted a second time.
                if (mySerialNumDtlKeyList.Contains(dtlKey))
                    mySerialNumDtlKeyList.Remove(dtlKey);

                // Only the first queued key is posted. Each posted call then pulls the next one,
                // so the queue drains one key per message.
                if (mySerialNumDtlKeyList.Count > 0)
                {
                    Int64 key = mySerialNumDtlKeyList[0];
                    mySerialNumDtlKeyList.Remove(key);
                    this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), new object[] { key });
                }

                // The lock is cleared after posting. The posted call runs later from the message
                // loop, so it finds the lock released and is processed rather than re-queued.
                myLockSerialNumFormEvent = false;
            }
            else
            {
                
                // A key already waiting is not added twice.
                if (!mySerialNumDtlKeyList.Contains(dtlKey))
                    mySerialNumDtlKeyList.Add(dtlKey);
            }
        }

        /// <summary>
        /// Removing handlers with newly created delegates works because delegate equality compares
        /// target and method, not the instance. Five of the subscriptions made in InitDelegate are
        /// removed here.
        /// </summary>
        private void UnlinkDelegate()
        {
            myStockAssembly.MasterItemCodeChangedEvent -= new ConfirmChangingItemCodeEventHandler(MasterItemCodeChanged);
            myStockAssembly.DetailItemCodeChangedEvent -= new ConfirmChangingItemCodeEventHandler(DetailItemCodeChanged);
            myStockAssembly.PauseUndoEvent -= new CYDETOR.Application.PauseUndoDelegate(PauseUndo);
            myStockAssembly.ResumeUndoEvent -= new CYDETOR.Application.ResumeUndoDelegate(ResumeUndo);
            myStockAssembly.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);

        }

        /// <summary>
        /// The master manager is given true and the detail manager false plus CalcSubTotal as its
        /// fill delegate. Fields listed in ExcludeFields (Total and NetTotal on the master,
        /// SubTotalCost on the detail) are named for exclusion.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable dataTableMaster = myStockAssembly.DataTableMaster;
            DataTable dataTableDetail = myStockAssembly.DataTableDetail;

            myMasterRecordUndo = new CYDETOR.Application.UndoManager(dataTableMaster, true);
            myMasterRecordUndo.ExcludeFields.Add("Total");
            myMasterRecordUndo.ExcludeFields.Add("NetTotal");
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            // The undo buttons take their starting Enabled state from CanUndo here. From then on,
            // the CanUndoChanged handlers keep them in step.
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            myDetailRecordUndo = new CYDETOR.Application.UndoManager(dataTableDetail, false, new CYDETOR.Application.FillRowValueDelegate(CalcSubTotal));
            myDetailRecordUndo.ExcludeFields.Add("SubTotalCost");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sBtnUndoTree.Enabled = myDetailRecordUndo.CanUndo;

            // Both managers end setup with SaveState followed by KeepCurrentChanges. This is the
            // same sequence ResumeUndo runs when captureChanges is false.
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();
        }

        void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sBtnUndoTree.Enabled = myDetailRecordUndo.CanUndo;
        }

        /// <summary>
        /// Each PauseUndo must be matched by one ResumeUndo. Otherwise the auto-save counter stays
        /// raised and the tree's BeginUpdate is never ended, leaving the tree without redraws. Null
        /// checks let it run before InitUndoManager has created the managers.
        /// </summary>
        private void PauseUndo()
        {
            if (this.myMasterRecordUndo != null)
                this.myMasterRecordUndo.PauseCapture();

            if (this.myDetailRecordUndo != null)
                this.myDetailRecordUndo.PauseCapture();

            this.DisableAutoSave();
            this.treeListDetail.BeginUpdate();
        }

        private void ResumeUndo(Boolean captureChanges)
        {
            if (this.myMasterRecordUndo != null)
            {
                this.myMasterRecordUndo.ResumeCapture();
                // SaveState runs only when the manager no longer reports a paused capture after
                // ResumeCapture.
                if (!this.myMasterRecordUndo.IsPauseCapture())
                    this.myMasterRecordUndo.SaveState();

                // When captureChanges is false, KeepCurrentChanges follows as well, the same call
                // InitUndoManager makes after its initial SaveState.
                if (!captureChanges)
                    this.myMasterRecordUndo.KeepCurrentChanges();
            }

            if (this.myDetailRecordUndo != null)
            {
                this.myDetailRecordUndo.ResumeCapture();

                if (!this.myDetailRecordUndo.IsPauseCapture())
                    this.myDetailRecordUndo.SaveState();

                if (!captureChanges)
                    this.myDetailRecordUndo.KeepCurrentChanges();
            }

            this.EnableAutoSave();
            this.treeListDetail.EndUpdate();
        }

        /*
         * 
         * Auto Save Control
         * 
         */
        #region Auto Save Control
        private void DisableAutoSave()
        {
            // A counter rather than a flag lets nested disable/enable pairs balance. Example: two
            // DisableAutoSave calls and one EnableAutoSave leave the counter at 1, so auto-save is
            // still disabled.
            myDisableAutoSaveCounter++;
        }

        private void EnableAutoSave()
        {
            // The decrement is clamped at zero, so an unmatched EnableAutoSave cannot push the
            // counter negative and swallow a later disable.
            if (myDisableAutoSaveCounter > 0)
                myDisableAutoSaveCounter--;
        }

        private Boolean IsAutoSaveDisabled()
        {
            return (myDisableAutoSaveCounter > 0);
        }
        #endregion

        /// <summary>
        /// The detail editing buttons need both a non-View action and at least one node in the
        /// tree's Nodes collection. In View mode, or with an empty tree, all six targets are
        /// disabled.
        /// </summary>
        private void SetDetailButtonState()
        {
            bool readonlyMode = myStockAssembly.Action == StockAssemblyAction.View;
            bool hasDetail = (this.treeListDetail.Nodes.Count > 0);

            sBtnRemove.Enabled = (!readonlyMode) && hasDetail;
            sBtnMoveUp.Enabled = (!readonlyMode) && hasDetail;
            sBtnMoveDown.Enabled = (!readonlyMode) && hasDetail;
            sBtnInsert.Enabled = (!readonlyMode) && hasDetail;
            sBtnSelectAllMain.Enabled = (!readonlyMode) && hasDetail;
            // SetControlState calls this method and then sets panBOMOptional again from
            // IsMultilevel, so this value does not survive that path.
            this.panBOMOptional.Enabled = (!readonlyMode) && hasDetail;

        }

        /// <summary>
        /// Places the bottom buttons right to left from panel2's right edge, in array order, with a
        /// 4-pixel gap before each visible button. Example: with a panel width of 600, a visible
        /// 75-wide Cancel button goes to Left 521, and a next visible 75-wide button goes to Left
        /// 442. Hidden buttons take no space.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] ctrlList = new Control[] 
            { 
                this.sbtnCancel, 
                this.sbtnSavePrint, 
                this.sbtnSavePreview, 
                this.sbtnSave, 
                this.sbtnDelete, 
                this.sbtnCancelDoc,
                this.sbtnEdit,
                this.btnPrint, 
                this.btnPreview 
            };

            int myTotalWidth = this.panel2.Width;

            foreach (Control myControl in ctrlList)
            {
                if (myControl.Visible)
                {
                    myTotalWidth -= myControl.Width;
                    myTotalWidth -= 4;
                    myControl.Left = myTotalWidth;
                }
            }
        }

        private void SetControlState()
        {
            bool readonlyMode = myStockAssembly.Action == StockAssemblyAction.View;

            // Every control is first set read-only according to the mode. The lines after this
            // override individual controls.
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, readonlyMode);

            this.navigator.Visible = readonlyMode;
            // Save-and-preview and save-and-print are enabled by separate access rights regardless
            // of mode. Their visibility is set below, so they only show when not in View.
            this.sbtnSavePreview.Enabled = myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_DOC_REPORT_PREVIEW");
            this.sbtnSavePrint.Enabled = myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_DOC_REPORT_PRINT");
            this.sBtnAdd.Enabled = !readonlyMode;
            this.sBtnSearch.Enabled = !readonlyMode;
            // Range setting also needs at least one selected tree node. Here it is evaluated only
            // when SetControlState runs.
            this.sBtnRangeSetting.Enabled = !readonlyMode && (this.treeListDetail.Selection.Count > 0);
            this.hylinkEditUpdateWithUpToDateCost.Enabled = !readonlyMode;
            this.hylinkEditUpdateWithStandardCost.Enabled = !readonlyMode;
            this.treeListDetail.OptionsBehavior.Editable = !readonlyMode;
            this.barbtnTransferFromAO.Enabled = !readonlyMode;
            this.barBtnConvertLevel.Enabled = !readonlyMode;
            this.SetDetailButtonState();

            // Bottom part
            this.btnPreview.Visible = readonlyMode;
            this.btnPrint.Visible = readonlyMode;
            this.sbtnEdit.Visible = readonlyMode;
            this.sbtnCancelDoc.Visible = readonlyMode;
            this.sbtnDelete.Visible = readonlyMode;
            this.sbtnSave.Visible = !readonlyMode;
            this.sbtnSavePreview.Visible = !readonlyMode;
            this.sbtnSavePrint.Visible = !readonlyMode;

            // In View mode the same button closes the form, so only its caption changes between
            // Close and Cancel.
            if (readonlyMode)
                this.sbtnCancel.Text = Localizer.GetString(StockAssemblyStringId.Code_Close);
            else
                this.sbtnCancel.Text = Localizer.GetString(StockAssemblyStringId.Code_Cancel);

            this.lblCancelled.Visible = myStockAssembly.Cancelled;
            if (myStockAssembly.Cancelled)
                this.sbtnCancelDoc.Text = Localizer.GetString(StockAssemblyStringId.Code_UncancelDocument);
            else
                this.sbtnCancelDoc.Text = Localizer.GetString(StockAssemblyStringId.Code_CancelDocument);

            // This final assignment decides the optional BOM panel from IsMultilevel alone,
            // replacing what SetDetailButtonState just set.
            this.panBOMOptional.Enabled = myStockAssembly.IsMultilevel;

            // Setting the caption also re-runs ShowDocNoFormatLookupEdit, so the format lookup and
            // document number editor follow the current document state.
            this.SetWindowCaption();

        }


        /// <summary>
        /// Access-right listener. The lookup refresh is posted to the message queue, while
        /// SetModuleFeature runs immediately on the calling thread.
        /// </summary>
        private void InvokeAccessRightChanged()
        {
            this.BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
            SetModuleFeature();
        }

       
        /// <summary>
        /// 
        /// Document No Format
        /// 
        /// </summary>
        private void ShowDocNoFormatLookupEdit()
        {
            // Returns quietly when no business object is attached yet.
            if (myStockAssembly == null) return;

            try
            {
                // The format lookup shows only for an unsaved document, whose DocNo is "<<New>>",
                // and only when the user may change the format.
                luEdtDocNoFormat.Visible = ((String)myStockAssembly.DocNo == "<<New>>" &&
                    myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_CHANGE_DOCNO_FORMAT"));

                txtEdtStockAssemblyNo.Enabled = this.myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("STK_ASM_EDIT_DOCNO");
                // When the filter-by-location option is on, the header location lookup is disabled
                // and the detail location column is made read-only.
                this.myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;

                luLocation.Enabled = !this.myFilterByLocation;
                tlLocation.OptionsColumn.ReadOnly = this.myFilterByLocation;
            }
            catch (CYDETOR.Application.AppException ex)
            {
                // Only AppException is caught and shown as a message. Any other exception
                // propagates to the caller.
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
            
        }

        private void SetWindowCaption()
        {
            if (myStockAssembly == null) return;

            this.ShowDocNoFormatLookupEdit();

            string s;
            // For an unsaved document, the caption shows the next possible number. It is generated
            // for document type "AS" with the currently selected format text and the document
            // date.
            if ((String)myStockAssembly.DocNo == "<<New>>")
            {
                Document.Document mydoc = Document.Document.CreateDocument(myDBSetting);
                s = Localizer.GetString(StockAssemblyStringId.Code_NextPossibleNo, mydoc.GetDocumentNo("AS", luEdtDocNoFormat.Text, (System.DateTime)myStockAssembly.DocDate));
            }
            else
            {
                s = string.Format(" - [{0}]", myStockAssembly.DocNo);
            }

            // The action prefix is chosen as View, then Edit, with any other action treated as
            // New.
            if (myStockAssembly.Action == StockAssemblyAction.View) s = Localizer.GetString(StockAssemblyStringId.Code_ViewStockAssembly) + s;
            else if (myStockAssembly.Action == StockAssemblyAction.Edit) s = Localizer.GetString(StockAssemblyStringId.Code_EditStockAssembly) + s;
            else s = Localizer.GetString(StockAssemblyStringId.Code_NewStockAssembly) + s;

            // Example for a saved document being edited: the Edit caption text + " - [DocNo] - " +
            // company name with remark + " - " + product name + " (Ver: major.minor)".
            s = string.Format("{0} - {1} - {2} (Ver: {3})", s, myStockAssembly.Command.GeneralSetting.CompanyProfile.CompanyNameWithRemark, CYDETOR.Application.OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
            this.Text = WinForms.FormHelper.SetUniqueWindowCaption(s, this);
        }

        /// <summary>
        /// The controller argument is ignored. The refresh is posted so it runs on the form's
        /// message loop.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        private void SetModuleFeature()
        {
            ModuleController mc = LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;

            // Cost columns and totals show only when the user has SYS_BHV_VIEW_COST and the BOM
            // module is enabled. FooterHeightAdjustment applies the same test.
            Boolean showCost = myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") && mc.BOM.Enable;

            barBtnConvertLevel.Visibility = mc.MultiLevelAssembly.Enable ? BarItemVisibility.Always : BarItemVisibility.Never;

            //// Set Vertical Gap
            int headerX = luAssemblyItem.Location.X + luAssemblyItem.Size.Width + 3;
            // Location and batch panels are laid out left to right after the assembly item editor,
            // while project and department use detailX from the same start. Example:
            // luAssemblyItem at X 100 with width 200 gives headerX 303. A 150-wide location panel
            // then moves headerX to 459 for the batch panel.
            int detailX = headerX;

            if (!(mc.MultiLocationStock.Enable))
            {
                // Before a column is hidden with VisibleIndex -1, its current index is stored so
                // re-enabling the module puts it back in the same position. Load records these
                // indexes first.
                myColLocationVisibleIndex = this.tlLocation.VisibleIndex;
                this.tlLocation.VisibleIndex = -1;
            }
            else
            {
               

                this.tlLocation.VisibleIndex = myColLocationVisibleIndex;
                this.panLocation.Location = new Point(headerX, this.panLocation.Location.Y);
                headerX += this.panLocation.Size.Width + 6;
             }

            // The column is also removed from the customization form, so users cannot re-show a
            // column whose module is disabled.
            tlLocation.OptionsColumn.ShowInCustomizationForm = mc.MultiLocationStock.Enable;
            this.panLocation.Visible = mc.MultiLocationStock.Enable;

            if (!(mc.BatchNo.Enable))
            {
                myColBatchNoVisibleIndex = this.tlBatchNo.VisibleIndex;
                this.tlBatchNo.VisibleIndex = -1;
            }
            else
            {
                this.tlBatchNo.VisibleIndex = myColBatchNoVisibleIndex;
                this.panBatch.Location = new Point(headerX, this.panBatch.Location.Y);
            }

            tlBatchNo.OptionsColumn.ShowInCustomizationForm = mc.BatchNo.Enable;
            this.panBatch.Visible = mc.BatchNo.Enable;

            if (!mc.Project.Enable)
            {
                myColProjNoVisibleIndex = this.tlProjNo.VisibleIndex;
                this.tlProjNo.VisibleIndex = -1;
            }
            else
            {
                this.tlProjNo.VisibleIndex = myColProjNoVisibleIndex;
                this.panProject.Location = new Point(detailX, this.panProject.Location.Y);
                // Only the project panel advances detailX. The department panel is placed right
                // after it, or at the start when projects are disabled.
                detailX += this.panProject.Size.Width + 6;
            }

            this.tlProjNo.OptionsColumn.ShowInCustomizationForm = mc.Project.Enable;
            this.panProject.Visible = mc.Project.Enable;

            if (!mc.Department.Enable)
            {
                myColDeptNoVisibleIndex = this.tlDeptNo.VisibleIndex;
                this.tlDeptNo.VisibleIndex = -1;
            }
            else
            {
                this.tlDeptNo.VisibleIndex = myColDeptNoVisibleIndex;
                this.panDept.Location = new Point(detailX, this.panDept.Location.Y);
            }

            this.tlDeptNo.OptionsColumn.ShowInCustomizationForm = mc.Department.Enable;
            this.panDept.Visible = mc.Department.Enable;

            //// Show cost if access right granted

            this.tlItemCost.Visible = showCost;
            // Each cost column follows showCost for both visibility and presence in the
            // customization form.
            this.tlItemCost.OptionsColumn.ShowInCustomizationForm = showCost;

            this.tlOverheadCost.Visible = showCost;
            this.tlOverheadCost.OptionsColumn.ShowInCustomizationForm = showCost;

            this.tlSubTotal.Visible = showCost;
            this.tlSubTotal.OptionsColumn.ShowInCustomizationForm = showCost;

            this.gridColumn6.Visible = showCost;
            this.gridColumn6.OptionsColumn.ShowInCustomizationForm = showCost;

            this.gridColumn7.Visible = showCost;
            this.gridColumn7.OptionsColumn.ShowInCustomizationForm = showCost;

            // The cost total labels and editors in the footer follow the same access-right and
            // module check as the columns.
            this.label12.Visible = showCost;
            this.label11.Visible = showCost;
            this.label10.Visible = showCost;
            this.textEdtTotal.Visible = showCost;
            this.txtedtAssemblyCost.Visible = showCost;
            this.txtedtNetTotal.Visible = showCost;


            // Footer height is recalculated after the cost controls change visibility, since its
            // height depends on the same test.
            FooterHeightAdjustment();

            // The column arrangement just applied is saved as the default layout when a grid
            // layout object exists.
            if (myGridLayout != null)
                myGridLayout.SaveDefaultLayout();
        }

        private void FooterHeightAdjustment()
        {
            if (myStockAssembly == null)
                return;

            // While the instant-info view is shown, the footer height is left as it is.
            if (myIsInstantInfoShown == true)
                return;

            // Without cost access or the BOM module, the footer collapses to zero unless
            // up-to-date cost details are checked.
            if (!(myStockAssembly.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") && LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BOM.Enable))
            {
                if (this.ckEdtShowUpToDateCostDetails.Checked)
                {
                    // The base height of 79 is scaled by AutoScaleDimensions.Height / 96. A height
                    // of 96 gives 79, and a height of 120 gives 98.75, which rounds to 99.
                    this.panBottom.Height = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96 * 79));
                    return;
                }
                this.panBottom.Height = 0;
                return;
            }
            else
            {
                this.panBottom.Height = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96 * 79));
                return;
            }
        }

        
        private void FormStockAssemblyEntry_Load(object sender, EventArgs e)
        {
            this.myIsFormLoad = true;

            // The designer positions of these four columns are captured before SetModuleFeature
            // may set them to -1, giving the restore logic a valid index.
            myColLocationVisibleIndex = this.tlLocation.VisibleIndex;
            myColBatchNoVisibleIndex = this.tlBatchNo.VisibleIndex;
            myColProjNoVisibleIndex = this.tlProjNo.VisibleIndex;
            myColDeptNoVisibleIndex = this.tlDeptNo.VisibleIndex;
            
            SetModuleFeature();
            new CustomizeTreeListLayout(myDBSetting, this.Name, this.treeListDetail).PrintTreeList = false;
            this.tlLocation.OptionsColumn.ReadOnly = this.myFilterByLocation;
            // Both listeners are registered with the form as owner. License or access-right
            // changes then re-run module layout and the document number checks.
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeModuleFeature), this);
            myStockAssembly.Command.UserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(InvokeAccessRightChanged), this);
            InitFormControls();
            ucInquiryTreeReload();
            // Control state is set after InitFormControls and the inquiry reload, so these
            // settings are the ones left in place.
            this.SetControlState();
            this.SetupRemark();

            // Attached last, so values the load steps put into luAssemblyItem do not run this
            // handler.
            luAssemblyItem.EditValueChanged += new EventHandler(luAssemblyItem_EditValueChanged);
        }

        /// <summary>
        /// Commits any pending edit on the master row's binding and refreshes the bound controls.
        /// </summary>
        private void EndCurrentEdit()
        {
            if (myStockAssembly == null)
                return;

            CurrencyManager myCM = (CurrencyManager)this.BindingContext[myStockAssembly.DataTableMaster];
            if (myCM != null)
            {
                myCM.EndCurrentEdit();
                myCM.Refresh();
            }
        }

        private void luAssemblyItem_EditValueChanged(object sender, EventArgs e)
        {
            // Null, DBNull and empty values are ignored, so clearing the editor does not refilter
            // the batch lookup.
            if (luAssemblyItem.EditValue == null || luAssemblyItem.EditValue == DBNull.Value || luAssemblyItem.EditValue.ToString() == "")
                return;
            // The header batch lookup is restricted to the chosen assembly item as of the document
            // date.
            myMasterItemBatchLookupEditBuilder.FilterItemCode(luAssemblyItem.EditValue.ToString(),(DateTime)myStockAssembly.DocDate);

            UpdateAssemblyItemDescription();

            // Tree redraws are suspended during validation, and the finally block ends the update
            // even if DoValidate throws.
            this.treeListDetail.BeginUpdate();
            try
            {
                this.luAssemblyItem.DoValidate();

                // The commit is posted so it runs after the editor has finished processing the
                // current change.
                this.BeginInvoke(new MethodInvoker(EndCurrentEdit));
            }
            finally
            {
                this.treeListDetail.EndUpdate();
            }
            ucInquiryReloadAssemblyItem();
        }

     
        /// <summary>
        /// The header batch lookup uses its own builder kept in a field, because
        /// luAssemblyItem_EditValueChanged later filters it by item. The other editors use shared
        /// builders from DefaultLookupEditBuilder.
        /// </summary>
        private void SetupLookupEdit()
        {
            this.myMasterItemBatchLookupEditBuilder = new ItemBatchForReceiveLookupEditBuilder();
            this.myMasterItemBatchLookupEditBuilder.BuildLookupEdit(this.luBatchNo.Properties, myDBSetting);


            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.luProject.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.luDeptNo.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.luLocation.Properties, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BOMItemLookupEditBuilder.BuildLookupEdit(this.luAssemblyItem.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockAssemblyDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.BuildLookupEdit(this.repLuedtBatchNo, myDBSetting);

            // The item lookup columns are built only when lookup input is enabled and none exist
            // yet, so repeated calls leave them unchanged.
            if (myUseLookupEditToInputItemCode && this.repLuedtItem.Columns.Count == 0)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repLuedtItem, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.repLuedtLocation, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repLuedtProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repLuedtDeptNo, myDBSetting);
        }

	}
}
