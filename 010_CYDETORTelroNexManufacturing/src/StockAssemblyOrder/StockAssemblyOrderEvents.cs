/*
 * Defines the argument objects passed to stock assembly order events. These cover general,
 * before-save and before-delete notices, master and detail column changes, new detail rows,
 * details filled from a raw material row, and detail recalculation. Most of them hold the
 * StockAssemblyOrder and hand out a new record wrapper on each property read, so a handler works
 * on the document's own master and detail rows. The before-save and before-delete arguments add an
 * error message and an abort flag, which a handler sets through AbortSave or AbortDelete.
 */
using System.Data;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// Base for the before-save and before-delete arguments; it keeps only the document.
    /// </summary>
    public class StockAssemblyOrderEventArgs
    {
        private StockAssemblyOrder myStock;
        internal StockAssemblyOrderEventArgs(StockAssemblyOrder doc)
        {
            myStock = doc;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                // Read through the document's command on each access rather than stored here.
                return myStock.Command.DBSetting;
            }
        }

        public StockAssemblyOrderRecord MasterRecord
        {
            get
            {
                // Builds a new StockAssemblyOrderRecord on every read, and each one snapshots the
                // valid detail rows at that moment. Hold one instance while looping over
                // DetailCount and GetDetailRecord.
                return new StockAssemblyOrderRecord(myStock);
            }
        }
    }
    public class StockAssemblyOrderBeforeSaveEventArgs : StockAssemblyOrderEventArgs
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Internal, so code in this assembly can read it. It starts false, AbortSave sets it true,
        /// and nothing here sets it back.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private string myErrorMessage = "";

        internal StockAssemblyOrderBeforeSaveEventArgs(StockAssemblyOrder doc, CYDETOR.Data.DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }
        /// <summary>
        /// Returns the setting given to the constructor and hides the base DBSetting, which reads
        /// the setting from the document's command. The two match unless the caller passed a
        /// different setting.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
        public string ErrorMessage
        {
            get
            {
                return myErrorMessage;
            }
            set
            {
                myErrorMessage = value;
            }
        }
        public void AbortSave()
        {
            myAbort = true;
        }
    }


    public class StockAssemblyOrderBeforeDeleteEventArgs : StockAssemblyOrderEventArgs
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Same pattern as the save flag: AbortDelete sets it, and nothing here clears it.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal StockAssemblyOrderBeforeDeleteEventArgs(StockAssemblyOrder doc, CYDETOR.Data.DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
        public string ErrorMessage
        {
            get
            {
                return myErrorMessage;
            }
            set
            {
                myErrorMessage = value;
            }
        }
        public void AbortDelete()
        {
            myAbort = true;
        }
    }


    public class StockAssemblyOrderMasterColumnChangedEventArgs
    {
        private string myColumnName;
        private StockAssemblyOrder myStock;
        /// <summary>
        /// Holds only the changed column's name and the document; the row values are read through
        /// MasterRecord.
        /// </summary>
        internal StockAssemblyOrderMasterColumnChangedEventArgs(string columnName, StockAssemblyOrder doc)
        {
            myColumnName = columnName;
            myStock = doc;
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public StockAssemblyOrderRecord MasterRecord
        {
            get
            {
                return new StockAssemblyOrderRecord(myStock);
            }
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myStock.Command.DBSetting;
            }
        }
    }


    public class StockAssemblyOrderNewDetailEventArgs
    {
        private DataRow myDetailRow;
        private StockAssemblyOrder myStock;
        internal StockAssemblyOrderNewDetailEventArgs(StockAssemblyOrder doc, DataRow detailRow)
        {
            myStock = doc;
            myDetailRow = detailRow;
        }
        public StockAssemblyOrderRecord MasterRecord
        {
            get
            {
                return new StockAssemblyOrderRecord(myStock);
            }
        }

        public StockAssemblyOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                // Each read wraps the same detail row in a new record, which looks up its own
                // decimal setting from the document command's database setting.
                return new StockAssemblyOrderDetailRecord(myStock.Command.DBSetting, myDetailRow);
            }
        }
    }

    public class StockAssemblyOrderAssignNewDetailFromRawMaterialRecordEventArgs
    {
        private StockAssemblyOrder myStock;
        private DataRow myDetailRow;
        private DataRow myBOMRow;
        internal StockAssemblyOrderAssignNewDetailFromRawMaterialRecordEventArgs(StockAssemblyOrder doc, DataRow detailRow, DataRow bomRow)
        {
            myStock = doc;
            myDetailRow = detailRow;
            myBOMRow = bomRow;
        }
        public StockAssemblyOrderRecord MasterRecord
        {
            get
            {
                return new StockAssemblyOrderRecord(myStock);
            }
        }

        public StockAssemblyOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                return new StockAssemblyOrderDetailRecord(myStock.Command.DBSetting, myDetailRow);
            }
        }

        public RawMaterialRecord RawMaterialRecord
        {
            get
            {
                // The BOM row is wrapped as given, alongside the detail row, so both can be
                // reached from one argument.
                return new RawMaterialRecord(myBOMRow);
            }
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myStock.Command.DBSetting;
            }
        }
    }


    public class StockAssemblyOrderDetailColumnChangedEventArgs
    {
        private string myColumnName;
        private DataRow myDetailRow;
        private StockAssemblyOrder myStock;
        internal StockAssemblyOrderDetailColumnChangedEventArgs(string columnName, StockAssemblyOrder doc, DataRow detailRow)
        {
            myColumnName = columnName;
            myStock = doc;
            myDetailRow = detailRow;
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }
        public StockAssemblyOrderRecord MasterRecord
        {
            get
            {
                return new StockAssemblyOrderRecord(myStock);
            }
        }

        public StockAssemblyOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                return new StockAssemblyOrderDetailRecord(myStock.Command.DBSetting, myDetailRow);
            }
        }

    }


    public class StockAssemblyOrderRecalculateDetailEventArgs
    {
        private DataRow myDetailRow;
        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Unlike the other detail arguments, this one gets no document, so it offers no
        /// MasterRecord and takes the database setting directly.
        /// </summary>
        internal StockAssemblyOrderRecalculateDetailEventArgs(CYDETOR.Data.DBSetting dbSetting, DataRow detailRow)
        {
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
        }

        public StockAssemblyOrderDetailRecord CurrentDetailRecord
        {
            get
            {
                return new StockAssemblyOrderDetailRecord(myDBSetting, myDetailRow);
            }
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
    }
}
