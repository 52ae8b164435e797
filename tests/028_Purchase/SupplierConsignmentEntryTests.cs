/*
 * The supplier consignment document and entry form are built with GetUninitializedObject, which
 * skips their constructors and any database. The private fields the code under test reads are then
 * set by reflection. The last test runs only the Form base constructor and InitializeComponent,
 * hands the form a script object holding a counting script, then clicks the Add line button and
 * counts the hook's calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;
using CYDETOR.TelroNex.Scripting;
using Tests.ARAP;
using Xunit;

namespace Tests.Purchase
{
	/// <summary>
	/// The supplier consignment entry: the command window opens it through ThreadForm by type name
	/// with (document, DBSetting), the edit mode its script events report follows the document, and
	/// its Add line button runs the BeforeAddDetail script hook.
	/// </summary>
	public class SupplierConsignmentEntryTests
	{
		[Fact]
		public void CommandWindowReachesTheEntryByTypeName()
		{
			// Resolving by assembly-qualified name is how a by-name open finds the type.
			Type found = Type.GetType(typeof(FormSupplierConsignmentEntry).AssemblyQualifiedName);
			Assert.NotNull(found);
			// The constructor must take exactly (SupplierConsignment, DBSetting), in that order.
			Assert.NotNull(found.GetConstructor(new[] { typeof(SupplierConsignment), typeof(DBSetting) }));
		}

		[Theory]
		[InlineData(SupplierConsignmentAction.New, EditWindowMode.New)]
		[InlineData(SupplierConsignmentAction.View, EditWindowMode.View)]
		[InlineData(SupplierConsignmentAction.Edit, EditWindowMode.Edit)]
		public void ScriptEventsReportTheDocumentsEditMode(SupplierConsignmentAction action, EditWindowMode expected)
		{
			// Only myAction is set; the event args are built with a null first argument, so the
			// mode comes from the document's action alone.
			SupplierConsignment doc = (SupplierConsignment)FormatterServices.GetUninitializedObject(typeof(SupplierConsignment));
			typeof(SupplierConsignment).GetField("myAction", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(doc, action);
			Assert.Equal(expected, new FormSupplierConsignmentEntry.FormEventArgs(null, doc).EditWindowMode);
		}

		/// <summary>A script that records BeforeAddDetail and cancels the new line.</summary>
		public class CancellingScript
		{
			/// <summary>
			/// Public, so the test can read how often the hook ran.
			/// </summary>
			public int Calls;

			public void BeforeAddDetail(FormSupplierConsignmentEntry.FormBeforeAddDetailEventArgs e)
			{
				Calls++;
				// Cancel is set after counting; the test checks only that the hook ran once.
				e.Cancel = true;
			}
		}

		[Fact]
		public void AddLineRunsTheBeforeAddDetailScript()
		{
			const BindingFlags instance = BindingFlags.NonPublic | BindingFlags.Instance;
			SupplierConsignment doc = (SupplierConsignment)FormatterServices.GetUninitializedObject(typeof(SupplierConsignment));
			typeof(SupplierConsignment).GetField("myAction", instance).SetValue(doc, SupplierConsignmentAction.Edit);
			// This script object has a null script list; the form gets its own script object
			// below.
			typeof(SupplierConsignment).GetField("myScriptObject", instance).SetValue(doc, new ScriptObject("SupplierCSGN", null, false, null));

			// The window as its designer half lays it out, with no account book behind it.
			FormSupplierConsignmentEntry form = (FormSupplierConsignmentEntry)FormatterServices.GetUninitializedObject(typeof(FormSupplierConsignmentEntry));
			// Running Form's parameterless constructor on the uninitialized object gives it the
			// base window state that InitializeComponent builds on. The entry's own constructor
			// stays skipped.
			typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
			// The form is never disposed, so the garbage collector must not run a finalizer on a
			// form whose own constructor never ran.
			GC.SuppressFinalize(form);
			typeof(FormSupplierConsignmentEntry).GetMethod("InitializeComponent", instance).Invoke(form, null);
			CancellingScript script = new CancellingScript();
			typeof(FormSupplierConsignmentEntry).GetField("myConsignment", instance).SetValue(form, doc);
			// The form's script object holds the CancellingScript instance, so the Add line click
			// reaches this script's BeforeAddDetail.
			typeof(FormSupplierConsignmentEntry).GetField("myScriptObject", instance).SetValue(form, new ScriptObject("SupplierCSGN", new ArrayList { script }, false, null));
			DataTable master = new DataTable("Master");
			master.Columns.Add("DocNo", typeof(string));
			master.Rows.Add("SC-0001");
			// The master undo manager wraps a one-row table holding DocNo "SC-0001"; the detail
			// undo manager wraps an empty table.
			typeof(FormSupplierConsignmentEntry).GetField("myMasterRecordUndo", instance).SetValue(form, new UndoManager(master, true));
			typeof(FormSupplierConsignmentEntry).GetField("myDetailRecordUndo", instance).SetValue(form, new UndoManager(new DataTable(), false));

			// InitializeComponent created this button, which is why it is read only after that
			// call.
			Control addLine = (Control)typeof(FormSupplierConsignmentEntry).GetField("sbtnAddDTL", instance).GetValue(form);
			WindowButtonWiringTests.Click(addLine);
			// Exactly one call shows the click ran the hook once.
			Assert.Equal(1, script.Calls);
		}
	}
}
