/*
 * Brings a database's access-right data up to date by replaying a fixed chain of numbered upgrade
 * steps. Create picks the SQL-server subclass, stores the DBSetting and builds a
 * DefaultAccessRightHelper from it. Update then reads the stored access-right version from the
 * database registry, runs each step from that version onward in one pass, and writes the final
 * version back only if a step ran. Most steps either grant new command IDs to fixed user groups or
 * copy an existing command's grants to a new ID, both through the helper. One step instead calls a
 * virtual hook, which the SQL subclass overrides to rename rows with direct SQL.
 */
using System;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID;

namespace CYDETOR.TelroNex.Tools
{
	/// <summary>
	/// Base type that holds the version chain in Update and the two fields it works through. Create
	/// is the only code here that fills those fields, so instances are meant to come from Create.
	/// The base class supplies an empty module-setting hook, so any database-specific work lives in
	/// the subclass override.
	/// </summary>
	public class AutoAccessRightUpdate
	{
    /// <summary>
    /// SQL Server variant, and the only type Create returns. Because it is nested inside the base
    /// class, it can read the private myDBSetting field directly, which its override needs for raw
    /// ExecuteScalar and ExecuteNonQuery calls. That field is null until Create assigns it, so the
    /// override works only on an instance built by Create.
    /// </summary>
    public class AutoAccessRightUpdateSQL : AutoAccessRightUpdate
    {
      /// <summary>
      /// Renames two command IDs in the AccessRight table: SYS_MODULE_SHOW becomes
      /// TOOLS_MODULESETTING_SHOW and SYS_MODULE_OPEN becomes TOOLS_MODULESETTING_OPEN. Each pair
      /// is handled on its own. Update calls this once, from the 1.8 step, and afterwards moves the
      /// version to 1.9 whatever happened here.
      /// </summary>
      protected override void UpdateModuleSettingAccessRight()
      {
        // The empty catch swallows any exception from the queries or from the count conversion, so
        // a failed rename does not stop Update. The chain still moves on to 1.9 and saves that
        // version, and once a later version is stored this step is never reached again. If the
        // SHOW rename succeeds and the OPEN part fails, the SHOW rename stays in place.
        try
        {
          // Counts the rows that still carry the old ID, and runs the delete and rename only when
          // that count is above zero. With no old rows, any existing TOOLS_MODULESETTING_SHOW rows
          // are left untouched rather than deleted. A null scalar result also skips the pair.
          object count = myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM AccessRight WHERE CmdID = 'SYS_MODULE_SHOW'");
          if (count != null && CYDETOR.Data.Convert.ToInt32(count) > 0)
          {
            // The target rows are deleted before the UPDATE, so afterwards the table holds only
            // rows that came from SYS_MODULE_SHOW. Example: groups A and B hold the old ID and
            // group C holds only the new one; afterwards A and B hold TOOLS_MODULESETTING_SHOW and
            // C's grant is gone. Running the two statements the other way round would also delete
            // the rows just renamed.
            myDBSetting.ExecuteNonQuery("DELETE FROM AccessRight WHERE CmdID = 'TOOLS_MODULESETTING_SHOW'");
            myDBSetting.ExecuteNonQuery("UPDATE AccessRight SET CmdID = 'TOOLS_MODULESETTING_SHOW' WHERE CmdID = 'SYS_MODULE_SHOW'");
          }

          // The same count, delete and rename sequence for the OPEN command. It reuses the count
          // variable but is decided by its own fresh count, so a database that holds only the SHOW
          // ID gets just the first rename.
          count = myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM AccessRight WHERE CmdID = 'SYS_MODULE_OPEN'");
          if (count != null && CYDETOR.Data.Convert.ToInt32(count) > 0)
          {
            myDBSetting.ExecuteNonQuery("DELETE FROM AccessRight WHERE CmdID = 'TOOLS_MODULESETTING_OPEN'");
            myDBSetting.ExecuteNonQuery("UPDATE AccessRight SET CmdID = 'TOOLS_MODULESETTING_OPEN' WHERE CmdID = 'SYS_MODULE_OPEN'");
          }
        }
        catch { }
      }
    }

    /// <summary>
    /// Database settings passed to Create. Update uses them to open the registry, and the nested
    /// SQL override uses them for its direct statements. The field is null until Create assigns it.
    /// </summary>
    private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Helper that every AddAccessRight and AddAccessRightFromOther call is passed to. It is
		/// built in Create from the same DBSetting, so grants and the registry version refer to the
		/// same database.
		/// </summary>
		private CYDETOR.TelroNex.Authentication.DefaultAccessRightHelper myDefaultAccessRightHelper;

    /// <summary>
    /// Internal and empty; it sets neither field. Create fills both after construction, so an
    /// object made without Create has no settings or helper for Update to use.
    /// </summary>
    internal AutoAccessRightUpdate()
    {
    }

    /// <summary>
    /// Factory that chooses the implementation from dbSetting.ServerType. DBServerType.SQL is the
    /// only value that creates an instance; any other value goes to
    /// dbSetting.ThrowServerTypeNotSupportedException instead. After the branch, the chosen object
    /// gets the DBSetting and a helper created from it, and is returned ready for Update. A null
    /// dbSetting fails when ServerType is read, before anything is created.
    /// </summary>
    public static AutoAccessRightUpdate Create(CYDETOR.Data.DBSetting dbSetting)
    {
      AutoAccessRightUpdate autoAccessRight = null;
      if (dbSetting.ServerType == DBServerType.SQL)
        autoAccessRight = new AutoAccessRightUpdateSQL();     
      else
        dbSetting.ThrowServerTypeNotSupportedException();

			// The fields are set here rather than in a constructor, through the base-typed
			// variable. The nested subclass shares these private fields, so its override sees the
			// same DBSetting that Update uses.
			autoAccessRight.myDBSetting = dbSetting;
			// Each Create call makes its own helper from the given settings. All grants made by
			// this instance's Update therefore go through a helper bound to that one database.
			autoAccessRight.myDefaultAccessRightHelper = CYDETOR.TelroNex.Authentication.DefaultAccessRightHelper.Create(dbSetting);
      
      return autoAccessRight;
    }

    /// <summary>
    /// Grants cmdID to the groups named in userGroup by passing both to the helper unchanged.
    /// userGroup is one comma-separated string, such as "ADMINS,FINANCEMGR"; this method does not
    /// split it. Whether a right already present is duplicated, replaced or skipped is up to the
    /// helper.
    /// </summary>
    private void AddAccessRight(string cmdID, string userGroup)
    {
      myDefaultAccessRightHelper.AddAccessRight(cmdID, userGroup);
    }

    /// <summary>
    /// Passes a new command ID and an existing source ID to the helper, new ID first. Update always
    /// places such a call after the step that grants its source. For example, HLARBK is granted in
    /// the 1.77 step and only copied from in the 1.78 step, and the IE_EXPORT_ALL_SHOW rows are
    /// added just before IE_EXPORT_ALL_OPEN copies from them.
    /// </summary>
    private void AddAccessRightFromOther(string cmdID, string fromCmdID)
    {
			myDefaultAccessRightHelper.AddAccessRightFromOther(cmdID, fromCmdID);
    }

    /// <summary>
    /// Hook run by the 1.8 step. This version does nothing, so for a plain base instance that step
    /// only advances the version. AutoAccessRightUpdateSQL overrides it with the SQL rename.
    /// </summary>
    protected virtual void UpdateModuleSettingAccessRight()
    {
    }

		/// <summary>
		/// Runs the upgrade chain. Each step tests for one exact version string, applies its
		/// rights, then sets version to the next string, which is exactly what the following if
		/// tests for. One call therefore cascades from the stored version up to 1.88. Example: a
		/// stored "1.85" runs the 1.85 step (to 1.86), the 1.86 step (to 1.87) and the 1.87 step
		/// (to 1.88), and then "1.88" is saved. Steps must stay in ascending order, because a step
		/// placed above the one that produces its version would be skipped.
		/// </summary>
		public void Update()
		{
			// A registry object for the same database. The same dbRegistry instance is used at the
			// end to store the new version.
			CYDETOR.Data.DBRegistry dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
			// The AccessRightVersion key is read here and written back at the end through its
			// NewValue property, so this same object is kept for the whole method.
			CYDETOR.Data.BaseRegistryID registryID = new AccessRightVersion();
			// version is compared as a string throughout and never parsed as a number. That keeps
			// "1.1" and "1.10" apart: "1.1" enters the 1.0/1.1 step and leaves as 1.2, while
			// "1.10" enters the step that produces 1.11. A value that matches none of the tests,
			// such as one above 1.88, changes no rights and writes nothing.
			string version = dbRegistry.GetString(registryID);

      // Set to true by every step that runs. It gates the single registry write at the end, so a
      // database already at 1.88 is left without any write.
      bool needUpdate = false;
			// An empty stored version gets the registration rights first. It is then set to 1.0,
			// so it falls through every later step in this same call and ends at 1.88.
			if (version == "")
			{
				// Each group list in this method names ADMINS first, followed by the other groups
				// that receive the right.
				AddAccessRight("TOOLS_REGISTRATION_SHOW", "ADMINS");    
				AddAccessRight("TOOLS_REGISTRATION_OPEN", "ADMINS");    

				version = "1.0";
        needUpdate = true;
			}

			// Both "1.0" and "1.1" enter this step and both leave as 1.2. No step in this method
			// produces "1.1", so that value can only come from what the registry already held.
			if (version == "1.0" || version == "1.1")
			{
				// The cash-flow report and cash-flow forecast each get separate SHOW, OPEN,
				// PREVIEW, PRINT and EXPORT IDs. That makes ten grants, all to ADMINS and
				// FINANCEMGR.
				AddAccessRight("GL_REPORT_CF_SHOW", "ADMINS,FINANCEMGR");    
				AddAccessRight("GL_REPORT_CF_OPEN", "ADMINS,FINANCEMGR");    
				AddAccessRight("GL_REPORT_CF_PREVIEW", "ADMINS,FINANCEMGR");    
				AddAccessRight("GL_REPORT_CF_PRINT", "ADMINS,FINANCEMGR");    
				AddAccessRight("GL_REPORT_CF_EXPORT", "ADMINS,FINANCEMGR");    
				AddAccessRight("GL_REPORT_CF_FORECAST_SHOW", "ADMINS,FINANCEMGR");    
				AddAccessRight("GL_REPORT_CF_FORECAST_OPEN", "ADMINS,FINANCEMGR");    
				AddAccessRight("GL_REPORT_CF_FORECAST_PREVIEW", "ADMINS,FINANCEMGR");    
				AddAccessRight("GL_REPORT_CF_FORECAST_PRINT", "ADMINS,FINANCEMGR");    
				AddAccessRight("GL_REPORT_CF_FORECAST_EXPORT", "ADMINS,FINANCEMGR");    

				version = "1.2";        
        needUpdate = true;
			}

			// The largest early step. Credit-control edit rights go to ADMINS, FINANCEMGR and
			// ACCOUNTS, and item-package rights go to ADMINS and INVMGR. Item-info and transfer
			// rights are granted per document type: INV_SALES IDs add SALES, INV_PURCHASE IDs add
			// PURCHASES and STK IDs add STOCKS, each alongside ADMINS and INVMGR.
			if (version == "1.2")
			{
        AddAccessRight("AR_DEBTOR_EDIT_CREDIT_CONTROL", "ADMINS,FINANCEMGR,ACCOUNTS");
        AddAccessRight("AP_CREDITOR_EDIT_CREDIT_CONTROL", "ADMINS,FINANCEMGR,ACCOUNTS");
        AddAccessRight("STK_ITEMPKG_SHOW", "ADMINS,INVMGR");
        AddAccessRight("STK_ITEMPKG_OPEN", "ADMINS,INVMGR");
        AddAccessRight("STK_ITEMPKG_NEW", "ADMINS,INVMGR");
        AddAccessRight("STK_ITEMPKG_EDIT", "ADMINS,INVMGR");
        AddAccessRight("STK_ITEMPKG_DELETE", "ADMINS,INVMGR");
        AddAccessRight("INQ_ITEM_PKG_TRANS_SHOW", "ADMINS,INVMGR");
        AddAccessRight("INQ_ITEM_PKG_TRANS_OPEN", "ADMINS,INVMGR");
        AddAccessRight("INV_SALES_QT_SHOW_IINFO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_SO_SHOW_IINFO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_DO_SHOW_IINFO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_IV_SHOW_IINFO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_CS_SHOW_IINFO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_CN_SHOW_IINFO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_DN_SHOW_IINFO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_XS_SHOW_IINFO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_DR_SHOW_IINFO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_PURCHASE_RQ_SHOW_IINFO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_PO_SHOW_IINFO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_GR_SHOW_IINFO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_PI_SHOW_IINFO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_CP_SHOW_IINFO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_PR_SHOW_IINFO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_XP_SHOW_IINFO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_GT_SHOW_IINFO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_SALES_IINFO_STOCK_BALANCE", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_IINFO_AGING", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_IINFO_PRICE_HISTORY", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_IINFO_ITEM_INFO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_IINFO_CONSIGNMENT", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_PURCHASE_IINFO_STOCK_BALANCE", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_IINFO_AGING", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_IINFO_PRICE_HISTORY", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_IINFO_ITEM_INFO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_IINFO_CONSIGNMENT", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("STK_IINFO_STOCK_BALANCE", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("STK_IINFO_ITEM_INFO", "ADMINS,INVMGR,STOCKS");
        // Transfer rights are named by the target document and the source document it is built
        // from; only the source combinations listed here are granted in this step.
        AddAccessRight("INV_SALES_SO_XFER_QT", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_DO_XFER_QT", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_DO_XFER_SO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_IV_XFER_QT", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_IV_XFER_SO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_IV_XFER_DO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_CS_XFER_QT", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_CS_XFER_SO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_SALES_CS_XFER_DO", "ADMINS,INVMGR,SALES");
        AddAccessRight("INV_PURCHASE_PO_XFER_RQ", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_PO_XFER_SO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_GR_XFER_RQ", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_GR_XFER_PO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_PI_XFER_RQ", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_PI_XFER_PO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_PI_XFER_GR", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_CP_XFER_RQ", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_CP_XFER_PO", "ADMINS,INVMGR,PURCHASES");
        AddAccessRight("INV_PURCHASE_CP_XFER_GR", "ADMINS,INVMGR,PURCHASES");

        version = "1.3";
        needUpdate = true;
			}

      if (version == "1.3")
      {
        // Five IDs make up one report's rights, SHOW, OPEN, PREVIEW, PRINT and EXPORT; the same
        // five-part pattern recurs in many later steps.
        AddAccessRight("INV_BP_TRANS_LISTING_SHOW", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_TRANS_LISTING_OPEN", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_TRANS_LISTING_PREVIEW", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_TRANS_LISTING_PRINT", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_TRANS_LISTING_EXPORT", "ADMINS,INVMGR");

        version = "1.4";
        needUpdate = true;
      }

      if (version == "1.4")
      {
        // Assembly-order rights. The everyday actions (SHOW, OPEN, NEW, EDIT, VIEW and the
        // document report) also go to STOCKS. DELETE, document-number edits and format changes,
        // CANCEL, the listing and detail reports and every PRINTED action stay with ADMINS and
        // INVMGR.
        AddAccessRight("MF_ASMORDER_SHOW", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_ASMORDER_OPEN", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_ASMORDER_NEW", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_ASMORDER_EDIT", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_ASMORDER_VIEW", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_ASMORDER_DELETE", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_EDIT_DOCNO", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_DOC_REPORT_PREVIEW", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_ASMORDER_DOC_REPORT_PRINT", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_ASMORDER_DOC_REPORT_EXPORT", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_ASMORDER_LISTING_REPORT_PREVIEW", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_LISTING_REPORT_PRINT", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_LISTING_REPORT_EXPORT", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_DTLLIST_REPORT_PREVIEW", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_DTLLIST_REPORT_EXPORT", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_CANCEL", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_CHANGE_DOCNO_FORMAT", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_PRINTED_CANCEL", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_PRINTED_DELETE", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_PRINTED_EDIT", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_PRINTED_PREVIEW", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_PRINTED_PRINT", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_PRINTED_EXPORT", "ADMINS,INVMGR");

        // The sales-ranking report is added in the same step as the assembly-order rights, so a
        // database reaching 1.5 gets both sets together.
        AddAccessRight("INV_SALES_RANKING_SHOW", "ADMINS,INVMGR");
        AddAccessRight("INV_SALES_RANKING_OPEN", "ADMINS,INVMGR");
        AddAccessRight("INV_SALES_RANKING_PREVIEW", "ADMINS,INVMGR");
        AddAccessRight("INV_SALES_RANKING_PRINT", "ADMINS,INVMGR");
        AddAccessRight("INV_SALES_RANKING_EXPORT", "ADMINS,INVMGR");

        version = "1.5";
        needUpdate = true;
      }

      if (version == "1.5")
      {
        // Audit-trail rights go to ADMINS only.
        AddAccessRight("TOOLS_AUDITTRAIL_SHOW", "ADMINS");
        AddAccessRight("TOOLS_AUDITTRAIL_OPEN", "ADMINS");
        AddAccessRight("TOOLS_AUDITTRAIL_PREVIEW", "ADMINS");
        AddAccessRight("TOOLS_AUDITTRAIL_PRINT", "ADMINS");
        AddAccessRight("TOOLS_AUDITTRAIL_EXPORT", "ADMINS");

        version = "1.6";
        needUpdate = true;
      }

      if (version == "1.6")
      {
        // Three separate sets are added in this one step. FCRV document rights go to ADMINS only,
        // the INV_BP_RD document set and the MDPB pair go to ADMINS and INVMGR, and the RCHQ
        // report goes to ADMINS and FINANCEMGR.
        AddAccessRight("FCRV_SHOW", "ADMINS");
        AddAccessRight("FCRV_OPEN", "ADMINS");
        AddAccessRight("FCRV_NEW", "ADMINS");
        AddAccessRight("FCRV_VIEW", "ADMINS");
        AddAccessRight("FCRV_DELETE", "ADMINS");
        AddAccessRight("FCRV_EDIT_DOCNO", "ADMINS");
        AddAccessRight("FCRV_CHANGE_DOCNO_FORMAT", "ADMINS");
        AddAccessRight("FCRV_DOC_REPORT_PREVIEW", "ADMINS");
        AddAccessRight("FCRV_DOC_REPORT_PRINT", "ADMINS");
        AddAccessRight("FCRV_DOC_REPORT_EXPORT", "ADMINS");


        AddAccessRight("INV_BP_RD_SHOW", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_OPEN", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_NEW", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_EDIT", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_VIEW", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_DELETE", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_EDIT_DOCNO", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_DOC_REPORT_PREVIEW", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_DOC_REPORT_PRINT", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_DOC_REPORT_EXPORT", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_LISTING_REPORT_PREVIEW", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_LISTING_REPORT_PRINT", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_LISTING_REPORT_EXPORT", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_DTLLIST_REPORT_PREVIEW", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_DTLLIST_REPORT_PRINT", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_DTLLIST_REPORT_EXPORT", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_CANCEL", "ADMINS,INVMGR");
        AddAccessRight("INV_BP_RD_CHANGE_DOCNO_FORMAT", "ADMINS,INVMGR");


        AddAccessRight("INV_SALES_MDPB_SHOW", "ADMINS,INVMGR");
        AddAccessRight("INV_SALES_MDPB_OPEN", "ADMINS,INVMGR");

        AddAccessRight("GL_REPORT_RCHQ_SHOW", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_RCHQ_OPEN", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_RCHQ_PREVIEW", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_RCHQ_PRINT", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_RCHQ_EXPORT", "ADMINS,FINANCEMGR");

        version = "1.7";
        needUpdate = true;
      }

      if (version == "1.7")
      {
        // BOPT rights follow the assembly-order pattern: STOCKS can show, open, create, edit and
        // use the listing report, while DELETE stays with ADMINS and INVMGR.
        AddAccessRight("MF_BOPT_SHOW", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_BOPT_OPEN", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_BOPT_NEW", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_BOPT_EDIT", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_BOPT_DELETE", "ADMINS,INVMGR");
        AddAccessRight("MF_BOPT_LISTING_REPORT_PREVIEW", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_BOPT_LISTING_REPORT_PRINT", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("MF_BOPT_LISTING_REPORT_EXPORT", "ADMINS,INVMGR,STOCKS");


        version = "1.8";
        needUpdate = true;
      }

      if (version == "1.8")
      {
        // The only step that goes through the virtual hook rather than the helper. For the SQL
        // subclass it renames the SYS_MODULE rows, and errors there are swallowed, so the next
        // lines still move the version to 1.9.
        this.UpdateModuleSettingAccessRight();

        version = "1.9";
        needUpdate = true;
      }

      if (version == "1.9")
      {
        // Credit-note and debit-note analysis reports for receivables. The matching payables
        // reports follow in the separate 1.10 step, so a database stored at 1.10 gets only the
        // payables set.
        AddAccessRight("AR_REPORT_CN_ANALYSIS_SHOW", "ADMINS,FINANCEMGR");
        AddAccessRight("AR_REPORT_CN_ANALYSIS_OPEN", "ADMINS,FINANCEMGR");
        AddAccessRight("AR_REPORT_CN_ANALYSIS_PREVIEW", "ADMINS,FINANCEMGR");
        AddAccessRight("AR_REPORT_CN_ANALYSIS_PRINT", "ADMINS,FINANCEMGR");
        AddAccessRight("AR_REPORT_CN_ANALYSIS_EXPORT", "ADMINS,FINANCEMGR");

        AddAccessRight("AR_REPORT_DN_ANALYSIS_SHOW", "ADMINS,FINANCEMGR");
        AddAccessRight("AR_REPORT_DN_ANALYSIS_OPEN", "ADMINS,FINANCEMGR");
        AddAccessRight("AR_REPORT_DN_ANALYSIS_PREVIEW", "ADMINS,FINANCEMGR");
        AddAccessRight("AR_REPORT_DN_ANALYSIS_PRINT", "ADMINS,FINANCEMGR");
        AddAccessRight("AR_REPORT_DN_ANALYSIS_EXPORT", "ADMINS,FINANCEMGR");

        version = "1.10";
        needUpdate = true;
      }

      // "1.10" is a distinct string from "1.1". A database stored as "1.1" never matches this test
      // directly; it is first carried to 1.2 and then through each step up to this one.
      if (version == "1.10")
      {
        AddAccessRight("AP_REPORT_CN_ANALYSIS_SHOW", "ADMINS,FINANCEMGR");
        AddAccessRight("AP_REPORT_CN_ANALYSIS_OPEN", "ADMINS,FINANCEMGR");
        AddAccessRight("AP_REPORT_CN_ANALYSIS_PREVIEW", "ADMINS,FINANCEMGR");
        AddAccessRight("AP_REPORT_CN_ANALYSIS_PRINT", "ADMINS,FINANCEMGR");
        AddAccessRight("AP_REPORT_CN_ANALYSIS_EXPORT", "ADMINS,FINANCEMGR");

        AddAccessRight("AP_REPORT_DN_ANALYSIS_SHOW", "ADMINS,FINANCEMGR");
        AddAccessRight("AP_REPORT_DN_ANALYSIS_OPEN", "ADMINS,FINANCEMGR");
        AddAccessRight("AP_REPORT_DN_ANALYSIS_PREVIEW", "ADMINS,FINANCEMGR");
        AddAccessRight("AP_REPORT_DN_ANALYSIS_PRINT", "ADMINS,FINANCEMGR");
        AddAccessRight("AP_REPORT_DN_ANALYSIS_EXPORT", "ADMINS,FINANCEMGR");

        version = "1.11";
        needUpdate = true;
      }

      if (version == "1.11")
      {
        // A single right, granted to ADMINS alone.
        AddAccessRight("TOOLS_CC_LOCATION", "ADMINS");

        version = "1.12";
        needUpdate = true;
      }

      if (version == "1.12")
      {
        // Six BFLOW IDs get SHOW and OPEN pairs. Edit rights for two of them, SOP and AOP, are
        // added later in the 1.38 step by copying from their OPEN rights.
        AddAccessRight("BFLOW_SOP_SHOW", "ADMINS,INVMGR");
        AddAccessRight("BFLOW_SOP_OPEN", "ADMINS,INVMGR");
        AddAccessRight("BFLOW_PRP_SHOW", "ADMINS,INVMGR");
        AddAccessRight("BFLOW_PRP_OPEN", "ADMINS,INVMGR");
        AddAccessRight("BFLOW_DRP_SHOW", "ADMINS,INVMGR");
        AddAccessRight("BFLOW_DRP_OPEN", "ADMINS,INVMGR");
        AddAccessRight("BFLOW_AORP_SHOW", "ADMINS,INVMGR");
        AddAccessRight("BFLOW_AORP_OPEN", "ADMINS,INVMGR");
        AddAccessRight("BFLOW_AOP_SHOW", "ADMINS,INVMGR");
        AddAccessRight("BFLOW_AOP_OPEN", "ADMINS,INVMGR");
        AddAccessRight("BFLOW_ARP_SHOW", "ADMINS,INVMGR");
        AddAccessRight("BFLOW_ARP_OPEN", "ADMINS,INVMGR");

        version = "1.13";
        needUpdate = true;
      }

      if (version == "1.13")
      {
        // Two report sets in one step: a GL transaction profit-and-loss report for finance, and
        // outstanding-listing rights for assembly orders, which extend the 1.4 assembly-order set.
        AddAccessRight("GL_REPORT_TRX_PL_SHOW", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_TRX_PL_OPEN", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_TRX_PL_PREVIEW", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_TRX_PL_PRINT", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_TRX_PL_EXPORT", "ADMINS,FINANCEMGR");

        AddAccessRight("MF_ASMORDER_OUTLIST_REPORT_PREVIEW", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_OUTLIST_REPORT_PRINT", "ADMINS,INVMGR");
        AddAccessRight("MF_ASMORDER_OUTLIST_REPORT_EXPORT", "ADMINS,INVMGR");

        version = "1.14";
        needUpdate = true;
      }

      if (version == "1.14")
      {
        // Plug-in rights go to ADMINS only.
        AddAccessRight("TOOLS_PLUGINS_SHOW", "ADMINS");
        AddAccessRight("TOOLS_PLUGINS_OPEN", "ADMINS");

        version = "1.15";
        needUpdate = true;
      }

      if (version == "1.15")
      {
        AddAccessRight("GL_REPORT_AGENTEXP_SHOW", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_AGENTEXP_OPEN", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_AGENTEXP_PREVIEW", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_AGENTEXP_PRINT", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_AGENTEXP_EXPORT", "ADMINS,FINANCEMGR");

        version = "1.16";
        needUpdate = true;
      }

      if (version == "1.16")
      {
        // Only SHOW and OPEN are granted for the batch-number inquiry; it has no report rights
        // here.
        AddAccessRight("INQ_BATCHNO_TRANS_SHOW", "ADMINS,INVMGR");
        AddAccessRight("INQ_BATCHNO_TRANS_OPEN", "ADMINS,INVMGR");

        version = "1.17";
        needUpdate = true;
      }

      if (version == "1.17")
      {
        AddAccessRight("STK_REPORT_EXPIREDBATCH_SHOW", "ADMINS,INVMGR");
        AddAccessRight("STK_REPORT_EXPIREDBATCH_OPEN", "ADMINS,INVMGR");
        AddAccessRight("STK_REPORT_EXPIREDBATCH_PREVIEW", "ADMINS,INVMGR");
        AddAccessRight("STK_REPORT_EXPIREDBATCH_PRINT", "ADMINS,INVMGR");
        AddAccessRight("STK_REPORT_EXPIREDBATCH_EXPORT", "ADMINS,INVMGR");

        version = "1.18";
        needUpdate = true;
      }

      if (version == "1.18")
      {
        // Account-group rights: ACCOUNTS gets SHOW, OPEN, NEW and EDIT, but DELETE is limited to
        // ADMINS and FINANCEMGR.
        AddAccessRight("GM_ACCGROUP_SHOW", "ADMINS,FINANCEMGR,ACCOUNTS");
        AddAccessRight("GM_ACCGROUP_OPEN", "ADMINS,FINANCEMGR,ACCOUNTS");
        AddAccessRight("GM_ACCGROUP_NEW", "ADMINS,FINANCEMGR,ACCOUNTS");
        AddAccessRight("GM_ACCGROUP_EDIT", "ADMINS,FINANCEMGR,ACCOUNTS");
        AddAccessRight("GM_ACCGROUP_DELETE", "ADMINS,FINANCEMGR");

        version = "1.19";
        needUpdate = true;
      }

      if (version == "1.19")
      {
        AddAccessRight("GL_LYB_SHOW", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_LYB_OPEN", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_LYB_REPORT_PREVIEW", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_LYB_REPORT_PRINT", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_LYB_REPORT_EXPORT", "ADMINS,FINANCEMGR");

        version = "1.20";
        needUpdate = true;
      }

      if (version == "1.20")
      {
        // Code-configuration rights for sales and purchase agents, for ADMINS only, like the
        // TOOLS_CC_LOCATION right from the 1.11 step.
        AddAccessRight("TOOLS_CC_SALES_AGENT", "ADMINS");
        AddAccessRight("TOOLS_CC_PURCHASE_AGENT", "ADMINS");

        version = "1.21";
        needUpdate = true;
      }

      if (version == "1.21")
      {
        AddAccessRight("STK_REPORT_IPW_CONSIGNMENT_SHOW", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("STK_REPORT_IPW_CONSIGNMENT_OPEN", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("STK_REPORT_IPW_CONSIGNMENT_PREVIEW", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("STK_REPORT_IPW_CONSIGNMENT_PRINT", "ADMINS,INVMGR,STOCKS");
        AddAccessRight("STK_REPORT_IPW_CONSIGNMENT_EXPORT", "ADMINS,INVMGR,STOCKS");

        version = "1.22";
        needUpdate = true;
      }

      if (version == "1.22")
      {
        // The opening-balance and price-book screens get only SHOW and OPEN, while the BOM gets
        // the full SHOW, OPEN, NEW, EDIT and DELETE set.
        AddAccessRight("STK_ITEM_OB_SHOW", "ADMINS,INVMGR");
        AddAccessRight("STK_ITEM_OB_OPEN", "ADMINS,INVMGR");

        AddAccessRight("STK_ITEM_PRICEBOOK_SHOW", "ADMINS,INVMGR");
        AddAccessRight("STK_ITEM_PRICEBOOK_OPEN", "ADMINS,INVMGR");
        AddAccessRight("STK_ITEM_BOM_SHOW", "ADMINS,INVMGR");
        AddAccessRight("STK_ITEM_BOM_OPEN", "ADMINS,INVMGR");
        AddAccessRight("STK_ITEM_BOM_NEW", "ADMINS,INVMGR");
        AddAccessRight("STK_ITEM_BOM_EDIT", "ADMINS,INVMGR");
        AddAccessRight("STK_ITEM_BOM_DELETE", "ADMINS,INVMGR");

        version = "1.23";
        needUpdate = true;
      }

      if (version == "1.23")
      {
        // Behaviour rights under SYS_BHV go to ADMINS only; later steps add more of them in the
        // same way.
        AddAccessRight("SYS_BHV_LOGIN_OLD_VERSION", "ADMINS");
        AddAccessRight("SYS_BHV_SAVE_MIN_PRICE", "ADMINS");
        AddAccessRight("SYS_BHV_SAVE_MAX_PRICE", "ADMINS");
        version = "1.24";
        needUpdate = true;
      }

      if (version == "1.24")
      {
        // Notification rights for ADMINS only: the management screen gets SHOW through DELETE, and
        // the inbox gets SHOW, OPEN, NEW and RECEIVE.
        AddAccessRight("NOTIF_MANAGE_SHOW", "ADMINS");
        AddAccessRight("NOTIF_MANAGE_OPEN", "ADMINS");
        AddAccessRight("NOTIF_MANAGE_NEW", "ADMINS");
        AddAccessRight("NOTIF_MANAGE_EDIT", "ADMINS");
        AddAccessRight("NOTIF_MANAGE_DELETE", "ADMINS");

        AddAccessRight("NOTIF_INBOX_SHOW", "ADMINS");
        AddAccessRight("NOTIF_INBOX_OPEN", "ADMINS");
        AddAccessRight("NOTIF_INBOX_NEW", "ADMINS");
        AddAccessRight("NOTIF_INBOX_RECEIVE", "ADMINS");

        version = "1.25";
        needUpdate = true;
      }

      if (version == "1.25")
      {
        // Four approval rights for exceeding credit and overdue limits, split into sales and
        // purchase, all for ADMINS only.
        AddAccessRight("SYS_CC_APPROVE_SALES_CREDIT_LIMIT", "ADMINS");
        AddAccessRight("SYS_CC_APPROVE_SALES_OVERDUE_LIMIT", "ADMINS");
        AddAccessRight("SYS_CC_APPROVE_PURCHASE_CREDIT_LIMIT", "ADMINS");
        AddAccessRight("SYS_CC_APPROVE_PURCHASE_OVERDUE_LIMIT", "ADMINS");
        version = "1.26";
        needUpdate = true;
      }

      if (version == "1.26")
      {
        // A mixed step: network monitor, GPC, profile and sync tools, barcode printing and a
        // low-quantity inbox right go to ADMINS. The free-of-charge quantity report adds INVMGR,
        // and collection-by-agent adds FINANCEMGR.
        AddAccessRight("TOOLS_NET_MONITOR_SHOW", "ADMINS");
        AddAccessRight("TOOLS_NET_MONITOR_OPEN", "ADMINS");
        AddAccessRight("TOOLS_NET_MONITOR_DELETE", "ADMINS");

        AddAccessRight("TOOLS_GPC_SHOW", "ADMINS");
        AddAccessRight("TOOLS_GPC_OPEN", "ADMINS");

        AddAccessRight("TOOLS_PA_PROFILE_SHOW", "ADMINS");
        AddAccessRight("TOOLS_PA_PROFILE_OPEN", "ADMINS");
        AddAccessRight("TOOLS_PA_PROFILE_NEW", "ADMINS");
        AddAccessRight("TOOLS_PA_PROFILE_EDIT", "ADMINS");
        AddAccessRight("TOOLS_PA_PROFILE_DELETE", "ADMINS");
        AddAccessRight("TOOLS_PA_SYNC_SHOW", "ADMINS");
        AddAccessRight("TOOLS_PA_SYNC_OPEN", "ADMINS");

        AddAccessRight("TOOLS_PRINT_BARCODE_SHOW", "ADMINS");
        AddAccessRight("TOOLS_PRINT_BARCODE_OPEN", "ADMINS");
        AddAccessRight("TOOLS_PRINT_BARCODE_PREVIEW", "ADMINS");
        AddAccessRight("TOOLS_PRINT_BARCODE_PRINT", "ADMINS");
        AddAccessRight("TOOLS_PRINT_BARCODE_EXPORT", "ADMINS");

        AddAccessRight("INV_SALES_REPORT_FOC_QTY_SHOW", "ADMINS,INVMGR");
        AddAccessRight("INV_SALES_REPORT_FOC_QTY_OPEN", "ADMINS,INVMGR");
        AddAccessRight("INV_SALES_REPORT_FOC_QTY_PREVIEW", "ADMINS,INVMGR");
        AddAccessRight("INV_SALES_REPORT_FOC_QTY_PRINT", "ADMINS,INVMGR");
        AddAccessRight("INV_SALES_REPORT_FOC_QTY_EXPORT", "ADMINS,INVMGR");

        AddAccessRight("NOTIF_INBOX_LOW_QTY", "ADMINS");

        AddAccessRight("AR_REPORT_COLLECTION_BY_AGENT_SHOW", "ADMINS,FINANCEMGR");
        AddAccessRight("AR_REPORT_COLLECTION_BY_AGENT_OPEN", "ADMINS,FINANCEMGR");
        AddAccessRight("AR_REPORT_COLLECTION_BY_AGENT_PREVIEW", "ADMINS,FINANCEMGR");
        AddAccessRight("AR_REPORT_COLLECTION_BY_AGENT_PRINT", "ADMINS,FINANCEMGR");
        AddAccessRight("AR_REPORT_COLLECTION_BY_AGENT_EXPORT", "ADMINS,FINANCEMGR");

        version = "1.27";
        needUpdate = true;
      }

      if (version == "1.27")
      {
        AddAccessRight("GL_REPORT_CHQ_LISTING_SHOW", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_CHQ_LISTING_OPEN", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_CHQ_LISTING_PREVIEW", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_CHQ_LISTING_PRINT", "ADMINS,FINANCEMGR");
        AddAccessRight("GL_REPORT_CHQ_LISTING_EXPORT", "ADMINS,FINANCEMGR");

        version = "1.28";
        needUpdate = true;
      }

      if (version == "1.28")
      {
        // Two more SYS_BHV behaviour rights for ADMINS, following the 1.23 pattern.
        AddAccessRight("SYS_BHV_SAVE_INACTIVE_ITEMS", "ADMINS");
        AddAccessRight("SYS_BHV_CHECK_DOC_ADDRESS", "ADMINS");
        version = "1.29";
        needUpdate = true;
      }

      if (version == "1.29")
      {
        // From this step on, many rights are derived with AddAccessRightFromOther instead of fixed
        // groups. Each posting right (POSTSTOCK or POSTGL) is copied from the NEW right of the
        // same document type, so its groups come from that source ID rather than from a list
        // written here.
        this.AddAccessRightFromOther("INV_SALES_DO_POSTSTOCK", "INV_SALES_DO_NEW");
        this.AddAccessRightFromOther("INV_SALES_DR_POSTSTOCK", "INV_SALES_DR_NEW");

        this.AddAccessRightFromOther("INV_SALES_IV_POSTSTOCK", "INV_SALES_IV_NEW");
        this.AddAccessRightFromOther("INV_SALES_IV_POSTGL", "INV_SALES_IV_NEW");

        this.AddAccessRightFromOther("INV_SALES_CS_POSTSTOCK", "INV_SALES_CS_NEW");
        this.AddAccessRightFromOther("INV_SALES_CS_POSTGL", "INV_SALES_CS_NEW");

        this.AddAccessRightFromOther("INV_SALES_CN_POSTSTOCK", "INV_SALES_CN_NEW");
        this.AddAccessRightFromOther("INV_SALES_CN_POSTGL", "INV_SALES_CN_NEW");

        this.AddAccessRightFromOther("INV_SALES_DN_POSTSTOCK", "INV_SALES_DN_NEW");
        this.AddAccessRightFromOther("INV_SALES_DN_POSTGL", "INV_SALES_DN_NEW");


        this.AddAccessRightFromOther("INV_PURCHASE_GR_POSTSTOCK", "INV_PURCHASE_GR_NEW");
        this.AddAccessRightFromOther("INV_PURCHASE_GT_POSTSTOCK", "INV_PURCHASE_GT_NEW");

        this.AddAccessRightFromOther("INV_PURCHASE_PI_POSTSTOCK", "INV_PURCHASE_PI_NEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PI_POSTGL", "INV_PURCHASE_PI_NEW");

        this.AddAccessRightFromOther("INV_PURCHASE_CP_POSTSTOCK", "INV_PURCHASE_CP_NEW");
        this.AddAccessRightFromOther("INV_PURCHASE_CP_POSTGL", "INV_PURCHASE_CP_NEW");

        this.AddAccessRightFromOther("INV_PURCHASE_PR_POSTSTOCK", "INV_PURCHASE_PR_NEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PR_POSTGL", "INV_PURCHASE_PR_NEW");
        version = "1.30";
        needUpdate = true;
      }

      if (version == "1.30")
      {
        // The up-to-date cost inquiry right is copied from INQ_ITEM_OPEN.
        this.AddAccessRightFromOther("INQ_ITEM_SHOW_UTDCOST", "INQ_ITEM_OPEN");
        version = "1.31";
        needUpdate = true;
      }

      if (version == "1.31")
      {
        // Repeats every copy from the 1.29 step and adds one drill-down copy. A database stored at
        // 1.29 runs both steps in one call and so makes each of those copies twice. One stored at
        // 1.30 or 1.31 gets them once, here.
        this.AddAccessRightFromOther("SYS_BHV_DIRECT_DRILLDOWN_PURCHASE", "SYS_BHV_DIRECT_DRILLDOWN");

        this.AddAccessRightFromOther("INV_SALES_DO_POSTSTOCK", "INV_SALES_DO_NEW");
        this.AddAccessRightFromOther("INV_SALES_DR_POSTSTOCK", "INV_SALES_DR_NEW");

        this.AddAccessRightFromOther("INV_SALES_IV_POSTSTOCK", "INV_SALES_IV_NEW");
        this.AddAccessRightFromOther("INV_SALES_IV_POSTGL", "INV_SALES_IV_NEW");

        this.AddAccessRightFromOther("INV_SALES_CS_POSTSTOCK", "INV_SALES_CS_NEW");
        this.AddAccessRightFromOther("INV_SALES_CS_POSTGL", "INV_SALES_CS_NEW");

        this.AddAccessRightFromOther("INV_SALES_CN_POSTSTOCK", "INV_SALES_CN_NEW");
        this.AddAccessRightFromOther("INV_SALES_CN_POSTGL", "INV_SALES_CN_NEW");

        this.AddAccessRightFromOther("INV_SALES_DN_POSTSTOCK", "INV_SALES_DN_NEW");
        this.AddAccessRightFromOther("INV_SALES_DN_POSTGL", "INV_SALES_DN_NEW");


        this.AddAccessRightFromOther("INV_PURCHASE_GR_POSTSTOCK", "INV_PURCHASE_GR_NEW");
        this.AddAccessRightFromOther("INV_PURCHASE_GT_POSTSTOCK", "INV_PURCHASE_GT_NEW");

        this.AddAccessRightFromOther("INV_PURCHASE_PI_POSTSTOCK", "INV_PURCHASE_PI_NEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PI_POSTGL", "INV_PURCHASE_PI_NEW");

        this.AddAccessRightFromOther("INV_PURCHASE_CP_POSTSTOCK", "INV_PURCHASE_CP_NEW");
        this.AddAccessRightFromOther("INV_PURCHASE_CP_POSTGL", "INV_PURCHASE_CP_NEW");

        this.AddAccessRightFromOther("INV_PURCHASE_PR_POSTSTOCK", "INV_PURCHASE_PR_NEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PR_POSTGL", "INV_PURCHASE_PR_NEW");
        version = "1.32";
        needUpdate = true;
      }

      if (version == "1.32")
      {
        // Master-data edit rights for the seven sales document types listed, granted to ADMINS and
        // INVMGR as fixed groups.
        this.AddAccessRight("INV_SALES_QT_EDIT_MASTER_DATA", "ADMINS,INVMGR");
        this.AddAccessRight("INV_SALES_SO_EDIT_MASTER_DATA", "ADMINS,INVMGR");
        this.AddAccessRight("INV_SALES_DO_EDIT_MASTER_DATA", "ADMINS,INVMGR");
        this.AddAccessRight("INV_SALES_IV_EDIT_MASTER_DATA", "ADMINS,INVMGR");
        this.AddAccessRight("INV_SALES_CS_EDIT_MASTER_DATA", "ADMINS,INVMGR");
        this.AddAccessRight("INV_SALES_CN_EDIT_MASTER_DATA", "ADMINS,INVMGR");
        this.AddAccessRight("INV_SALES_DN_EDIT_MASTER_DATA", "ADMINS,INVMGR");
        version = "1.33";
        needUpdate = true;
      }

      // "1.33" and "1.34" share this step; like "1.1", "1.34" is never produced in this method.
      // Each new SHOW or SHOW_TOTAL right is copied from the OPEN right of the same screen, with
      // the fixed SYS_BHV_VIEW_COST grant in between.
      if (version == "1.33" || version == "1.34")
      {
        this.AddAccessRightFromOther("INQ_ITEM_SHOW_NOTE", "INQ_ITEM_OPEN");
        this.AddAccessRightFromOther("INQ_ITEM_SHOW_FURTHER_DESCRIPTION", "INQ_ITEM_OPEN");
        this.AddAccessRightFromOther("INQ_ITEM_SHOW_IMAGE", "INQ_ITEM_OPEN");
        this.AddAccessRightFromOther("INQ_ITEM_SHOW_UDF", "INQ_ITEM_OPEN");
        
        this.AddAccessRightFromOther("INQ_ACCOUNT_SHOW_LEDGER", "INQ_ACCOUNT_OPEN");
        this.AddAccessRightFromOther("INQ_ACCOUNT_SHOW_GENERAL_INFO", "INQ_ACCOUNT_OPEN");
        this.AddAccessRightFromOther("INQ_ACCOUNT_SHOW_CONTACT", "INQ_ACCOUNT_OPEN");
        this.AddAccessRightFromOther("INQ_ACCOUNT_SHOW_BRANCHES", "INQ_ACCOUNT_OPEN");
        this.AddAccessRightFromOther("INQ_ACCOUNT_SHOW_OTHERS", "INQ_ACCOUNT_OPEN");
        this.AddAccessRightFromOther("INQ_ACCOUNT_SHOW_NOTE", "INQ_ACCOUNT_OPEN");

        this.AddAccessRight("SYS_BHV_VIEW_COST", "ADMINS,INVMGR,PURCHASES");

        this.AddAccessRightFromOther("STK_ADJ_SHOW_TOTAL", "STK_ADJ_OPEN");
        this.AddAccessRightFromOther("STK_ISS_SHOW_TOTAL", "STK_ISS_OPEN");
        this.AddAccessRightFromOther("STK_RCV_SHOW_TOTAL", "STK_RCV_OPEN");
        this.AddAccessRightFromOther("STK_WOFF_SHOW_TOTAL", "STK_WOFF_OPEN");
        this.AddAccessRightFromOther("STK_XFER_SHOW_TOTAL", "STK_XFER_OPEN");

        // Summary-footer rights for every sales and purchase document type, each copied from that
        // type's OPEN right.
        this.AddAccessRightFromOther("INV_SALES_QT_SHOW_SUMMARY_FOOTER", "INV_SALES_QT_OPEN");
        this.AddAccessRightFromOther("INV_SALES_SO_SHOW_SUMMARY_FOOTER", "INV_SALES_SO_OPEN");
        this.AddAccessRightFromOther("INV_SALES_DO_SHOW_SUMMARY_FOOTER", "INV_SALES_DO_OPEN");
        this.AddAccessRightFromOther("INV_SALES_IV_SHOW_SUMMARY_FOOTER", "INV_SALES_IV_OPEN");
        this.AddAccessRightFromOther("INV_SALES_CS_SHOW_SUMMARY_FOOTER", "INV_SALES_CS_OPEN");
        this.AddAccessRightFromOther("INV_SALES_CN_SHOW_SUMMARY_FOOTER", "INV_SALES_CN_OPEN");
        this.AddAccessRightFromOther("INV_SALES_DN_SHOW_SUMMARY_FOOTER", "INV_SALES_DN_OPEN");
        this.AddAccessRightFromOther("INV_SALES_XS_SHOW_SUMMARY_FOOTER", "INV_SALES_XS_OPEN");
        this.AddAccessRightFromOther("INV_SALES_DR_SHOW_SUMMARY_FOOTER", "INV_SALES_DR_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_RQ_SHOW_SUMMARY_FOOTER", "INV_PURCHASE_RQ_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_PO_SHOW_SUMMARY_FOOTER", "INV_PURCHASE_PO_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_GR_SHOW_SUMMARY_FOOTER", "INV_PURCHASE_GR_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_PI_SHOW_SUMMARY_FOOTER", "INV_PURCHASE_PI_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_CP_SHOW_SUMMARY_FOOTER", "INV_PURCHASE_CP_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_PR_SHOW_SUMMARY_FOOTER", "INV_PURCHASE_PR_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_XP_SHOW_SUMMARY_FOOTER", "INV_PURCHASE_XP_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_GT_SHOW_SUMMARY_FOOTER", "INV_PURCHASE_GT_OPEN");

        version = "1.35";
        needUpdate = true;
      }

      if (version == "1.35")
      {
        // Financial-year rights are copied from the options SHOW and OPEN rights, and the
        // period-lock right also comes from TOOLS_OPTION_OPEN.
        this.AddAccessRightFromOther("TOOLS_MANAGE_FY_SHOW", "TOOLS_OPTION_SHOW");
        this.AddAccessRightFromOther("TOOLS_MANAGE_FY_OPEN", "TOOLS_OPTION_OPEN");
        this.AddAccessRightFromOther("TOOLS_MANAGE_PERIOD_LOCK", "TOOLS_OPTION_OPEN");

        version = "1.36";
        needUpdate = true;
      }

      if (version == "1.36")
      {
        // A single behaviour right for ADMINS only.
        this.AddAccessRight("SYS_BHV_VIEW_BANK_BALANCE", "ADMINS");

        version = "1.37";
        needUpdate = true;
      }

      if (version == "1.37")
      {
        // The transaction-summary SHOW and OPEN rights are copied from the journal-entry
        // transaction report's matching rights.
        this.AddAccessRightFromOther("GL_TRX_SUMMARY_SHOW", "GL_REPORT_JE_TRX_SHOW");
        this.AddAccessRightFromOther("GL_TRX_SUMMARY_OPEN", "GL_REPORT_JE_TRX_OPEN");

        version = "1.38";
        needUpdate = true;
      }

      if (version == "1.38")
      {
        // Completes the SOP and AOP entries from the 1.12 step with edit rights, copied from their
        // OPEN rights.
        this.AddAccessRightFromOther("BFLOW_SOP_EDIT", "BFLOW_SOP_OPEN");
        this.AddAccessRightFromOther("BFLOW_AOP_EDIT", "BFLOW_AOP_OPEN");
        version = "1.39";
        needUpdate = true;
      }

      if (version == "1.39")
      {
        // One fixed grant and one copy in the same step; the reorder-advice SHOW right comes from
        // the stock reorder-advice report's SHOW right.
        this.AddAccessRight("SYS_SEC_LOGIN_FROM_INTERNET", "ADMINS");
        this.AddAccessRightFromOther("MP_REORDER_ADVICE_SHOW", "STK_REPORT_STKREORDERADVICE_SHOW");

        version = "1.40";
        needUpdate = true;
      }

      if (version == "1.40")
      {
        // Each by-location stock-balance right is copied from the plain stock-balance right with
        // the same suffix, across all five report actions.
        this.AddAccessRightFromOther("STK_REPORT_STKBAL_BY_LOC_SHOW", "STK_REPORT_STKBAL_SHOW");
        this.AddAccessRightFromOther("STK_REPORT_STKBAL_BY_LOC_OPEN", "STK_REPORT_STKBAL_OPEN");

        this.AddAccessRightFromOther("STK_REPORT_STKBAL_BY_LOC_PREVIEW", "STK_REPORT_STKBAL_PREVIEW");

        this.AddAccessRightFromOther("STK_REPORT_STKBAL_BY_LOC_PRINT", "STK_REPORT_STKBAL_PRINT");

        this.AddAccessRightFromOther("STK_REPORT_STKBAL_BY_LOC_EXPORT", "STK_REPORT_STKBAL_EXPORT");

        version = "1.41";
        needUpdate = true;
      }

      if (version == "1.41")
      {
        // Export-group and third-party import rights for ADMINS.
        this.AddAccessRight("IE_EXPORT_GRP_SHOW", "ADMINS");
        this.AddAccessRight("IE_IMPORT_3PARTY_SHOW", "ADMINS");
        this.AddAccessRight("IE_IMPORT_3PARTY_OPEN", "ADMINS");

        version = "1.42";
        needUpdate = true;
      }

      if (version == "1.42")
      {
        // Import-all and SSP export rights plus the full URGL document set, all for ADMINS only.
        this.AddAccessRight("IE_IMPORT_ALL_SHOW", "ADMINS");
        this.AddAccessRight("IE_IMPORT_ALL_OPEN", "ADMINS");

        this.AddAccessRight("IE_EXPORT_SSP_SHOW", "ADMINS");

        this.AddAccessRight("URGL_SHOW", "ADMINS");
        this.AddAccessRight("URGL_OPEN", "ADMINS");
        this.AddAccessRight("URGL_NEW", "ADMINS");
        this.AddAccessRight("URGL_EDIT", "ADMINS");
        this.AddAccessRight("URGL_VIEW", "ADMINS");
        this.AddAccessRight("URGL_DELETE", "ADMINS");
        this.AddAccessRight("URGL_EDIT_DOCNO", "ADMINS");
        this.AddAccessRight("URGL_CHANGE_DOCNO_FORMAT", "ADMINS");
        this.AddAccessRight("URGL_DOC_REPORT_PREVIEW", "ADMINS");
        this.AddAccessRight("URGL_DOC_REPORT_PRINT", "ADMINS");
        this.AddAccessRight("URGL_DOC_REPORT_EXPORT", "ADMINS");

        version = "1.43";
        needUpdate = true;
      }

      if (version == "1.43") 
      {
        // Bank-slip rights for bank reconciliation go to ADMINS, FINANCEMGR and ACCOUNTS. Only
        // OPEN, NEW, EDIT and DELETE are granted.
        this.AddAccessRight("GL_BANK_RECON_BANK_SLIP_OPEN", "ADMINS,FINANCEMGR,ACCOUNTS");
        this.AddAccessRight("GL_BANK_RECON_BANK_SLIP_NEW", "ADMINS,FINANCEMGR,ACCOUNTS");
        this.AddAccessRight("GL_BANK_RECON_BANK_SLIP_EDIT", "ADMINS,FINANCEMGR,ACCOUNTS");
        this.AddAccessRight("GL_BANK_RECON_BANK_SLIP_DELETE", "ADMINS,FINANCEMGR,ACCOUNTS");

        version = "1.44";
        needUpdate = true;
      }

      if (version == "1.44")
      {
        // The project profit-margin report gets the usual five report actions, for ADMINS and
        // FINANCEMGR.
        this.AddAccessRight("GL_REPORT_PROJECT_PROFIT_MARGIN_SHOW", "ADMINS,FINANCEMGR");
        this.AddAccessRight("GL_REPORT_PROJECT_PROFIT_MARGIN_OPEN", "ADMINS,FINANCEMGR");
        this.AddAccessRight("GL_REPORT_PROJECT_PROFIT_MARGIN_PREVIEW", "ADMINS,FINANCEMGR");
        this.AddAccessRight("GL_REPORT_PROJECT_PROFIT_MARGIN_PRINT", "ADMINS,FINANCEMGR");
        this.AddAccessRight("GL_REPORT_PROJECT_PROFIT_MARGIN_EXPORT", "ADMINS,FINANCEMGR");

        version = "1.45";
        needUpdate = true;
      }

      if (version == "1.45")
      {
        // User-defined list rights, for ADMINS only.
        this.AddAccessRight("GM_UDL_SHOW", "ADMINS");
        this.AddAccessRight("GM_UDL_OPEN", "ADMINS");

        version = "1.46";
        needUpdate = true;
      }

      if (version == "1.46")
      {
        // Gives listing, detail-listing and outstanding report SHOW and OPEN rights to every
        // document type listed. Each pair is copied from an existing report PREVIEW right of the
        // same document type.
        this.AddAccessRightFromOther("INV_SALES_QT_LISTING_REPORT_SHOW", "INV_SALES_QT_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_QT_LISTING_REPORT_OPEN", "INV_SALES_QT_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_QT_DTLLIST_REPORT_SHOW", "INV_SALES_QT_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_QT_DTLLIST_REPORT_OPEN", "INV_SALES_QT_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_QT_OUTLIST_REPORT_SHOW", "INV_SALES_QT_OUTLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_QT_OUTLIST_REPORT_OPEN", "INV_SALES_QT_OUTLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_QT_OUTDTL_REPORT_SHOW", "INV_SALES_QT_OUTDTL_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_QT_OUTDTL_REPORT_OPEN", "INV_SALES_QT_OUTDTL_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_SALES_SO_LISTING_REPORT_SHOW", "INV_SALES_SO_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_SO_LISTING_REPORT_OPEN", "INV_SALES_SO_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_SO_DTLLIST_REPORT_SHOW", "INV_SALES_SO_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_SO_DTLLIST_REPORT_OPEN", "INV_SALES_SO_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_SO_OUTLIST_REPORT_SHOW", "INV_SALES_SO_OUTLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_SO_OUTLIST_REPORT_OPEN", "INV_SALES_SO_OUTLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_SO_OUTDTL_REPORT_SHOW", "INV_SALES_SO_OUTDTL_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_SO_OUTDTL_REPORT_OPEN", "INV_SALES_SO_OUTDTL_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_SALES_DO_LISTING_REPORT_SHOW", "INV_SALES_DO_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DO_LISTING_REPORT_OPEN", "INV_SALES_DO_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DO_DTLLIST_REPORT_SHOW", "INV_SALES_DO_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DO_DTLLIST_REPORT_OPEN", "INV_SALES_DO_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DO_OUTLIST_REPORT_SHOW", "INV_SALES_DO_OUTLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DO_OUTLIST_REPORT_OPEN", "INV_SALES_DO_OUTLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DO_OUTDTL_REPORT_SHOW", "INV_SALES_DO_OUTDTL_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DO_OUTDTL_REPORT_OPEN", "INV_SALES_DO_OUTDTL_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_SALES_IV_LISTING_REPORT_SHOW", "INV_SALES_IV_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_IV_LISTING_REPORT_OPEN", "INV_SALES_IV_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_IV_DTLLIST_REPORT_SHOW", "INV_SALES_IV_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_IV_DTLLIST_REPORT_OPEN", "INV_SALES_IV_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_SALES_CS_LISTING_REPORT_SHOW", "INV_SALES_CS_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_CS_LISTING_REPORT_OPEN", "INV_SALES_CS_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_CS_DTLLIST_REPORT_SHOW", "INV_SALES_CS_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_CS_DTLLIST_REPORT_OPEN", "INV_SALES_CS_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_SALES_CN_LISTING_REPORT_SHOW", "INV_SALES_CN_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_CN_LISTING_REPORT_OPEN", "INV_SALES_CN_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_CN_DTLLIST_REPORT_SHOW", "INV_SALES_CN_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_CN_DTLLIST_REPORT_OPEN", "INV_SALES_CN_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_SALES_DN_LISTING_REPORT_SHOW", "INV_SALES_DN_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DN_LISTING_REPORT_OPEN", "INV_SALES_DN_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DN_DTLLIST_REPORT_SHOW", "INV_SALES_DN_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DN_DTLLIST_REPORT_OPEN", "INV_SALES_DN_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_SALES_XS_LISTING_REPORT_SHOW", "INV_SALES_XS_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_XS_LISTING_REPORT_OPEN", "INV_SALES_XS_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_XS_DTLLIST_REPORT_SHOW", "INV_SALES_XS_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_XS_DTLLIST_REPORT_OPEN", "INV_SALES_XS_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_SALES_DR_LISTING_REPORT_SHOW", "INV_SALES_DR_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DR_LISTING_REPORT_OPEN", "INV_SALES_DR_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DR_DTLLIST_REPORT_SHOW", "INV_SALES_DR_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_DR_DTLLIST_REPORT_OPEN", "INV_SALES_DR_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_PURCHASE_RQ_LISTING_REPORT_SHOW", "INV_PURCHASE_RQ_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_RQ_LISTING_REPORT_OPEN", "INV_PURCHASE_RQ_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_RQ_DTLLIST_REPORT_SHOW", "INV_PURCHASE_RQ_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_RQ_DTLLIST_REPORT_OPEN", "INV_PURCHASE_RQ_LISTING_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_PURCHASE_PO_LISTING_REPORT_SHOW", "INV_PURCHASE_PO_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PO_LISTING_REPORT_OPEN", "INV_PURCHASE_PO_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PO_DTLLIST_REPORT_SHOW", "INV_PURCHASE_PO_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PO_DTLLIST_REPORT_OPEN", "INV_PURCHASE_PO_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PO_OUTLIST_REPORT_SHOW", "INV_PURCHASE_PO_OUTLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PO_OUTLIST_REPORT_OPEN", "INV_PURCHASE_PO_OUTLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PO_OUTDTL_REPORT_SHOW", "INV_PURCHASE_PO_OUTDTL_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PO_OUTDTL_REPORT_OPEN", "INV_PURCHASE_PO_OUTDTL_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_PURCHASE_GR_LISTING_REPORT_SHOW", "INV_PURCHASE_GR_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_GR_LISTING_REPORT_OPEN", "INV_PURCHASE_GR_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_GR_DTLLIST_REPORT_SHOW", "INV_PURCHASE_GR_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_GR_DTLLIST_REPORT_OPEN", "INV_PURCHASE_GR_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_GR_OUTLIST_REPORT_SHOW", "INV_PURCHASE_GR_OUTLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_GR_OUTLIST_REPORT_OPEN", "INV_PURCHASE_GR_OUTLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_GR_OUTDTL_REPORT_SHOW", "INV_PURCHASE_GR_OUTDTL_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_GR_OUTDTL_REPORT_OPEN", "INV_PURCHASE_GR_OUTDTL_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_PURCHASE_PI_LISTING_REPORT_SHOW", "INV_PURCHASE_PI_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PI_LISTING_REPORT_OPEN", "INV_PURCHASE_PI_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PI_DTLLIST_REPORT_SHOW", "INV_PURCHASE_PI_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PI_DTLLIST_REPORT_OPEN", "INV_PURCHASE_PI_LISTING_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_PURCHASE_CP_LISTING_REPORT_SHOW", "INV_PURCHASE_CP_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_CP_LISTING_REPORT_OPEN", "INV_PURCHASE_CP_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_CP_DTLLIST_REPORT_SHOW", "INV_PURCHASE_CP_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_CP_DTLLIST_REPORT_OPEN", "INV_PURCHASE_CP_LISTING_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_PURCHASE_PR_LISTING_REPORT_SHOW", "INV_PURCHASE_PR_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PR_LISTING_REPORT_OPEN", "INV_PURCHASE_PR_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PR_DTLLIST_REPORT_SHOW", "INV_PURCHASE_PR_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_PR_DTLLIST_REPORT_OPEN", "INV_PURCHASE_PR_LISTING_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_PURCHASE_XP_LISTING_REPORT_SHOW", "INV_PURCHASE_XP_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_XP_LISTING_REPORT_OPEN", "INV_PURCHASE_XP_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_XP_DTLLIST_REPORT_SHOW", "INV_PURCHASE_XP_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_XP_DTLLIST_REPORT_OPEN", "INV_PURCHASE_XP_LISTING_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_PURCHASE_GT_LISTING_REPORT_SHOW", "INV_PURCHASE_GT_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_GT_LISTING_REPORT_OPEN", "INV_PURCHASE_GT_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_GT_DTLLIST_REPORT_SHOW", "INV_PURCHASE_GT_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_GT_DTLLIST_REPORT_OPEN", "INV_PURCHASE_GT_LISTING_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_SALES_CSGN_LISTING_REPORT_SHOW", "INV_SALES_CSGN_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_CSGN_LISTING_REPORT_OPEN", "INV_SALES_CSGN_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_CSGN_DTLLIST_REPORT_SHOW", "INV_SALES_CSGN_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_SALES_CSGN_DTLLIST_REPORT_OPEN", "INV_SALES_CSGN_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("INV_PURCHASE_CSGN_LISTING_REPORT_SHOW", "INV_PURCHASE_CSGN_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_CSGN_LISTING_REPORT_OPEN", "INV_PURCHASE_CSGN_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_CSGN_DTLLIST_REPORT_SHOW", "INV_PURCHASE_CSGN_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("INV_PURCHASE_CSGN_DTLLIST_REPORT_OPEN", "INV_PURCHASE_CSGN_LISTING_REPORT_PREVIEW");

        version = "1.47";
        needUpdate = true;
      }

      if (version == "1.47")
      {
        // The SOP tool's SHOW and OPEN rights are copied from the options screen's rights, like
        // the financial-year rights in 1.35.
        this.AddAccessRightFromOther("TOOLS_SOP_SHOW", "TOOLS_OPTION_SHOW");
        this.AddAccessRightFromOther("TOOLS_SOP_OPEN", "TOOLS_OPTION_OPEN");

        version = "1.48";
        needUpdate = true;
      }

      if (version == "1.48")
      {
        // Package-detail rights: SHOW comes from the package-transaction SHOW right, and OPEN,
        // PREVIEW, PRINT and EXPORT all come from its OPEN right.
        this.AddAccessRightFromOther("INQ_ITEM_PKG_DETAIL_SHOW", "INQ_ITEM_PKG_TRANS_SHOW");
        this.AddAccessRightFromOther("INQ_ITEM_PKG_DETAIL_OPEN", "INQ_ITEM_PKG_TRANS_OPEN");
        this.AddAccessRightFromOther("INQ_ITEM_PKG_DETAIL_PREVIEW", "INQ_ITEM_PKG_TRANS_OPEN");
        this.AddAccessRightFromOther("INQ_ITEM_PKG_DETAIL_PRINT", "INQ_ITEM_PKG_TRANS_OPEN");
        this.AddAccessRightFromOther("INQ_ITEM_PKG_DETAIL_EXPORT", "INQ_ITEM_PKG_TRANS_OPEN");

        version = "1.49";
        needUpdate = true;
      }

      if (version == "1.49")
      {
        // Rights for the serial-number clearing tool, for ADMINS only.
        this.AddAccessRight("TOOLS_CLEAR_NO_TRX_SN_SHOW", "ADMINS");
        this.AddAccessRight("TOOLS_CLEAR_NO_TRX_SN_OPEN", "ADMINS");

        version = "1.50";
        needUpdate = true;
      }

      if (version == "1.50")
      {
        // Unit-price edit rights for the listed sales and purchase document types, each copied
        // from that type's OPEN right.
        this.AddAccessRightFromOther("INV_SALES_XS_EDIT_UNITPRICE", "INV_SALES_XS_OPEN");
        this.AddAccessRightFromOther("INV_SALES_DR_EDIT_UNITPRICE", "INV_SALES_DR_OPEN");

        this.AddAccessRightFromOther("INV_PURCHASE_RQ_EDIT_UNITPRICE", "INV_PURCHASE_RQ_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_PO_EDIT_UNITPRICE", "INV_PURCHASE_PO_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_GR_EDIT_UNITPRICE", "INV_PURCHASE_GR_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_PI_EDIT_UNITPRICE", "INV_PURCHASE_PI_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_CP_EDIT_UNITPRICE", "INV_PURCHASE_CP_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_PR_EDIT_UNITPRICE", "INV_PURCHASE_PR_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_XP_EDIT_UNITPRICE", "INV_PURCHASE_XP_OPEN");
        this.AddAccessRightFromOther("INV_PURCHASE_GT_EDIT_UNITPRICE", "INV_PURCHASE_GT_OPEN");

        version = "1.51";
        needUpdate = true;
      }

      if (version == "1.51")
      {
        // The access-right edit right is copied from the user screen's OPEN right.
        this.AddAccessRightFromOther("GM_ACCESSRIGHT_EDIT", "GM_USER_OPEN");

        version = "1.52";
        needUpdate = true;
      }

      if (version == "1.52")
      {
        // The delivery-order price-view right comes from the delivery-order OPEN right.
        this.AddAccessRightFromOther("INV_SALES_DO_VIEW_PRICE", "INV_SALES_DO_OPEN");

        version = "1.53";
        needUpdate = true;
      }

      if (version == "1.53")
      {
        // IE_EXPORT_ALL_SHOW is built from three sources in turn, and IE_EXPORT_ALL_OPEN is then
        // copied from IE_EXPORT_ALL_SHOW itself. That last call must stay below the other three,
        // since its source is the ID they just added.
        this.AddAccessRightFromOther("IE_EXPORT_ALL_SHOW", "IE_EXPORT_SSP_SHOW");
        this.AddAccessRightFromOther("IE_EXPORT_ALL_SHOW", "IE_EXPORT_GRP_SHOW");
        this.AddAccessRightFromOther("IE_EXPORT_ALL_SHOW", "IE_EXPORT_MASTER_SHOW");
        this.AddAccessRightFromOther("IE_EXPORT_ALL_OPEN", "IE_EXPORT_ALL_SHOW");

        version = "1.54";
        needUpdate = true;
      }

      if (version == "1.54")
      {
        // The withholding-tax listing report gets the usual five actions, for ADMINS and
        // FINANCEMGR.
        this.AddAccessRight("GL_REPORT_WITHHOLDING_TAXLISTING_SHOW", "ADMINS,FINANCEMGR");
        this.AddAccessRight("GL_REPORT_WITHHOLDING_TAXLISTING_OPEN", "ADMINS,FINANCEMGR");
        this.AddAccessRight("GL_REPORT_WITHHOLDING_TAXLISTING_PREVIEW", "ADMINS,FINANCEMGR");
        this.AddAccessRight("GL_REPORT_WITHHOLDING_TAXLISTING_PRINT", "ADMINS,FINANCEMGR");
        this.AddAccessRight("GL_REPORT_WITHHOLDING_TAXLISTING_EXPORT", "ADMINS,FINANCEMGR");

        version = "1.55";
        needUpdate = true;
      }

      if (version == "1.55")
      {
        // Stock document listing and detail-listing reports get SHOW and OPEN rights, each copied
        // from the matching PREVIEW right.
        this.AddAccessRightFromOther("STK_ADJ_LISTING_REPORT_SHOW", "STK_ADJ_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_ADJ_LISTING_REPORT_OPEN", "STK_ADJ_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_ADJ_DTLLIST_REPORT_SHOW", "STK_ADJ_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_ADJ_DTLLIST_REPORT_OPEN", "STK_ADJ_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("STK_ISS_LISTING_REPORT_SHOW", "STK_ISS_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_ISS_LISTING_REPORT_OPEN", "STK_ISS_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_ISS_DTLLIST_REPORT_SHOW", "STK_ISS_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_ISS_DTLLIST_REPORT_OPEN", "STK_ISS_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("STK_RCV_LISTING_REPORT_SHOW", "STK_RCV_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_RCV_LISTING_REPORT_OPEN", "STK_RCV_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_RCV_DTLLIST_REPORT_SHOW", "STK_RCV_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_RCV_DTLLIST_REPORT_OPEN", "STK_RCV_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("STK_WOFF_LISTING_REPORT_SHOW", "STK_WOFF_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_WOFF_LISTING_REPORT_OPEN", "STK_WOFF_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_WOFF_DTLLIST_REPORT_SHOW", "STK_WOFF_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_WOFF_DTLLIST_REPORT_OPEN", "STK_WOFF_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("STK_XFER_LISTING_REPORT_SHOW", "STK_XFER_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_XFER_LISTING_REPORT_OPEN", "STK_XFER_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_XFER_DTLLIST_REPORT_SHOW", "STK_XFER_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_XFER_DTLLIST_REPORT_OPEN", "STK_XFER_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("STK_UConv_LISTING_REPORT_SHOW", "STK_UConv_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_UConv_LISTING_REPORT_OPEN", "STK_UConv_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_UConv_DTLLIST_REPORT_SHOW", "STK_UConv_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_UConv_DTLLIST_REPORT_OPEN", "STK_UConv_DTLLIST_REPORT_PREVIEW");

        this.AddAccessRightFromOther("STK_UCost_LISTING_REPORT_SHOW", "STK_UCost_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_UCost_LISTING_REPORT_OPEN", "STK_UCost_LISTING_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_UCost_DTLLIST_REPORT_SHOW", "STK_UCost_DTLLIST_REPORT_PREVIEW");
        this.AddAccessRightFromOther("STK_UCost_DTLLIST_REPORT_OPEN", "STK_UCost_DTLLIST_REPORT_PREVIEW");

        version = "1.56";
        needUpdate = true;
      }

      if (version == "1.56")
      {
        // Knock-off rights for receivables and payables documents are copied from each document's
        // EDIT right. Edit-after-GL-posting rights are copied from the POSTGL rights granted in
        // the 1.29 and 1.31 steps.
        this.AddAccessRightFromOther("AR_CN_KNOCK_OFF", "AR_CN_EDIT");
        this.AddAccessRightFromOther("AR_PMT_KNOCK_OFF", "AR_PMT_EDIT");
        this.AddAccessRightFromOther("AR_RF_KNOCK_OFF", "AR_RF_EDIT");
        this.AddAccessRightFromOther("AR_AP_CONTRA_KNOCK_OFF", "AR_AP_CONTRA_EDIT");

        this.AddAccessRightFromOther("AP_CN_KNOCK_OFF", "AP_CN_EDIT");
        this.AddAccessRightFromOther("AP_PMT_KNOCK_OFF", "AP_PMT_EDIT");
        this.AddAccessRightFromOther("AP_RF_KNOCK_OFF", "AP_RF_EDIT");

        this.AddAccessRightFromOther("INV_SALES_IV_EDIT_POSTGL", "INV_SALES_IV_POSTGL");
        this.AddAccessRightFromOther("INV_SALES_CS_EDIT_POSTGL", "INV_SALES_CS_POSTGL");
        this.AddAccessRightFromOther("INV_SALES_CN_EDIT_POSTGL", "INV_SALES_CN_POSTGL");
        this.AddAccessRightFromOther("INV_SALES_DN_EDIT_POSTGL", "INV_SALES_DN_POSTGL");
        this.AddAccessRightFromOther("INV_PURCHASE_PI_EDIT_POSTGL", "INV_PURCHASE_PI_POSTGL");
        this.AddAccessRightFromOther("INV_PURCHASE_CP_EDIT_POSTGL", "INV_PURCHASE_CP_POSTGL");
        this.AddAccessRightFromOther("INV_PURCHASE_PR_EDIT_POSTGL", "INV_PURCHASE_PR_POSTGL");
        version = "1.57";
        needUpdate = true;
      }

      if (version == "1.57")
      {
        // Payment-method configuration, for ADMINS only.
        this.AddAccessRight("TOOLS_CC_PAYMENTMETHOD", "ADMINS");
        version = "1.58";
        needUpdate = true;
      }

      if (version == "1.58")
      {
        // Consolidated-data export, for ADMINS only.
        this.AddAccessRight("IE_EXPORT_CONSOLIDATE_DATA_SHOW", "ADMINS");
        this.AddAccessRight("IE_EXPORT_CONSOLIDATE_DATA_OPEN", "ADMINS");

        version = "1.59";
        needUpdate = true;
      }

      if (version == "1.59")
      {
        // Member, member-type and race rights for ADMINS and INVMGR. The member-type and race SHOW
        // rights are not in this step; the 1.60 step adds them.
        this.AddAccessRight("GM_MEMBER_SHOW", "ADMINS,INVMGR");
        this.AddAccessRight("GM_MEMBER_OPEN", "ADMINS,INVMGR");
        this.AddAccessRight("GM_MEMBER_NEW", "ADMINS,INVMGR");
        this.AddAccessRight("GM_MEMBER_EDIT", "ADMINS,INVMGR");
        this.AddAccessRight("GM_MEMBER_DELETE", "ADMINS,INVMGR");

        this.AddAccessRight("GM_MEMBERTYPE_OPEN", "ADMINS,INVMGR");
        this.AddAccessRight("GM_MEMBERTYPE_NEW", "ADMINS,INVMGR");
        this.AddAccessRight("GM_MEMBERTYPE_EDIT", "ADMINS,INVMGR");
        this.AddAccessRight("GM_MEMBERTYPE_DELETE", "ADMINS,INVMGR");

        this.AddAccessRight("GM_RACE_OPEN", "ADMINS,INVMGR");
        this.AddAccessRight("GM_RACE_NEW", "ADMINS,INVMGR");
        this.AddAccessRight("GM_RACE_EDIT", "ADMINS,INVMGR");
        this.AddAccessRight("GM_RACE_DELETE", "ADMINS,INVMGR");

        version = "1.60";
        needUpdate = true;
      }

      if (version == "1.60")
      {
        // Supplies the two SHOW rights left out of the 1.59 step, so a database stored at 1.59
        // gets the member-type and race sets complete in one call.
        this.AddAccessRight("GM_MEMBERTYPE_SHOW", "ADMINS,INVMGR");
        this.AddAccessRight("GM_RACE_SHOW", "ADMINS,INVMGR");

        version = "1.61";
        needUpdate = true;
      }

      if (version == "1.61")
      {
        // Spreadsheet import rights for creditors, debtors and members, for ADMINS only.
        this.AddAccessRight("I_XL_IMPORT_CREDITOR_OPEN", "ADMINS");
        this.AddAccessRight("I_XL_IMPORT_CREDITOR_SHOW", "ADMINS");

        this.AddAccessRight("I_XL_IMPORT_DEBTOR_OPEN", "ADMINS");
        this.AddAccessRight("I_XL_IMPORT_DEBTOR_SHOW", "ADMINS");

        this.AddAccessRight("I_XL_IMPORT_MEMBER_OPEN", "ADMINS");
        this.AddAccessRight("I_XL_IMPORT_MEMBER_SHOW", "ADMINS");

        version = "1.62";
        needUpdate = true;
      }

      if (version == "1.62")
      {
        // The member report gets EXPORT, OPEN, PREVIEW and PRINT, but no SHOW right in this step.
        this.AddAccessRight("GM_MEMBER_REPORT_EXPORT", "ADMINS,INVMGR");
        this.AddAccessRight("GM_MEMBER_REPORT_OPEN", "ADMINS,INVMGR");
        this.AddAccessRight("GM_MEMBER_REPORT_PREVIEW", "ADMINS,INVMGR");
        this.AddAccessRight("GM_MEMBER_REPORT_PRINT", "ADMINS,INVMGR");

        version = "1.63";
        needUpdate = true;
      }

      if (version == "1.63")
      {
        // Negative serial-number inquiry rights, SHOW and OPEN, for ADMINS and INVMGR.
        this.AddAccessRight("INQ_NEGATIVE_SN_SHOW", "ADMINS,INVMGR");
        this.AddAccessRight("INQ_NEGATIVE_SN_OPEN", "ADMINS,INVMGR");

        version = "1.64";
        needUpdate = true;
      }

      if (version == "1.64")
      {
        // Sales and purchase variants of the package-transaction inquiry, SHOW only.
        this.AddAccessRight("INQ_ITEM_PKG_TRANS_SALES_SHOW", "ADMINS,INVMGR");
        this.AddAccessRight("INQ_ITEM_PKG_TRANS_PURCHASE_SHOW", "ADMINS,INVMGR");

        version = "1.65";
        needUpdate = true;
      }

      if (version == "1.65")
      {
        // From here most command IDs come from AccessRightStringId members turned into strings
        // with ToString rather than from string literals. The stored ID is whatever that ToString
        // call returns.
        this.AddAccessRight(AccessRightStringId.HLBBLD.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLBBLC.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLBBLP.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLCBLD.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLCBLC.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLCBLP.ToString(), "ADMINS,FINANCEMGR");

        version = "1.66";
        needUpdate = true;
      }

      if (version == "1.66")
      {
        // Two more AccessRightStringId rights for ADMINS and INVMGR.
        this.AddAccessRight(AccessRightStringId.HLBMVB.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPMCO.ToString(), "ADMINS,INVMGR");

        version = "1.67";
        needUpdate = true;
      }

      if (version == "1.67")
      {
        // Seventeen AccessRightStringId rights for ADMINS and INVMGR, all granted as fixed groups.
        this.AddAccessRight(AccessRightStringId.HLQSTM.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQSTO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQDOM.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQDOO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQDEO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQSIN.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQSII.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQSEO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQSEI.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQPOM.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQPOO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQPEO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQPIN.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQPII.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQPEI.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQPCN.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQPCI.ToString(), "ADMINS,INVMGR");

        version = "1.68";
        needUpdate = true;
      }

      if (version == "1.68")
      {
        // Six rights for ADMINS and INVMGR in the same AccessRightStringId form.
        this.AddAccessRight(AccessRightStringId.HLQMCO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQMEO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQMAM.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQMEI.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQMAD.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLQMEG.ToString(), "ADMINS,INVMGR");
        version = "1.69";
        needUpdate = true;
      }

      if (version == "1.69")
      {
        // Finance rights for ADMINS and FINANCEMGR. The next two steps add more of the same kind.
        this.AddAccessRight(AccessRightStringId.HLCPCO.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLCPEO.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLCPEI.ToString(), "ADMINS,FINANCEMGR");
        version = "1.70";
        needUpdate = true;
      }

      if (version == "1.70")
      {
        // HLCCFF, HLCCFB and HLCCFP granted here are later used as copy sources in the 1.82 and
        // 1.84 steps, so this step must stay ahead of them.
        this.AddAccessRight(AccessRightStringId.HLCCFF.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLCCFB.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLCCFP.ToString(), "ADMINS,FINANCEMGR");
        version = "1.71";
        needUpdate = true;
      }

      if (version == "1.71")
      {
        // Three finance rights for ADMINS and FINANCEMGR.
        this.AddAccessRight(AccessRightStringId.HLCRNC.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLCRNM.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLCRND.ToString(), "ADMINS,FINANCEMGR");
        version = "1.72";
        needUpdate = true;
      }

      if (version == "1.72")
      {
        // The largest AccessRightStringId step: thirty-four rights, all for ADMINS and INVMGR as
        // fixed groups.
        this.AddAccessRight(AccessRightStringId.HLSPRM.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLSPRO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLSPRE.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLSPRD.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLSPRG.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLSPRI.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLSSOM.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLSSOO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLSSEO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLSSED.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLSSEM.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLSSEG.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLSSEI.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPGAO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPGUO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPGOP.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPSRR.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPRQO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPROM.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPREO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPRED.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPREG.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPREI.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPPOO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPPOM.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLPPEO.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLRRRQ.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLRRRC.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLRRRP.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLROOQ.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLROOC.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLROOP.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLROVQ.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLROVC.ToString(), "ADMINS,INVMGR");

        version = "1.73";
        needUpdate = true;
      }

      if (version == "1.73")
      {
        // Empty step that only advances the version. A database stored at 1.73 still sets
        // needUpdate and gets a registry write.
        version = "1.74";
        needUpdate = true;
      }

      if (version == "1.74")
      {
        // Nine finance rights for ADMINS and FINANCEMGR.
        this.AddAccessRight(AccessRightStringId.HLARTV.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARTO.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIV.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIO.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARDV.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARDO.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARCN.ToString(), "ADMINS,FINANCEMGR");
        // The second ToString is called on the string the first one returns, which yields the same
        // string. These lines therefore grant the same ID a single call would.
        this.AddAccessRight(AccessRightStringId.HLARRT.ToString().ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARRI.ToString().ToString(), "ADMINS,FINANCEMGR");
        version = "1.75";
        needUpdate = true;
      }

      if (version == "1.75")
      {
        // Two more finance rights written with the double ToString form, for ADMINS and
        // FINANCEMGR.
        this.AddAccessRight(AccessRightStringId.HLARRD.ToString().ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARRC.ToString().ToString(), "ADMINS,FINANCEMGR");
        version = "1.76";
        needUpdate = true;
      }

      if (version == "1.76")
      {
        // Two more rights for ADMINS and FINANCEMGR, in the same double ToString form.
        this.AddAccessRight(AccessRightStringId.HLARRA.ToString().ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARRO.ToString().ToString(), "ADMINS,FINANCEMGR");
        version = "1.77";
        needUpdate = true;
      }

      if (version == "1.77")
      {
        // HLARBK is granted here on its own so that the next step can copy from it.
        this.AddAccessRight(AccessRightStringId.HLARBK.ToString(), "ADMINS,FINANCEMGR");
        version = "1.78";
        needUpdate = true;
      }

      if (version == "1.78")
      {
        // Three rights copied from HLARBK, which the 1.77 step granted; this step must stay after
        // that one.
        this.AddAccessRightFromOther(AccessRightStringId.HLARBO.ToString(), AccessRightStringId.HLARBK.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLARBA.ToString(), AccessRightStringId.HLARBK.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLARBT.ToString(), AccessRightStringId.HLARBK.ToString());
        version = "1.79";
        needUpdate = true;
      }

      if (version == "1.79")
      {
        // Two finance rights for ADMINS and FINANCEMGR.
        this.AddAccessRight(AccessRightStringId.HLAPTV.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLAPTO.ToString(), "ADMINS,FINANCEMGR");
        version = "1.80";
        needUpdate = true;
      }

      if (version == "1.80")
      {
        // Six rights, each copied from a separate existing AccessRightStringId source rather than
        // granted to fixed groups.
        this.AddAccessRightFromOther(AccessRightStringId.HLAPTM.ToString(), AccessRightStringId.HLROVP.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLAPTD.ToString(), AccessRightStringId.HLRWOC.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLAPTR.ToString(), AccessRightStringId.HLRWOQ.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLAPTF.ToString(), AccessRightStringId.HLRWOP.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLAPTE.ToString(), AccessRightStringId.HLRASQ.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLAPTG.ToString(), AccessRightStringId.HLRASC.ToString());
        version = "1.81";
        needUpdate = true;
      }

      if (version == "1.81")
      {
        // Eight rights for ADMINS and FINANCEMGR.
        this.AddAccessRight(AccessRightStringId.HLAPRV.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLAPRO.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLAPIV.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLAPIO.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLAPDV.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLAPDO.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLAPCN.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLAPCO.ToString(), "ADMINS,FINANCEMGR");
        version = "1.82";
        needUpdate = true;
      }

      if (version == "1.82")
      {
        // Copies from HLCCFF, HLCCFB and HLCCFP, granted in the 1.70 step. The 1.84 step copies
        // from the same three sources again for three more IDs.
        this.AddAccessRightFromOther(AccessRightStringId.HLAPRT.ToString(), AccessRightStringId.HLCCFF.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLAPRI.ToString(), AccessRightStringId.HLCCFB.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLAPRD.ToString(), AccessRightStringId.HLCCFP.ToString());
        version = "1.83";
        needUpdate = true;
      }

      if (version == "1.83")
      {
        // One right for ADMINS and FINANCEMGR.
        this.AddAccessRight(AccessRightStringId.HLAPRC.ToString(), "ADMINS,FINANCEMGR");
        version = "1.84";
        needUpdate = true;
      }

      if (version == "1.84")
      {
        // Mixes three copies from the 1.70 sources, six fixed finance grants and three copies from
        // other existing IDs in one step.
        this.AddAccessRightFromOther(AccessRightStringId.HLARTM.ToString(), AccessRightStringId.HLCCFF.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLARTD.ToString(), AccessRightStringId.HLCCFB.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLARTR.ToString(), AccessRightStringId.HLCCFP.ToString());
        this.AddAccessRight(AccessRightStringId.HLARIF.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIA.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIG.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIM.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIL.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIE.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRightFromOther(AccessRightStringId.HLSSRG.ToString(), AccessRightStringId.HLRASP.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLSSRC.ToString(), AccessRightStringId.HLRPBM.ToString());
        this.AddAccessRightFromOther(AccessRightStringId.HLSSFB.ToString(), AccessRightStringId.HLRPBO.ToString());
        version = "1.85";
        needUpdate = true;
      }

      if (version == "1.85")
      {
        // Twenty rights for ADMINS and FINANCEMGR, all as fixed grants.
        this.AddAccessRight(AccessRightStringId.HLARIS.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIT.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIR.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIH.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIB.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIX.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIY.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARIZ.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARDF.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARDK.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLARDL.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLASQD.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLASQC.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLASQP.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLASOD.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLASOC.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLASOP.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLASVD.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLASVC.ToString(), "ADMINS,FINANCEMGR");
        this.AddAccessRight(AccessRightStringId.HLASVP.ToString(), "ADMINS,FINANCEMGR");
        version = "1.86";
        needUpdate = true;
      }

      if (version == "1.86")
      {
        // Five rights go to ADMINS and INVMGR, while HLGLIE goes to ADMINS alone.
        this.AddAccessRight(AccessRightStringId.HLASBD.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLASBC.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLASBP.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLASRD.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLASRC.ToString(), "ADMINS,INVMGR");
        this.AddAccessRight(AccessRightStringId.HLGLIE.ToString(), "ADMINS");
        version = "1.87";
        needUpdate = true;
      }

      if (version == "1.87")
      {
        // Last step; the chain currently ends at "1.88". A new step must test for "1.88" and go
        // below this one, above the registry write.
        this.AddAccessRight("TOOLS_GPC_PROMPT", "ADMINS");
        version = "1.88";
        needUpdate = true;
      }




			// The version is written once, after all steps. If any step throws, the stored version
			// stays as it was, and the next Update starts again from it, repeating the steps this
			// call had already applied.
			if (needUpdate)
			{
				// The final version string goes into the key's NewValue before SetValue stores it.
				// For example, a database read as "1.85" is saved as "1.88".
				registryID.NewValue = version;
				dbRegistry.SetValue(registryID);
			}
		}
	}
}
