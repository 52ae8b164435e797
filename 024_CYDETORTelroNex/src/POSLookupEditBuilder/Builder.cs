/*
 * Defines lookup-editor builders for POS and membership lists, each a LookupEditBuilderEx subclass
 * set up the same way. The constructor turns caching on and sets a cache file name and the SQL
 * query that fills the list. SetupLookupEdit then calls the base setup, binds the display and
 * value to one query column, and replaces the popup columns with ones whose field names match the
 * query's column names. Most builders also override GetChangeCount to pass their source table name
 * to the shared myChangeCount object, and Race appends an extra row once its data table is filled.
 */
using System.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.POSLookupEditBuilder
{
    /// <summary>
    /// Terminal picker whose display and value are both TerminalID; it is one of two builders here
    /// that also set AllowNullInput.
    /// </summary>
    public class TerminalLookupEditBuilder : LookupEditBuilderEx
    {
        public TerminalLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "POSTerminal.Data";

            // The column names this query returns must match the LookUpColumnInfo field names and
            // the Display/ValueMember set below, and ORDER BY fixes the row order the popup shows.
            myCmdString = @"SELECT TerminalID, Description, Outlet FROM POSTerminal ORDER BY TerminalID";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            // The base setup runs first, so each assignment below overrides whatever the base call
            // put in the same property.
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "TerminalID";
            lookupEdit.ValueMember = "TerminalID";
            // Clearing before adding drops any columns already on the item, including any the base
            // call added, so only the three columns below appear.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("TerminalID", Localizer.GetString(POSLookupEditBuilderStringId.TerminalID), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(POSLookupEditBuilderStringId.Description), 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Outlet", Localizer.GetString(POSLookupEditBuilderStringId.Outlet), 100));
            // 400 is the sum of the column widths, 100 + 200 + 100, so the popup is as wide as its
            // columns.
            lookupEdit.PopupWidth = 400;
            // Unlike most builders here, this one sets null input to True explicitly instead of
            // keeping whatever the base setup left.
            lookupEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
        }

        protected override int GetChangeCount()
        {
            // Asks for the change counter of POSTerminal, the same table the query reads.
            return myChangeCount.GetChangeCount("POSTerminal");
        }    
    }

    /// <summary>
    /// User picker built like the terminal one, keyed on UserID, but it does not set
    /// AllowNullInput.
    /// </summary>
    public class PosUserLookupEditBuilder : LookupEditBuilderEx
    {
        public PosUserLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "PosUser.Data";

            // UserID drives both the sort order and the bound value, so user IDs show in ascending
            // order.
            myCmdString = @"SELECT UserID, Name, Outlet FROM PosUser ORDER BY UserID";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "UserID";
            lookupEdit.ValueMember = "UserID";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("UserID", Localizer.GetString(POSLookupEditBuilderStringId.UserID), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Name", Localizer.GetString(POSLookupEditBuilderStringId.Name), 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Outlet", Localizer.GetString(POSLookupEditBuilderStringId.Outlet), 100));
            lookupEdit.PopupWidth = 400;
        }

        protected override int GetChangeCount()
        {
            // The table name passed here is the query's table, PosUser, which is also the stem of
            // the cache file name.
            return myChangeCount.GetChangeCount("PosUser");
        }
    }

    /// <summary>
    /// Promoter picker keyed on PromoterID, with the same three-column, 400-wide layout as the user
    /// picker.
    /// </summary>
    public class PosPromoterLookupEditBuilder : LookupEditBuilderEx
    {
        public PosPromoterLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "PosPromoter.Data";

            myCmdString = @"SELECT PromoterID, Name, Outlet FROM PosPromoter ORDER BY PromoterID";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "PromoterID";
            lookupEdit.ValueMember = "PromoterID";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("PromoterID", Localizer.GetString(POSLookupEditBuilderStringId.PromoterID), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Name", Localizer.GetString(POSLookupEditBuilderStringId.Name), 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Outlet", Localizer.GetString(POSLookupEditBuilderStringId.Outlet), 100));
            lookupEdit.PopupWidth = 400;
        }

        protected override int GetChangeCount()
        {
            // Passes PosPromoter, the table the query reads.
            return myChangeCount.GetChangeCount("PosPromoter");
        }
    }

    /// <summary>
    /// Promotion picker with two columns and no Outlet column.
    /// </summary>
    public class PosPromotionLookupEditBuilder : LookupEditBuilderEx
    {
        public PosPromotionLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "PosPromotion.Data";

            // The query reads the Promotion table, although the cache file name starts with
            // PosPromotion.
            myCmdString = @"SELECT PromotionCode, Description FROM Promotion ORDER BY PromotionCode";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "PromotionCode";
            lookupEdit.ValueMember = "PromotionCode";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("PromotionCode", Localizer.GetString(POSLookupEditBuilderStringId.PromotionCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(POSLookupEditBuilderStringId.Description), 200));
            lookupEdit.PopupWidth = 400;
        }

        protected override int GetChangeCount()
        {
            // The counter is asked for by the query's table name, Promotion, not by the
            // PosPromotion prefix of the cache file.
            return myChangeCount.GetChangeCount("Promotion");
        }
    }

    public class PosDocNoLookupEditBuilder : LookupEditBuilderEx
    {
        public PosDocNoLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "PosDocNo.Data";

            // No WHERE clause, so every DocNo in Pos goes into the list.
            myCmdString = @"SELECT DocNo, DebtorCode, TerminalID FROM Pos ORDER BY DocNo";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";
            lookupEdit.Columns.Clear();
            // Widths 150 + 150 + 100 add up to the 400 popup width set below.
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(POSLookupEditBuilderStringId.DocNo), 150));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(POSLookupEditBuilderStringId.DebtorCode), 150));
            lookupEdit.Columns.Add(new LookUpColumnInfo("TerminalID", Localizer.GetString(POSLookupEditBuilderStringId.TerminalID), 100));
            lookupEdit.PopupWidth = 400;
        }

        protected override int GetChangeCount()
        {
            // Passes Pos, the table the query reads.
            return myChangeCount.GetChangeCount("Pos");
        }
    }

    /// <summary>
    /// Credit-card picker keyed on CreditCardID, with a narrower two-column popup.
    /// </summary>
    public class PosCreditCardLookupEditBuilder : LookupEditBuilderEx
    {
        public PosCreditCardLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "PosCreditCard.Data";

            myCmdString = @"SELECT CreditCardID, Description FROM PosCreditCard ORDER BY CreditCardID";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "CreditCardID";
            lookupEdit.ValueMember = "CreditCardID";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("CreditCardID", Localizer.GetString(POSLookupEditBuilderStringId.UserID), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(POSLookupEditBuilderStringId.Description), 200));
            // 300 is the sum of the two column widths, 100 + 200.
            lookupEdit.PopupWidth = 300;
        }

        protected override int GetChangeCount()
        {
            return myChangeCount.GetChangeCount("PosCreditCard");
        }  
    }

    /// <summary>
    /// Debit-card picker with no GetChangeCount override, so it keeps the inherited one.
    /// </summary>
    public class PosDebitCardLookupEditBuilder : LookupEditBuilderEx
    {
        public PosDebitCardLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "PosDebitCard.Data";

            myCmdString = @"SELECT DebitCardID, Description FROM PosDebitCard ORDER BY DebitCardID";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DebitCardID";
            lookupEdit.ValueMember = "DebitCardID";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DebitCardID", Localizer.GetString(POSLookupEditBuilderStringId.DebitCardID), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(POSLookupEditBuilderStringId.Description), 200));
            // 300 matches the column widths 100 + 200.
            lookupEdit.PopupWidth = 300;
        }
    }

    /// <summary>
    /// Voucher picker with no GetChangeCount override.
    /// </summary>
    public class PosVoucherLookupEditBuilder : LookupEditBuilderEx
    {
        public PosVoucherLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "PosVoucher.Data";

            // VoucherKey only sets the row order; it is not bound or shown as a column.
            myCmdString = @"SELECT VoucherKey, VoucherType, Description FROM PosVoucher ORDER BY VoucherKey";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            // The bound value is VoucherType, so vouchers that share a type appear as separate
            // rows that give the same value.
            lookupEdit.DisplayMember = "VoucherType";
            lookupEdit.ValueMember = "VoucherType";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("VoucherType", Localizer.GetString(POSLookupEditBuilderStringId.VoucherType), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(POSLookupEditBuilderStringId.Description), 200));
            lookupEdit.PopupWidth = 300;
        }
    }

    /// <summary>
    /// Menu picker with no GetChangeCount override; it reads the PosMenu table.
    /// </summary>
    public class FastSelectionMenuLookupEditBuilder : LookupEditBuilderEx
    {
        public FastSelectionMenuLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "FastSelectionMenu.Data";

            // MenuKey only orders the rows; Description is the one column used below.
            myCmdString = @"SELECT MenuKey, Description FROM PosMenu ORDER BY MenuKey";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            // Description is both display and value, so two menus with the same description give
            // the same value.
            lookupEdit.DisplayMember = "Description";
            lookupEdit.ValueMember = "Description";
            lookupEdit.Columns.Clear();
            // A single 200-wide column inside a 300-wide popup.
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(POSLookupEditBuilderStringId.Description), 200));
            lookupEdit.PopupWidth = 300;
        }
    }

    /// <summary>
    /// Auto-prompt picker with no GetChangeCount override.
    /// </summary>
    public class PosAutoPromptLookupEditBuilder : LookupEditBuilderEx
    {
        public PosAutoPromptLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "PosAutoPrompt.Data";

            // The CASE maps a stored 0 to 'Apply To All Items' and every other value, NULL
            // included, to 'Apply To Select Item(s)'; for example, 2 shows the second text. The
            // alias keeps the name AutoPromptType so the popup column below finds it, and these
            // texts come from the query, not from Localizer.
            myCmdString = @"SELECT AutoPromptID, AutoPromptType = CASE WHEN AutoPromptType = 0 THEN 'Apply To All Items' else 'Apply To Select Item(s)' END FROM PosAutoPrompt ORDER BY AutoPromptID";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "AutoPromptID";
            lookupEdit.ValueMember = "AutoPromptID";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("AutoPromptID", Localizer.GetString(POSLookupEditBuilderStringId.AutoPromptID), 100));
            // Shows the text that the query's CASE produced, not the stored number.
            lookupEdit.Columns.Add(new LookUpColumnInfo("AutoPromptType", Localizer.GetString(POSLookupEditBuilderStringId.AutoPromptType), 200));
            lookupEdit.PopupWidth = 300;
        }
    }

    /// <summary>
    /// Member-type picker whose query also returns a Level column.
    /// </summary>
    public class MemberTypeLookupEditBuilder : LookupEditBuilderEx
    {
        public MemberTypeLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "MemberType.Data";

            myCmdString = @"SELECT MemberType, Description, Level FROM MemberType ORDER BY MemberType";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "MemberType";
            lookupEdit.ValueMember = "MemberType";
            lookupEdit.Columns.Clear();
            // The headers here are the literal field names, not Localizer strings as in the POS
            // builders above.
            lookupEdit.Columns.Add(new LookUpColumnInfo("MemberType", "MemberType", 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", "Description", 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Level", "Level", 50));
            // 350 is the sum of the widths, 100 + 200 + 50.
            lookupEdit.PopupWidth = 350;
        }

        protected override int GetChangeCount()
        {
            return myChangeCount.GetChangeCount("MemberType");
        }
    }

    /// <summary>
    /// Member picker keyed on MemberNo.
    /// </summary>
    public class MemberLookupEditBuilder : LookupEditBuilderEx
    {
        public MemberLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "Member.Data";

            // Only rows with IsActive = 'T' are loaded, so inactive members are not offered in the
            // list.
            myCmdString = @"SELECT MemberNo, Name, MemberType FROM Member WHERE IsActive='T' ORDER BY MemberNo";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "MemberNo";
            lookupEdit.ValueMember = "MemberNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("MemberNo", "MemberNo", 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Name", "Name", 200));
            // The MemberType column shows the raw type code from Member, not its description.
            lookupEdit.Columns.Add(new LookUpColumnInfo("MemberType", "MemberType", 100));
            lookupEdit.PopupWidth = 400;
        }

        protected override int GetChangeCount()
        {
            // Passes Member, the table the query reads.
            return myChangeCount.GetChangeCount("Member");
        }
    }

    /// <summary>
    /// Race picker that allows null input and appends an extra row after loading.
    /// </summary>
    public class RaceLookupEditBuilder : LookupEditBuilderEx
    {
        public RaceLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "Race.Data";

            myCmdString = @"SELECT Race, Description FROM Race ORDER BY Race";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "Race";
            lookupEdit.ValueMember = "Race";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("Race", "Race", 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", "Description", 200));
            lookupEdit.PopupWidth = 300;
            // Allows null input, which fits with the "(null)" row that AfterFillDataTable adds.
            lookupEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
        }

        protected override int GetChangeCount()
        {
            return myChangeCount.GetChangeCount("Race");
        }

        /// <summary>
        /// Appends one row after the data table is filled; its Race field is never assigned, so it
        /// keeps the column's default value.
        /// </summary>
        protected override void AfterFillDataTable()
        {
            DataRow dr = myDataTable.NewRow();
            // "(null)" is the text the popup shows for this extra entry in the Description column.
            dr["Description"] = "(null)";
            // Rows.Add places this row last, after the rows the query returned in Race order.
            myDataTable.Rows.Add(dr);
        }
    }
}
