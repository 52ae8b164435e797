/*
 * Edits the user defined fields of one database table at a time. The constructor builds and wires
 * the controls and fills the table box, and OpenTable swaps in a fresh UDFTable once AskSave has
 * dealt with pending edits. ShowTable redraws the field list from myUDFTable, and ShowField binds
 * the selected Field to the caption box and property grid, so edits go straight into the in-memory
 * table and only raise myModified. Save writes the whole table. AskSave runs before another table
 * opens and on closing, and a failed save keeps the user where they are. Type names and UDFType
 * values share one index through GetTypeNames.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF.UI
{
	/// <summary>
	/// Management Studio's User Defined Field window (LaunchAppForm, DBSetting only): the custom
	/// fields of one table through UDFTable. The table box lists the tables that have fields
	/// (UDFDA.GetTableNames) and takes the name of any other table of the book; New adds a field
	/// (name, caption, type), Delete removes one, the caption and the type's own properties
	/// (size, scale, list, required, default, ...) are edited on the right, and Save changes the
	/// table's UDF_ columns to match. Written from FormStudio's call, UDFTable/Field/BaseUDF and
	/// the written sibling FormUDFListCmd.
	/// </summary>
	public class FormUDFCmd : DevExpress.XtraEditors.XtraForm
	{
		private readonly DBSetting myDBSetting;
		/// <summary>
		/// Null until a table is opened; while it is null, New and Save stay disabled and the field
		/// list stays empty.
		/// </summary>
		private UDFTable myUDFTable;
		/// <summary>
		/// Set by any caption, property, add or delete edit; cleared only by a successful Save or
		/// by answering No in AskSave.
		/// </summary>
		private bool myModified;

		private readonly ComboBox cbTable = new ComboBox();
		private readonly ListBox lstFields = new ListBox();
		private readonly TextBox txtCaption = new TextBox();
		private readonly PropertyGrid gridProperties = new PropertyGrid();
		private readonly Button btnNew = new Button { Text = "New" };
		private readonly Button btnDelete = new Button { Text = "Delete" };
		private readonly Button btnSave = new Button { Text = "Save" };

		public FormUDFCmd(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			Text = Localizer.GetString(UDFUtilStringId.UserDefinedField);
			Icon = CYDETOR.TelroNex.Application.Icon;
			ClientSize = new System.Drawing.Size(560, 420);

			Label lblTable = new Label { Text = "Table:", AutoSize = true };
			lblTable.SetBounds(12, 15, 45, 20);
			cbTable.SetBounds(60, 12, 200, 21);
			Button btnOpen = new Button { Text = "Open" };
			btnOpen.SetBounds(266, 10, 75, 24);
			lstFields.SetBounds(12, 44, 180, 330);
			Label lblCaption = new Label { Text = "Caption:", AutoSize = true };
			lblCaption.SetBounds(200, 47, 55, 20);
			txtCaption.SetBounds(260, 44, 288, 20);
			gridProperties.SetBounds(200, 72, 348, 302);
			gridProperties.ToolbarVisible = false;
			lstFields.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			txtCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			gridProperties.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
			btnNew.SetBounds(12, 384, 75, 24);
			btnDelete.SetBounds(93, 384, 75, 24);
			btnSave.SetBounds(392, 384, 75, 24);
			btnClose.SetBounds(473, 384, 75, 24);
			btnNew.Anchor = btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnSave.Anchor = btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			// Open takes the typed text, so tables not yet in the box can be opened.
			// SelectionChangeCommitted fires only on a user pick, so OpenTable setting
			// cbTable.Text does not call back in.
			btnOpen.Click += delegate { OpenTable(cbTable.Text.Trim()); };
			cbTable.SelectionChangeCommitted += delegate { OpenTable(cbTable.SelectedItem as string); };
			lstFields.SelectedIndexChanged += delegate { ShowField(); };
			// The comparison keeps ShowField, which fills the box with the field's own caption,
			// from marking the table modified.
			txtCaption.TextChanged += delegate
			{
				Field field = SelectedField;
				if (field != null && field.Caption != txtCaption.Text)
				{
					field.Caption = txtCaption.Text;
					myModified = true;
				}
			};
			// The grid edits field.Properties in place, so only the flag needs setting here.
			gridProperties.PropertyValueChanged += delegate { myModified = true; };
			btnNew.Click += delegate { NewField(); };
			btnDelete.Click += delegate { DeleteField(); };
			btnSave.Click += delegate { Save(); };
			btnClose.Click += delegate { Close(); };
			// Both the Close button and the title bar close pass through here; a cancelled or
			// failed save keeps the window open.
			FormClosing += delegate(object sender, FormClosingEventArgs e) { e.Cancel = !AskSave(); };
			CancelButton = btnClose;
			Controls.AddRange(new Control[] { lblTable, cbTable, btnOpen, lstFields, lblCaption, txtCaption, gridProperties, btnNew, btnDelete, btnSave, btnClose });

			// Only tables that already have fields are listed; any other table is typed and opened
			// with Open.
			foreach (System.Data.DataRow row in UDFDA.Create(myDBSetting).GetTableNames().Rows)
				cbTable.Items.Add(row["TableName"].ToString());
			// With no table yet, this disables New and Save and blanks the right side.
			ShowTable();
		}

		/// <summary>
		/// A field's name becomes the column UDF_name: a letter first, then letters, digits or
		/// '_', at most 124 characters, so the column stays within SQL Server's 128.
		/// </summary>
		public static bool IsValidFieldName(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			// 'Qty_2' passes; '2Qty' and '_Qty' fail on the first character; a 125-character name
			// fails on length.
			if (name.Length == 0 || name.Length > 124 || !IsAsciiLetter(name[0]))
				return false;
			foreach (char ch in name)
			{
				// Letters are limited to A–Z and a–z, so 'Größe' is refused where char.IsLetter
				// would accept it.
				if (!IsAsciiLetter(ch) && !(ch >= '0' && ch <= '9') && ch != '_')
					return false;
			}
			return true;
		}

		private static bool IsAsciiLetter(char ch)
		{
			return (ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z');
		}

		/// <summary>
		/// The nine field types, each under its own (first declared) name, not an alias.
		/// </summary>
		public static string[] GetTypeNames()
		{
			List<string> names = new List<string>();
			// Reflection lists every named constant, aliases included. A name is kept only when
			// its value equals the count kept so far, so fields A=0, B=1, C=1, D=2 give A, B, D.
			// Each name's index is then its UDFType value, which ShowTable and AskNewField rely
			// on.
			foreach (System.Reflection.FieldInfo f in typeof(UDFType).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
			{
				int value = (int)f.GetValue(null);
				if (value == names.Count)
					names.Add(f.Name);
			}
			return names.ToArray();
		}

		private Field SelectedField
		{
			get
			{
				// List rows are added in UDFTable order, so the list index is the field index; the
				// range check covers an empty list or no selection.
				int index = lstFields.SelectedIndex;
				return myUDFTable == null || index < 0 || index >= myUDFTable.Count ? null : myUDFTable[index];
			}
		}

		/// <summary>
		/// Unsaved changes are saved, dropped or kept on screen as the user answers; false when the
		/// user stays.
		/// </summary>
		private bool AskSave()
		{
			if (!myModified)
				return true;
			// Yes returns Save's own result, so a failed save counts as staying. No clears the
			// flag while the edits stay unsaved in the current UDFTable object.
			DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
			if (result == DialogResult.Cancel)
				return false;
			if (result == DialogResult.Yes)
				return Save();
			myModified = false;
			return true;
		}

		private void OpenTable(string tableName)
		{
			// Nothing happens for a blank name, for the table already open (names compared
			// ignoring case), or when the user chooses to stay with unsaved changes.
			if (string.IsNullOrEmpty(tableName) || (myUDFTable != null && string.Compare(myUDFTable.TableName, tableName, true) == 0) || !AskSave())
				return;
			// A missing table or a failing UDFTable load shows the error and leaves the previous
			// table in place.
			try
			{
				if (!myDBSetting.TableExist(tableName))
				{
					AppMessage.ShowErrorMessage(this, "No such table: " + tableName);
					return;
				}
				myUDFTable = new UDFTable(tableName, myDBSetting);
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				return;
			}
			// The box then shows the opened name, whether it was typed or picked.
			cbTable.Text = tableName;
			ShowTable();
		}

		private void ShowTable()
		{
			lstFields.Items.Clear();
			if (myUDFTable != null)
			{
				string[] typeNames = GetTypeNames();
				for (int i = 0; i < myUDFTable.Count; i++)
					lstFields.Items.Add(myUDFTable[i].Name + " (" + typeNames[(int)myUDFTable[i].Type] + ")");
			}
			btnNew.Enabled = btnSave.Enabled = myUDFTable != null;
			// Selecting row 0 raises SelectedIndexChanged, which calls ShowField; with no rows,
			// ShowField is called directly to clear the editors.
			if (lstFields.Items.Count > 0)
				lstFields.SelectedIndex = 0;
			else
				ShowField();
		}

		private void ShowField()
		{
			Field field = SelectedField;
			btnDelete.Enabled = txtCaption.Enabled = field != null;
			txtCaption.Text = field == null ? "" : field.Caption;
			gridProperties.SelectedObject = field == null ? null : field.Properties;
		}

		private void NewField()
		{
			string name, caption;
			UDFType type;
			// Returns false on Cancel or a blank name, so nothing is checked or added then.
			if (!AskNewField(out name, out caption, out type))
				return;
			if (!IsValidFieldName(name))
			{
				AppMessage.ShowErrorMessage(this, "Invalid name: " + name);
				return;
			}
			if (myUDFTable[name] != null)
			{
				AppMessage.ShowErrorMessage(this, "Field already exists: " + name);
				return;
			}
			// An empty caption is passed as null rather than as an empty string.
			myUDFTable.Add(name, type, caption.Length == 0 ? null : caption);
			myModified = true;
			ShowTable();
			// ShowTable selected the first row; this moves the selection to the last one.
			lstFields.SelectedIndex = myUDFTable.Count - 1;
		}

		private void DeleteField()
		{
			Field field = SelectedField;
			if (field == null || !AppMessage.ShowConfirmMessage(this, "Delete field " + field.Name + "? Its column and data are dropped on Save."))
				return;
			// The list index is the field index, the same mapping SelectedField relies on.
			myUDFTable.Delete(lstFields.SelectedIndex);
			myModified = true;
			ShowTable();
		}

		private bool Save()
		{
			// With no table there is nothing to write, so closing and switching go ahead.
			if (myUDFTable == null)
				return true;
			try
			{
				Cursor = Cursors.WaitCursor;
				myUDFTable.Save();
				// Cleared only after UDFTable.Save returns; on an exception the flag stays set and
				// false is returned.
				myModified = false;
				return true;
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				return false;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private bool AskNewField(out string name, out string caption, out UDFType type)
		{
			using (Form form = new Form())
			{
				form.Text = "New Field";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterParent;
				form.MinimizeBox = form.MaximizeBox = false;
				form.ClientSize = new System.Drawing.Size(300, 130);
				TextBox txtName = new TextBox();
				TextBox txtNewCaption = new TextBox();
				// A drop-down list with index 0 preset always yields a valid type index.
				ComboBox cbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
				cbType.Items.AddRange(GetTypeNames());
				cbType.SelectedIndex = 0;
				string[] labels = { "Name:", "Caption:", "Type:" };
				Control[] editors = { txtName, txtNewCaption, cbType };
				for (int i = 0; i < editors.Length; i++)
				{
					Label lbl = new Label { Text = labels[i], AutoSize = true };
					lbl.SetBounds(12, 15 + i * 28, 60, 20);
					editors[i].SetBounds(80, 12 + i * 28, 208, 20);
					form.Controls.Add(lbl);
					form.Controls.Add(editors[i]);
				}
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
				ok.SetBounds(132, 98, 75, 24);
				cancel.SetBounds(213, 98, 75, 24);
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				form.Controls.AddRange(new Control[] { ok, cancel });
				// OK with a blank name counts as cancelled.
				bool result = form.ShowDialog(this) == DialogResult.OK && txtName.Text.Trim().Length > 0;
				name = txtName.Text.Trim();
				caption = txtNewCaption.Text.Trim();
				// The index converts straight to UDFType because GetTypeNames orders the names by
				// value.
				type = (UDFType)cbType.SelectedIndex;
				return result;
			}
		}
	}
}
