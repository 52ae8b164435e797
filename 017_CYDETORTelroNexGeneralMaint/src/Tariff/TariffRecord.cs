/*
 * Exposes the TariffCode, Description, Desc2 and IsActive columns of one row as untyped properties
 * that read and write the row directly, so writes raise the table's column-change events.
 */
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.Tariff
{
  public class TariffRecord : CYDETOR.TelroNex.Data.BaseRecord
	{
    internal TariffRecord(DataRow row)
      : base(row)
		{
		}

		public object TariffCode
		{
			get { return myRow["TariffCode"]; }
      set { myRow["TariffCode"] = value; }
    }

		public object Description
		{
			get { return myRow["Description"]; }
      set { myRow["Description"] = value; }
    }

		public object Desc2
		{
			get { return myRow["Desc2"]; }
      set { myRow["Desc2"] = value; }
    }

    public object IsActive
		{
			get { return myRow["IsActive"]; }
      set { myRow["IsActive"] = value; }
    }
	}
}
