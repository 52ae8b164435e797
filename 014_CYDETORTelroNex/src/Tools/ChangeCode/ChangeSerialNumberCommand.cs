/*
 * Changes one item serial number to another across the stored records: the item serial tables, the
 * serial-number transaction rows and the serial number lists kept in document detail tables.
 * Create picks the database-specific subclass, whose overrides of the protected virtual methods
 * run the SQL, while the base versions return null, false or an empty table. SaveSerialNumberTrans
 * rewrites each transaction row whose range holds the old number, splitting ranges where needed.
 * It also returns parallel lists of detail keys and table names. Those lists are then passed to
 * SaveSerialNumberList, which rewrites the text serial list of each matching detail row.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using System.Collections;
using System.Text.RegularExpressions;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public class ChangeSerialNumberCommand
    {
        /// <summary>
        /// Connection settings, assigned only by Create after construction; an instance built any
        /// other way keeps it null, and every query override reads it.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Holds the latest result of GetSerialNumber in the SQL subclass, which replaces the
        /// object on each call; before any lookup the property returns the empty table made by the
        /// constructor.
        /// </summary>
        protected DataTable myChangeSerialNumberTable;

        internal ChangeSerialNumberCommand()
        {
            myChangeSerialNumberTable = new DataTable();
        }

        /// <summary>
        /// Factory: only DBServerType.SQL yields an instance (the nested SQL subclass); any other
        /// server type goes to the setting's not-supported exception call. The setting is stored on
        /// the command before it is returned, and the SQL overrides depend on it.
        /// </summary>
        public static ChangeSerialNumberCommand Create(DBSetting dbSetting)
        {
            ChangeSerialNumberCommand command = null;

            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    command = new ChangeSerialNumberCommandSQL();
                    break;
                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    break;
            }

            command.myDBSetting = dbSetting;
            return command;
        }

        public DataTable ChangeSerialNumberTable
        {
            get { return myChangeSerialNumberTable; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// The public methods from here down to SaveItemSerialNumberDtl forward to protected
        /// virtual methods, so their behaviour comes from the subclass that Create returned.
        /// </summary>
        public DataTable GetSerialNumberTable(string serialNo, string itemCode)
        {
            return GetSerialNumber(serialNo, itemCode);
        }

        public DataTable GetItemDescTable(string itemCode)
        {
            return GetItemTable(itemCode);
        }

        public DataSet LoadSerialNumberTransData()
        {
            return LoadSerialNumberTrans();
        }

        public DataSet LoadSerialNumberTransData(string itemCode)
        {
            return LoadSerialNumberTrans(itemCode);
        }

        public bool CheckSerialNumberIfExist(string serialNo, string itemCode)
        {
            return CheckSerialNumberExist(serialNo, itemCode);
        }

        /// <summary>
        /// Renames the serial in the item serial master; SaveItemSerialNumberDtl does the same for
        /// the detail table. In the SQL subclass each of the two runs in its own transaction.
        /// </summary>
        public bool SaveItemSerialNumber(string oldSerialNumber, string newSerialNumber, string itemCode)
        {
            return UpdateItemSerialNumber(oldSerialNumber, newSerialNumber, itemCode);
        }

        public bool SaveItemSerialNumberDtl(string oldSerialNumber, string newSerialNumber, string itemCode)
        {
            return UpdateItemSerialNumberDtl(oldSerialNumber, newSerialNumber, itemCode);
        }

        /// <summary>
        /// Rewrites the entity's transaction rows so the old serial number becomes the new one,
        /// then returns the result of saving the DataSet. Each row whose expanded range holds the
        /// old number adds one entry to dtlKeyList and one to tableList at the same index; pass
        /// both to SaveSerialNumberList afterwards. Rows that do not hold the old number are not
        /// copied into the rebuilt table, so only touched rows reach the save.
        /// </summary>
        public bool SaveSerialNumberTrans(SerialNumberTransEntity entity, string oldSerialNumber, string newSerialNumber, out ArrayList dtlKeyList, out ArrayList tableList)
        {
            ArrayList list = null;
            // The row's transferred serials with the old number removed; null while no row with
            // transferred serials has been seen.
            ArrayList origTransferedList = null;
            // Receives the transferred serials that the first range of a middle split did not
            // claim; the second range then takes its share from these.
            ArrayList modTransferredList = new ArrayList();
            ArrayList modifiedList = new ArrayList();
            dtlKeyList = new ArrayList();
            tableList = new ArrayList();

            bool isTransferedListExist = false;
            bool isNumberExistInTransfered = false;

            DataRow oldRow = null;

            // An empty table is rejected before any work, so nothing is saved.
            if (entity.SerialNumberTransTable.Rows.Count == 0)
            {
                throw new EmptySerialNoTransTableException();
            }

            // Clone copies the schema only, so the rebuilt table starts empty and gets just the
            // rows written below.
            DataTable newSerialNumberTransTable = entity.SerialNumberTransTable.Clone();

            foreach (DataRow row in entity.SerialNumberTransTable.Rows)
            {
                // Expands the row's FromSerialNo and Count into every serial number of its range.
                list = GetSerialNumberList(row);
                
                if (list.Contains(oldSerialNumber))
                {
                    int index = list.IndexOf(oldSerialNumber);                                          // Check for Index of changing Serial No
                    modifiedList.Add(row);                                                              // Add back for update DTL table

                    // Assembly rows (DocType containing AS) are tracked by DocKey and all others
                    // by DtlKey; LoadDtlInfo and UpdateSerialNumberList pick the same key column
                    // by table name.
                    if (row["DocType"].ToString().Contains("AS"))
                        dtlKeyList.Add(row["DocKey"]);
                    else
                        dtlKeyList.Add(row["DtlKey"]);

                    tableList.Add(GetTableName(row["DocType"].ToString()));
                    
                    // When the row has transferred serials, the old number is removed from that
                    // list and isNumberExistInTransfered records whether it was there; both flags
                    // are reset for each row so one row's state does not carry into the next.
                    if (row["TransferedSN"].ToString().Length != 0)
                    {
                        isTransferedListExist = true;
                        origTransferedList = RemoveOldSerialNumberFromTransSerialNumberList(row, oldSerialNumber, out isNumberExistInTransfered);
                    }
                    else
                    {
                        isTransferedListExist = false;
                        isNumberExistInTransfered = false;
                    }

                    // oldRow starts as a full copy of the source row, keeping its TransKey, so the
                    // save matches it to the stored row and updates it.
                    oldRow = newSerialNumberTransTable.NewRow();
                    oldRow.ItemArray = row.ItemArray;

                    // Since each row is edited only once,
                    // all modification occurs on the old row 
                    // only for those cases with only 1 line changed
                    if (list.Count == 1)
                    {
                        // Single serial: the row is edited in place. ToSerialNo is replaced only
                        // when it held the old number, and TransferedSN becomes the new number
                        // only when the old one was among the transferred serials.
                        oldRow["FromSerialNo"] = newSerialNumber;
                        if ((oldRow["ToSerialNo"] != null) && (oldRow["ToSerialNo"].Equals(oldSerialNumber)))
                        {
                            oldRow["ToSerialNo"] = newSerialNumber;
                        }
                        if (isTransferedListExist && isNumberExistInTransfered)
                        {
                            oldRow["TransferedSN"] = newSerialNumber;
                        }
                        newSerialNumberTransTable.Rows.Add(oldRow);
                    }
                    else
                    {
                        //When index is 0 or last element, keep the count of ranged element only;
                        //When index is in the between, split into 2 rows, leave out the modified number
                        if (index == 0 || index == list.Count - 1)
                        {
                            if (list.Count != 1)
                            {
                                // Old number at one end of the range: the range shrinks by one
                                // from that end, and a separate Count 1 row carries the new
                                // number. Example: SN1..SN4 with SN1 changed gives FromSerialNo
                                // SN2, Count 3, plus a row for the new number.
                                if (index == 0)
                                {
                                    oldRow["FromSerialNo"] = list[1];
                                }
                                else if (index == list.Count - 1)
                                {
                                    oldRow["ToSerialNo"] = list[list.Count - 2];
                                }

                                oldRow["Count"] = list.Count - 1;
                                if (isTransferedListExist)
                                {
                                    // Keeps in TransferedSN only the transferred serials the
                                    // helper places within the shrunken range; null when none of
                                    // them are.
                                    oldRow["TransferedSN"] = CreateModifiedSerialNumberTransList(
                                        isTransferedListExist,
                                        origTransferedList,
                                        out modTransferredList,
                                        oldRow["FromSerialNo"].ToString(), oldRow["ToSerialNo"].ToString());
                                }
                                newSerialNumberTransTable.Rows.Add(oldRow);

                                DataRow newRow = newSerialNumberTransTable.NewRow();
                                // The added row copies the source row's other columns but gets a
                                // new TransKey and Guid; its ToSerialNo is
                                // DBNull.Value.ToString(), which is an empty string, and its Count
                                // is 1.
                                NewSerialNumberTransRow(newRow, row, newSerialNumber, DBNull.Value.ToString(), 1);
                                if (isTransferedListExist && isNumberExistInTransfered)
                                {
                                    newRow["TransferedSN"] = newSerialNumber;
                                }
                                newSerialNumberTransTable.Rows.Add(newRow);
                                // Skips the middle-split code below, which would otherwise also
                                // run on this row.
                                continue;
                            }
                        }

                        // Middle of the range: the row becomes the part before the old number, a
                        // second row holds the part after it, and a third row holds the new
                        // number. Example: SN1..SN5 (Count 5) with SN3 changed, index 2, gives
                        // SN1..SN2 Count 2, SN4..SN5 Count 5-(2+1)=2, and the new number with
                        // Count 1.
                        oldRow["ToSerialNo"] = list[index - 1];
                        oldRow["Count"] = index;
                        if (isTransferedListExist)
                        {
                            oldRow["TransferedSN"] = CreateModifiedSerialNumberTransList(
                                isTransferedListExist,
                                origTransferedList,
                                out modTransferredList,
                                oldRow["FromSerialNo"].ToString(), oldRow["ToSerialNo"].ToString());
                        }
                        newSerialNumberTransTable.Rows.Add(oldRow);

                        DataRow secondRangeRow = newSerialNumberTransTable.NewRow();
                        string fromSerialNumberMod = list[index + 1].ToString();
                        string toSerialNumberMod = list[list.Count - 1].ToString();
                        NewSerialNumberTransRow(secondRangeRow, row, fromSerialNumberMod, toSerialNumberMod, list.Count - (index + 1));
                        if (isTransferedListExist)
                        {
                            // The second range picks its transferred serials from those the first
                            // range left over; what remains after that goes into
                            // origTransferedList, which this row does not read again.
                            secondRangeRow["TransferedSN"] = CreateModifiedSerialNumberTransList(
                                isTransferedListExist,
                                modTransferredList,
                                out origTransferedList,
                                fromSerialNumberMod, toSerialNumberMod);
                        }
                        newSerialNumberTransTable.Rows.Add(secondRangeRow);

                        DataRow newRow1 = newSerialNumberTransTable.NewRow();
                        NewSerialNumberTransRow(newRow1, row, newSerialNumber, DBNull.Value.ToString(), 1);
                        if (isTransferedListExist && isNumberExistInTransfered)
                        {
                            newRow1["TransferedSN"] = newSerialNumber;
                        }
                        newSerialNumberTransTable.Rows.Add(newRow1);
                    }
                }
            }
            // The entity's table is emptied and refilled from the rebuilt table, then the whole
            // DataSet is handed to the protected save.
            entity.SerialNumberTransTable.Clear();
            entity.SerialNumberTransTable.Merge(newSerialNumberTransTable);

            return SaveSerialNumberTrans(entity.myDataSet);
        }

        /// <summary>
        /// Second step after SaveSerialNumberTrans: for each key and table pair, it reads the
        /// detail row's SerialNoList text, swaps the old number for the new one and writes the text
        /// back. Pairs whose table is OBDTL are skipped. A key with no row makes Rows[0] throw, and
        /// a false update raises FailedDtlUpdateException naming the table, while pairs written
        /// earlier stay committed. Returns true once all pairs are done.
        /// </summary>
        public bool SaveSerialNumberList(ArrayList tableList, ArrayList dtlKeyList, string oldSerialNumber, string newSerialNumber)
        {
            for (int i = 0; i < dtlKeyList.Count; i++)
            {
                if (!tableList[i].ToString().Equals("OBDTL"))
                {
                    string originalSNList = LoadDtlInfo(tableList[i].ToString(), dtlKeyList[i].ToString()).Tables[0].Rows[0]["SerialNoList"].ToString();
                    string modSNList = CreateModifiedSerialNumberList(originalSNList, oldSerialNumber, newSerialNumber);

                    if (!UpdateSerialNumberList(tableList[i].ToString(), dtlKeyList[i].ToString(), modSNList))
                    {
                        throw new FailedDtlUpdateException(tableList[i].ToString());
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Expands a transaction row into its individual serial numbers. A Count of exactly "1",
        /// compared as text, yields FromSerialNo alone. Otherwise the helper splits FromSerialNo
        /// into prefix, number and postfix, and the list gets Count entries. A Count of zero or
        /// less gives an empty list, so that row never matches.
        /// </summary>
        private ArrayList GetSerialNumberList(DataRow row)
        {
            if (row == null)
                throw new NullReferenceException();

            ArrayList list = new ArrayList();

            //It is single S/N or not
            if (row["Count"].ToString() == "1")
            {
                list.Add(row["FromSerialNo"].ToString());
            }
            else
            {
                string prefix = "";
                string postfix;
                long snStartNumAsNumber = 0;

                string from = row["FromSerialNo"].ToString();
                CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GetPrefixNumberPostfix(from, out prefix, out postfix, out snStartNumAsNumber);

                int count = CYDETOR.Data.Convert.ToInt32(row["Count"]);
                for (int j = 0; j < count; j++)
                {
                    string sn;
                    if (j == 0)
                    {
                        sn = from;
                    }
                    else
                    {
                        // Later entries are built from the start number plus j. Example:
                        // FromSerialNo SN0098 with Count 3 gives SN0098, then the helper's strings
                        // for 99 and 100, each built from the same prefix and postfix with total
                        // length 6.
                        sn = TelroNex.SerialNumber2.SerialNumberHelper.GetSNNumberInString(from.Length, prefix, postfix, snStartNumAsNumber + j);
                    }
                    list.Add(sn);
                }
            }
            return list;
        }

        /// <summary>
        /// Splits TransferedSN on commas, removes the first entry equal to oldSerialNo and sets
        /// IsExist when one was removed. Entries are not trimmed, so "A, B" holds " B", which
        /// matches only an identical string. Returns null when the trimmed text is empty.
        /// </summary>
        private ArrayList RemoveOldSerialNumberFromTransSerialNumberList(DataRow row, string oldSerialNo, out bool IsExist)
        {
            #region Detect Transfered Serial Number
            string transferedSN = row["TransferedSN"].ToString().Trim();
            ArrayList transferedSNList = null;
            IsExist = false;

            if (transferedSN.Length > 0)
            {
                transferedSNList = new ArrayList(transferedSN.Split(','));

                foreach (string item in transferedSNList)
                {
                    if (item.Equals(oldSerialNo))
                    {
                        // break follows at once, so the enumerator is not advanced after the list
                        // changes.
                        transferedSNList.Remove(item);
                        IsExist = true;
                        break;
                    }
                }
            }
            return transferedSNList;
            #endregion
        }

        /// <summary>
        /// Moves transferred serials, in list order, from a copy of the list into the result while
        /// the helper reports each one within fromSerialNumber..toSerialNumber. It stops at the
        /// first one it rejects, so later in-range entries stay behind. modOriginalList gets what
        /// remains, or null when isListExist is false. Returns the taken serials joined with
        /// commas, or null when none were taken.
        /// </summary>
        private string CreateModifiedSerialNumberTransList(bool isListExist, ArrayList list, out ArrayList modOriginalList, string fromSerialNumber, string toSerialNumber)
        {
            ArrayList modTransferedList = new ArrayList();
            modOriginalList = null;
            string isSNTransfered = "";
            string modString = "";

            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper helper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(this.myDBSetting);

            if (isListExist)
            {
                modOriginalList = new ArrayList(list);
                foreach (string item in list)
                {
                    if (!helper.IsSNTransferedInRange(fromSerialNumber, toSerialNumber, item, out isSNTransfered, true, true))
                    {
                        break;
                    }
                    modTransferedList.Add(item);
                    modOriginalList.Remove(item);
                }
                modString = CYDETOR.Misc.StringHelper.IListToDelimiterString(modTransferedList, ",");
            }

            if (modString == "")
                return null;
            else
                return modString;
        }

        /// <summary>
        /// Fills row as a copy of originalRow, then gives it a new TransKey from the registry
        /// counter and a fresh Guid so it is stored as a separate record; a DBRegistry is created
        /// on each call.
        /// </summary>
        private void NewSerialNumberTransRow(DataRow row, DataRow originalRow, string fromSerialNumber, string toSerialNumber, int count)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
                    
            row.ItemArray = originalRow.ItemArray;
            row["TransKey"] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey().ID, 0);
            row["FromSerialNo"] = fromSerialNumber;
            row["ToSerialNo"] = toSerialNumber;
            row["Count"] = count;
            row["Guid"] = Guid.NewGuid();
        }

        /// <summary>
        /// Rewrites a SerialNoList text whose entries are separated by ", " and are either single
        /// numbers or "from -&gt; to" ranges. Single numbers equal to the old number are replaced;
        /// each range is expanded and, if it holds the old number, split around it with the new
        /// number added after it. Single entries come first in the output, then the ranges in
        /// order. Example: "A1, B1 -&gt; B5" with B3 changed to Z gives "A1, B1 -&gt; B2, B4 -&gt;
        /// B5, Z".
        /// </summary>
        private string CreateModifiedSerialNumberList(string serialNumberList, string oldSerialNumber, string newSerialNumber)
        {
            //Split string by ", "
            //Split string with " -> "
            //Check string if started with old serial no
            //Create modified serial no
            //Connect them together
            ArrayList listToSplit = new ArrayList();
            ArrayList fromSN = new ArrayList();
            ArrayList toSN = new ArrayList();
            StringBuilder sb = new StringBuilder();
            string from = "";
            string to = "";
            string modString = "";

            Regex firstRegex = new Regex(", ");
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList(firstRegex.Split(serialNumberList));

            Regex rangeRegex = new Regex(" -> ");
            foreach (string item in arrayList)
            {
                if (item.Contains(" -> "))
                {
                    foreach (string rangeEnd in rangeRegex.Split(item))
                    {
                        listToSplit.Add(rangeEnd);
                    }
                }
                else
                {
                    if (item.Equals(oldSerialNumber))
                    {
                        sb.Append(newSerialNumber + ", ");
                    }
                    else if (item != String.Empty)
                    {
                        sb.Append(item + ", ");
                    }
                }
            }

            #region Split by list index
            if (listToSplit != null)
            {
                foreach (string serialNumber in listToSplit)
                {
                    // Range ends alternate between from and to. IndexOf returns the first
                    // position, so for "X -> X" both ends report the even index; the Contains
                    // check sends the second X to toSN.
                    if ((listToSplit.IndexOf(serialNumber) % 2) == 0 && !fromSN.Contains(serialNumber))
                    {
                        fromSN.Add(serialNumber);
                    }
                    else
                    {
                        toSN.Add(serialNumber);
                    }
                }
                listToSplit.Clear();
            }
            #endregion

            for (int i = 0; i < fromSN.Count; i++)
            {
                string from1 = fromSN[i].ToString();
                string to1 = toSN[i].ToString();
                // GetCount's result drives the expansion: the first entry is from1 as written, and
                // the rest are generated from its number plus j.
                long count = CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GetCount(from1, to1, true);
                string prefix = "";
                string postfix;
                long snStartNumAsNumber = 0;
                CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GetPrefixNumberPostfix(from1, out prefix, out postfix, out snStartNumAsNumber);

                for (int j = 0; j < count; j++)
                {
                    string sn;
                    if (j == 0)
                    {
                        sn = from1;
                    }
                    else
                    {
                        sn = TelroNex.SerialNumber2.SerialNumberHelper.GetSNNumberInString(from1.Length, prefix, postfix, snStartNumAsNumber + j);
                    }
                    listToSplit.Add(sn);

                    // A one-number range "X -> X" is stored as X twice; the check below uses this
                    // to write it back as "new -> new" when X is the old number.
                    if (from1.Equals(to1) && count == 1)
                    {
                        listToSplit.Add(sn);
                    }
                }

                if (listToSplit.Contains(oldSerialNumber))
                {
                    int index = listToSplit.IndexOf(oldSerialNumber);

                    // Cases: duplicated entry (one-number range) gives "new -> new"; old number
                    // first gives the rest of the range plus the new number; old number last gives
                    // the range without its end plus the new number; in the middle gives two
                    // ranges plus the new number. Example: "B1 -> B2" with B1 changed to Z gives
                    // "B2 -> B2, Z".
                    if (index != listToSplit.Count - 1 && listToSplit[index].Equals(listToSplit[index + 1]))
                    {
                        sb.AppendFormat("{0} -> {1}", newSerialNumber, newSerialNumber);
                    }
                    else if (index == 0)
                    {
                        from = listToSplit[1].ToString();
                        to = listToSplit[listToSplit.Count - 1].ToString();

                        sb.AppendFormat("{0} -> {1}", from, to);
                        sb.AppendFormat(", {0}", newSerialNumber);
                    }
                    else if (index == listToSplit.Count - 1)
                    {
                        from = listToSplit[0].ToString();
                        to = listToSplit[listToSplit.Count - 2].ToString();

                        sb.AppendFormat("{0} -> {1}", from, to);
                        sb.AppendFormat(", {0}", newSerialNumber);
                    }
                    else
                    {
                        from = listToSplit[0].ToString();
                        to = listToSplit[index - 1].ToString();

                        sb.AppendFormat("{0} -> {1}", from, to);


                        from = listToSplit[index + 1].ToString();
                        to = listToSplit[listToSplit.Count - 1].ToString();

                        sb.AppendFormat(", {0} -> {1}", from, to);
                        sb.AppendFormat(", {0}", newSerialNumber);
                    }
                }
                else
                {
                    from = from1;
                    to = to1;

                    sb.AppendFormat("{0} -> {1}", from, to);
                }

                // Separator between ranges; single entries already carry their own trailing ", ".
                if (i != fromSN.Count - 1)
                {
                    sb.Append(", ");
                }

                listToSplit.Clear();
            }

            // Drops the trailing ", " left when the text ends with a single entry, as when there
            // are no ranges.
            if (sb.ToString().EndsWith(", "))
            {
                modString = sb.ToString().Remove(sb.Length - 2);
            }
            else
            {
                modString = sb.ToString();
            }

            return modString;
        }

        /// <summary>
        /// Maps a DocType code to the detail table holding its serial list. SI gives ISSDTL, and an
        /// unlisted code such as XX gives XXDTL. AS gives ASM with no suffix, matching LoadDtlInfo
        /// and UpdateSerialNumberList, which query ASM tables by DocKey.
        /// </summary>
        private string GetTableName(string docType)
        {
            string tableName = "";

            if (docType.Equals("SA"))
            {
                tableName = "ADJ";
            }
            else if (docType.Equals("SI"))
            {
                tableName = "ISS";
            }
            else if (docType.Equals("SR"))
            {
                tableName = "RCV";
            }
            else if (docType.Equals("ST"))
            {
                tableName = "XFER";
            }
            else if (docType.Equals("WO"))
            {
                tableName = "WOFF";
            }
            else if (docType.Equals("CG"))
            {
                tableName = "CSGN";
            }
            else if (docType.Equals("SG"))
            {
                tableName = "SupplierCSGN";
            }
            else if (docType.Equals("OS"))
            {
                tableName = "POS";
            }
            else if (docType.Equals("AS"))
            {
                tableName = "ASM";
            }
            else
            {
                tableName = docType;
            };

            // Any name containing ASM, including an unlisted code that does, is returned without
            // the DTL suffix.
            if (tableName.Contains("ASM"))
            {
                return tableName;
            }
            else
            {
                return tableName + "DTL";
            }
        }

        /// <summary>
        /// The base version reports POS sync as off; the SQL subclass reads a registry value
        /// instead.
        /// </summary>
        public virtual bool IsPosSyncEnable()
        {
            return false;
        }

        /// <summary>
        /// With POS sync module installed, the function returns Outlet Information as below.
        /// Otherwise, returns an empty table.
        /// </summary>
        /// <returns>
        /// SELECT A.[SyncKey],A.[Name],A.[Description],B.[Terminal],B.[ServerName],B.[LoginUser],B.[UseDefaultPwd]
        ///   ,B.[LoginEncryptPassword],B.[DBName],
        ///    (SELECT MIN(C.[LastFinishSyncTime]) FROM [SyncDTL] C WHERE C.[SyncKey] = A.[SyncKey]) AS [LastAllOutletSuccessedSync]
        ///      FROM [Sync] A INNER JOIN [SyncDtl] B ON A.[SyncKey] = B.[SyncKey] AND B.[ISHQ] = 'T'
        /// </returns>
        public virtual DataTable GetSyncTable()
        {
            return new DataTable();
        }

        #region Virtual Protected Methods

        /// <summary>
        /// Protected hooks called by the public wrappers and by the two save steps; the base
        /// returns null or false, so a subclass overrides only what its server needs.
        /// </summary>
        protected virtual DataTable GetSerialNumber(string serialNo, string itemCode)
        {
            return null;
        }

        protected virtual DataTable GetItemTable(string itemCode)
        {
            return null;
        }

        protected virtual DataSet LoadSerialNumberTrans()
        {
            return null;
        }

        protected virtual DataSet LoadSerialNumberTrans(string itemCode)
        {
            return null;
        }

        protected virtual DataSet LoadDtlInfo(string table, string key)
        {
            return null;
        }

        protected virtual bool CheckSerialNumberExist(string serialNo, string itemCode)
        {
            return false;
        }

        protected virtual bool UpdateItemSerialNumber(string oldSerialNumber, string newSerialNumber, string itemCode)
        {
            return false;
        }

        protected virtual bool UpdateItemSerialNumberDtl(string oldSerialNumber, string newSerialNumber, string itemCode)
        {
            return false;
        }

        protected virtual bool UpdateSerialNumberList(string table, string dtlKey, string modString)
        {
            return false;
        }

        protected virtual bool SaveSerialNumberTrans(DataSet ds)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// SQL implementation; each ? in the queries is filled from the trailing arguments of the
        /// DBSetting call.
        /// </summary>
        public class ChangeSerialNumberCommandSQL : ChangeSerialNumberCommand
        {
            public override bool IsPosSyncEnable()
            {
                // A missing registry row gives null, which counts as disabled; otherwise the
                // stored text is converted to a boolean.
                object retPosEnabled = myDBSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID = 65000");

                if (retPosEnabled != null && CYDETOR.Data.Convert.TextToBoolean(retPosEnabled))
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// With POS sync module installed, the function returns Outlet Information as below.
            /// Otherwise, returns an empty table.
            /// </summary>
            /// <returns>
            /// SELECT A.[SyncKey],A.[Name],A.[Description],B.[Terminal],B.[ServerName],B.[LoginUser],B.[UseDefaultPwd]
            ///   ,B.[LoginEncryptPassword],B.[DBName],
            ///    (SELECT MIN(C.[LastFinishSyncTime]) FROM [SyncDTL] C WHERE C.[SyncKey] = A.[SyncKey]) AS [LastAllOutletSuccessedSync]
            ///      FROM [Sync] A INNER JOIN [SyncDtl] B ON A.[SyncKey] = B.[SyncKey] AND B.[ISHQ] = 'T'
            /// </returns>
            public override DataTable GetSyncTable()
            {
                return myDBSetting.GetDataTable(@"SELECT A.[SyncKey],A.[Name],A.[Description],B.[Terminal],B.[ServerName],B.[LoginUser],B.[UseDefaultPwd]
              ,B.[LoginEncryptPassword],B.[DBName],
               (SELECT MIN(C.[LastFinishSyncTime]) FROM [SyncDTL] C WHERE C.[SyncKey] = A.[SyncKey]) AS [LastAllOutletSuccessedSync]
                 FROM [Sync] A INNER JOIN [SyncDtl] B ON A.[SyncKey] = B.[SyncKey] AND B.[ISHQ] = 'T'                 
                 ", false);
            }

            /// <summary>
            /// Partial match: the serial number is wrapped in %, so any stored serial containing it
            /// is returned for that item. The field is replaced by the new table, so
            /// ChangeSerialNumberTable shows the latest lookup.
            /// </summary>
            protected override DataTable GetSerialNumber(string serialNo, string itemCode)
            {
                myChangeSerialNumberTable.Clear();
                myChangeSerialNumberTable = myDBSetting.GetDataTable("SELECT * FROM ItemSerialNo WHERE ItemCode=? AND SerialNumber LIKE ?", false, itemCode, "%" + serialNo + "%");
                return myChangeSerialNumberTable;
            }

            protected override DataTable GetItemTable(string itemCode)
            {
                return myDBSetting.GetDataTable("SELECT * FROM Item WHERE ItemCode=?", false, itemCode);
            }

            protected override DataSet LoadSerialNumberTrans()
            {
                DataSet ds = new DataSet();
                // The table is named SerialNoTrans, the name under which SaveSerialNumberTrans
                // looks it up in a DataSet.
                myDBSetting.LoadDataSet(ds, "SerialNoTrans", "SELECT * FROM SerialNoTrans", true);
                return ds;
            }

            protected override DataSet LoadSerialNumberTrans(string itemCode)
            {
                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "SerialNoTrans", "SELECT * FROM SerialNoTrans Where ItemCode = ?", true, itemCode);
                return ds;
            }



            protected override DataSet LoadDtlInfo(string table, string key)
            {
                DataSet ds = new DataSet();
                string sqlString = "";
                // Brackets the table name and doubles any ] inside it, so the name is read as one
                // identifier. ASM tables are matched on DocKey and the rest on DtlKey, in line
                // with the keys SaveSerialNumberTrans collected.
                string quotedTable = "[" + table.Replace("]", "]]") + "]";

                if (table.Contains("ASM"))
                {
                    sqlString = "SELECT * FROM " + quotedTable + " WHERE DocKey=?";
                }
                else
                {
                    sqlString = "SELECT * FROM " + quotedTable + " WHERE DtlKey=?";
                }
                myDBSetting.LoadDataSet(ds, table, sqlString, true, key);
                return ds;
            }

            protected override bool CheckSerialNumberExist(string serialNo, string itemCode)
            {
                string sqlString = @"SELECT Count(*) FROM ItemSerialNo WHERE SerialNumber=? AND ItemCode=?";

                // Counts exact matches for the item; the scalar is cast straight to int.
                return (((int)myDBSetting.ExecuteScalar(sqlString, serialNo, itemCode)) > 0);
            }

            /// <summary>
            /// Renames the serial in ItemSerialNo in its own transaction. A primary-key exception
            /// is rethrown with a localized duplicate message naming the new number, and a
            /// concurrency error becomes DataAccessException. Returns true only after the commit.
            /// </summary>
            protected override bool UpdateItemSerialNumber(string oldSerialNumber, string newSerialNumber, string itemCode)
            {
                bool result = false;
                try
                {
                    using (DBSetting dbSetting = myDBSetting.StartTransaction())
                    {                        
                        dbSetting.CreateCommand("UPDATE ItemSerialNo SET SerialNumber=? WHERE SerialNumber=? AND ItemCode=?", newSerialNumber, 
                            oldSerialNumber, itemCode).ExecuteNonQuery();
                        dbSetting.Commit();
                        result = true;
                    }
                }
                catch (PrimaryKeyException pke)
                {
                    throw new PrimaryKeyException(CYDETOR.Localization.Localizer.GetString(ChangeSerialNumberString.ErrorDuplicateMasterData, newSerialNumber), "", pke);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(TelroNex.BaseStringId.Error_UpdatingDatabase, new string[] { }), ex);
                }
                return result;
            }

            /// <summary>
            /// Same steps as UpdateItemSerialNumber, applied to ItemSerialNoDtl.
            /// </summary>
            protected override bool UpdateItemSerialNumberDtl(string oldSerialNumber, string newSerialNumber, string itemCode)
            {
                bool result = false;
                try
                {
                    using (DBSetting dbSetting = myDBSetting.StartTransaction())
                    {
                        dbSetting.CreateCommand("UPDATE ItemSerialNoDtl SET SerialNumber=? WHERE SerialNumber=? AND ItemCode=?", newSerialNumber, 
                            oldSerialNumber, itemCode).ExecuteNonQuery();
                        dbSetting.Commit();
                        result = true;
                    }
                }
                catch (PrimaryKeyException pke)
                {
                    throw new PrimaryKeyException(CYDETOR.Localization.Localizer.GetString(ChangeSerialNumberString.ErrorDuplicateMasterData, newSerialNumber), "", pke);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(TelroNex.BaseStringId.Error_UpdatingDatabase, new string[] { }), ex);
                }
                return result;
            }

            /// <summary>
            /// Writes the rebuilt SerialNoList to one detail row. It bracket-quotes the table name
            /// and uses DocKey for ASM tables and DtlKey otherwise, as LoadDtlInfo does.
            /// </summary>
            protected override bool UpdateSerialNumberList(string table, string dtlKey, string modString)
            {
                bool result = false;
                string sqlString = "";
                string quotedTable = "[" + table.Replace("]", "]]") + "]";
                if (table.Contains("ASM"))
                {
                    sqlString = "UPDATE " + quotedTable + " SET SerialNoList=? WHERE DocKey=?";
                }
                else
                {
                    sqlString = "UPDATE " + quotedTable + " SET SerialNoList=? WHERE DtlKey=?";
                }

                try
                {
                    using (DBSetting dbSetting = myDBSetting.StartTransaction(1800))
                    {
                        dbSetting.CreateCommand(sqlString, modString, dtlKey).ExecuteNonQuery();
                        dbSetting.Commit();
                        result = true;
                    }
                }
                catch (PrimaryKeyException pke)
                {
                    throw new PrimaryKeyException(CYDETOR.Localization.Localizer.GetString(TelroNex.BaseStringId.DuplicateKey, dtlKey), "", pke);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(TelroNex.BaseStringId.Error_UpdatingDatabase, new string[] { }), ex);
                }
                return result;
            }

            /// <summary>
            /// Reloads every stored SerialNoTrans row and, in one transaction, updates
            /// FromSerialNo, ToSerialNo, TransferedSN and Count for each DataSet row whose TransKey
            /// already exists. After the commit, those rows are removed from the DataSet table. The
            /// remaining rows, such as those NewSerialNumberTransRow created, are then passed to
            /// SimpleSaveDataTable.
            /// </summary>
            protected override bool SaveSerialNumberTrans(DataSet ds)
            {
                DataTable tableToSave = ds.Tables["SerialNoTrans"];
                DataTable table = LoadSerialNumberTrans().Tables[0];
                ArrayList keyToRemove = new ArrayList();

                bool result = false;

                try
                {
                    using (DBSetting dbSetting = myDBSetting.StartTransaction(1800))
                    {
                        string cmdString = "UPDATE SerialNoTrans SET FromSerialNo=?, ToSerialNo=?, TransferedSN=?, Count=? WHERE TransKey=?";

                        foreach (DataRow row in table.Rows)
                        {
                            foreach (DataRow rowToSave in tableToSave.Rows)
                            {
                                if (rowToSave["TransKey"].Equals(row["TransKey"]))
                                {
                                    dbSetting.CreateCommand(cmdString, rowToSave["FromSerialNo"], rowToSave["ToSerialNo"], rowToSave["TransferedSN"], rowToSave["Count"], rowToSave["TransKey"]).ExecuteNonQuery();
                                    keyToRemove.Add(rowToSave["TransKey"]);
                                    break;
                                }
                            }
                        }

                        dbSetting.Commit();

                        foreach (object key in keyToRemove)
                        {
                            // Rows.Find needs the table's primary key to hold the TransKey values
                            // collected above.
                            tableToSave.Rows.Remove(tableToSave.Rows.Find(key));
                        }

                        myDBSetting.SimpleSaveDataTable(tableToSave, "SELECT * FROM SerialNoTrans");

                    }
                    result = true;
                }
                catch (PrimaryKeyException pke)
                {
                    // The message names the TransKey of the first row still in tableToSave.
                    string transKey = tableToSave.Rows[0]["TransKey"].ToString();
                    throw new PrimaryKeyException(CYDETOR.Localization.Localizer.GetString(TelroNex.BaseStringId.DuplicateKey, "Serial Number Transaction", transKey), "", pke);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(TelroNex.BaseStringId.Error_UpdatingDatabase, new string[] { }), ex);
                }
                return result;
            }
        }
    }
}
