/*
 * Tests how SalesTransferToStatus lists transferred detail lines with what remains, and how it
 * looks up partial and full transfers. It also tests the remaining amount shown by the invoice
 * value transfer form and the edit mode an invoice reports to add-ons. Order builds a one-master,
 * four-line sales order that the status tests share. RecordedTransferStatus overrides LoadPartial
 * and LoadFull, so queries are recorded and child rows come from an in-memory table. The invoice
 * and form tests create objects without running their constructors (FormatterServices) and set
 * private fields through reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using DevExpress.XtraEditors;
using Tests.Core;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// The transfer status of a sales document (quotation, sales order, delivery order, ...): which
	/// lines were carried on to later documents and how much of each is left.
	/// </summary>
	public class TransferStatusTests
	{
		/// <summary>
		/// A transfer status whose queries are recorded instead of sent to a server; partial-transfer
		/// queries hand back the child lines given to it.
		/// </summary>
		private class RecordedTransferStatus : SalesTransferToStatus
		{
			/// <summary>
			/// One entry per LoadPartial call: the two-letter document type its command text
			/// targets.
			/// </summary>
			public readonly List<string> PartialQueries = new List<string>();
			/// <summary>
			/// Each docKey handed to LoadFull, in call order.
			/// </summary>
			public readonly List<long> FullKeys = new List<long>();
			public string FullQuery;
			public DataTable Children;

			public RecordedTransferStatus(string docType, DataSet ds, DBSetting dbSetting) : base(docType, ds, dbSetting) { }

			protected override void LoadPartial(string cmdText, DataTable table, long dtlKey, string docType)
			{
				// Skips the eight characters before the quoted type. For text starting "Select
				// 'DO'", this leaves "DO".
				string target = cmdText.TrimStart().Substring(8, 2);
				PartialQueries.Add(target);
				// Columns are copied only while the table is still empty, so later calls on the
				// same table add rows without adding the columns again.
				if (table.Columns.Count == 0)
					foreach (DataColumn column in Children.Columns)
						table.Columns.Add(column.ColumnName, column.DataType);
				// Picks the child rows that belong to this detail line and to the queried document
				// type.
				foreach (DataRow row in Children.Select("FromDocDtlKey = " + dtlKey + " and DocType = '" + target + "'"))
					table.ImportRow(row);
			}

			protected override DataTable LoadFull(string cmdText, long docKey)
			{
				FullQuery = cmdText;
				FullKeys.Add(docKey);
				// Returns an empty table, because the tests check only the query text and the key.
				return new DataTable();
			}
		}

		private static DataSet Order(object toDocType, object toDocKey)
		{
			DataSet ds = new DataSet();
			DataTable master = ds.Tables.Add("Master");
			master.Columns.Add("DocKey", typeof(long));
			master.Columns.Add("DocNo", typeof(string));
			master.Columns.Add("ToDocType", typeof(string));
			master.Columns.Add("ToDocKey", typeof(long));
			master.Rows.Add(7L, "SO-0007", toDocType, toDocKey);

			DataTable detail = ds.Tables.Add("Detail");
			detail.Columns.Add("DtlKey", typeof(long));
			detail.Columns.Add("Seq", typeof(int));
			detail.Columns.Add("DtlType", typeof(string));
			detail.Columns.Add("Rate", typeof(decimal));
			detail.Columns.Add("SmallestQty", typeof(decimal));
			detail.Columns.Add("TransferedQty", typeof(decimal));
			detail.Columns.Add("FOCQty", typeof(decimal));
			detail.Columns.Add("FOCTransferedQty", typeof(decimal));
			// Line 1: 10 ordered, 4 delivered. Line 2: nothing delivered. Line 3: only the free
			// units went on. Line 4: a subtotal line.
			detail.Rows.Add(101L, 2, "N", 1m, 10m, 4m, 2m, 0m);
			detail.Rows.Add(102L, 1, "N", 1m, 5m, 0m, 0m, 0m);
			// The rate of 12 is a carton of 12. Only 1 of the 3 free units went on, so 2 remain.
			detail.Rows.Add(103L, 3, "N", 12m, 24m, 0m, 3m, 1m);
			// DtlType "S" marks the subtotal line. It is fully transferred on paper but must not
			// be listed.
			detail.Rows.Add(104L, 4, "S", 1m, 9m, 9m, 0m, 0m);
			return ds;
		}

		[Fact]
		public void OnlyTransferredNormalLinesAreListedWithWhatRemains()
		{
			SalesTransferToStatus status = new SalesTransferToStatus("SO", Order(DBNull.Value, DBNull.Value), OfflineBook.Create("SOStatus"));

			Assert.Equal(new[] { 101L, 103L }, new[] { (long)status.DetailTable.Rows[0]["DtlKey"], (long)status.DetailTable.Rows[1]["DtlKey"] });
			// 10 ordered less 4 transferred is 6.
			Assert.Equal(6m, status.DetailTable.Rows[0]["RemainingQty"]);
			Assert.Equal(2, status.DetailTable.Rows[0]["RemainingFOCQty"]);
			Assert.Equal(2, status.DetailTable.Rows[1]["RemainingFOCQty"]);
		}

		[Fact]
		public void QuotationLinesCountOnlyTheirQuantityAndCarryNoFreeUnits()
		{
			SalesTransferToStatus status = new SalesTransferToStatus("QT", Order(DBNull.Value, DBNull.Value), OfflineBook.Create("QTStatus"));

			Assert.Equal(1, status.DetailTable.Rows.Count);
			Assert.False(status.DetailTable.Columns.Contains("RemainingFOCQty"));
		}

		[Fact]
		public void PartialTransfersOfASalesOrderAreSoughtInItsFollowingDocumentsInTheOrderLinesUnit()
		{
			RecordedTransferStatus status = new RecordedTransferStatus("SO", Order(DBNull.Value, DBNull.Value), OfflineBook.Create("SOPartial"));
			DataTable children = new DataTable();
			children.Columns.Add("DocType", typeof(string));
			children.Columns.Add("FromDocDtlKey", typeof(long));
			children.Columns.Add("Rate", typeof(decimal));
			children.Columns.Add("Qty", typeof(decimal));
			// 24 single pieces delivered against line 103, whose unit is a carton of 12: 2 cartons.
			children.Rows.Add("DO", 103L, 1m, 24m);
			// 5 single pieces invoiced against line 101 (unit of 1): 5.
			children.Rows.Add("IV", 101L, 1m, 5m);
			status.Children = children;

			DataTable result = status.GetPartialTransferStatus();

			// One pass over the four following document types for each listed line, 101 and then
			// 103.
			Assert.Equal(new[] { "DO", "IV", "CS", "XS", "DO", "IV", "CS", "XS" }, status.PartialQueries.ToArray());
			Assert.Equal(2, result.Rows.Count);
			Assert.Equal(5m, result.Select("DocType = 'IV'")[0]["Qty2"]);
			// Qty2 is the child quantity in the order line's unit: 24 × 1 ÷ 12 = 2, and 5 × 1 ÷ 1
			// = 5.
			Assert.Equal(2m, result.Select("DocType = 'DO'")[0]["Qty2"]);
		}

		[Fact]
		public void AFullTransferIsReadFromTheDocumentTheOrderWentTo()
		{
			RecordedTransferStatus invoiced = new RecordedTransferStatus("SO", Order("IV", 55L), OfflineBook.Create("SOFull"));
			invoiced.GetFullTransferStatus();
			Assert.StartsWith("Select 'IV' As DocType, * from IV", invoiced.FullQuery);
			Assert.Equal(55L, invoiced.FullKeys[0]);

			// With only one of the two link fields set the order counts as not transferred.
			RecordedTransferStatus half = new RecordedTransferStatus("SO", Order("DO", DBNull.Value), OfflineBook.Create("SOHalf"));
			half.GetFullTransferStatus();
			// The half-linked order is queried with -1, a key that matches no document.
			Assert.Equal(-1L, half.FullKeys[0]);
			RecordedTransferStatus open = new RecordedTransferStatus("SO", Order(DBNull.Value, DBNull.Value), OfflineBook.Create("SOOpen"));
			// With no link at all, the detail-record lookup returns null.
			Assert.Null(open.GetFullTransferStatusWithDetailRecords());
		}

		[Fact]
		public void AValueTransferLeavesTheOrderLessEveryUnsavedInvoiceLine()
		{
			// Two new invoice lines of 200 and 100 take value from order 7 (1000, 300 already taken).
			DataTable lines = new DataTable();
			lines.Columns.Add("ValueXferSODocKey", typeof(long));
			lines.Columns.Add("SubTotal", typeof(decimal));
			lines.Rows.Add(7L, 200m);
			lines.Rows.Add(7L, 100m);
			// The Invoice constructor never runs. SuppressFinalize keeps its finalizer from
			// running on that half-built object.
			Invoice invoice = (Invoice)FormatterServices.GetUninitializedObject(typeof(Invoice));
			GC.SuppressFinalize(invoice);
			// The field is declared on InvoicingDocument, so it is looked up there and not on
			// Invoice.
			typeof(CYDETOR.TelroNex.Invoicing.InvoicingDocument).GetField("mydtDetail", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(invoice, lines);
			DataTable orders = new DataTable();
			orders.Columns.Add("DocKey", typeof(long));
			orders.Columns.Add("NetTotal", typeof(decimal));
			orders.Columns.Add("TransferedAmt", typeof(decimal));
			orders.Columns.Add("RemainingAmount", typeof(decimal));
			orders.Rows.Add(7L, 1000m, 300m, DBNull.Value);

			FormInvValueTransfer form = (FormInvValueTransfer)FormatterServices.GetUninitializedObject(typeof(FormInvValueTransfer));
			// Runs only XtraForm's constructor on the form, so the base form exists for Init and
			// Dispose while FormInvValueTransfer's own constructor is skipped.
			typeof(XtraForm).GetConstructor(Type.EmptyTypes).Invoke(form, null);
			typeof(FormInvValueTransfer).GetField("myInvoice", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, invoice);
			typeof(FormInvValueTransfer).GetField("myDataTable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, orders);
			typeof(FormInvValueTransfer).GetMethod("Init", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);

			// 1000 net total, less 300 already transferred, less the unsaved 200 + 100, leaves
			// 400.
			Assert.Equal(400m, orders.Rows[0]["RemainingAmount"]);
			form.Dispose();
		}

		/// <summary>An invoice opened for viewing reports ViewDocument to add-ons, one opened for editing EditDocument.</summary>
		[Theory]
		[InlineData(CYDETOR.TelroNex.Invoicing.Action.View, CYDETOR.TelroNex.Document.EditWindowMode.ViewDocument)]
		[InlineData(CYDETOR.TelroNex.Invoicing.Action.Edit, CYDETOR.TelroNex.Document.EditWindowMode.EditDocument)]
		public void AnInvoiceReportsItsEditModeToAddOns(CYDETOR.TelroNex.Invoicing.Action action, CYDETOR.TelroNex.Document.EditWindowMode expected)
		{
			Invoice invoice = (Invoice)FormatterServices.GetUninitializedObject(typeof(Invoice));
			GC.SuppressFinalize(invoice);
			// The action is the only state the edit mode is read from here.
			typeof(CYDETOR.TelroNex.Invoicing.InvoicingDocument).GetField("myAction", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(invoice, action);
#pragma warning disable 618
			Assert.Equal(expected, new FormEventArgs(invoice, null, null, null).EditWindowMode);
#pragma warning restore 618
		}
	}
}
