/*
 * Writes a DataRow as an XML element whose text markers XmlDocumentParser reads back.
 * WriteStartElement opens the element, writes the key and ImportAction attributes, then adds one
 * child element per non-excluded column. Values are converted through XmlConvert, base64 or a
 * custom converter, with "null" standing for DBNull and "'null'" for the literal text. The element
 * is left open, and the caller must close it with WriteEndElement. AddToMasterXmlDocumentInput
 * gathers referenced keys per document type.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Data;
using System.Collections.Generic;
using CYDETOR.Data;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ImportExport.Xml
{
	// XmlDocumentWriter writes to XML documents
	public static class XmlDocumentWriter
	{
		/// <summary>
		/// firstAttribute must be non-null; an empty string means no key attribute. Both attributes
		/// are written before any child element, because XmlWriter rejects attributes once element
		/// content has started.
		/// </summary>
		public static void WriteStartElement(System.Xml.XmlWriter xmlWriter, string nodeName, string firstAttribute, XmlAction action, DataRow sourceRow, System.Collections.Generic.List<string> excludeColumns, System.Collections.Generic.List<string> booleanColumns, System.Collections.Generic.List<XmlCustomDataTypeColumnConverter> customDataTypeColumnsConverter)
		{
			xmlWriter.WriteStartElement(nodeName);
			
			// the first attribute is usually the Key
			if (firstAttribute.Length > 0)
			{
			    string sTempFirstAttribute = sourceRow[firstAttribute].ToString();
			    // The literal text "null" is checked first and quoted, while DBNull, whose text is
			    // empty, is written as the unquoted marker. This gives the same encoding as the
			    // child elements.
			    if (sourceRow[firstAttribute].ToString() == "null")
			    {
			        sTempFirstAttribute = "'" + "null" + "'";
			    }
			    else if (sourceRow[firstAttribute] == DBNull.Value)
			    {
			        sTempFirstAttribute = "null";
			    }
			    xmlWriter.WriteAttributeString(firstAttribute, sTempFirstAttribute);
			}

			// if there is an action, add an action tag
			if (action != XmlAction.NoAction)
				xmlWriter.WriteAttributeString("ImportAction", action.ToString());
						
				foreach (DataColumn col in sourceRow.Table.Columns)
				{
					if (!excludeColumns.Contains(col.ColumnName))
					{
						// Boolean columns are handled before the DBNull check, so a DBNull in such
						// a column goes through TextToBoolean rather than becoming the "null"
						// marker.
						if (booleanColumns.Contains(col.ColumnName))
						{
							xmlWriter.WriteElementString(col.ColumnName, XmlConvert.ToString(CYDETOR.Data.Convert.TextToBoolean(sourceRow[col])));
						}
						else if (sourceRow[col.ColumnName] == DBNull.Value)
						{
							xmlWriter.WriteElementString(col.ColumnName, "null");
						}
                        else if (string.Compare(sourceRow[col.ColumnName].ToString(), "null") == 0)
                        {
                            // the text "null" is quoted (as in SQL) so it is not read back as a null value
                            xmlWriter.WriteElementString(col.ColumnName, "'" + "null" + "'");
                        }
						else
						{						    
						    // Here the converter is matched by exact, case-sensitive column name.
						    XmlCustomDataTypeColumnConverter colConverter = customDataTypeColumnsConverter.Find(delegate (XmlCustomDataTypeColumnConverter co)
						                                                                                         {
						                                                                                             return co.ColumnName == col.ColumnName;
						                                                                                         });
						    if (colConverter != null)
						    {
						        xmlWriter.WriteElementString(col.ColumnName, colConverter.ToXMLDataTypeHandler(sourceRow[col]));
						    }
						    else
						    {
						        string strValue;
						        if (col.DataType == typeof(Int32))
						        {
						            strValue = XmlConvert.ToString(CYDETOR.Data.Convert.ToInt32(sourceRow[col]));
						        }
						        else if (col.DataType == typeof(Int64))
						        {
						            strValue = XmlConvert.ToString(CYDETOR.Data.Convert.ToInt64(sourceRow[col]));
						        }
						        else if (col.DataType == typeof(decimal))
						        {
						            strValue = XmlConvert.ToString(CYDETOR.Data.Convert.ToDecimal(sourceRow[col]));
						        }
						        else if (col.DataType == typeof(DateTime))
						        {
						            // Unspecified mode writes the date and time without a
						            // time-zone offset.
						            strValue = XmlConvert.ToString(CYDETOR.Data.Convert.ToDateTime(sourceRow[col]), XmlDateTimeSerializationMode.Unspecified);
						        }
						        else if (col.DataType == typeof(byte[]))
						        {
						            strValue = System.Convert.ToBase64String((byte[])sourceRow[col]);
						        }
						        else if ((string.Compare(col.ColumnName, "Note", true) == 0 ||
										 string.Compare(col.ColumnName, "FurtherDescription", true) == 0 ||
										 string.Compare(col.ColumnName, "Fax1", true) == 0 ||
										 string.Compare(col.ColumnName, "Address4", true) == 0))
						        {
						            // Removes every character below code 32 except LF (10) and CR
						            // (13), tab included. Most of these characters are not allowed
						            // in XML 1.0 and would be rejected by an XmlWriter that checks
						            // characters. Replace removes all copies at once, so the
						            // Contains check skips repeats met later in the loop.
						            strValue = sourceRow[col].ToString();
						            char[] strArr = strValue.ToCharArray();
						            for (int i = strArr.Length - 1; i >= 0; i--)
						            {
						                if ((System.Convert.ToInt32(strArr[i]) < 32) & (System.Convert.ToInt32(strArr[i]) != 10) & (System.Convert.ToInt32(strArr[i]) != 13))
						                {
						                    if (strValue.Contains(strArr[i].ToString()))
						                        strValue = strValue.Replace(strArr[i].ToString(), "");
						                }
						            }
						        }
						        else
						        {
						            strValue = sourceRow[col].ToString();
						        }
						        // NUL characters are stripped from every value written on this
						        // path, whatever the column type.
						        strValue = strValue.Replace("\0", "");
						        xmlWriter.WriteElementString(col.ColumnName, strValue);
						    }
						}
					}
				}
		}

		public static void WriteEndElement(System.Xml.XmlWriter xmlWriter)
		{
			xmlWriter.WriteEndElement();
		}

		/// <summary>
		/// An empty inputList changes nothing. Keys are appended to the first entry whose document
		/// type matches without regard to case; duplicates are kept and that entry's action is left
		/// as it was. If no entry matches, a new one is created with XmlAction.Referenced.
		/// </summary>
		public static void AddToMasterXmlDocumentInput(System.Collections.Generic.List<string> inputList, ref System.Collections.Generic.List<XmlDocumentInput> masterXmlDocInput, string documentType)
		{
			if (inputList.Count > 0)
			{
				XmlDocumentInput docInput = masterXmlDocInput.Find(delegate(XmlDocumentInput doc)
				{
					if (string.Compare(doc.DocumentType, documentType, true) == 0)
						return true;
					else
						return false;
				});
				if (docInput != null)
				{
					docInput.AddRangeToKeys(inputList.ToArray());
				}
				else
				{
					masterXmlDocInput.Add(new XmlDocumentInput(documentType, XmlAction.Referenced, inputList.ToArray()));
				}
			}
		}
	}
}
