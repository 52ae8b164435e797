/*
 * Shows an account book's license as a read-only dialog: the registered edition, the module
 * checkboxes that edition allows, the network and internet user counts, the company profile and
 * the registration status. BindData builds the whole view. It first runs SetProductEdition, which
 * picks an edition string through GetProductEdition and then lays out the matching checkboxes
 * through ArrangeAdditionalModules and ArrangeModuleCheckbox. It then fills the profile fields and
 * counters from the Profile table, the DB registry and the module controller. The two registration
 * buttons save a new code through SaveRegistrationInfo, reload the module license and call
 * BindData again to refresh everything. Layout positions are given in 96-DPI units and scaled by
 * CalcNewX and CalcNewY.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.AccountBookControl;
using System.Drawing;
using System.IO;
using CYDETOR.TelroNex.Controller;
using CYDETOR.LCP;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.Application;
using ApplicationEdition = CYDETOR.TelroNex.Controller.ApplicationEdition;

namespace CYDETOR.TelroNex.LicenseControl
{
	public partial class FormLicenseInfo : XtraForm
	{
		/// <summary>
		/// Database connection used for the Profile query, the registry, the module controller and
		/// the POS table check.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Supplies every license flag read here (each module's Has, user counts, expiry, country);
		/// it is fetched from ModuleControl for this database.
		/// </summary>
		private ModuleController myModuleController;
		/// <summary>
		/// Chooses the branch in GetProductEdition: true starts from the registered application
		/// edition, false always resolves to one of the POS editions.
		/// </summary>
		private bool myCallFromAccounting;
		/// <summary>
		/// Source of the local currency code and of the company name and Address1 used to build the
		/// registration identity and to match license files.
		/// </summary>
		private GeneralSetting myGeneralSetting;

		/// <summary>
		/// dbSetting must be valid before BindData runs, because BindData queries it straight away.
		/// </summary>
		public FormLicenseInfo(DBSetting dbSetting, bool callFromAccounting)
		{
			// The designer controls must exist before BindData and ControlsReadOnly touch them.
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.myDBSetting = dbSetting;
            this.myGeneralSetting = GeneralSetting.GetOrCreate(this.myDBSetting);
			this.myCallFromAccounting = callFromAccounting;
            this.myModuleController = ModuleControl.GetOrCreate(dbSetting).ModuleController;
			// The fields above must be set first, since BindData reads all of them.
			this.BindData();
			// Turns every editor and checkbox to read-only, so the dialog only displays license
			// state.
			this.ControlsReadOnly(true);
		}

		/// <summary>
		/// Sets the status text and colour from the registration state, then writes the country
		/// line, which is updated in every case.
		/// </summary>
		private void ShowRegistrationStatus()
		{
			if (myModuleController.IsRegistered)
			{
				// An ExpiryDate of DateTime.MinValue is treated as having no expiry, so the plain
				// "registered" message is shown in green.
				if (myModuleController.ExpiryDate == DateTime.MinValue)
				{
                    lblStatus.Text = Localizer.GetString(LicenseInfoStringId.ShowMessage_AccBookRegisteredSuccessfully);
					lblStatus.ForeColor = Color.ForestGreen;
				}
				else
				{
                    // Any other expiry date is formatted as a long date inside the message, and
                    // the text turns chocolate.
                    lblStatus.Text = Localizer.GetString(LicenseInfoStringId.ShowMessage_AccBookRegisteredSuccessfullyWithTransaction, myModuleController.ExpiryDate.ToLongDateString());
					lblStatus.ForeColor = Color.Chocolate;
				}
			}
			else
			{
                lblStatus.Text = Localizer.GetString(LicenseInfoStringId.ShowMessage_AccBookNotRegistered);
				lblStatus.ForeColor = Color.Red;
			}

            // The country value is itself localized before it is put into the "for country use
            // only" text.
            string country = Localizer.GetString(this.myModuleController.Country);
            this.lblCountryOption.Text = Localizer.GetString(LicenseInfoStringId.ForCountryUseOnly, country);
		}

		/// <summary>
		/// Resets the module group, then shows and places only the controls that belong to the
		/// resolved edition, and sets the edition caption.
		/// </summary>
		private void SetProductEdition()
		{
			// Hiding every checkbox first keeps repeated BindData calls from leaving boxes visible
			// from an earlier layout.
			HideAllAccountingModules();
			string productEdition = this.GetProductEdition();

			// The first three characters are compared case-insensitively, so any edition string
			// that starts with "POS" takes this branch.
			if (string.Compare(productEdition, 0, "POS", 0, 3, true) == 0)
			{
				//for POS
				string[] edition = new string[] { "POS", "POSBasic", "POSBasic+Account", "POSStandard", "POSStandard+Account" };
                string[] editionLabel = new string[] { "POS", "POS Basic", "POS Basic + Account", "POS Standard", "POS Standard + Account" };
				// Used when no exact match is found: an unmatched POS string shows "POS Basic".
				edtProductEdition.Text = editionLabel[1];
				for (int i = 0; i < edition.Length; i++)
				{
					if (productEdition == edition[i])
					{
						edtProductEdition.Text = editionLabel[i];
						break;
					}
				}

				//Show serial no i.e. pos stock
				ckSerialNo.Visible = true;
				// CalcNewX(15) and CalcNewY(29) are the same spots ArrangeModuleCheckbox uses for
				// its first row, and 53 is the second row (29 + 24).
				ckSerialNo.Location = new System.Drawing.Point(this.CalcNewX(15), this.CalcNewY(29));
				ckSerialNo.Checked = this.myModuleController.SerialNo.Has;

				ckBatchNo.Visible = true;
				ckBatchNo.Location = new System.Drawing.Point(this.CalcNewX(15), this.CalcNewY(53));
				ckBatchNo.Checked = this.myModuleController.BatchNo.Has;

				//Show accounting modules, hide POS module
                gcAccountingModules.Visible = true;
				gcPOSModule.Visible = false;
			}
			else if (productEdition == "Express")
			{
				// For Express, the caption depends on GL, then Stock, then Sales. For example, GL
				// on, Stock off and Sales on gives "Express Invoicing Edition".
				if (myModuleController.GL.Has)
				{
					if (myModuleController.Stock.Has)
						edtProductEdition.Text = "Express Complete Edition";
					else
						if (myModuleController.Sales.Has)
							edtProductEdition.Text = "Express Invoicing Edition";
						else
							edtProductEdition.Text = "Express Account Edition";

					// Only the export-account checkbox is shown for Express, placed in the first
					// slot.
					ckExportAccount.Visible = true;
					ckExportAccount.Location = new System.Drawing.Point(this.CalcNewX(15), this.CalcNewY(29));
					ckExportAccount.Checked = this.myModuleController.ExportGLARAP.Has;

					gcAccountingModules.Visible = true;
				}
				else
				{
					//hide all accounting modules if GL is off
					if (myModuleController.Stock.Has)
						edtProductEdition.Text = "Express Stock Edition";
					else
						edtProductEdition.Text = "Unknown Express Edition";

					// Without GL, the whole module group is hidden, whatever else is licensed.
					gcAccountingModules.Visible = false;
				}
				gcPOSModule.Visible = false;
			}
			else
			{
				//for A/R A/C
				string[] module = new string[] { "Account", "Basic", "BasicStock", "Pro", "ProStock", "Premium", "PremiumStock", "Ultimate", "UltimateStock", "Original" };
				// The labels line up by index with the module names above; index 9 ("Original")
				// means the modules were chosen one by one.
				string[] editionLabel = new string[] { "Account Edition", "Basic Edition", "Basic Stock Edition", "Pro Edition", "Pro Stock Edition", "Premium Edition", "Premium Stock Edition", "Ultimate Edition", "Ultimate Stock Edition", "Freely Customize by Modules" };
				edtProductEdition.Text = editionLabel[1];
				// Defaults to 1 (Basic) when no name matches. "Account" matches index 0, which
				// ArrangeAdditionalModules lays out as the Stock edition.
				int moduleAssignIndex = 1;
				for (int i = 0; i < module.Length; i++)
				{
					if (productEdition == module[i])
					{
						moduleAssignIndex = i;
						edtProductEdition.Text = editionLabel[i];
						break;
					}
				}
				this.ArrangeAdditionalModules(moduleAssignIndex);

				//Check is Pos installed, if yes, show pos tick checkbox
                gcPOSModule.Visible = POSHelper.IsPOSTableInstalled( this.myDBSetting ) ;
                this.ckEdtIncludePOS.Checked = this.myModuleController.POS.Has;
			}
		}

		/// <summary>
		/// Turns the controller's flags into an edition key that SetProductEdition understands. As
		/// a side effect, it shows either the upgrade button or the contact label, never both.
		/// </summary>
		private string GetProductEdition()
		{
			string productEdition = "";
			if (myCallFromAccounting)
			{
				// Starts from the enum name of the registered edition, for example "Pro".
				productEdition = Enum.GetName(typeof(ApplicationEdition), CurrentApplicationEdition.RegisteredEdition);
				// The Express module flag overrides the registered edition name.
				if (myModuleController.ExpressEdition.Has && productEdition != "Express")
				{
					productEdition = "Express";
				}

				// pos version
				if (productEdition == ApplicationEdition.Original.ToString())
				{
					// An Original registration with none of GL, AR, AP, Sales, Purchase or Stock
					// is treated as POS-only and returns at once. It checks POSAccount and
					// POSStock first, and POSBasic needs all four of multi-location stock, basic
					// multi-UOM, project and item package.
					if ((!myModuleController.GL.Has && !myModuleController.AR.Has && !myModuleController.AP.Has && !myModuleController.Sales.Has && !myModuleController.Purchase.Has && !myModuleController.Stock.Has))
					{
						//Display pos editions only
						if (myModuleController.POSAccount.Has && myModuleController.POSStock.Has)
							productEdition = "POSStandard+Account";
						else
							if (myModuleController.POSAccount.Has)
								productEdition = "POSBasic+Account";
							else
                                if (myModuleController.POSStock.Has)
                                    productEdition = "POSStandard";
                                else
								if (myModuleController.MultiLocationStock.Has && myModuleController.BasicMultiUOM.Has && myModuleController.Project.Has && myModuleController.ItemPackage.Has)
									productEdition = "POSBasic";
								else
									productEdition = "POS";

						// POS-only Original registrations show the upgrade button.
						btnUpgradeLicense.Visible = true;
						lblContact.Visible = false;
						return productEdition;
					}
					else
					{
						// Original registrations that have any core module show the contact label
						// instead of the upgrade button.
						btnUpgradeLicense.Visible = false;
						lblContact.Visible = true;
					}
				}
				else
				{
					// Every non-Original edition shows the upgrade button.
					btnUpgradeLicense.Visible = true;
					lblContact.Visible = false;
				}

				// not express version / GL not ON.
				if (productEdition != "Express" && !myModuleController.GL.Has)
				{
					// is stock only.
                    switch (CurrentApplicationEdition.RegisteredEdition)
                    {
                        // With GL off, the four tiered editions switch to their "Stock" variants.
                        // For example, Premium becomes "PremiumStock". Other editions, including
                        // Original and Express, keep their name.
                        case ApplicationEdition.Basic:
                            productEdition = "BasicStock";
                            break;
                        case ApplicationEdition.Pro:
                            productEdition = "ProStock";
                            break;
                        case ApplicationEdition.Premium:
                            productEdition = "PremiumStock";
                            break;
                        case ApplicationEdition.Ultimate:
                            productEdition = "UltimateStock";
                            break;
                    }
				}
			}
			else
			{
				// POS register from non A/C accounting modules
				if (myModuleController.POSAccount.Has && myModuleController.POSStock.Has)
					productEdition = "POSStandard+Account";
				else
					if (myModuleController.POSAccount.Has)
						productEdition = "POSBasic+Account";
					else
                        if (myModuleController.POSStock.Has)
                            productEdition = "POSStandard";
						else
                            if (myModuleController.MultiLocationStock.Has && myModuleController.BasicMultiUOM.Has && myModuleController.Project.Has && myModuleController.ItemPackage.Has)
                                productEdition = "POSBasic";
							else
                                productEdition = "POS";

				// The non-accounting path always resolves through the same POS chain and shows the
				// upgrade button.
				btnUpgradeLicense.Visible = true;
				lblContact.Visible = false;
			}
			return productEdition;
		}

		/// <summary>
		/// Rebuilds the whole view. It runs from the constructor and again after each registration
		/// attempt.
		/// </summary>
		private void BindData()
		{
			// The edition and module layout come first, because GetProductEdition also sets the
			// upgrade button and contact label visibility.
			SetProductEdition();

			txtedtCurrencyCode.Text = myGeneralSetting.LocalCurrencyCode;
			// Reads the first Profile row. Each field below is converted with ToString, so the
			// stored values appear as text.
			DataRow cr = myDBSetting.GetFirstDataRow("SELECT CompanyName, RegisterNo, Address1, Address2, Address3, Address4, PostCode, Contact, Phone1, Phone2, Fax1, Fax2, EmailAddress FROM Profile");
			// The registry provides the product ID and dealer code shown in the header panel.
			DBRegistry dbReg = DBRegistry.Create(myDBSetting);

			lblCompanyName.Text = cr["CompanyName"].ToString();
			txtedtCompanyName.Text = cr["CompanyName"].ToString();
			txtedtRegNo.Text = cr["RegisterNo"].ToString();
			txtedtAddr1.Text = cr["Address1"].ToString();
			txtedtAddr2.Text = cr["Address2"].ToString();
			txtedtAddr3.Text = cr["Address3"].ToString();
			txtedtAddr4.Text = cr["Address4"].ToString();
			txtedtPostCode.Text = cr["PostCode"].ToString();
			txtedtContactPerson.Text = cr["Contact"].ToString();
			txtedtPhone1.Text = cr["Phone1"].ToString();
			txtedtPhone2.Text = cr["Phone2"].ToString();
			txtedtFax1.Text = cr["Fax1"].ToString();
			txtedtFax2.Text = cr["Fax2"].ToString();
			txtedtEmail.Text = cr["EmailAddress"].ToString();

			txtedtProductID.Text = dbReg.GetString(new ProductID());
			txtedtDealerCode.Text = dbReg.GetString(new DealerCode());

			int networkUsers = myModuleController.NetworkUsers;
			lblTotalNetworkUsers.Text = networkUsers.ToString();
			// Additional users are the total minus one. For example, 5 network users shows 4
			// additional.
			networkUsers = networkUsers - 1;
			lblTotalAdditionalNetworkUsers.Text = networkUsers.ToString();
			lblTotalNetworkUsersForAccountOnly.Text = this.myModuleController.AccountOnlyNetworkUsers.ToString();
			lblTotalNetworkUsersForStockOnly.Text = this.myModuleController.StockOnlyNetworkUsers.ToString();
			lblTotalInternetUsers.Text = myModuleController.InternetUsers.ToString();

			// Runs last, so the status reflects the controller state that was read above.
			ShowRegistrationStatus();
		}

		/// <summary>
		/// Hides every CheckEdit in the module group and moves each one to the same point at scaled
		/// (757, 29), so only boxes placed later show up in the layout.
		/// </summary>
		private void HideAllAccountingModules()
		{
			foreach (Control c in gcAccountingModules.Controls)
			{
				if (c is DevExpress.XtraEditors.CheckEdit)
				{
					Control ckBox = ((DevExpress.XtraEditors.CheckEdit)c);
					ckBox.Visible = false;
                    ckBox.Location = new System.Drawing.Point(this.CalcNewX(757), this.CalcNewY(29));
				}
			}
		}

		/// <summary>
		/// Copies each module's licensed flag into its checkbox. The ten core modules are set only
		/// for the Original edition, where they are shown as separate boxes.
		/// </summary>
		private void SetAccountingAdditionalModule( bool isOriginalEdition )
		{
			if (isOriginalEdition)
			{
				ckGL.Checked = myModuleController.GL.Has;
				ckAR.Checked = myModuleController.AR.Has;
				ckAP.Checked = myModuleController.AP.Has;
				ckAdvancedFinancialReport.Checked = myModuleController.AdvancedFinancialReport.Has;
				ckBudget.Checked = myModuleController.Budget.Has;
				ckMultiCurrency.Checked = myModuleController.MultiCurrency.Has;
				ckProject.Checked = myModuleController.Project.Has;
				ckPurchase.Checked = myModuleController.Purchase.Has;
				ckSales.Checked = myModuleController.Sales.Has;
				ckStock.Checked = myModuleController.Stock.Has;
			}

			ckAdvancedMultiUOM.Checked = myModuleController.AdvancedMultiUOM.Has;
			ckBasicMultiUOM.Checked = myModuleController.BasicMultiUOM.Has;
			ckBOM.Checked = myModuleController.BOM.Has;
			ckBonusPoint.Checked = myModuleController.BonusPoint.Has;
			ckConsignment.Checked = myModuleController.Consignment.Has;
			ckDepartment.Checked = myModuleController.Department.Has;
			ckFilterByAgent.Checked = myModuleController.FilterByAgent.Has;
            ckFilterByAccount.Checked = myModuleController.FilterByAccount.Has;
            ckGSTPartialExemption.Checked = myModuleController.GSTPartialExemption.Has;
            ckGSTCapitalGoodsAdjustment.Checked = myModuleController.GSTCapitalGoodsAdjustment.Has;
            ckFOC.Checked = myModuleController.FOC.Has;
			ckBatchNo.Checked = myModuleController.BatchNo.Has;
			ckItemPackage.Checked = myModuleController.ItemPackage.Has;
			ckLandingCost.Checked = myModuleController.LandingCost.Has;
			ckMultiDimensionalAnalysis.Checked = myModuleController.MultiDimensionalAnalysis.Has;
			ckMultiDimensionalPriceBook.Checked = myModuleController.MultiDimensionalPriceBook.Has;
			ckMultiLevelAssembly.Checked = myModuleController.MultiLevelAssembly.Has;
			ckMultiLocationStock.Checked = myModuleController.MultiLocationStock.Has;
			ckSales.Checked = myModuleController.Sales.Has;
			ckRemoteCreditControl.Checked = myModuleController.RemoteCreditControl.Has;
			ckScripting.Checked = myModuleController.Scripting.Has;
			ckSerialNo.Checked = myModuleController.SerialNo.Has;
			ckUDF.Checked = myModuleController.UDF.Has;
            ckAPI.Checked = myModuleController.API.Has;
            ckConsolidatedFinancialReport.Checked = myModuleController.ConsolidatedFinancialReport.Has;
            ckUnrealizedGainLoss.Checked = myModuleController.UnrealizedGainLoss.Has;
            ckActivityStream.Checked = myModuleController.ActivityStream.Has;
		    ckAdvancedCurrency.Checked = myModuleController.AdvancedCurrency.Has;
		    ckAssemblyOrderProcessing.Checked = myModuleController.AssemblyOrderProcessing.Has;
		    ckExportAccount.Checked = myModuleController.ExportGLARAP.Has;
		    ckExportStock.Checked = myModuleController.ExportSalesPurchaseStock.Has;
		    ckImportThirdPartyXml.Checked = myModuleController.ImportThirdPartyXml.Has;
            ckSalesOrderProcessing.Checked = myModuleController.SalesOrderProcessing.Has;
		}

		/// <summary>
		/// Switches the edition box, the POS box, every module CheckEdit and every TextEdit on the
		/// user-info tab together. Controls on other panels keep their designer setting.
		/// </summary>
		private void ControlsReadOnly(bool isReadOnly)
		{
			edtProductEdition.Properties.ReadOnly = isReadOnly;
			ckEdtIncludePOS.Properties.ReadOnly = isReadOnly;

			foreach (Control c in gcAccountingModules.Controls)
			{
				if (c is DevExpress.XtraEditors.CheckEdit)
				{
					((DevExpress.XtraEditors.CheckEdit)c).Properties.ReadOnly = isReadOnly;
				}
			}

			foreach (Control c in this.xtraTabPageUserInfo.Controls)
			{
				if (c is TextEdit)
				{
					((TextEdit)c).Properties.ReadOnly = isReadOnly;
				}
			}
		}

		/// <summary>
		/// The index is the position found in SetProductEdition's module array. Pairs of plain and
		/// Stock editions share one layout, and any index without its own case, such as 0 for
		/// "Account", uses the Stock edition.
		/// </summary>
		private void ArrangeAdditionalModules(int index)
		{
			this.gcAccountingModules.Visible = true;

			switch (index)
			{
				case 1: //Basic
				case 2: //basic stock
					this.ArrangeModuleCheckbox(ApplicationEdition.Basic);
					break;
				case 3: //Pro
				case 4: //Pro stock
					this.ArrangeModuleCheckbox(ApplicationEdition.Pro);
					break;
				case 5: //Premium
				case 6: //Premium stock
					this.ArrangeModuleCheckbox(ApplicationEdition.Premium);
					break;
				case 7: //ultimate
				case 8: //ultimate stock
					this.ArrangeModuleCheckbox(ApplicationEdition.Ultimate);
					break;
            	case 9: //Original
                    this.ArrangeModuleCheckbox( ApplicationEdition.Original );
                    break;
            	default:
					this.ArrangeModuleCheckbox(ApplicationEdition.Stock);
					break;
			}

			// Only index 9 (Original) sets the core module checkboxes as well.
			this.SetAccountingAdditionalModule(index == 9);
		}

		/// <summary>
		/// Stacks the licensed module checkboxes in columns, working in scaled pixels. Each box
		/// moves down 24 before it is placed. When y has passed 220, a new column starts to the
		/// right, offset by the widest box so far plus 10. At 96 DPI the boxes land at y = 29, 53,
		/// … 221, so nine fit in a column.
		/// </summary>
		private void ArrangeModuleCheckbox(ApplicationEdition edition)
		{
			int xPos = CalcNewX(15);
			int yPos = CalcNewY(5);
			int maxWidth = 0;
			int verticleJumpPixel = CalcNewY(24);

            List<Module> standardModulesList = new List<Module>();
            List<Module> additionalModulesList = new List<Module>();
            // A tiered edition shows only its additional modules, and the Sales box is relabelled
            // and widened to stand for sales, purchase and stock together.
            if (edition != ApplicationEdition.Original)
            {
                this.ckSales.Text = Localizer.GetString(LicenseInfoStringId.SalesPurchaseStock) ;
                this.ckSales.Width = CalcNewX(128);
                myModuleController.GetEditionModules(myDBSetting, edition, out standardModulesList, out additionalModulesList);
    			foreach (Module module in additionalModulesList)
				{
					// Modules that have no checkbox in the group are skipped and take no slot.
					object ctl = ExistInList(this.gcAccountingModules, module.Name);
					if (ctl != null)
					{
						DevExpress.XtraEditors.CheckEdit ckBox = (DevExpress.XtraEditors.CheckEdit)ctl;
						ckBox.Visible = true;

						if (yPos > CalcNewY(220))
						{
							yPos = CalcNewY(5);
							xPos = xPos + maxWidth + CalcNewX(10);
							maxWidth = 0;
						}
						yPos = yPos + verticleJumpPixel;
						ckBox.Location = new System.Drawing.Point(xPos, yPos);
						if (ckBox.Width > maxWidth)
							maxWidth = ckBox.Width;
					}
				}
            }
            else
            {
                // Original shows both Ultimate's standard and additional module lists, with the
                // Sales box under its narrower single-module label.
                this.ckSales.Text = Localizer.GetString(LicenseInfoStringId.Sales);
                this.ckSales.Width = CalcNewX(55);
                myModuleController.GetEditionModules(myDBSetting, ApplicationEdition.Ultimate, out standardModulesList, out additionalModulesList);
    			foreach (Module module in standardModulesList)
				{
					object ctl = ExistInList(this.gcAccountingModules, module.Name);
					if (ctl != null)
					{
						DevExpress.XtraEditors.CheckEdit ckBox = (DevExpress.XtraEditors.CheckEdit)ctl;
						ckBox.Visible = true;

						if (yPos > CalcNewY(220))
						{
							yPos = CalcNewY(5);
							xPos = xPos + maxWidth + CalcNewX(10);
							maxWidth = 0;
						}
						yPos = yPos + verticleJumpPixel;
						ckBox.Location = new System.Drawing.Point(xPos, yPos);
						if (ckBox.Width > maxWidth)
							maxWidth = ckBox.Width;
					}
				}
    			foreach (Module module in additionalModulesList)
				{
					object ctl = ExistInList(this.gcAccountingModules, module.Name);
					if (ctl != null)
					{
						DevExpress.XtraEditors.CheckEdit ckBox = (DevExpress.XtraEditors.CheckEdit)ctl;
						ckBox.Visible = true;

						if (yPos > CalcNewY(220))
						{
							yPos = CalcNewY(5);
							xPos = xPos + maxWidth + CalcNewX(10);
							maxWidth = 0;
						}
						yPos = yPos + verticleJumpPixel;
						ckBox.Location = new System.Drawing.Point(xPos, yPos);
						if (ckBox.Width > maxWidth)
							maxWidth = ckBox.Width;
					}
				}
            }
		}

		/// <summary>
		/// Finds the CheckEdit whose name, with its first two characters removed, equals the module
		/// name ignoring case. For example, "ckBOM" matches a module named "bom". Returns the first
		/// match, or null.
		/// </summary>
		private object ExistInList(DevExpress.XtraEditors.GroupControl gCtl, string moduleName)
		{
			foreach (Control c in gCtl.Controls)
			{
                if (c is DevExpress.XtraEditors.CheckEdit)
				{
                    DevExpress.XtraEditors.CheckEdit ckEdt = (DevExpress.XtraEditors.CheckEdit)c;
                    //Remove "ck" prefix
                    if (string.Compare(ckEdt.Name.Substring(2, ckEdt.Name.Length - 2), moduleName, true) == 0)
				    {
				        return ckEdt;
				    }
				}
	        }
			return null;
		}

		private void sBtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void XtraFormLicenseInfo_Load(object sender, EventArgs e)
		{
			this.Icon = CYDETOR.TelroNex.Application.Icon;
		}

		/// <summary>
		/// Builds the identity from the profile's company name and Address1 and hands it to the
		/// code-entry dialog. A code is saved only when that dialog returns OK.
		/// </summary>
		private void sbtnRegCode_Click(object sender, EventArgs e)
		{
			bool saveOK = false;
			string identity = LCPDecrypter.CreateNewLCPIdentity(myGeneralSetting.CompanyProfile.CompanyName, myGeneralSetting.CompanyProfile.Address1);

			using (FormEnterRegistrationCode formEnterRegCode = new FormEnterRegistrationCode(myDBSetting, identity))
			{
				if (formEnterRegCode.ShowDialog(this) == DialogResult.OK)
				{
					saveOK = SaveRegistrationInfo(formEnterRegCode.RegistrationCode);
				}
			}


			// After a successful save, the module license is reloaded so that the controller
			// reflects the new code.
			if (saveOK)
			{
				ModuleControl mgCtl = ModuleControl.GetOrCreate(myDBSetting) ;
                mgCtl.ReloadModuleLicense() ;
			}
			{
				// This block is not tied to the if, so the view is rebuilt after every attempt,
				// including a cancelled dialog.
				BindData();
			}
		}

		/// <summary>
		/// Writes a non-empty code to the registry as the RegistrationCode value. An empty code
		/// writes nothing and still returns true, and any exception returns false.
		/// </summary>
		private bool SaveRegistrationInfo(string licenseCode)
		{
			bool saveOk = true;
			try
			{
				DBRegistry dbReg = DBRegistry.Create(myDBSetting);
				if (licenseCode.Length > 0)
				{
                    BaseRegistryID id = new RegistrationCode();
                    id.NewValue = licenseCode;
					dbReg.SetValue(id);
				}
			}
			catch
			{
				saveOk = false;
			}

			return saveOk;
		}

		/// <summary>
		/// Loads a license file and checks it in order: object type, company name, Address1, code
		/// length, decryption validity and country against the local currency. It saves the code
		/// only if every check passes, showing one error message and stopping at the first failure.
		/// </summary>
		private void sBtnRegFile_Click(object sender, EventArgs e)
		{
			BaseLicenseInfo licInfo;
			LCPModule lcpModule;
		    CountryOption country;

			try
			{
                string fileName = "";
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = "TelroNex License Files|*.ALC|All Files|*.*";
                    dialog.DefaultExt = ".ALC";
                    if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        fileName = dialog.FileName ;
                    }
                    else
                    {
				        // Cancelling the file dialog leaves without any message or refresh.
				        return;
                    }
                }
				 
				licInfo = LicenseInfoHelper.GetLicenseInfoFromFile(fileName);
			}
			catch (Exception error)
			{
				// Read or parse failures are shown to the user with the exception's message.
				AppMessage.ShowErrorMessage(error.Message);
				return;
			}

			// A result whose type is LicenseInfo is refused with the invalid-license message.
			if (licInfo is LicenseInfo)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(LicenseInfoStringId.ErrorMessage_InvalidLicenseInfo));
				return;
			}
			// Name and address must match the profile exactly, as ordinal string equality, so
			// differences in case or spacing are rejected.
			if (licInfo.CompanyName != myGeneralSetting.CompanyProfile.CompanyName)
			{
                AppMessage.ShowErrorMessage(Localizer.GetString(LicenseInfoStringId.ErrorMessage_CompanyNameNotMatch, licInfo.CompanyName));
				return;
			}
			if (licInfo.Address1 != myGeneralSetting.CompanyProfile.Address1)
			{
                AppMessage.ShowErrorMessage(Localizer.GetString(LicenseInfoStringId.ErrorMessage_AddressNotMatch, licInfo.Address1));
				return;
			}
			// Codes shorter than 39 characters are refused before any decryption is tried.
			if (licInfo.LicenseCode.Length < 39)
			{
                AppMessage.ShowErrorMessage(Localizer.GetString(LicenseInfoStringId.ErrorMessage_IncompleteLicenseCode));
				return;
			}

			// The code is decrypted against an identity built from the current profile, the same
			// way the registration-code button builds it.
			lcpModule = LCPDecrypter.Decrypt(LCPDecrypter.CreateNewLCPIdentity(myGeneralSetting.CompanyProfile.CompanyName, myGeneralSetting.CompanyProfile.Address1), licInfo.LicenseCode);
			if (!lcpModule.IsValid)
			{
                AppMessage.ShowErrorMessage(Localizer.GetString(LicenseInfoStringId.ErrorMessage_InvalidRegistrationCode));
				return;
			}

            country = ModuleController.GetCountryOption(lcpModule);
            // A USA country option is accepted whatever the currency. Any other option must equal
            // the index SystemCurrency gives for the local currency code.
            if (country != CountryOption.USA && (int)country != SystemCurrency.GetCountryOptionIndex(myGeneralSetting.LocalCurrencyCode))
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(LicenseInfoStringId.ErrorMessage_RegistrationCodeNotMatchSystemCurrency, myGeneralSetting.LocalCurrencyCode));
				return;
			}

			if (SaveRegistrationInfo(licInfo.LicenseCode))
			{
				ModuleControl mgCtl = ModuleControl.GetOrCreate(myDBSetting);
                mgCtl.ReloadModuleLicense() ;
			}
			{
				// As with the code button, this block always runs, so the view refreshes even if
				// the save failed.
				BindData();
			}
		}

		/// <summary>
		/// Scales a 96-DPI horizontal coordinate by the form's AutoScaleDimensions width and rounds
		/// it. For example, at a width of 120, CalcNewX(15) = round(18.75) = 19, and at 96 the
		/// value is returned unchanged.
		/// </summary>
		private int CalcNewX(int x)
		{
			return CYDETOR.Data.Convert.ToInt32(System.Math.Round(this.AutoScaleDimensions.Width * x / 96f));
		}

		/// <summary>
		/// Same scaling as CalcNewX, using the height of AutoScaleDimensions.
		/// </summary>
		private int CalcNewY(int y)
		{
            return CYDETOR.Data.Convert.ToInt32(System.Math.Round(this.AutoScaleDimensions.Height * y / 96f));
		}
	}
}
