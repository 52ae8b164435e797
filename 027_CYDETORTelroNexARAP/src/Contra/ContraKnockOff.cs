using System;
using System.Collections;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.Contra
{
	/// <summary>
	/// The rules a contra's save applies to its knock-offs (ContraDataAccess calls them): each
	/// side's knock-offs add up and match their detail lines, the rate, moving a knock-off's amount
	/// from a document's outstanding to its paid amount and over its lines, the exchange difference
	/// posted per knock-off, and which knock-offs the bad debt check looks at.
	/// </summary>
	public static class ContraKnockOff
	{
		internal const string KNOCKOFFKEY_COL = "KnockOffKey";
		internal const string KNOCKOFFDOCTYPE_COL = "KnockOffDocType";
		internal const string KNOCKOFFDOCKEY_COL = "KnockOffDocKey";
		internal const string KOAMOUNT_COL = "Amount";
		internal const string GAINLOSSDATE_COL = "GainLossDate";
		internal const string KNOCKOFFDTLKEY_COL = "KnockOffDtlKey";
		internal const string LOCALINVOICEAMT_COL = "LocalInvoiceAmt";
		internal const string DOCKEY_COL = "DocKey";
		internal const string LASTMODIFIED_COL = "LastModified";
		internal const string LASTMODIFIEDUSERID_COL = "LastModifiedUserID";
		internal const string XPAYMENTAMT_COL = "PaymentAmt";
		internal const string XOUTSTANDING_COL = "Outstanding";
		internal const string XDTLKEY_COL = "DtlKey";
		internal const string XSEQ_COL = "Seq";
		internal const string XDTLNETAMOUNT_COL = "NetAmount";
		internal const string XDTLKNOCKOFFAMOUNT_COL = "KnockOffAmount";

		public static void CheckCurrencyRate(string currencyCode, decimal rate, string localCurrencyCode, string where)
		{
			if (rate <= 0)
				throw new AppException(Localizer.GetString(ContraString.CurrencyRateSmallerEqualZero, where));
			if (string.Compare(currencyCode, localCurrencyCode, true) == 0 && rate != 1)
				throw new AppException(Localizer.GetString(ContraString.CurrencyRateNotEqualToOne, where));
		}

		/// <summary>
		/// Returns the side's knock-off total. Each knock-off's detail lines must be above zero and
		/// add up to its amount.
		/// </summary>
		public static decimal CheckKnockOffs(DataTable knockOff, DataTable knockOffDetail, bool cancelled, string where, bool arSide)
		{
			decimal total = 0;
			if (knockOff == null)
				return total;
			foreach (DataRow ko in knockOff.Rows)
			{
				if (ko.RowState == DataRowState.Deleted)
					continue;
				if (cancelled)
					throw new AppException(Localizer.GetString(ContraString.UnableHaveKOForContraCancelled, where));
				decimal amount = Convert.ToDecimal(ko[KOAMOUNT_COL]);
				total += amount;
				if (knockOffDetail == null)
					continue;
				decimal detailTotal = 0;
				foreach (DataRow d in knockOffDetail.Select(KNOCKOFFKEY_COL + "=" + Convert.ToInt64(ko[KNOCKOFFKEY_COL])))
				{
					decimal dAmt = Convert.ToDecimal(d[KOAMOUNT_COL]);
					if (dAmt <= 0)
						throw new AppException(Localizer.GetString(arSide ? ContraString.AmtOfARContraKODtlSmallerEqualZero : ContraString.AmtOfAPContraKODtlSmallerEqualZero, where));
					detailTotal += dAmt;
				}
				if (detailTotal != amount)
					throw new AppException(Localizer.GetString(arSide ? ContraString.AmtOfARContraKOShouldBe : ContraString.AmtOfAPContraKOShouldBe, amount, detailTotal, where));
			}
			return total;
		}

		/// <summary>Moves delta from the document's outstanding to its paid amount.</summary>
		public static void ApplyToDocument(DataRow docRow, decimal delta, string userID, DateTime now, bool bUseLastModified)
		{
			if (delta == 0)
				return;
			if (docRow.Table.Columns.Contains(XPAYMENTAMT_COL))
				docRow[XPAYMENTAMT_COL] = Convert.ToDecimal(docRow[XPAYMENTAMT_COL]) + delta;
			docRow[XOUTSTANDING_COL] = Convert.ToDecimal(docRow[XOUTSTANDING_COL]) - delta;
			if (!bUseLastModified && docRow.Table.Columns.Contains(LASTMODIFIED_COL))
				docRow[LASTMODIFIED_COL] = now;
			if (docRow.Table.Columns.Contains(LASTMODIFIEDUSERID_COL) && userID != null)
				docRow[LASTMODIFIEDUSERID_COL] = userID;
		}

		/// <summary>
		/// Releases the knock-off's old detail rows from the document's lines, then spreads amount
		/// over the lines in Seq order, each line taking at most what is still open on it.
		/// </summary>
		public static void SpreadOverDetails(long koKey, decimal amount, DataTable knockOffDetail, DataTable docDetail, long docKey, decimal docRate, DecimalSetting decimalSetting, DBSetting dbSetting)
		{
			if (knockOffDetail == null || docDetail == null)
				return;
			foreach (DataRow old in knockOffDetail.Select(KNOCKOFFKEY_COL + "=" + koKey))
			{
				DataRow line = docDetail.Rows.Find(Convert.ToInt64(old[KNOCKOFFDTLKEY_COL]));
				if (line != null)
					line[XDTLKNOCKOFFAMOUNT_COL] = Convert.ToDecimal(line[XDTLKNOCKOFFAMOUNT_COL]) - Convert.ToDecimal(old[KOAMOUNT_COL]);
				old.Delete();
			}
			if (amount <= 0)
				return;
			DataView lines = new DataView(docDetail, DOCKEY_COL + "=" + docKey, docDetail.Columns.Contains(XSEQ_COL) ? XSEQ_COL : XDTLKEY_COL, DataViewRowState.CurrentRows);
			decimal left = amount;
			DBRegistry reg = null;
			for (int i = 0; i < lines.Count && left > 0; i++)
			{
				DataRow line = lines[i].Row;
				decimal open = Convert.ToDecimal(line[XDTLNETAMOUNT_COL]) - Convert.ToDecimal(line[XDTLKNOCKOFFAMOUNT_COL]);
				decimal take = left > open ? open : left;
				if (take <= 0)
					continue;
				line[XDTLKNOCKOFFAMOUNT_COL] = Convert.ToDecimal(line[XDTLKNOCKOFFAMOUNT_COL]) + take;
				left -= take;
				DataRow d = knockOffDetail.NewRow();
				if (knockOffDetail.Columns.Contains("KnockOffDetailKey"))
				{
					if (reg == null) reg = DBRegistry.Create(dbSetting);
					d["KnockOffDetailKey"] = reg.IncOne(new GlobalUniqueKey());
				}
				d[KNOCKOFFKEY_COL] = koKey;
				d[KNOCKOFFDTLKEY_COL] = line[XDTLKEY_COL];
				d[KOAMOUNT_COL] = take;
				if (knockOffDetail.Columns.Contains(LOCALINVOICEAMT_COL))
					d[LOCALINVOICEAMT_COL] = decimalSetting.RoundCurrency(take * docRate);
				knockOffDetail.Rows.Add(d);
			}
		}

		/// <summary>
		/// The local amount of one side of a contra and its exchange difference on a knock-off:
		/// the amount converted at the contra's rate less the same amount at the document's rate.
		/// A positive result on the A/R side is a gain (the debtor was credited more than the
		/// document booked); on the A/P side it is a loss.
		/// </summary>
		public static decimal ExchangeDifference(decimal amount, decimal contraRate, decimal documentRate, DecimalSetting decimalSetting)
		{
			return decimalSetting.RoundCurrency(amount * contraRate) - decimalSetting.RoundCurrency(amount * documentRate);
		}

		/// <summary>
		/// Knock-offs whose gain/loss date (old or new) falls inside the GST processing range and
		/// that were added, removed, or changed in amount or date.
		/// </summary>
		public static ArrayList KnockOffsToCheck(DataTable knockOff, DateTime min, DateTime max)
		{
			ArrayList list = new ArrayList();
			foreach (DataRow dr in knockOff.Rows)
			{
				if (dr.RowState == DataRowState.Unchanged)
					continue;
				DataRowVersion v = dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
				if (dr[GAINLOSSDATE_COL, v] == DBNull.Value)
					continue;
				DateTime d = System.Convert.ToDateTime(dr[GAINLOSSDATE_COL, v]);
				bool inRange = d >= min && d <= max;
				if (dr.RowState == DataRowState.Modified)
				{
					bool changed = Convert.ToDecimal(dr[KOAMOUNT_COL, DataRowVersion.Original]) != Convert.ToDecimal(dr[KOAMOUNT_COL])
						|| !dr[GAINLOSSDATE_COL, DataRowVersion.Original].Equals(dr[GAINLOSSDATE_COL]);
					if (!changed)
						continue;
					object o = dr[GAINLOSSDATE_COL, DataRowVersion.Original];
					if (o != DBNull.Value)
					{
						DateTime od = System.Convert.ToDateTime(o);
						inRange = inRange || (od >= min && od <= max);
					}
				}
				if (inRange)
					list.Add(dr);
			}
			return list;
		}
	}
}
