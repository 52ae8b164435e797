/*
 * Read-only view over one member DataRow that converts four of its columns into CYDETOR.Data
 * wrapper types each time a property is read.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance
{
    public class MemberListElement
    {
        private DataRow myRow;

        /// <summary>
        /// Only this assembly can build elements, since the constructor is internal; the row needs
        /// MemberNo, Name, MemberType and IsActive columns or the getters throw.
        /// </summary>
        internal MemberListElement(DataRow row)
        {
            myRow = row;
        }

        public DBString MemberNo
        {
            get { return (CYDETOR.Data.Convert.ToDBString(myRow["MemberNo"])); }
        }

        public DBString MemberName
        {
            get { return (CYDETOR.Data.Convert.ToDBString(myRow["Name"])); }
        }

        public DBString MemberType
        {
            get { return (CYDETOR.Data.Convert.ToDBString(myRow["MemberType"])); }
        }

        public DBBoolean IsActive
        {
            get { return (CYDETOR.Data.Convert.ToDBBoolean(myRow["IsActive"])); }
        }
    }
}
