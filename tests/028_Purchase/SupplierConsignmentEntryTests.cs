using System;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;
using Xunit;

namespace Tests.Purchase
{
	/// <summary>
	/// The supplier consignment entry: the command window opens it through ThreadForm by type name
	/// with (document, DBSetting), and the edit mode its script events report follows the document.
	/// </summary>
	public class SupplierConsignmentEntryTests
	{
		[Fact]
		public void CommandWindowReachesTheEntryByTypeName()
		{
			Type found = Type.GetType(typeof(FormSupplierConsignmentEntry).AssemblyQualifiedName);
			Assert.NotNull(found);
			Assert.NotNull(found.GetConstructor(new[] { typeof(SupplierConsignment), typeof(DBSetting) }));
		}

		[Theory]
		[InlineData(SupplierConsignmentAction.New, EditWindowMode.New)]
		[InlineData(SupplierConsignmentAction.View, EditWindowMode.View)]
		[InlineData(SupplierConsignmentAction.Edit, EditWindowMode.Edit)]
		public void ScriptEventsReportTheDocumentsEditMode(SupplierConsignmentAction action, EditWindowMode expected)
		{
			SupplierConsignment doc = (SupplierConsignment)FormatterServices.GetUninitializedObject(typeof(SupplierConsignment));
			typeof(SupplierConsignment).GetField("myAction", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(doc, action);
			Assert.Equal(expected, new FormSupplierConsignmentEntry.FormEventArgs(null, doc).EditWindowMode);
		}
	}
}
