namespace CYDETOR.TelroNex.XtraUtils
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Security;
	using System.Text;
	using System.Windows.Forms;
	using System.Data;
	using CYDETOR.Data;
	using CYDETOR.Localization;
	using CYDETOR.Application;
	using CYDETOR.XtraUtils;
	using DevExpress.Utils.Menu;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraPrinting;
	using DevExpress.XtraPrintingLinks;
	using ICSharpCode.SharpZipLib.Zip;
	using CYDETOR.TelroNex.Authentication;

	/// <summary>
	/// The grid view counterpart of CustomizeTreeListLayout: adds export, print and database
	/// layout commands to a grid view's popup menu and applies the stored default layout (the
	/// user's assigned one, else the view's default) when constructed. Layouts are kept per form
	/// name and view name. The optional reload handler is called after a layout is applied, so a
	/// caller that selects only the visible columns can query again; it is called from the
	/// constructor too, before the caller has finished initialising.
	/// </summary>
	public class CustomizeGridLayout
	{
		/// <summary>Last export folder per format, persisted per user; shared by all grids.</summary>
		[Serializable]
		class ExportFolders
		{
			public string LastExportHTMLFolder = "C:\\";
			public string LastExportExcelFolder = "C:\\";
			public string LastExportTextFolder = "C:\\";
			public string LastExportXMLFolder = "C:\\";
			public string LastExportPDFFolder = "C:\\";
			public string LastExportRtfFolder = "C:\\";
		}

		private const string ExportFoldersFileName = "ExportGridFolders.setting";

		private string myFormName;
		private string myGridViewName;
		private GridView myGridView;
		private EventHandler myReloadAllColumns;
		private string myPageHeader = "";
		private string myPageFooter = "";
		private byte[] myDefaultLayoutData;

		private LayoutMaintenance myLayoutMaint;
		private bool myHasDefaultLayout;
		private long myLastUpdate;
		private string myLastLayoutTitle = "";

		private UserAuthentication myUserAuthentication;

		public CustomizeGridLayout(DBSetting dbSetting, string formName, GridView gridView)
			: this(dbSetting, formName, gridView, null)
		{
		}

		/// <summary>As the four-argument form; NoReport leaves the Print Grid command off the column menu.</summary>
		public CustomizeGridLayout(DBSetting dbSetting, string formName, GridView gridView, EventHandler reloadAllColumns, CustomizeGridLayoutOption option)
			: this(dbSetting, formName, gridView, reloadAllColumns)
		{
			myOption = option;
		}

		private CustomizeGridLayoutOption myOption = CustomizeGridLayoutOption.Default;

		public CustomizeGridLayout(DBSetting dbSetting, string formName, GridView gridView, EventHandler reloadAllColumns)
		{
			if (dbSetting == null)
				throw new ArgumentNullException("dbSetting");
			if (gridView == null)
				throw new ArgumentNullException("gridView");

			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myFormName = formName;
			myGridView = gridView;
			myGridViewName = gridView.Name;
			myReloadAllColumns = reloadAllColumns;
			myLayoutMaint = LayoutMaintenance.Create(dbSetting);

			// The designer layout is captured before the stored default is applied, so Reset
			// returns to the layout built in code.
			SaveDefaultLayout();
			LoadDefaultDBLayout();

			myGridView.PopupMenuShowing += new PopupMenuShowingEventHandler(myGridView_PopupMenuShowing);
		}

		public string PageHeader
		{
			get { return myPageHeader; }
			set { myPageHeader = value ?? ""; }
		}

		public string PageFooter
		{
			get { return myPageFooter; }
			set { myPageFooter = value ?? ""; }
		}

		/// <summary>True only when the database gave a non-empty default layout at construction.</summary>
		public bool HasDefaultLayout
		{
			get { return myHasDefaultLayout; }
		}

		public long LastUpdate
		{
			get { return myLastUpdate; }
		}

		public long RefreshLastUpdate()
		{
			myLastUpdate = myLayoutMaint.LoadLastUpdate(myLastLayoutTitle);
			return myLastUpdate;
		}

		private void myGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			DXPopupMenu menu = e.Menu;
			// Only the column header menu gets the layout, export and print commands.
			if (menu == null || e.MenuType != GridMenuType.Column)
				return;

			bool customizeLayoutAccessible = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_CUSTOMIZE_GRID_LAYOUT");
			bool exportGridContentAccessible = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_EXPORT_GRID_CONTENT");
			bool printGridContentAccessible = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_PRINT_GRID_CONTENT");

			if (customizeLayoutAccessible)
			{
				AddItem(menu, CustomizeGridLayoutStringId.LoadLayout, LoadLayout_Click, true);
				AddItem(menu, CustomizeGridLayoutStringId.ResetLayout, ResetLayout_Click, false);
				AddItem(menu, CustomizeGridLayoutStringId.SaveLayout, SaveLayout_Click, false);
				AddItem(menu, CustomizeGridLayoutStringId.LayoutManager, LayoutManager_Click, false);
			}
			else
			{
				// Without the layout right the built-in column chooser is hidden, matched by its
				// localized caption ignoring case.
				foreach (DXMenuItem item in menu.Items)
				{
					if (string.Compare(item.Caption, Localizer.GetString(CustomizeGridLayoutStringId.ColumnChooser), true) == 0)
						item.Visible = false;
				}
			}

			if (exportGridContentAccessible)
			{
				AddItem(menu, CustomizeGridLayoutStringId.ExportToExcel, ExportToExcel_Click, true);
				AddItem(menu, CustomizeGridLayoutStringId.ExportToXlsx, ExportToXlsx_Click, false);
				AddItem(menu, CustomizeGridLayoutStringId.ExportToPdf, ExportToPdf_Click, false);
				AddItem(menu, CustomizeGridLayoutStringId.ExportToRtf, ExportToRtf_Click, false);
				AddItem(menu, CustomizeGridLayoutStringId.ExportToHtml, ExportToHtml_Click, false);
				AddItem(menu, CustomizeGridLayoutStringId.ExportToText, ExportToText_Click, false);
				AddItem(menu, CustomizeGridLayoutStringId.ExportToXml, ExportToXml_Click, false);
			}

			if (printGridContentAccessible && myOption != CustomizeGridLayoutOption.NoReport)
				AddItem(menu, CustomizeGridLayoutStringId.PrintGrid, PrintGrid_Click, true);
		}

		private static void AddItem(DXPopupMenu menu, CustomizeGridLayoutStringId caption, EventHandler click, bool beginGroup)
		{
			DXMenuItem item = new DXMenuItem(Localizer.GetString(caption), click);
			item.Tag = menu;
			item.BeginGroup = beginGroup;
			menu.Items.Add(item);
		}

		/// <summary>
		/// Keeps the current layout as the Reset target, zipped in one entry named "data". Calling
		/// it again (e.g. after columns are added in code) makes the current layout the new target.
		/// </summary>
		public void SaveDefaultLayout()
		{
			byte[] b;
			using (MemoryStream stream = new MemoryStream())
			{
				myGridView.SaveLayoutToStream(stream);
				b = stream.ToArray();
			}
			using (MemoryStream compressedStream = new MemoryStream())
			{
				ZipOutputStream zOut = new ZipOutputStream(compressedStream);
				zOut.IsStreamOwner = false;
				zOut.PutNextEntry(new ZipEntry("data"));
				zOut.Write(b, 0, b.Length);
				zOut.Finish();
				zOut.Close();
				myDefaultLayoutData = compressedStream.ToArray();
			}
		}

		private void LoadDefaultDBLayout()
		{
			string template;
			long lastUpdate;
			string lastTitle;
			try
			{
				template = myLayoutMaint.LoadDefaulLayout(myFormName, myGridViewName, out lastUpdate, out lastTitle);
			}
			catch (Exception e)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, e.Message);
				return;
			}

			myLastUpdate = lastUpdate;
			myLastLayoutTitle = lastTitle;
			if (template.Length > 0)
			{
				myHasDefaultLayout = true;
				RestoreLayoutFromString(template);
			}
			else
				myHasDefaultLayout = false;
		}

		/// <summary>A layout that cannot be read leaves the view as it is.</summary>
		private void RestoreLayoutFromString(string template)
		{
			try
			{
				using (MemoryStream stream = new MemoryStream(new UTF8Encoding().GetBytes(template)))
					myGridView.RestoreLayoutFromStream(stream);
			}
			catch
			{
				return;
			}
			OnLayoutApplied();
		}

		private void OnLayoutApplied()
		{
			if (myReloadAllColumns != null)
				myReloadAllColumns(this, EventArgs.Empty);
		}

		private void SaveLayout_Click(object sender, EventArgs e)
		{
			DataTable dt;
			try
			{
				dt = myLayoutMaint.LoadLayoutList(myFormName, myGridViewName);
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
				return;
			}

			using (DialogSaveLayout f = new DialogSaveLayout(dt))
			{
				// Asked again while the title belongs to another form or view; Cancel ends it.
				while (f.ShowDialog() == DialogResult.OK)
				{
					if (myLayoutMaint.GetTitleStatus(myFormName, myGridViewName, f.LayoutName) == TitleStatus.ExistButNotSameType)
					{
						AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(CustomizeGridLayoutStringId.ErrorMessage_LayoutNameExists));
					}
					else
					{
						string xml;
						using (MemoryStream stream = new MemoryStream())
						{
							myGridView.SaveLayoutToStream(stream);
							xml = new UTF8Encoding().GetString(stream.ToArray());
						}
						myLayoutMaint.Save(myFormName, myGridViewName, xml, f.LayoutName, f.SaveAsDefault);
						return;
					}
				}
			}
		}

		private void LoadLayout_Click(object sender, EventArgs e)
		{
			DataTable dt;
			try
			{
				dt = myLayoutMaint.LoadLayoutList(myFormName, myGridViewName);
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
				return;
			}
			if (dt == null || dt.Rows.Count == 0)
			{
				AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(CustomizeGridLayoutStringId.ErrorMessage_NoLayoutForThisGridView));
				return;
			}
			using (DialogLoadLayout f = new DialogLoadLayout(dt))
			{
				if (f.ShowDialog() != DialogResult.OK)
					return;
				string t;
				try
				{
					t = myLayoutMaint.LoadLayout(f.SelectedTitle);
				}
				catch (Exception ex)
				{
					AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
					return;
				}
				if (t.Length == 0)
					AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(CustomizeGridLayoutStringId.ErrorMessage_LayoutDamaged));
				else
					RestoreLayoutFromString(t);
			}
		}

		private void ResetLayout_Click(object sender, EventArgs e)
		{
			using (ZipInputStream zIn = new ZipInputStream(new MemoryStream(myDefaultLayoutData)))
			{
				if (zIn.GetNextEntry() == null)
					return;
				using (MemoryStream restoreStream = new MemoryStream())
				{
					byte[] buffer = new byte[2048];
					int size;
					while ((size = zIn.Read(buffer, 0, buffer.Length)) > 0)
						restoreStream.Write(buffer, 0, size);
					restoreStream.Position = 0;
					myGridView.RestoreLayoutFromStream(restoreStream);
				}
			}
			OnLayoutApplied();
		}

		private void LayoutManager_Click(object sender, EventArgs e)
		{
			using (DialogLayoutManager d = new DialogLayoutManager(myLayoutMaint, myFormName, myGridViewName))
				d.ShowDialog();
		}

		private void PrintGrid_Click(object sender, EventArgs e)
		{
			using (FormPrintGridOption f = new FormPrintGridOption(myGridView, myPageHeader, myPageFooter))
			{
				if (f.ShowDialog() != DialogResult.OK)
					return;
				PrintingSystem ps = new PrintingSystem();
				PrintableComponentLink link = new PrintableComponentLink(ps);
				ps.Links.AddRange(new object[] { link });
				link.Component = myGridView.GridControl;
				link.Landscape = !f.IsPortrait;
				link.Margins = new System.Drawing.Printing.Margins(80, 80, 80, 80);
				Font font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
				link.PageHeaderFooter = new PageHeaderFooter(
					new PageHeaderArea(new string[] { "", f.PageHeader, "" }, font, BrickAlignment.Near),
					new PageFooterArea(new string[] { "", f.PageFooter, "" }, font, BrickAlignment.Near));
				link.CreateDocument();
				ps.PreviewFormEx.WindowState = FormWindowState.Maximized;
				ps.PreviewFormEx.Show();
			}
		}

		private static ExportFolders LoadExportFolders()
		{
			ExportFolders folders = PersistenceUtil.LoadUserSetting(ExportFoldersFileName) as ExportFolders;
			return folders ?? new ExportFolders();
		}

		/// <summary>Remembering the folder is best effort; errors are ignored.</summary>
		private static void SaveExportFolders(ExportFolders folders)
		{
			try
			{
				PersistenceUtil.SaveUserSetting(folders, ExportFoldersFileName);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Asks for the file (starting in the format's last folder), exports, remembers the folder
		/// and offers to open the file. IO and access errors are shown, not thrown.
		/// </summary>
		private void Export(CustomizeGridLayoutStringId filesCaption, string extension, Func<ExportFolders, string> getFolder,
			Action<ExportFolders, string> setFolder, Action<string> export)
		{
			ExportFolders folders = LoadExportFolders();
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
				sfd.InitialDirectory = getFolder(folders);
				sfd.Filter = string.Format("{0} (*.{1})|*.{1}", Localizer.GetString(filesCaption), extension);
				sfd.FilterIndex = 0;
				sfd.RestoreDirectory = true;
				if (sfd.ShowDialog() != DialogResult.OK)
					return;

				Cursor previousCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					export(sfd.FileName);
					setFolder(folders, Path.GetDirectoryName(sfd.FileName));
					SaveExportFolders(folders);
					Cursor.Current = previousCursor;
					if (AppMessage.ShowConfirmMessage(Localizer.GetString(CustomizeGridLayoutStringId.Message_DoYouWantToOpen, sfd.FileName)))
					{
						try
						{
							Process.Start(sfd.FileName);
						}
						catch (System.ComponentModel.Win32Exception ex)
						{
							AppMessage.ShowErrorMessage(ex.Message);
						}
					}
				}
				catch (IOException ex)
				{
					AppMessage.ShowErrorMessage(ex.Message);
				}
				catch (SecurityException ex)
				{
					AppMessage.ShowErrorMessage(ex.Message);
				}
				catch (UnauthorizedAccessException ex)
				{
					AppMessage.ShowErrorMessage(ex.Message);
				}
				finally
				{
					Cursor.Current = previousCursor;
				}
			}
		}

		private void ExportToExcel_Click(object sender, EventArgs e)
		{
			Export(CustomizeGridLayoutStringId.ExcelFiles, "xls", f => f.LastExportExcelFolder, (f, d) => f.LastExportExcelFolder = d, myGridView.ExportToXls);
		}

		private void ExportToXlsx_Click(object sender, EventArgs e)
		{
			Export(CustomizeGridLayoutStringId.XlsxFiles, "xlsx", f => f.LastExportExcelFolder, (f, d) => f.LastExportExcelFolder = d, myGridView.ExportToXlsx);
		}

		private void ExportToPdf_Click(object sender, EventArgs e)
		{
			Export(CustomizeGridLayoutStringId.PdfFiles, "pdf", f => f.LastExportPDFFolder, (f, d) => f.LastExportPDFFolder = d, myGridView.ExportToPdf);
		}

		private void ExportToRtf_Click(object sender, EventArgs e)
		{
			Export(CustomizeGridLayoutStringId.RtfFiles, "rtf", f => f.LastExportRtfFolder, (f, d) => f.LastExportRtfFolder = d, myGridView.ExportToRtf);
		}

		private void ExportToHtml_Click(object sender, EventArgs e)
		{
			Export(CustomizeGridLayoutStringId.HtmlFiles, "htm", f => f.LastExportHTMLFolder, (f, d) => f.LastExportHTMLFolder = d, myGridView.ExportToHtml);
		}

		private void ExportToText_Click(object sender, EventArgs e)
		{
			Export(CustomizeGridLayoutStringId.TextFiles, "txt", f => f.LastExportTextFolder, (f, d) => f.LastExportTextFolder = d, myGridView.ExportToText);
		}

		private void ExportToXml_Click(object sender, EventArgs e)
		{
			Export(CustomizeGridLayoutStringId.XmlFiles, "xml", f => f.LastExportXMLFolder, (f, d) => f.LastExportXMLFolder = d, myGridView.ExportToXml);
		}

		/// <summary>
		/// Keeps the current layout, column captions included (the saved layout holds them), as the
		/// Reset target, after code has changed columns or captions.
		/// </summary>
		public void SaveDefaultLayoutAndCaption()
		{
			SaveDefaultLayout();
		}
	}
}
