/*
 * Read-only wrapper over one Location row fetched by CommonRecordUtils.GetLocation, giving the
 * location code, descriptions, a four-line address, phone and fax numbers, a contact, a note and
 * an active flag. Each text getter reads its column on demand, and a DBNull column comes back as
 * an empty string. The only converted value is IsActive, which goes through TextToBoolean.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public class LocationRecord : BaseRecord
    {
        internal LocationRecord(DataRow row)
            : base(row)
        {
        }

        /// <summary>
        /// This is the code that GetLocation matched on.
        /// </summary>
        public string Location
        {
            get
            {
                return this.myRow["Location"].ToString();
            }
        }

        public string Description
        {
            get
            {
                return this.myRow["Description"].ToString();
            }
        }

        public string Desc2
        {
            get
            {
                return this.myRow["Desc2"].ToString();
            }
        }

        /// <summary>
        /// The four address lines are separate columns, read one per property with no joining or
        /// trimming.
        /// </summary>
        public string Address1
        {
            get
            {
                return this.myRow["Address1"].ToString();
            }
        }

        public string Address2
        {
            get
            {
                return this.myRow["Address2"].ToString();
            }
        }

        public string Address3
        {
            get
            {
                return this.myRow["Address3"].ToString();
            }
        }

        public string Address4
        {
            get
            {
                return this.myRow["Address4"].ToString();
            }
        }

        /// <summary>
        /// The two phone and two fax columns are kept apart, as on debtor and creditor records.
        /// </summary>
        public string Phone1
        {
            get
            {
                return this.myRow["Phone1"].ToString();
            }
        }

        public string Phone2
        {
            get
            {
                return this.myRow["Phone2"].ToString();
            }
        }

        public string Fax1
        {
            get
            {
                return this.myRow["Fax1"].ToString();
            }
        }

        public string Fax2
        {
            get
            {
                return this.myRow["Fax2"].ToString();
            }
        }

        public string Contact
        {
            get
            {
                return this.myRow["Contact"].ToString();
            }
        }

        public string Note
        {
            get
            {
                return this.myRow["Note"].ToString();
            }
        }

        /// <summary>
        /// The active flag is text in the row and becomes a bool through TextToBoolean.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["IsActive"]);
            }
        }
    }
}
