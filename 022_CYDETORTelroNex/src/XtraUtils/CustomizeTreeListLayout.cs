/*
 * Adds extra items to a DevExpress TreeList's context menu: expand and collapse all, save, load,
 * reset and manage layouts, export to several file formats, and print. Which items appear depends
 * on the current user's access rights. On construction it first keeps a zip-compressed snapshot of
 * the tree list's current layout, which Reset uses later. It then loads the database default
 * layout for this form and tree list pair and applies it. Layouts pass to and from
 * LayoutMaintenance as UTF-8 XML strings keyed by form name and tree list name. The export
 * handlers remember the last folder used for each format in a per-user setting file.
 */
namespace CYDETOR.TelroNex.XtraUtils
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text;
	using System.Data;
	using System.IO;
	using System.Diagnostics;
	using System.Security;
	using CYDETOR.Data;
	using CYDETOR.Localization;
	using CYDETOR.Application;
	using CYDETOR.TelroNex;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraTreeList;
	using DevExpress.XtraTreeList.Columns;
	using DevExpress.XtraTreeList.Menu;
	using DevExpress.XtraTreeList.Nodes;
	using DevExpress.Utils;
	using DevExpress.Utils.Menu;
	using DevExpress.XtraPrinting;
	using DevExpress.XtraPrintingLinks;

	using ICSharpCode.SharpZipLib.Zip;

	using CYDETOR.TelroNex.Authentication;



	public class CustomizeTreeListLayout
	{
		/// <summary>
		/// Per-user record of the last folder chosen for each export format, stored through
		/// PersistenceUtil under one setting name. Every field starts at the C drive root until an
		/// export succeeds. The Xls and Xlsx exports share LastExportExcelFolder.
		/// </summary>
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

		private string myFormName;
		private string myTreeListName;
		/// <summary>
		/// Every menu handler acts on this control, and its layout is what gets saved, restored and
		/// exported.
		/// </summary>
		private TreeList myTreeList;
		/// <summary>
		/// Read each time the menu opens, so a change shows on the next popup; default true.
		/// </summary>
		private bool myPrintTreeList = true;
		/// <summary>
		/// Treated as flags; only the CustomizeLayout bit is tested, to decide whether layout items
		/// are offered.
		/// </summary>
		private CustomizeTreeListLayoutOption myCustomizeOption;
		/// <summary>
		/// Initial header text handed to the print options dialog; the printed page uses whatever
		/// the dialog returns.
		/// </summary>
		private string myPageHeader = "";
		private string myPageFooter = "";
		/// <summary>
		/// Zipped bytes of the layout captured by SaveDefaultLayout; ResetLayout_Click unzips them.
		/// It stays null if SaveDefaultLayout returned early because the tree list was null.
		/// </summary>
		private byte[] myDefaultLayoutData;

		private LayoutMaintenance myLayoutMaint;
		/// <summary>
		/// Set only by LoadDefaultDBLayout, true when the database returned a non-empty default
		/// layout.
		/// </summary>
		private bool myHasDefaultLayout;
		private long myLastUpdate;
		/// <summary>
		/// Title of the database default layout, which RefreshLastUpdate passes back to
		/// LayoutMaintenance to query its update stamp.
		/// </summary>
		private string myLastLayoutTitle = "";

		/// <summary>
		/// Source of the access-right checks made each time the popup menu is built.
		/// </summary>
		private UserAuthentication myUserAuthentication;

		/// <summary>
		/// Uses CustomizeLayout as the option, so layout items are offered whenever the user has
		/// the right.
		/// </summary>
		public CustomizeTreeListLayout(DBSetting dbSetting, string formName, TreeList treeList)
		{
			Initialize(dbSetting, formName, treeList, CustomizeTreeListLayoutOption.CustomizeLayout);
		}

		public CustomizeTreeListLayout(DBSetting dbSetting, string formName, TreeList treeList, CustomizeTreeListLayoutOption option)
		{
			Initialize(dbSetting, formName, treeList, option);
		}

		/// <summary>
		/// Shared by both constructors. The snapshot for Reset must be taken before the database
		/// default is applied. If the order were swapped, Reset would return to the stored default
		/// rather than the layout the control had when it was handed in.
		/// </summary>
		private void Initialize(DBSetting dbSetting, string formName, TreeList treeList, CustomizeTreeListLayoutOption option)
		{
			this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

			this.myFormName = formName;
			this.myTreeList = treeList;
			// The name is captured once and used with the form name as the key for all layout
			// lookups and saves.
			this.myTreeListName = treeList.Name;
			this.myCustomizeOption = option;
			this.myLayoutMaint = LayoutMaintenance.Create(dbSetting);

			this.SaveDefaultLayout();
			this.LoadDefaultDBLayout();

			// Turns on the column header menu and hooks PopupMenuShowing, so the extra items are
			// added every time a menu opens.
			if (this.myTreeList != null)
			{
				this.myTreeList.OptionsMenu.EnableColumnMenu = true;
				this.myTreeList.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(myTreeList_PopupMenuShowing);
			}
		}

		/// <summary>
		/// Builds the extra items on top of the menu DevExpress supplies. Items are created into
		/// locals first and added at the end in a fixed order: expand and collapse, the layout
		/// group, the export group, then print. Any item whose right or option is missing stays
		/// null and is skipped.
		/// </summary>
		private void myTreeList_PopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
		{
			DevExpress.XtraTreeList.Menu.TreeListMenu xMenu = e.Menu;
			if (xMenu == null) return;

			if (e.Point.Y < 20) //due to certain reason this event is called multiple times, set a criterion to check which menu item is purposely to show in the beginning
			{
				// Rights are read on every popup rather than cached, so a change in the user's
				// rights takes effect the next time a menu opens.
				bool customizeLayoutAccessible = this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_CUSTOMIZE_GRID_LAYOUT");
				bool exportGridContentAccessible = this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_EXPORT_GRID_CONTENT");
				bool printGridContentAccessible = this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_PRINT_GRID_CONTENT");

				// Expand and collapse are added whatever the user's rights are.
				DXMenuItem miFullExpand = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.FullExpand), new EventHandler(FullExpand_Click));
				DXMenuItem miFullCollapse = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.FullCollapse), new EventHandler(FullCollapse_Click));

				// BeginGroup draws a separator above the item, setting the new items apart from
				// the built-in ones.
				miFullExpand.BeginGroup = true; //divide the menu items
				xMenu.Items.Add(miFullExpand);
				xMenu.Items.Add(miFullCollapse);

				DXMenuItem miExportToXlsx = null;
				DXMenuItem miExportToExcel = null;
				DXMenuItem miExportToPdf = null;
				DXMenuItem miExportToRtf = null;
				DXMenuItem miExportToHtml = null;
				DXMenuItem miExportToTxt = null;
				DXMenuItem miExportToXml = null;
				if (exportGridContentAccessible)
				{
					// The Xlsx and Xls items share the same localized caption; they differ only in
					// handler and position in the menu.
					miExportToXlsx = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.ExportToExcel), new System.EventHandler(this.ExportToXlsx_Click));
					miExportToExcel = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.ExportToExcel), new System.EventHandler(this.ExportToExcel_Click));
					miExportToPdf = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.ExportToPdf), new System.EventHandler(this.ExportToPdf_Click));
					miExportToRtf = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.ExportToRtf), new System.EventHandler(this.ExportToRtf_Click));
					miExportToHtml = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.ExportToHtml), new System.EventHandler(this.ExportToHTML_Click));
					miExportToTxt = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.ExportToText), new System.EventHandler(this.ExportToTxt_Click));
					miExportToXml = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.ExportToXml), new System.EventHandler(this.ExportToXml_Click));

					miExportToXlsx.Tag = e.Menu;
					miExportToExcel.Tag = e.Menu;
					miExportToHtml.Tag = e.Menu;
					miExportToTxt.Tag = e.Menu;
					miExportToXml.Tag = e.Menu;

					// The Xls item is the first export item added, so the separator goes on it and
					// opens the export group.
					miExportToExcel.BeginGroup = true;
				}

				DXMenuItem miPrintTreeList = null;
				// The print item depends on the PrintTreeList property and the print access right.
				if (myPrintTreeList && printGridContentAccessible)
				{
					miPrintTreeList = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.PrintTreeList), new System.EventHandler(PrintTreeList_Click));
					miPrintTreeList.Tag = e.Menu;
					miPrintTreeList.BeginGroup = true;
				}

				DXMenuItem miLoadLayout = null;
				DXMenuItem miSaveLayout = null;
				DXMenuItem miResetLayout = null;
				DXMenuItem miLayoutManager = null;
				// Bitwise test of the option flags; both the flag and the customize right are
				// needed for the layout items.
				if ((myCustomizeOption & CustomizeTreeListLayoutOption.CustomizeLayout) == CustomizeTreeListLayoutOption.CustomizeLayout
					&& customizeLayoutAccessible)
				{
					miLoadLayout = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.LoadLayout), new System.EventHandler(this.LoadLayout_Click));
					miResetLayout = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.ResetLayout), new System.EventHandler(this.ResetLayout_Click));
					miSaveLayout = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.SaveLayout), new System.EventHandler(this.SaveLayout_Click));
					miLayoutManager = new DXMenuItem(Localizer.GetString(CustomizeTreeListLayoutStringId.LayoutManager), new System.EventHandler(this.LayoutManager_Click));

					miSaveLayout.Tag = e.Menu;
					miLoadLayout.Tag = e.Menu;
					miResetLayout.Tag = e.Menu;
					miLayoutManager.Tag = e.Menu;

					miLoadLayout.BeginGroup = true;
				}
				else
				{
					// Without layout customization, the built-in Column Chooser item is hidden
					// instead. It is found by a case-insensitive caption match against the
					// localized string, so the two texts must agree for it to be hidden.
					for (int i = 0; i < xMenu.Items.Count; i++)
					{
						DevExpress.Utils.Menu.DXMenuItem currItem = xMenu.Items[i];

						if (string.Compare(currItem.Caption, Localizer.GetString(CustomizeTreeListLayoutStringId.ColumnChooser), true) == 0)
						{
							currItem.Visible = false;
						}
					}
				}

				// Items are added only now so the order is fixed: Load, Reset, Save, Manager, then
				// Xls, Xlsx, Pdf, Rtf, Html, Txt, Xml, and Print last.
				if (miLoadLayout != null) xMenu.Items.Add(miLoadLayout);
				if (miResetLayout != null) xMenu.Items.Add(miResetLayout);
				if (miSaveLayout != null) xMenu.Items.Add(miSaveLayout);
				if (miLayoutManager != null) xMenu.Items.Add(miLayoutManager);

				if (miExportToExcel != null) xMenu.Items.Add(miExportToExcel);
				if (miExportToXlsx != null) xMenu.Items.Add(miExportToXlsx);
				if (miExportToPdf != null) xMenu.Items.Add(miExportToPdf);
				if (miExportToRtf != null) xMenu.Items.Add(miExportToRtf);
				if (miExportToHtml != null) xMenu.Items.Add(miExportToHtml);
				if (miExportToTxt != null) xMenu.Items.Add(miExportToTxt);
				if (miExportToXml != null) xMenu.Items.Add(miExportToXml);

				if (miPrintTreeList != null) xMenu.Items.Add(miPrintTreeList);
			}
		}

		/// <summary>
		/// Lets the host suppress the Print item even for users who have the print right.
		/// </summary>
		public bool PrintTreeList
		{
			get { return this.myPrintTreeList; }
			set { this.myPrintTreeList = value; }
		}

		public string PageHeader
		{
			get { return this.myPageHeader; }
			set { this.myPageHeader = value; }
		}

		public string PageFooter
		{
			get { return this.myPageFooter; }
			set { this.myPageFooter = value; }
		}

		/// <summary>
		/// Read-only; its value reflects the load done during construction.
		/// </summary>
		public bool HasDefaultLayout
		{
			get { return myHasDefaultLayout; }
		}
		/// <summary>
		/// Update stamp from construction or from the last RefreshLastUpdate call.
		/// </summary>
		public long LastUpdate
		{
			get { return myLastUpdate; }
		}

		/// <summary>
		/// Serializes the tree list's current layout, copies it into an array, zips it as a single
		/// entry named data, and keeps the zipped bytes. Calling it again replaces the layout that
		/// Reset returns to.
		/// </summary>
		public void SaveDefaultLayout()
		{
			if (this.myTreeList == null) return;

			UTF8Encoding enc = new UTF8Encoding();

			using (MemoryStream stream = new MemoryStream())
			{
				this.myTreeList.SaveLayoutToStream(stream);
				byte[] b = new byte[stream.Length];

				// SaveLayoutToStream leaves the position at the end; without rewinding, Read would
				// copy no bytes into the array.
				stream.Position = 0;
				stream.Read(b, 0, b.Length);
				stream.Close();

				using (MemoryStream compressedStream = new MemoryStream())
				{
					using (ZipOutputStream zOut = new ZipOutputStream(compressedStream))
					{
						ZipEntry entry = new ZipEntry("data");
						zOut.PutNextEntry(entry);
						zOut.Write(b, 0, b.Length);
						// Finish writes the zip's closing records. It must come before
						// compressedStream's length is read, or the stored bytes would be an
						// incomplete archive that Reset could not unzip.
						zOut.Finish();
						myDefaultLayoutData = new byte[compressedStream.Length];
						compressedStream.Position = 0;
						compressedStream.Read(myDefaultLayoutData, 0, myDefaultLayoutData.Length);
					}
				}
			}
		}

		/// <summary>
		/// Asks LayoutMaintenance again for the update stamp of the default layout title loaded
		/// earlier, stores it in LastUpdate and returns it.
		/// </summary>
		public long RefreshLastUpdate()
		{
			myLastUpdate = this.myLayoutMaint.LoadLastUpdate(myLastLayoutTitle);
			return myLastUpdate;
		}

		/// <summary>
		/// Called once during construction. If the database call throws, the error is shown and the
		/// method returns without touching any fields. In that case HasDefaultLayout stays false
		/// and LastUpdate stays 0.
		/// </summary>
		private void LoadDefaultDBLayout()
		{
			string template;
			long lastUpdate;
			string lastTitle;
			try
			{
				template = myLayoutMaint.LoadDefaulLayout(myFormName, myTreeListName, out lastUpdate, out lastTitle);
			}
			catch (Exception e)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, e.Message);
				return;
			}

			myLastUpdate = lastUpdate;
			myLastLayoutTitle = lastTitle;
			// A non-empty template is applied at once, so the control opens in the stored default
			// layout.
			if (template.Length > 0)
			{
				myHasDefaultLayout = true;
				this.RestoreLayoutFromString(template);
			}
			else
				myHasDefaultLayout = false;
		}

		/// <summary>
		/// Encodes the XML text as UTF-8, the same encoding SaveLayout_Click decodes with, and
		/// feeds it to the tree list. Any exception is caught, and the call just returns without a
		/// message.
		/// </summary>
		private void RestoreLayoutFromString(string template)
		{
			try
			{
				using (MemoryStream stream = new MemoryStream(new UTF8Encoding().GetBytes(template)))
				{
					this.myTreeList.RestoreLayoutFromStream(stream);
					stream.Close();
				}
			}
			catch
			{
			}
		}

		private void FullExpand_Click(object sender, EventArgs e)
		{
			this.myTreeList.ExpandAll();
		}

		private void FullCollapse_Click(object sender, EventArgs e)
		{
			this.myTreeList.CollapseAll();
		}

		/// <summary>
		/// Opens the print options dialog prefilled with the header and footer, and does nothing on
		/// cancel. On OK it builds a printing system with one link bound to the tree list, renders
		/// the document and shows a maximized preview.
		/// </summary>
		private void PrintTreeList_Click(object sender, EventArgs e)
		{
			using (FormPrintTreeListOption f = new FormPrintTreeListOption(this.myTreeList, myPageHeader, myPageFooter))
			{
				if (f.ShowDialog() == DialogResult.OK)
				{
					PrintingSystem ps = new PrintingSystem();

					PrintableComponentLink link1 = new PrintableComponentLink(ps);
					ps.Links.AddRange(new object[] { link1 });

					link1.Component = this.myTreeList;
					// The dialog reports portrait, so landscape is its inverse.
					link1.Landscape = !f.IsPortrait;
					// System.Drawing.Printing.Margins are in hundredths of an inch, so 80 gives
					// 0.8 inch on each side.
					link1.Margins = new System.Drawing.Printing.Margins(80, 80, 80, 80);

					// Header and footer areas each take three strings (left, center, right); the
					// dialog's text goes in the middle slot, with empty strings on either side.
					link1.PageHeaderFooter = new PageHeaderFooter(
						new PageHeaderArea(new string[] { "", f.PageHeader, "" },
						new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
						DevExpress.XtraPrinting.BrickAlignment.Near),
						new PageFooterArea(new string[] { "", f.PageFooter, "" },
						new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
						BrickAlignment.Near));

					link1.CreateDocument();
					ps.PreviewFormEx.WindowState = FormWindowState.Maximized;
					ps.PreviewFormEx.Show();
				}
			}
		}

		/// <summary>
		/// Any failure to read the setting, or a missing setting, yields a fresh ExportFolders with
		/// every folder at its default.
		/// </summary>
		private ExportFolders LoadExportFolders()
		{
			ExportFolders folders = null;
			try
			{
				folders = (ExportFolders)PersistenceUtil.LoadUserSetting("ExportTreeListFolders.setting");
			}
			catch
			{
			}
			if (folders == null) folders = new ExportFolders();

			return folders;
		}

		/// <summary>
		/// Failures are swallowed, so a finished export is not reported as failed just because its
		/// folder could not be remembered.
		/// </summary>
		private void SaveExportFolders(ExportFolders folders)
		{
			try
			{
				PersistenceUtil.SaveUserSetting(folders, "ExportTreeListFolders.setting");
			}
			catch
			{
			}
		}

		/// <summary>
		/// Export handlers all follow this sequence. The save dialog starts in the last folder for
		/// the format. The export runs under a wait cursor. The folder is recorded only after the
		/// export succeeds, and the user is offered to open the file. IO, security and access
		/// exceptions are shown as messages, and the cursor is restored in finally.
		/// </summary>
		private void ExportToHTML_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();

			try
			{
				ExportFolders folders = LoadExportFolders();
				sfd.InitialDirectory = folders.LastExportHTMLFolder;
				sfd.Filter = string.Format("{0} (*.htm)|*.htm", Localizer.GetString(CustomizeTreeListLayoutStringId.HtmlFiles));
				sfd.FilterIndex = 0;
				// Makes the dialog put the process's current directory back after it closes.
				sfd.RestoreDirectory = true;

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					Cursor previousCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						this.myTreeList.ExportToHtml(sfd.FileName);

						// Reached only if the export did not throw, so a failed export leaves the
						// remembered folder unchanged.
						folders.LastExportHTMLFolder = Path.GetDirectoryName(sfd.FileName);
						SaveExportFolders(folders);

						if (AppMessage.ShowConfirmMessage(Localizer.GetString(CustomizeTreeListLayoutStringId.Message_DoYouWantToOpen, sfd.FileName)))
						{
							try
							{
								// Starting a file path opens it with the program associated with
								// its extension; a Win32Exception, for example when no program is
								// associated, is shown rather than thrown.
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
			finally
			{
				sfd.Dispose();
			}
		}

		/// <summary>
		/// Same sequence as the HTML export, but the dialog is disposed by using, and its strings
		/// come from CustomizeGridLayoutStringId.
		/// </summary>
		private void ExportToXlsx_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
				ExportFolders folders = LoadExportFolders();

				sfd.InitialDirectory = folders.LastExportExcelFolder;
				sfd.Filter = string.Format("{0} (*.xlsx)|*.xlsx", Localizer.GetString(CustomizeGridLayoutStringId.XlsxFiles));
				sfd.FilterIndex = 0;
				sfd.RestoreDirectory = true;

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					Cursor previousCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						// SingleFile writes the whole export to one file; TextExportMode.Value
						// writes cell values rather than their display text.
						XlsxExportOptions option = new XlsxExportOptions();
						option.ExportMode = XlsxExportMode.SingleFile;
						option.TextExportMode = TextExportMode.Value;
						option.ExportHyperlinks = true;
						option.ShowGridLines = true;

						this.myTreeList.ExportToXlsx(sfd.FileName, option);

						folders.LastExportExcelFolder = Path.GetDirectoryName(sfd.FileName);
						SaveExportFolders(folders);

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
		}

		/// <summary>
		/// Writes the older .xls format with the same value-based options as Xlsx, and shares the
		/// Excel folder with it.
		/// </summary>
		private void ExportToExcel_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();

			try
			{
				ExportFolders folders = LoadExportFolders();

				sfd.InitialDirectory = folders.LastExportExcelFolder;
				sfd.Filter = string.Format("{0} (*.xls)|*.xls", Localizer.GetString(CustomizeTreeListLayoutStringId.ExcelFiles));
				sfd.FilterIndex = 0;
				sfd.RestoreDirectory = true;

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					Cursor previousCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						XlsExportOptions option = new XlsExportOptions();
						option.TextExportMode = TextExportMode.Value;
						option.ExportHyperlinks = true;
						option.ShowGridLines = true;

						this.myTreeList.ExportToXls(sfd.FileName, option);

						folders.LastExportExcelFolder = Path.GetDirectoryName(sfd.FileName);
						SaveExportFolders(folders);

						if (AppMessage.ShowConfirmMessage(Localizer.GetString(CustomizeTreeListLayoutStringId.Message_DoYouWantToOpen, sfd.FileName)))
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
			finally
			{
				sfd.Dispose();
			}
		}

		/// <summary>
		/// Same sequence as the HTML export, writing plain text and remembering its own text
		/// folder.
		/// </summary>
		private void ExportToTxt_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();

			try
			{
				ExportFolders folders = LoadExportFolders();

				sfd.InitialDirectory = folders.LastExportTextFolder;
				sfd.Filter = string.Format("{0} (*.txt)|*.txt", Localizer.GetString(CustomizeTreeListLayoutStringId.TextFiles));
				sfd.FilterIndex = 0;
				sfd.RestoreDirectory = true;

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					Cursor previousCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						this.myTreeList.ExportToText(sfd.FileName);

						folders.LastExportTextFolder = Path.GetDirectoryName(sfd.FileName);
						SaveExportFolders(folders);

						if (AppMessage.ShowConfirmMessage(Localizer.GetString(CustomizeTreeListLayoutStringId.Message_DoYouWantToOpen, sfd.FileName)))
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
			finally
			{
				sfd.Dispose();
			}
		}

		/// <summary>
		/// Same sequence as the HTML export, writing XML and remembering its own XML folder.
		/// </summary>
		private void ExportToXml_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();

			try
			{
				ExportFolders folders = LoadExportFolders();

				sfd.InitialDirectory = folders.LastExportXMLFolder;
				sfd.Filter = string.Format("{0} (*.xml)|*.xml", Localizer.GetString(CustomizeTreeListLayoutStringId.XmlFiles));
				sfd.FilterIndex = 0;
				sfd.RestoreDirectory = true;

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					Cursor previousCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						this.myTreeList.ExportToXml(sfd.FileName);

						folders.LastExportXMLFolder = Path.GetDirectoryName(sfd.FileName);
						SaveExportFolders(folders);

						if (AppMessage.ShowConfirmMessage(Localizer.GetString(CustomizeTreeListLayoutStringId.Message_DoYouWantToOpen, sfd.FileName)))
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
			finally
			{
				sfd.Dispose();
			}
		}

		/// <summary>
		/// Same sequence as the HTML export, writing PDF and remembering its own PDF folder.
		/// </summary>
		private void ExportToPdf_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();

			try
			{
				ExportFolders folders = LoadExportFolders();

				sfd.InitialDirectory = folders.LastExportPDFFolder;
				sfd.Filter = string.Format("{0} (*.pdf)|*.pdf", Localizer.GetString(CustomizeTreeListLayoutStringId.PdfFiles));
				sfd.FilterIndex = 0;
				sfd.RestoreDirectory = true;

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					Cursor previousCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						this.myTreeList.ExportToPdf(sfd.FileName);

						folders.LastExportPDFFolder = Path.GetDirectoryName(sfd.FileName);
						SaveExportFolders(folders);

						if (AppMessage.ShowConfirmMessage(Localizer.GetString(CustomizeTreeListLayoutStringId.Message_DoYouWantToOpen, sfd.FileName)))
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
			finally
			{
				sfd.Dispose();
			}
		}

		/// <summary>
		/// Same sequence as the HTML export, writing RTF and remembering its own RTF folder.
		/// </summary>
		private void ExportToRtf_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();

			try
			{
				ExportFolders folders = LoadExportFolders();

				sfd.InitialDirectory = folders.LastExportRtfFolder;
				sfd.Filter = string.Format("{0} (*.rtf)|*.rtf", Localizer.GetString(CustomizeTreeListLayoutStringId.RtfFiles));
				sfd.FilterIndex = 0;
				sfd.RestoreDirectory = true;

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					Cursor previousCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						this.myTreeList.ExportToRtf(sfd.FileName);

						folders.LastExportRtfFolder = Path.GetDirectoryName(sfd.FileName);
						SaveExportFolders(folders);

						if (AppMessage.ShowConfirmMessage(Localizer.GetString(CustomizeTreeListLayoutStringId.Message_DoYouWantToOpen, sfd.FileName)))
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
			finally
			{
				sfd.Dispose();
			}
		}

		/// <summary>
		/// Loads the saved layouts for this form and tree list so the dialog can list them. It
		/// shows the dialog again each time the chosen name clashes with a title of another type.
		/// Otherwise it saves the current layout and returns. Cancel ends the loop without saving.
		/// </summary>
		private void SaveLayout_Click(object sender, EventArgs e)
		{
			DataTable dt;

			try
			{
				dt = myLayoutMaint.LoadLayoutList(myFormName, myTreeListName);
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
				return;
			}
			string layoutName;

			using (DialogSaveLayout f = new DialogSaveLayout(dt))
			{
				while (f.ShowDialog() == DialogResult.OK)
				{
					layoutName = f.LayoutName;
					// Only ExistButNotSameType sends the user back to the dialog; every other
					// status goes on to save under the chosen name.
					if (myLayoutMaint.GetTitleStatus(myFormName, myTreeListName, layoutName) == TitleStatus.ExistButNotSameType)
					{
						AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(CustomizeTreeListLayoutStringId.ErrorMessage_LayoutNameExists));
					}
					else
					{
						UTF8Encoding enc = new UTF8Encoding();

						using (MemoryStream stream = new MemoryStream())
						{
							this.myTreeList.SaveLayoutToStream(stream);
							byte[] b = new byte[stream.Length];

							stream.Position = 0;
							stream.Read(b, 0, b.Length);
							stream.Close();

							// The layout XML is stored as a UTF-8 string, matching how
							// RestoreLayoutFromString turns it back into bytes.
							string xml = enc.GetString(b);

							// The SaveAsDefault choice from the dialog is passed along with the
							// layout.
							myLayoutMaint.Save(myFormName, myTreeListName, xml, f.LayoutName, f.SaveAsDefault);
						}
						return;
					}
				}
			}
		}

		/// <summary>
		/// Lists the saved layouts for this form and tree list, lets the user pick one, loads it by
		/// title and applies it. Each database failure is shown and ends the handler.
		/// </summary>
		private void LoadLayout_Click(object sender, EventArgs e)
		{
			DataTable dt;

			try
			{
				dt = myLayoutMaint.LoadLayoutList(myFormName, myTreeListName);
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
				return;
			}
			// Puts the control's Name back to the value captured at construction before any layout
			// is restored.
			this.myTreeList.Name = this.myTreeListName;
			if (dt.Rows.Count == 0)
			{
				AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(CustomizeTreeListLayoutStringId.ErrorMessage_NoLayoutForThisTreeList));
			}
			else
			{
				using (DialogLoadLayout f = new DialogLoadLayout(dt))
				{
					if (f.ShowDialog() == DialogResult.OK)
					{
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
						// An empty string for a chosen title is reported as a damaged layout
						// instead of being applied.
						if (t.Length == 0)
						{
							AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(CustomizeTreeListLayoutStringId.ErrorMessage_LayoutDamaged));
						}
						else
						{
							RestoreLayoutFromString(t);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the tree list to the snapshot taken by SaveDefaultLayout, not to the database
		/// default. It unzips the first entry in 2048-byte chunks into memory and restores from it.
		/// If the archive has no entry, the layout is left as it is.
		/// </summary>
		private void ResetLayout_Click(object sender, EventArgs e)
		{
			using (MemoryStream compressedStream = new MemoryStream(myDefaultLayoutData))
			{
				using (ZipInputStream zIn = new ZipInputStream(compressedStream))
				{
					if (zIn.GetNextEntry() != null)
					{
						using (MemoryStream restoreStream = new MemoryStream())
						{	
							byte[] buffer =new byte[2048];
							int size;
							while ((size = zIn.Read(buffer, 0, buffer.Length)) > 0)
							{
								restoreStream.Write(buffer, 0, size);
							}

							// Rewinds after writing so RestoreLayoutFromStream reads from the
							// start of the unzipped bytes.
							restoreStream.Position = 0;
							this.myTreeList.RestoreLayoutFromStream(restoreStream);
						}
					}
				}
			}
		}

		/// <summary>
		/// Opens the layout manager as a modal dialog keyed by this form and tree list; the
		/// control's current layout is not changed here.
		/// </summary>
		private void LayoutManager_Click(object sender, EventArgs e)
		{
			using (DialogLayoutManager d = new DialogLayoutManager(myLayoutMaint, myFormName, myTreeListName))
			{
				d.ShowDialog();
			}
		}
	}
}
