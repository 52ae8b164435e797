/*
 * Shows a dialog that edits one item type record held by an ItemTypeEntity. Text editors, a note
 * memo and UDFUtil tabs are bound to the entity's ItemTypeTable, and the entity's Save writes the
 * record. Each lifecycle step (initialize, show, close) calls the same-named script method on two
 * script objects: the form's own, then the entity's. Pending edits are committed to the table
 * before every save and before the close prompt, so IsModified reflects what is on screen.
 */
using System;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Stock.ItemType
{
	/// <summary>
	/// A form to edit item type.
	/// </summary>
	public class FormItemTypeEdit : DevExpress.XtraEditors.XtraForm
	{
		private ItemTypeEntity myItemTypeEntity;
		/// <summary>
		/// Created once per form under the name "ItemTypeEditForm" from the entity's DBSetting;
		/// every hook runs on it before the entity's own ScriptObject.
		/// </summary>
		private ScriptObject myScriptObject;
		private System.ComponentModel.IContainer components = null;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private CYDETOR.Controls.MemoEdit memoEdtNote;
		private DevExpress.XtraEditors.PanelControl panel2;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton myCancelButton;
		private DevExpress.XtraEditors.SimpleButton myOKButton;
		private DevExpress.XtraEditors.TextEdit txtedtDescription;
		private DevExpress.XtraEditors.TextEdit txtedtDescription2;
		private DevExpress.XtraEditors.TextEdit txtedtItemType;
		private DevExpress.XtraEditors.TextEdit txtedtShortCode;
		private XtraTabControl xtraTabControl1;
		private XtraTabPage tabNote;
		private Label label2;
		private Label lblDescription1;
		private Label lblJournalCode;

		/// <summary>
		/// Passed to script hooks to reach the form's controls, the entity, its table and its
		/// DBSetting.
		/// </summary>
		public class FormEventArgs
		{
			protected FormItemTypeEdit myForm;
			protected ItemTypeEntity myItemType;

			public FormEventArgs(FormItemTypeEdit form, ItemTypeEntity doc)
			{
				myForm = form;
				myItemType = doc;
			}

			public FormItemTypeEdit Form
			{
				get { return myForm; }
			}

			/// <summary>
			/// Returns panelControl1, the panel holding the editors and the tab control, not
			/// panelHeader1.
			/// </summary>
			public DevExpress.XtraEditors.PanelControl HeaderPanel
			{
				get { return myForm.panelControl1; }
			}

			public XtraTabControl TabControl
			{
				get { return myForm.xtraTabControl1; }
			}

			public ItemTypeEntity ItemType
			{
				get { return myItemType; }
			}

			public DataTable ItemTypeTable
			{
				get { return myItemType.ItemTypeTable; }
			}

			public DBSetting DBSetting
			{
				get { return myForm.myItemTypeEntity.Command.DBSetting; }
			}
		}

		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(FormItemTypeEdit form, ItemTypeEntity doc) : base(form, doc)
			{
			}
		}

		public class FormShowEventArgs : FormEventArgs
		{
			public FormShowEventArgs(FormItemTypeEdit form, ItemTypeEntity doc)
				: base(form, doc)
			{
			}
		}

		public class FormClosedEventArgs : FormEventArgs
		{
			public FormClosedEventArgs(FormItemTypeEdit form, ItemTypeEntity doc)
				: base(form, doc)
			{
			}
		}

		/// <summary>
		/// The order matters: controls must exist before BindingData binds them, and
		/// OnFormInitialize runs last so scripts see bound editors and the UDF tabs.
		/// </summary>
		public FormItemTypeEdit(ItemTypeEntity entity)
		{
			this.InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myScriptObject = ScriptManager.CreateObject(entity.Command.DBSetting, "ItemTypeEditForm");

			this.Icon = CYDETOR.TelroNex.Application.Icon;
			myItemTypeEntity = entity;
			this.BindingData();
			this.InitFormControls();
			memoEdtNote.SetDBSetting(myItemTypeEntity.Command.DBSetting);
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Stock_Item_Type_Maintenance.htm");

			FormInitializeEventArgs eventArg = new FormInitializeEventArgs(this, entity);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArg.GetType() }, new object[] { eventArg });
			entity.ScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArg.GetType() }, new object[] { eventArg });
		}

		private void InitFormControls()
		{
			FormControlUtil u = new FormControlUtil(myItemTypeEntity.Command.DBSetting);
			u.InitControls(this);
		}

		/// <summary>
		/// Clearing first stops a second call from adding a duplicate binding to the same property,
		/// which WinForms rejects. The memo binds its "rtf" property to Note, and UDFUtil adds the
		/// "ItemType" tabs to xtraTabControl1 against the same table.
		/// </summary>
		private void BindingData()
		{
			DataTable dt = myItemTypeEntity.ItemTypeTable;

			this.txtedtItemType.DataBindings.Clear();
			this.txtedtItemType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", dt, "ItemType"));

			this.txtedtShortCode.DataBindings.Clear();
			this.txtedtShortCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", dt, "ShortCode"));

			this.txtedtDescription.DataBindings.Clear();
			this.txtedtDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", dt, "Description"));

			this.txtedtDescription2.DataBindings.Clear();
			this.txtedtDescription2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", dt, "Desc2"));

			this.memoEdtNote.DataBindings.Clear();
			this.memoEdtNote.DataBindings.Add(new System.Windows.Forms.Binding("rtf", dt, "Note"));

			UDFUtil util = new UDFUtil(myItemTypeEntity.Command.DBSetting);
			util.SetupTabControl(xtraTabControl1, "ItemType", dt);
		}

		/// <summary>
		/// myOKButton carries DialogResult.OK, so the dialog closes after this handler; resetting
		/// it to None on a failed save keeps the form open.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			this.EndCurrentEdit();
			if (!Save())
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
			}
		}

		/// <summary>
		/// Runs on every activation, so focus returns to the item type editor each time the form
		/// regains focus.
		/// </summary>
		private void DialogItemTypeMaintenance_Activated(object sender, EventArgs e)
		{
			txtedtItemType.Focus();
		}

		private void DialogItemTypeMaintenance_Load(object sender, System.EventArgs e)
		{
			this.Icon = CYDETOR.TelroNex.Application.Icon;
		}

		/// <summary>
		/// Returns false only for AppException, after showing its message; any other exception
		/// propagates to the caller.
		/// </summary>
		private bool Save()
		{
			try
			{
				this.myItemTypeEntity.Save();
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Every editor is bound to the same table, so ending the edit through one editor's manager
		/// commits the pending values of all fields.
		/// </summary>
		private void EndCurrentEdit()
		{
			this.txtedtItemType.BindingManager.EndCurrentEdit();
		}

		private void myCancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Prompts only when the record is modified and has a non-empty item type. Cancel keeps the
		/// form open, and Yes saves, staying open if the save fails. OnFormClosed hooks run only
		/// when the close goes ahead.
		/// </summary>
		private void FormItemTypeEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.EndCurrentEdit();
			if (myItemTypeEntity.IsModified && myItemTypeEntity.ItemType.ToString().Length > 0)
			{
				DialogResult result = CYDETOR.Application.AppMessage.ShowConfirmSaveChangesMessage();
				if (result == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
				else if (result == System.Windows.Forms.DialogResult.Yes)
				{
					if (!Save())
					{
						e.Cancel = true;
					}
				}
			}

			if (!e.Cancel)
			{
				FormClosedEventArgs eventArgs = new FormClosedEventArgs(this, myItemTypeEntity);
				myScriptObject.RunMethod("OnFormClosed", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
				myItemTypeEntity.ScriptObject.RunMethod("OnFormClosed", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
			}
		}

		/// <summary>
		/// VisibleChanged fires on both hide and show; the hooks run only when the form becomes
		/// visible, and again on every later re-show.
		/// </summary>
		private void FormItemTypeEdit_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				FormShowEventArgs eventArgs = new FormShowEventArgs(this, myItemTypeEntity);
				myScriptObject.RunMethod("OnFormShow", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
				myItemTypeEntity.ScriptObject.RunMethod("OnFormShow", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemTypeEdit));
			this.panel2 = new DevExpress.XtraEditors.PanelControl();
			this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
			this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.lblDescription1 = new System.Windows.Forms.Label();
			this.lblJournalCode = new System.Windows.Forms.Label();
			this.txtedtDescription2 = new DevExpress.XtraEditors.TextEdit();
			this.txtedtDescription = new DevExpress.XtraEditors.TextEdit();
			this.txtedtItemType = new DevExpress.XtraEditors.TextEdit();
			this.memoEdtNote = new CYDETOR.Controls.MemoEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.tabNote = new DevExpress.XtraTab.XtraTabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.txtedtShortCode = new DevExpress.XtraEditors.TextEdit();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtedtDescription2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtItemType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.tabNote.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtedtShortCode.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel2.Controls.Add(this.myOKButton);
			this.panel2.Controls.Add(this.myCancelButton);
			this.panel2.Name = "panel2";
			// 
			// myOKButton
			// 
			this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.myOKButton, "myOKButton");
			this.myOKButton.Name = "myOKButton";
			this.myOKButton.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// myCancelButton
			// 
			this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.myCancelButton, "myCancelButton");
			this.myCancelButton.Name = "myCancelButton";
			this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
			// 
			// lblDescription1
			// 
			resources.ApplyResources(this.lblDescription1, "lblDescription1");
			this.lblDescription1.Name = "lblDescription1";
			// 
			// lblJournalCode
			// 
			resources.ApplyResources(this.lblJournalCode, "lblJournalCode");
			this.lblJournalCode.Name = "lblJournalCode";
			// 
			// txtedtDescription2
			// 
			resources.ApplyResources(this.txtedtDescription2, "txtedtDescription2");
			this.txtedtDescription2.Name = "txtedtDescription2";
			this.txtedtDescription2.Properties.AccessibleDescription = resources.GetString("txtedtDescription2.Properties.AccessibleDescription");
			this.txtedtDescription2.Properties.AccessibleName = resources.GetString("txtedtDescription2.Properties.AccessibleName");
			this.txtedtDescription2.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDescription2.Properties.AutoHeight")));
			this.txtedtDescription2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDescription2.Properties.Mask.AutoComplete")));
			this.txtedtDescription2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDescription2.Properties.Mask.BeepOnError")));
			this.txtedtDescription2.Properties.Mask.EditMask = resources.GetString("txtedtDescription2.Properties.Mask.EditMask");
			this.txtedtDescription2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDescription2.Properties.Mask.IgnoreMaskBlank")));
			this.txtedtDescription2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDescription2.Properties.Mask.MaskType")));
			this.txtedtDescription2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDescription2.Properties.Mask.PlaceHolder")));
			this.txtedtDescription2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDescription2.Properties.Mask.SaveLiteral")));
			this.txtedtDescription2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDescription2.Properties.Mask.ShowPlaceHolders")));
			this.txtedtDescription2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDescription2.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtedtDescription2.Properties.NullValuePrompt = resources.GetString("txtedtDescription2.Properties.NullValuePrompt");
			this.txtedtDescription2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDescription2.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// txtedtDescription
			// 
			resources.ApplyResources(this.txtedtDescription, "txtedtDescription");
			this.txtedtDescription.Name = "txtedtDescription";
			this.txtedtDescription.Properties.AccessibleDescription = resources.GetString("txtedtDescription.Properties.AccessibleDescription");
			this.txtedtDescription.Properties.AccessibleName = resources.GetString("txtedtDescription.Properties.AccessibleName");
			this.txtedtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDescription.Properties.AutoHeight")));
			this.txtedtDescription.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDescription.Properties.Mask.AutoComplete")));
			this.txtedtDescription.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDescription.Properties.Mask.BeepOnError")));
			this.txtedtDescription.Properties.Mask.EditMask = resources.GetString("txtedtDescription.Properties.Mask.EditMask");
			this.txtedtDescription.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDescription.Properties.Mask.IgnoreMaskBlank")));
			this.txtedtDescription.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDescription.Properties.Mask.MaskType")));
			this.txtedtDescription.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDescription.Properties.Mask.PlaceHolder")));
			this.txtedtDescription.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDescription.Properties.Mask.SaveLiteral")));
			this.txtedtDescription.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDescription.Properties.Mask.ShowPlaceHolders")));
			this.txtedtDescription.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDescription.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtedtDescription.Properties.NullValuePrompt = resources.GetString("txtedtDescription.Properties.NullValuePrompt");
			this.txtedtDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDescription.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// txtedtItemType
			// 
			resources.ApplyResources(this.txtedtItemType, "txtedtItemType");
			this.txtedtItemType.Name = "txtedtItemType";
			this.txtedtItemType.Properties.AccessibleDescription = resources.GetString("txtedtItemType.Properties.AccessibleDescription");
			this.txtedtItemType.Properties.AccessibleName = resources.GetString("txtedtItemType.Properties.AccessibleName");
			this.txtedtItemType.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtItemType.Properties.AutoHeight")));
			this.txtedtItemType.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtItemType.Properties.Mask.AutoComplete")));
			this.txtedtItemType.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtItemType.Properties.Mask.BeepOnError")));
			this.txtedtItemType.Properties.Mask.EditMask = resources.GetString("txtedtItemType.Properties.Mask.EditMask");
			this.txtedtItemType.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtItemType.Properties.Mask.IgnoreMaskBlank")));
			this.txtedtItemType.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtItemType.Properties.Mask.MaskType")));
			this.txtedtItemType.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtItemType.Properties.Mask.PlaceHolder")));
			this.txtedtItemType.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtItemType.Properties.Mask.SaveLiteral")));
			this.txtedtItemType.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtItemType.Properties.Mask.ShowPlaceHolders")));
			this.txtedtItemType.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtItemType.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtedtItemType.Properties.NullValuePrompt = resources.GetString("txtedtItemType.Properties.NullValuePrompt");
			this.txtedtItemType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtItemType.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// memoEdtNote
			// 
			resources.ApplyResources(this.memoEdtNote, "memoEdtNote");
			this.memoEdtNote.Name = "memoEdtNote";
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.xtraTabControl1);
			this.panelControl1.Controls.Add(this.label2);
			this.panelControl1.Controls.Add(this.txtedtShortCode);
			this.panelControl1.Controls.Add(this.lblJournalCode);
			this.panelControl1.Controls.Add(this.lblDescription1);
			this.panelControl1.Controls.Add(this.txtedtDescription2);
			this.panelControl1.Controls.Add(this.txtedtDescription);
			this.panelControl1.Controls.Add(this.txtedtItemType);
			this.panelControl1.Name = "panelControl1";
			// 
			// xtraTabControl1
			// 
			resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.tabNote;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNote});
			// 
			// tabNote
			// 
			this.tabNote.Controls.Add(this.memoEdtNote);
			resources.ApplyResources(this.tabNote, "tabNote");
			this.tabNote.Name = "tabNote";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtedtShortCode
			// 
			resources.ApplyResources(this.txtedtShortCode, "txtedtShortCode");
			this.txtedtShortCode.Name = "txtedtShortCode";
			this.txtedtShortCode.Properties.AccessibleDescription = resources.GetString("txtedtShortCode.Properties.AccessibleDescription");
			this.txtedtShortCode.Properties.AccessibleName = resources.GetString("txtedtShortCode.Properties.AccessibleName");
			this.txtedtShortCode.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtShortCode.Properties.AutoHeight")));
			this.txtedtShortCode.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtShortCode.Properties.Mask.AutoComplete")));
			this.txtedtShortCode.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtShortCode.Properties.Mask.BeepOnError")));
			this.txtedtShortCode.Properties.Mask.EditMask = resources.GetString("txtedtShortCode.Properties.Mask.EditMask");
			this.txtedtShortCode.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtShortCode.Properties.Mask.IgnoreMaskBlank")));
			this.txtedtShortCode.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtShortCode.Properties.Mask.MaskType")));
			this.txtedtShortCode.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtShortCode.Properties.Mask.PlaceHolder")));
			this.txtedtShortCode.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtShortCode.Properties.Mask.SaveLiteral")));
			this.txtedtShortCode.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtShortCode.Properties.Mask.ShowPlaceHolders")));
			this.txtedtShortCode.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtShortCode.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtedtShortCode.Properties.NullValuePrompt = resources.GetString("txtedtShortCode.Properties.NullValuePrompt");
			this.txtedtShortCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtShortCode.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Stock_Item_Type_Maintenance.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormItemTypeEdit
			// 
			this.AcceptButton = this.myOKButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.myCancelButton;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelHeader1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormItemTypeEdit";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.DialogItemTypeMaintenance_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormItemTypeEdit_Closing);
			this.Load += new System.EventHandler(this.DialogItemTypeMaintenance_Load);
			this.VisibleChanged += new System.EventHandler(this.FormItemTypeEdit_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtedtDescription2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtItemType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.tabNote.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtedtShortCode.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
