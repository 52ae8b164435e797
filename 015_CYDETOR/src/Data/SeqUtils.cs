using System;
using System.Data;

namespace CYDETOR.Data
{
	/// <summary>
	/// Chooses the Seq of a new detail line. Lines are numbered SeqStep apart so that a line can
	/// be inserted between two others without renumbering; the rows passed in are the valid
	/// (not deleted) detail rows in Seq order and must have a "Seq" column.
	/// </summary>
	public static class SeqUtils
	{
		/// <summary>
		/// Gap between the Seq of two lines added one after the other.
		/// </summary>
		public const int SeqStep = 16;

		/// <summary>
		/// Gives the Seq for a new line after all rows: the highest Seq plus SeqStep, or SeqStep
		/// when there are no rows. A DBNull Seq counts as 0.
		/// </summary>
		public static int GetLastSeq(DataRow[] rows)
		{
			int max = 0;
			if (rows != null)
			{
				foreach (DataRow row in rows)
				{
					int seq = Convert.ToInt32(row["Seq"]);
					if (seq > max)
						max = seq;
				}
			}
			return max + SeqStep;
		}

		/// <summary>
		/// Gives the Seq for a new line placed at index, that is, before rows[index] and after
		/// rows[index - 1]. An index outside the rows gives GetLastSeq. When there is no free
		/// number between the two neighbours, the rows are first renumbered SeqStep apart
		/// (SeqStep, 2 * SeqStep, ...) in their current order, which changes their Seq column.
		/// </summary>
		public static int GetNewSeqAtThisIndex(int index, DataRow[] rows)
		{
			if (rows == null || index < 0 || index >= rows.Length)
				return GetLastSeq(rows);

			int before = index == 0 ? 0 : Convert.ToInt32(rows[index - 1]["Seq"]);
			int after = Convert.ToInt32(rows[index]["Seq"]);
			if (after - before < 2)
			{
				for (int i = 0; i < rows.Length; i++)
					rows[i]["Seq"] = (i + 1) * SeqStep;
				before = index * SeqStep;
				after = (index + 1) * SeqStep;
			}
			return before + (after - before) / 2;
		}
	}
}
