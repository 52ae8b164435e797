/*
 * Static helpers for the migration: wrapping an object as a JSON HTTP body, turning XML whose
 * records are ROW elements into a string-typed DataTable, finding a node by name in a node list,
 * and packing a year and month into one integer period.
 */
using System;
using System.Data;
using System.Net.Http;
using System.Text;
using System.Xml;

using Newtonsoft.Json;
using CYDETOR.Application;

using TelroNex.Payroll.Migration.Models;

namespace TelroNex.Payroll.Migration.Application
{
    public class AppFunction
    {
        /// <summary>
        /// Serializes with Newtonsoft's default settings into UTF-8 StringContent labelled
        /// application/json.
        /// </summary>
        internal static HttpContent GetHttpContent(Object data)
        {
            return new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
        }

        internal static DataTable ConvertXmlToDataTable(string xml)
        {
            return ConvertXmlToDataTable(xml, null);
        }

        internal static DataTable ConvertXmlToDataTable(string xml, DataTable resultTable)
        {
            // Only the empty string returns null at this point; whitespace-only text still goes on
            // to the parser.
            if (xml == "") return null;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external entities or DTDs named in the XML are not fetched
                // while parsing.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xml);

                // Matches ROW elements at any depth, case-sensitively; when there are none, null
                // is returned even if a table was passed in.
                XmlNodeList rows = xmlDoc.GetElementsByTagName("ROW");
                if (rows == null || rows.Count == 0) return null;

                //handle attributes
                foreach (XmlNode item in rows)
                {
                    // Each ROW attribute becomes a string column the first time its name appears.
                    // ROW A="1" B="x" followed by ROW A="2" gives columns A and B, and the second
                    // row's B is DBNull. A ROW without attributes adds no row.
                    if (item.Attributes.Count > 0)
                    {
                        if (resultTable == null)
                            resultTable = new DataTable();

                        DataRow row = resultTable.NewRow();
                        foreach (XmlAttribute attr in item.Attributes)
                        {
                            string attrName = attr.Name;

                            if (resultTable.Columns[attrName] == null) resultTable.Columns.Add(attrName, typeof(String));
                            row[attrName] = attr.Value;
                        }

                        resultTable.Rows.Add(row);
                    }
                }

                // FIELD elements name columns through attrname; any not already made from ROW
                // attributes are added, so declared columns exist even when no row carried them.
                XmlNodeList fields = xmlDoc.GetElementsByTagName("FIELD");
                if (fields != null && fields.Count > 0)
                {
                    for (int j = 0; j < fields.Count; j++)
                    {
                        string colName = fields[j].Attributes["attrname"]?.Value ?? "";

                        if (colName != "" && resultTable.Columns[colName] == null)
                        {
                            resultTable.Columns.Add(colName, typeof(String));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the message goes to AppMessage.ShowErrorMessage, and the table built
                // so far, which may be partial or null, is still returned.
                AppMessage.ShowErrorMessage(ex.Message);
            }
            return resultTable;
        }

        /// <summary>
        /// Returns the first node in the list whose Name matches exactly and case-sensitively, or
        /// null; descendants are not searched.
        /// </summary>
        private static XmlNode GetXmlChildNodeByName(XmlNodeList nodes, string name)
        {
            XmlNode foundNode = null;
            foreach (XmlNode node in nodes)
            {
                if (node.Name == name)
                {
                    foundNode = node;
                    break;
                }
            }

            return foundNode;
        }


        /// <summary>
        /// The month fills the last two digits: year 12 with month 5 gives 1205. Neither argument
        /// is range-checked.
        /// </summary>
        public static int ConvertYearMonthToPeriod(int Year, int Month)
        {
            return Year * 100 + Month;
        }

    }
}
