using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// The stock entry windows' line and save buttons, on a window built from its designer half
	/// alone (no account book behind it): each button reaches the handler its code half has for it.
	/// </summary>
	public class StockEntryButtonTests
	{
		private const BindingFlags Instance = BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>The window as its designer half lays it out, holding the document with one detail line.</summary>
		private static Form Window(Type formType, object document, DataTable detail)
		{
			Form form = (Form)FormatterServices.GetUninitializedObject(formType);
			typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
			GC.SuppressFinalize(form); // its Dispose reaches for the account book
			formType.GetMethod("InitializeComponent", Instance).Invoke(form, null);
			foreach (FieldInfo field in formType.GetFields(Instance))
				if (field.FieldType == document.GetType())
					field.SetValue(form, document);
			GridView view = (GridView)formType.GetField("gridViewStockDetail", Instance).GetValue(form);
			// The window's row-focus handler reloads panels the designer half does not hold.
			typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetField("FocusedRowChanged", Instance).SetValue(view, null);
			view.GridControl.DataSource = detail;
			view.FocusedRowHandle = 0;
			return form;
		}

		private static object Document(Type documentType, string action, DataTable detail)
		{
			object document = FormatterServices.GetUninitializedObject(documentType);
			FieldInfo myAction = documentType.GetField("myAction", Instance);
			myAction.SetValue(document, Enum.Parse(myAction.FieldType, action));
			documentType.GetField("myDetailTable", Instance).SetValue(document, detail);
			return document;
		}

		private static DataTable Detail()
		{
			DataTable detail = new DataTable("Detail");
			detail.Columns.Add("Seq", typeof(int));
			detail.Columns.Add("ItemCode", typeof(string));
			detail.Columns.Add("SubTotal", typeof(decimal));
			detail.Rows.Add(16, "A", 0m);
			return detail;
		}

		private static void Click(Form form, string button)
		{
			Control control = (Control)form.GetType().GetField(button, Instance).GetValue(form);
			typeof(Control).GetMethod("OnClick", Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// Insert Before asks the document for a line before the focused one; a document only
		/// viewed refuses it.
		/// </summary>
		[Theory]
		[InlineData(typeof(CYDETOR.TelroNex.Stock.StockReceive.FormStockReceiveEntry), typeof(CYDETOR.TelroNex.Stock.StockReceive.StockReceive))]
		[InlineData(typeof(CYDETOR.TelroNex.Stock.StockTransfer.FormStockTransferEntry), typeof(CYDETOR.TelroNex.Stock.StockTransfer.StockTransfer))]
		[InlineData(typeof(CYDETOR.TelroNex.Stock.StockWriteOff.FormStockWriteOffEntry), typeof(CYDETOR.TelroNex.Stock.StockWriteOff.StockWriteOff))]
		public void InsertBeforeAsksTheDocumentForANewLine(Type formType, Type documentType)
		{
			DataTable detail = Detail();
			Form form = Window(formType, Document(documentType, "View", detail), detail);
			TargetInvocationException refused = Assert.Throws<TargetInvocationException>(() => Click(form, "sbtnInsertBefore"));
			Assert.Equal(documentType, refused.InnerException.TargetSite.DeclaringType);
			Assert.Equal("InsertDetailBefore", refused.InnerException.TargetSite.Name);
		}

		/// <summary>A form script whose BeforeSave refuses the save by throwing.</summary>
		public class RefusingScript
		{
			public void BeforeSave(CYDETOR.TelroNex.Stock.StockReceive.FormStockReceiveEntry.FormBeforeSaveEventArgs e)
			{
				throw new InvalidOperationException("Refused");
			}
		}

		/// <summary>
		/// Save on a new stock receive whose form script refuses it in BeforeSave: the refusal is
		/// shown and auto-save is on again afterwards, so a later Save is not turned away.
		/// </summary>
		[Fact]
		public void SaveRefusedByBeforeSaveScriptLeavesAutoSaveOn()
		{
			Type formType = typeof(CYDETOR.TelroNex.Stock.StockReceive.FormStockReceiveEntry);
			Type documentType = typeof(CYDETOR.TelroNex.Stock.StockReceive.StockReceive);
			CYDETOR.Application.OEM.SetCurrentOEM(new CYDETOR.Application.OEM("CYDETOR", "TelroNex Accounting", "TelroNex"));
			DataTable master = new DataTable("Master");
			master.Columns.Add("DocNo", typeof(string));
			master.Rows.Add("RC-0001");
			DataTable detail = Detail();
			object document = Document(documentType, "New", detail);
			documentType.GetField("myMasterTable", Instance).SetValue(document, master);
			documentType.GetField("myScriptObject", Instance).SetValue(document, new ScriptObject("Doc", null, false, ""));
			Form form = Window(formType, document, detail);
			formType.GetField("myScriptObject", Instance).SetValue(form, new ScriptObject("Form", new ArrayList { new RefusingScript() }, false, ""));
			formType.GetField("myLastValidationSuccess", Instance).SetValue(form, true);

			List<string> shown = null;
			try
			{
				shown = Tests.Invoicing.InvoicingFixWindowTests.AnswerMessages(() => Click(form, "sbtnSave"));
			}
			catch (TargetInvocationException)
			{
				// A Save that lets the script's error escape is caught by the checks below.
			}
			Assert.False((bool)formType.GetMethod("IsAutoSaveDisabled", Instance).Invoke(form, null));
			Assert.NotNull(shown);
			Assert.Contains(shown, text => text.Contains("Refused"));
		}

		/// <summary>Range Set on the stock issue opens the range set window for the lines.</summary>
		[Fact]
		public void StockIssueRangeSetOpensTheRangeSetWindow()
		{
			DataTable master = new DataTable("Master");
			master.Columns.Add("Total", typeof(decimal));
			master.Rows.Add(0m);
			DataTable detail = Detail();
			Type documentType = typeof(CYDETOR.TelroNex.Stock.StockIssue.StockIssue);
			object document = Document(documentType, "Edit", detail);
			documentType.GetField("myRow", Instance).SetValue(document, master.Rows[0]);
			Form form = Window(typeof(CYDETOR.TelroNex.Stock.StockIssue.FormStockIssueEntry), document, detail);

			string opened = null;
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (Form dialog in new ArrayList(Application.OpenForms))
						if (dialog.Modal && dialog.Visible)
						{
							opened = dialog.GetType().Name;
							dialog.DialogResult = DialogResult.Cancel;
						}
				};
				timer.Start();
				Click(form, "sbtnRangeSet");
			}
			Assert.Equal("FormStockDocumentRangeSet", opened);
		}
	}
}
