/*
 * Handles unrealized foreign-currency gain/loss revaluation records. It loads a header row and its
 * rate, document and GL-account rows into one DataSet, saves them with two journal entries and GL
 * transactions in a single database transaction, deletes the newest record together with its
 * postings, and supplies report data. The base class holds shared helpers and the public entry
 * points, and it delegates all data access to virtual methods that the nested SQL subclass
 * overrides. Save checks fiscal dates and stamps the header, then calls SaveData, which numbers
 * the documents, posts, writes all four tables and commits. The second posting is dated the day
 * after DocDate and reverses the document entries, and it also reverses the GL-account entries
 * when ReverseGLPosting is set. Outstanding foreign-currency AR and AP items come from the debtor
 * and creditor aging inquiries, merged into one table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.ARAP.DebtorAging;
using CYDETOR.TelroNex.ARAP.CreditorAging;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.UnrealizedGainLoss {
	/// <summary>
	/// Base command that owns the shared helper fields and the public workflow. Instances come from
	/// Create, which picks the SQL subclass and fills the helpers. The base versions of the data
	/// methods return null or do nothing.
	/// </summary>
	public class UnrealizedGainLossCommand {
		/// <summary>
		/// SQL Server implementation of every data method. Reads go through myDBSetting, and writes
		/// inside Save and Delete go through the transaction-bound DBSetting returned by
		/// StartTransaction.
		/// </summary>
		public class UnrealizedGainLossCommandSQL : UnrealizedGainLossCommand {
			public override DataTable LoadBrowseTable() {
				// Every header row with all columns, used as the browse list.
				return myDBSetting.GetDataTable("SELECT * FROM UnrealizedGainLoss", true);
			}

			/// <summary>
			/// A key of zero or less returns the four tables with schema only and no rows, which is
			/// what NewUnrealizedGainLoss relies on when it passes -1. A positive key returns the
			/// rows for that record. Each table is renamed to the class constant so other methods
			/// can find it by name. The GL-account query inner-joins GLMAST to add CurrencyCode, so
			/// an account row whose AccNo has no GLMAST match does not load.
			/// </summary>
			protected override DataSet LoadData(long unrealizedGainLossKey) {
				DataSet dsUnrealizedGainLoss = new DataSet();
				if (unrealizedGainLossKey <= 0) {
					DataTable dtHeader = myDBSetting.GetSchema("SELECT * FROM UnrealizedGainLoss");
					dtHeader.TableName = UNREALIZED_GAIN_LOSS_TABLE;
					dsUnrealizedGainLoss.Tables.Add(dtHeader);

					DataTable dtRate = myDBSetting.GetSchema("SELECT * FROM UnrealizedGainLossRate");
					dtRate.TableName = UNREALIZED_GAIN_LOSS_RATE_TABLE;
					dsUnrealizedGainLoss.Tables.Add(dtRate);

					DataTable dtDocument = myDBSetting.GetSchema("SELECT * FROM UnrealizedGainLossDocument");
					dtDocument.TableName = UNREALIZED_GAIN_LOSS_DOC_TABLE;
					dsUnrealizedGainLoss.Tables.Add(dtDocument);

					// The schema query uses the same join as the keyed load, so a new record's
					// GL-account table has the CurrencyCode column and matches the shape of a
					// loaded one.
					DataTable dtGLAccount = myDBSetting.GetSchema("SELECT A.*, B.CurrencyCode FROM UnrealizedGainLossGLAccount A, GLMAST B WHERE A.AccNo=B.AccNo");
					dtGLAccount.TableName = UNREALIZED_GAIN_LOSS_GLACCOUNT_TABLE;
					dsUnrealizedGainLoss.Tables.Add(dtGLAccount);
				} else {
					DataTable dtHeader = myDBSetting.GetDataTable("SELECT * FROM UnrealizedGainLoss WHERE UnrealizedGainLossKey=@UnrealizedGainLossKey", true, new SqlParameter("@UnrealizedGainLossKey", unrealizedGainLossKey));
					dtHeader.TableName = UNREALIZED_GAIN_LOSS_TABLE;
					dsUnrealizedGainLoss.Tables.Add(dtHeader);

					DataTable dtRate = myDBSetting.GetDataTable("SELECT * FROM UnrealizedGainLossRate WHERE UnrealizedGainLossKey=@UnrealizedGainLossKey", true, new SqlParameter("@UnrealizedGainLossKey", unrealizedGainLossKey));
					dtRate.TableName = UNREALIZED_GAIN_LOSS_RATE_TABLE;
					dsUnrealizedGainLoss.Tables.Add(dtRate);

					DataTable dtDocument = myDBSetting.GetDataTable("SELECT * FROM UnrealizedGainLossDocument WHERE UnrealizedGainLossKey=@UnrealizedGainLossKey", true, new SqlParameter("@UnrealizedGainLossKey", unrealizedGainLossKey));
					dtDocument.TableName = UNREALIZED_GAIN_LOSS_DOC_TABLE;
					dsUnrealizedGainLoss.Tables.Add(dtDocument);

					DataTable dtGLAccount = myDBSetting.GetDataTable("SELECT A.*, B.CurrencyCode FROM UnrealizedGainLossGLAccount A, GLMAST B WHERE A.AccNo=B.AccNo AND UnrealizedGainLossKey=@UnrealizedGainLossKey", true, new SqlParameter("@UnrealizedGainLossKey", unrealizedGainLossKey));
					dtGLAccount.TableName = UNREALIZED_GAIN_LOSS_GLACCOUNT_TABLE;
					dsUnrealizedGainLoss.Tables.Add(dtGLAccount);
				}
				return dsUnrealizedGainLoss;
			}

			/// <summary>
			/// Sample data for the report designer: the first five headers by ascending key and
			/// only the child rows belonging to those five, so every field is available when
			/// designing a layout.
			/// </summary>
			protected override DataSet LoadDesignReportData() {
				DataSet dsUnrealizedGainLoss = new DataSet();

				DataTable dtHeader = myDBSetting.GetDataTable("SELECT TOP 5 * FROM UnrealizedGainLoss ORDER BY UnrealizedGainLossKey", true);
				dtHeader.TableName = UNREALIZED_GAIN_LOSS_TABLE;
				dsUnrealizedGainLoss.Tables.Add(dtHeader);

				DataTable dtRate = myDBSetting.GetDataTable("SELECT * FROM UnrealizedGainLossRate WHERE UnrealizedGainLossKey IN (SELECT TOP 5 UnrealizedGainLossKey FROM UnrealizedGainLoss ORDER BY UnrealizedGainLossKey)", true);
				dtRate.TableName = UNREALIZED_GAIN_LOSS_RATE_TABLE;
				dsUnrealizedGainLoss.Tables.Add(dtRate);

				DataTable dtDocument = myDBSetting.GetDataTable("SELECT * FROM UnrealizedGainLossDocument WHERE UnrealizedGainLossKey IN (SELECT TOP 5 UnrealizedGainLossKey FROM UnrealizedGainLoss ORDER BY UnrealizedGainLossKey)", true);
				dtDocument.TableName = UNREALIZED_GAIN_LOSS_DOC_TABLE;
				dsUnrealizedGainLoss.Tables.Add(dtDocument);

				DataTable dtGLAccount = myDBSetting.GetDataTable("SELECT A.*, B.CurrencyCode FROM UnrealizedGainLossGLAccount A, GLMAST B WHERE A.AccNo=B.AccNo AND UnrealizedGainLossKey IN (SELECT TOP 5 UnrealizedGainLossKey FROM UnrealizedGainLoss ORDER BY UnrealizedGainLossKey)", true);
				dtGLAccount.TableName = UNREALIZED_GAIN_LOSS_GLACCOUNT_TABLE;
				dsUnrealizedGainLoss.Tables.Add(dtGLAccount);

				return dsUnrealizedGainLoss;
			}

			/// <summary>
			/// Works on a copy so the caller's DataSet keeps its values if validation, numbering or
			/// posting fails. Generated document numbers are copied back only after the transaction
			/// block has finished. A record needs at least one document row or GL-account row, and
			/// its single header row must be at index 0.
			/// </summary>
			protected override void SaveData(DataSet ds, string docNoFormatName) {
				DataSet dsClone = ds.Copy();
				DataTable dtHeader = dsClone.Tables[UNREALIZED_GAIN_LOSS_TABLE];
				DataTable dtDocument = dsClone.Tables[UNREALIZED_GAIN_LOSS_DOC_TABLE];
				DataTable dtRate = dsClone.Tables[UNREALIZED_GAIN_LOSS_RATE_TABLE];
				DataTable dtGLAccount = dsClone.Tables[UNREALIZED_GAIN_LOSS_GLACCOUNT_TABLE];
				if ((dtDocument.Rows.Count == 0) && (dtGLAccount.Rows.Count == 0)) {
					throw new AppException(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_CannotSaveCauseNoUnrealizedGainLoss));
				}

				string jeDocNo = "";
				string jeDocNo2 = "";
				// The header table holds exactly one row, and every posting step reads it as row
				// 0.
				DataRow rw = dtHeader.Rows[0];
				bool newJEDocNo = rw["DocNo"].ToString() == "<<New>>";
				bool newJEDocNo2 = rw["DocNo2"].ToString() == "<<New>>";

				// All four posting accounts must be leaf accounts, and the journal type must be
				// set. These checks run before the transaction starts, so a rejected save opens no
				// transaction and consumes no document number.
				GL.GL gl = GL.GL.Create(myDBSetting);
				if (!gl.IsLeafAccount(rw["UnrealizedGainAccount"].ToString())) {
					throw new AppException(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_InvalidUnrealizedGainAcc));
				}
				if (!gl.IsLeafAccount(rw["UnrealizedLossAccount"].ToString())) {
					throw new AppException(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_InvalidUnrealizedLossAcc));
				}
				if (!gl.IsLeafAccount(rw["GLGainAccount"].ToString())) {
					throw new AppException(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_InvalidUnrealizedGLGainAcc));
				}
				if (!gl.IsLeafAccount(rw["GLLossAccount"].ToString())) {
					throw new AppException(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_InvalidUnrealizedGLLossAcc));
				}
				if (rw["GainLossJournalType"].ToString().Length == 0) {
					throw new AppException(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_InvalidUnrealizedGainLossType));
				}

				// Number increments, journal entries, GL lines and the four table writes all use
				// this transaction-bound setting, so they commit or roll back together.
				// EndTransaction runs in finally whether or not Commit was reached. A SqlException
				// is passed to DataError.HandleSqlException, and any other exception propagates
				// after finally.
				DBSetting dbSetting = myDBSetting.StartTransaction();
				try {
					if (newJEDocNo || newJEDocNo2) {
						Document.Document document = Document.Document.CreateDocument(dbSetting);
						if (newJEDocNo) {
							// Both numbers come from the "JE" series with the same format name.
							// DocNo is numbered on DocDate and DocNo2 on the next day, matching
							// the dates of the two journal entries. For example, a DocDate on the
							// last day of a month gets DocNo2 numbered in the following month.
							jeDocNo = document.IncreaseNextNumber("JE", docNoFormatName, Convert.ToDateTime(rw["DocDate"]));
							rw["DocNo"] = jeDocNo;
						}
						if (newJEDocNo2) {
							DateTime docDate = Convert.ToDateTime(rw["DocDate"]);
							jeDocNo2 = document.IncreaseNextNumber("JE", docNoFormatName, docDate.AddDays(1));
							rw["DocNo2"] = jeDocNo2;
						}
					}
					// PostJournalEntry writes JEKey and JEKey2 into the clone's header, and PostGL
					// may write GLTrxID through GenerateGLTrxID. Both must therefore run before
					// the header is saved, or those keys would not reach the database.
					PostJournalEntry(dbSetting, dsClone);
					PostGL(dbSetting, dsClone);
					// The header is written first, then the documents, rates and GL accounts, each
					// through a plain select on its own table.
					dbSetting.SimpleSaveDataTable(dtHeader, "SELECT * FROM UnrealizedGainLoss");
					dbSetting.SimpleSaveDataTable(dtDocument, "SELECT * FROM UnrealizedGainLossDocument");
					dbSetting.SimpleSaveDataTable(dtRate, "SELECT * FROM UnrealizedGainLossRate");
					dbSetting.SimpleSaveDataTable(dtGLAccount, "SELECT * FROM UnrealizedGainLossGLAccount");
					dbSetting.Commit();
				} catch (SqlException sqlEx) {
					DataError.HandleSqlException(sqlEx);
				} finally {
					dbSetting.EndTransaction();
				}

				// Only the document numbers go back to the caller's DataSet. Keys written into the
				// clone's header during posting stay in the clone.
				if (newJEDocNo) {
					ds.Tables[UNREALIZED_GAIN_LOSS_TABLE].Rows[0]["DocNo"] = jeDocNo;
				}
				if (newJEDocNo2) {
					ds.Tables[UNREALIZED_GAIN_LOSS_TABLE].Rows[0]["DocNo2"] = jeDocNo2;
				}
				// AcceptChanges marks the caller's rows as Unchanged. InternalPostToGL requires
				// this state before it will post.
				ds.AcceptChanges();

				// Runs after the transaction has ended, handing the caller's saved DataSet to the
				// shared AsyncDataSetUpdate with the Save action.
				DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Save);
			}

			/// <summary>
			/// Builds the first journal entry (DocDate, DocNo) with two lines per document row and
			/// two per GL-account row. It may then build a second entry on the following day with
			/// every side swapped. Net-total calculation stays disabled while lines are added and
			/// is re-enabled just before each Save.
			/// </summary>
			private void PostJournalEntry(DBSetting dbSetting, DataSet ds) {
				DataTable dtDocument = ds.Tables["UnrealizedGainLossDocument"];
				DataRow rwHeader = ds.Tables["UnrealizedGainLoss"].Rows[0];

				JournalEntryCommand cmdJournalEntry = JournalEntryCommand.Create(dbSetting);

				JournalEntry journalEntry = cmdJournalEntry.AddNew();
				// The new entry's DocKey is stored as JEKey so DeleteJournalEntry can find the
				// entry later.
				rwHeader["JEKey"] = journalEntry.DocKey;
				journalEntry.DocNo = rwHeader["DocNo"].ToString();
				journalEntry.DocDate = Convert.ToDateTime(rwHeader["DocDate"]);
				journalEntry.Description = rwHeader["Description"].ToString();
				journalEntry.SourceKey = Convert.ToInt64(rwHeader["UnrealizedGainLossKey"]);
				// Source type "UR" plus the record key tie the journal entry back to this
				// revaluation, the same pair that PostGL and DeleteGL use.
				journalEntry.SourceType = "UR";
				journalEntry.DisableCalculateNetTotal();
				// Each document row gives a line on its own AR/AP account and a balancing line on
				// the unrealized gain or loss account. For GainLoss 120, AccNo is debited 120 and
				// UnrealizedGainAccount is credited 120. For -80, AccNo is credited 80 and
				// UnrealizedLossAccount is debited 80. For 0, neither side is set on the first
				// line, and the second line goes to UnrealizedLossAccount with a zero debit.
				foreach (DataRow rwDetail in dtDocument.Rows) {
					decimal gainLoss = Convert.ToDecimal(rwDetail["GainLoss"]);
					string desc = DocumentType.DocTypeToString(rwDetail["DocType"].ToString()) + ": " + rwDetail["DocNo"].ToString();
					JournalEntryDetail detail = journalEntry.AddDetail();
					detail.AccNo = rwDetail["AccNo"].ToString();
					detail.ToAccountRate = 0;
					detail.ProjNo = Convert.ToDBString(rwDetail["ProjNo"]);
					detail.DeptNo = Convert.ToDBString(rwDetail["DeptNo"]);
					if (gainLoss > 0) {
						desc = "Unrealized Gain for " + desc;
						detail.DR = gainLoss;
					} else if (gainLoss < 0) {
						desc = Localizer.GetString(UnrealizedGLStringId.UnrealizedLoss, desc);
						detail.CR = -gainLoss;
					} else {
						desc = Localizer.GetString(UnrealizedGLStringId.NoUnrealizedGain_Loss, desc);
					}
					detail.Description = desc;
					detail.TaxType = DBNull.Value;

					// The balancing line shares the description of the first line and uses the
					// same project and department.
					detail = journalEntry.AddDetail();
					detail.Description = desc;					
					if (gainLoss > 0) {
						detail.AccNo = rwHeader["UnrealizedGainAccount"].ToString();
					} else {
						detail.AccNo = rwHeader["UnrealizedLossAccount"].ToString();
					}
					detail.ToAccountRate = 1;
					detail.ProjNo = Convert.ToDBString(rwDetail["ProjNo"]);
					detail.DeptNo = Convert.ToDBString(rwDetail["DeptNo"]);
					if (gainLoss > 0) {
						detail.CR = gainLoss;
					} else {
						detail.DR = -gainLoss;
					}
					detail.TaxType = DBNull.Value;
				}
				DataTable dtGLAccount = ds.Tables[UNREALIZED_GAIN_LOSS_GLACCOUNT_TABLE];
				// GL-account rows follow the same pattern. The balancing side goes to
				// GLGainAccount or GLLossAccount, the description is the account's own description
				// with a localized prefix, and no project, department or ToAccountRate is set on
				// these lines.
				foreach (DataRow rwGLAccount in dtGLAccount.Rows) {
					decimal gainLoss = Convert.ToDecimal(rwGLAccount["GainLoss"]);
					string desc = myGLHelper.GetAccountDescription(rwGLAccount["AccNo"].ToString());
					JournalEntryDetail detail = journalEntry.AddDetail();
					detail.AccNo = rwGLAccount["AccNo"].ToString();
					detail.ToAccountRate = 0;
					if (gainLoss > 0) {
						desc = Localizer.GetString(UnrealizedGainLossStringId.Code_UnrealizedGain) + desc;
						detail.DR = gainLoss;
					} else if (gainLoss < 0) {
						desc = Localizer.GetString(UnrealizedGainLossStringId.Code_UnrealizedLoss) + desc;
						detail.CR = -gainLoss;
					} else {
						desc = Localizer.GetString(UnrealizedGainLossStringId.Code_NoUnrealizedGain_Loss) + desc;
					}
					detail.Description = desc;
					detail.TaxType = DBNull.Value;

					detail = journalEntry.AddDetail();
					detail.Description = desc;
					if (gainLoss > 0) {
						detail.AccNo = rwHeader["GLGainAccount"].ToString();
					} else {
						detail.AccNo = rwHeader["GLLossAccount"].ToString();
					}
					if (gainLoss > 0) {
						detail.CR = gainLoss;
					} else {
						detail.DR = -gainLoss;
					}
					detail.TaxType = DBNull.Value;
				}
				journalEntry.EnableCalculateNetTotal();
				// The user stored as CreatedUserID on the header is passed as the saving user.
				journalEntry.Save(rwHeader["CreatedUserID"].ToString());

				// The second entry is created when there are document rows, or when
				// ReverseGLPosting is set and there are GL-account rows. Save and DeleteData use
				// the same condition to decide whether the next day must be an open fiscal date.
				// When no second entry is created, JEKey2 is left untouched.
				bool reverseGLPost = Convert.TextToBoolean(rwHeader["ReverseGLPosting"]);
				if (dtDocument.Rows.Count > 0 || (reverseGLPost && dtGLAccount.Rows.Count > 0)) {
					journalEntry = cmdJournalEntry.AddNew();
					rwHeader["JEKey2"] = journalEntry.DocKey;
					journalEntry.DocNo = rwHeader["DocNo2"].ToString();
					// Dated one day after DocDate, numbered with DocNo2, and described through the
					// localized ReverseOf text wrapped around the header description.
					journalEntry.DocDate = Convert.ToDateTime(rwHeader["DocDate"]).AddDays(1);
					journalEntry.Description = Localizer.GetString(UnrealizedGLStringId.ReverseOf, rwHeader["Description"].ToString());
					journalEntry.SourceKey = Convert.ToInt64(rwHeader["UnrealizedGainLossKey"]);
					journalEntry.SourceType = "UR";
					journalEntry.DisableCalculateNetTotal();
					// Same lines as the first entry with debit and credit swapped, so the
					// revaluation is undone on the next day. For GainLoss 120, AccNo is credited
					// 120 and UnrealizedGainAccount is debited 120.
					foreach (DataRow rwDetail in dtDocument.Rows) {
						decimal gainLoss = Convert.ToDecimal(rwDetail["GainLoss"]);
						string desc = DocumentType.DocTypeToString(rwDetail["DocType"].ToString()) + ": " + rwDetail["DocNo"].ToString();
						JournalEntryDetail detail = journalEntry.AddDetail();
						detail.AccNo = rwDetail["AccNo"].ToString();
						detail.ToAccountRate = 0;
						detail.ProjNo = Convert.ToDBString(rwDetail["ProjNo"]);
						detail.DeptNo = Convert.ToDBString(rwDetail["DeptNo"]);
						if (gainLoss > 0) {
							desc = "Unrealized Gain for " + desc;
							detail.CR = gainLoss;
						} else if (gainLoss < 0) {
							desc = Localizer.GetString(UnrealizedGLStringId.UnrealizedLoss, desc);
							detail.DR = -gainLoss;
						} else {
							desc = Localizer.GetString(UnrealizedGLStringId.NoUnrealizedGain_Loss, desc);
						}
						detail.Description = desc;
						detail.TaxType = DBNull.Value;

						detail = journalEntry.AddDetail();
						detail.Description = desc;
						if (gainLoss > 0) {
							detail.AccNo = rwHeader["UnrealizedGainAccount"].ToString();
						} else {
							detail.AccNo = rwHeader["UnrealizedLossAccount"].ToString();
						}
						detail.ToAccountRate = 1;
						detail.ProjNo = Convert.ToDBString(rwDetail["ProjNo"]);
						detail.DeptNo = Convert.ToDBString(rwDetail["DeptNo"]);
						if (gainLoss > 0) {
							detail.DR = gainLoss;
						} else {
							detail.CR = -gainLoss;
						}
						detail.TaxType = DBNull.Value;
					}
					// GL-account lines are reversed only when the header asks for it. Otherwise
					// the second entry holds only document lines.
					if (reverseGLPost) {
						foreach (DataRow rwGLAccount in dtGLAccount.Rows) {
							decimal gainLoss = Convert.ToDecimal(rwGLAccount["GainLoss"]);
							string desc = myGLHelper.GetAccountDescription(rwGLAccount["AccNo"].ToString());
							JournalEntryDetail detail = journalEntry.AddDetail();
							detail.AccNo = rwGLAccount["AccNo"].ToString();
							detail.ToAccountRate = 0;
							if (gainLoss > 0) {
								desc = Localizer.GetString(UnrealizedGainLossStringId.Code_UnrealizedGain) + desc;
								detail.CR = gainLoss;
							} else if (gainLoss < 0) {
								desc = Localizer.GetString(UnrealizedGainLossStringId.Code_UnrealizedLoss) + desc;
								detail.DR = -gainLoss;
							} else {
								desc = Localizer.GetString(UnrealizedGainLossStringId.Code_NoUnrealizedGain_Loss) + desc;
							}
							detail.Description = desc;
							detail.TaxType = DBNull.Value;

							detail = journalEntry.AddDetail();
							detail.Description = desc;
							if (gainLoss > 0) {
								detail.AccNo = rwHeader["GLGainAccount"].ToString();
							} else {
								detail.AccNo = rwHeader["GLLossAccount"].ToString();
							}
							if (gainLoss > 0) {
								detail.DR = gainLoss;
							} else {
								detail.CR = -gainLoss;
							}
							detail.TaxType = DBNull.Value;
						}
					}
					journalEntry.EnableCalculateNetTotal();
					journalEntry.Save(rwHeader["CreatedUserID"].ToString());
				}
			}

			/// <summary>
			/// Returns 0 when the header row is marked deleted. Otherwise a new ID is drawn from
			/// the registry only while GLTrxID is still null, and it is stored on the header, so
			/// repeated calls for the same record return the same ID.
			/// </summary>
			protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting) {
				DataRow rwHeader = ds.Tables[UNREALIZED_GAIN_LOSS_TABLE].Rows[0];
				if (rwHeader.RowState == DataRowState.Deleted) {
					return 0;
				}
				if (rwHeader["GLTrxID"] == DBNull.Value) {
					rwHeader["GLTrxID"] = DBRegistry.Create(dbSetting).IncOne(new GLTrxID());
				}
				return Convert.ToInt64(rwHeader["GLTrxID"]);
			}

			/// <summary>
			/// Before a delete, writes a row to GLTrxIDTrash holding the record's GLTrxID, the
			/// login user, type "UR", the record key and a zipped XML snapshot of the DataSet,
			/// flagged "T" as compressed. Nothing is written when GLTrxID is null. Any exception is
			/// written to the error log and not rethrown, so a failure here does not stop the
			/// deletion.
			/// </summary>
			protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting) {
				DataRow rwHeader = ds.Tables[UNREALIZED_GAIN_LOSS_TABLE].Rows[0];
				try {
					if (rwHeader["GLTrxID"] != DBNull.Value) {
						dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)",
							Convert.ToInt64(rwHeader["GLTrxID"]), myUserAuthentication.LoginUserID, "UR", Convert.ToInt64(rwHeader["UnrealizedGainLossKey"]), SerializeGLTrxIDTrashSourceDataViaMemory(ds), "T");
					}
				} catch (Exception ex) {
					// The log message carries a local-clock timestamp with milliseconds, the
					// GLTrxID, the exception message and the stack trace.
					ErrorLog.WriteMessage(Localizer.GetString(UnrealizedGainLossStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash,
						DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), rwHeader["GLTrxID"].ToString(), ex.Message, ex.StackTrace));
				}
			}

			/// <summary>
			/// Uncompressed XML with an embedded schema, so DeserializeGLTrxIDTrashData can rebuild
			/// the tables without knowing their structure in advance.
			/// </summary>
			protected byte[] SerializeGLTrxIDTrashData(DataSet ds) {
				System.IO.MemoryStream m = new System.IO.MemoryStream();
				ds.WriteXml(m, XmlWriteMode.WriteSchema);
				return m.ToArray();
			}

			/// <summary>
			/// Writes the DataSet as XML with schema into a byte array, then stores it as a single
			/// zip entry named "data". DeserializeGLTrxIDTrashSourceDataViaMemory reads it back by
			/// opening the first entry.
			/// </summary>
			protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds) {
				int BUFFERSIZE = 1024 * 10;
				byte[] b = null;
				System.IO.MemoryStream objStreamZième;
				using (System.IO.MemoryStream m = new System.IO.MemoryStream()) {
					ds.WriteXml(m, XmlWriteMode.WriteSchema);
					b = m.ToArray();
					m.Close();
				}

				objStreamZième = new System.IO.MemoryStream();
				using (System.IO.MemoryStream objStreamRaw = new System.IO.MemoryStream(b)) {
					using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream objZipOutputStream = new
							ICSharpCode.SharpZipLib.Zip.ZipOutputStream(objStreamZième)) {
						ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
						entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry("data");
						entry.Size = objStreamRaw.Length;
						objZipOutputStream.PutNextEntry(entry);

						// Copies the XML in chunks of 1024 * 10 = 10240 bytes until the running
						// count reaches the stream length. For 25,000 bytes the count goes 10240,
						// 20480, 25000.
						byte[] buffer = new byte[BUFFERSIZE];
						int bytesRead = objStreamRaw.Read(buffer, 0, buffer.Length);
						objZipOutputStream.Write(buffer, 0, bytesRead);
						while (bytesRead < objStreamRaw.Length) {
							int newBytes = objStreamRaw.Read(buffer, 0, buffer.Length);
							objZipOutputStream.Write(buffer, 0, newBytes);
							bytesRead += newBytes;
						}
						// Closing the zip stream finishes the archive before its bytes are taken
						// from the target stream below.
						objZipOutputStream.Close();
					}
					objStreamRaw.Close();
				}
				return objStreamZième.GetBuffer();
			}

			/// <summary>
			/// An empty array yields an empty DataSet. Otherwise the bytes are read as plain XML,
			/// with the schema carried inside them.
			/// </summary>
			protected DataSet DeserializeGLTrxIDTrashData(byte[] data) {
				DataSet result = new DataSet();
				byte[] recCompressed = data;
				if (recCompressed.Length > 0) {
					System.IO.MemoryStream r = new System.IO.MemoryStream(recCompressed);
					result.ReadXml(r);
				}
				return result;
			}

			/// <summary>
			/// Unzips the first entry into memory and reads it as XML with schema. An empty array
			/// yields an empty DataSet. Inside the loop, BUFFERSIZE holds the byte count of each
			/// Read, and the loop stops when Read returns 0.
			/// </summary>
			protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data) {
				DataSet result = new DataSet();
				byte[] recCompressed = data;
				if (recCompressed.Length > 0) {
					byte[] b;
					int BUFFERSIZE = 1024 * 10;
					System.IO.MemoryStream objStreamZième = new System.IO.MemoryStream(recCompressed);
					using (ICSharpCode.SharpZipLib.Zip.ZipInputStream objZidInputStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(objStreamZième)) {
						objZidInputStream.GetNextEntry();
						using (System.IO.MemoryStream m = new System.IO.MemoryStream()) {
							byte[] buffer = new byte[BUFFERSIZE];
							while ((BUFFERSIZE = objZidInputStream.Read(buffer, 0, buffer.Length)) > 0) {
								m.Write(buffer, 0, BUFFERSIZE);
							}
							b = m.ToArray();
							m.Close();
						}
						using (System.IO.MemoryStream objStreamRaw = new System.IO.MemoryStream(b)) {
							result.ReadXml(objStreamRaw);
							objStreamRaw.Close();
						}
						objZidInputStream.Close();
					}
				}
				return result;
			}

			/// <summary>
			/// Fills a GLTrans for source "UR", the record key and GLTrxID, then hands it to
			/// GLTransCommand.AddReplace. There are four passes: document rows on DocDate/DocNo,
			/// GL-account rows on DocDate/DocNo, document rows reversed on the next day with
			/// DocNo2, and GL-account rows reversed only when ReverseGLPosting is set. Rows with
			/// zero GainLoss are skipped here, unlike in the journal entry. All amounts are in the
			/// local currency.
			/// </summary>
			protected override void PostGL(DBSetting dbSetting, DataSet ds) {
				DataTable dtDocument = ds.Tables["UnrealizedGainLossDocument"];
				DataRow rwHeader = ds.Tables["UnrealizedGainLoss"].Rows[0];

				long unrealizedGainLossKey = Convert.ToInt64(rwHeader["UnrealizedGainLossKey"]);
				long glTrxID = Convert.ToInt64(rwHeader["GLTrxID"]);

				GLTrans glTrans = new GLTrans("UR", unrealizedGainLossKey, glTrxID, dbSetting);
				string currencyCode = myGeneralSetting.LocalCurrencyCode;
				DateTime docDate = Convert.ToDateTime(rwHeader["DocDate"]);
				string docNo = rwHeader["DocNo"].ToString();
				// Each pair of entries shares one linking ID. The counter starts one below the
				// first key and is incremented before each pair, so the first pair uses firstDEKey
				// itself. If NewDEKey returns 500, the pairs get 500, 501, 502 and so on.
				long firstDEKey = glTrans.NewDEKey();
				long debitCreditLinkingID = firstDEKey - 1;
				foreach (DataRow rw in dtDocument.Rows) {
					long dtlKey = Convert.ToInt64(rw["DtlKey"]);
					decimal gainLoss = Convert.ToDecimal(rw["GainLoss"]);
					if (gainLoss == 0) {
						continue;
					}
					string desc = DocumentType.DocTypeToString(rw["DocType"].ToString()) + ": " + rw["DocNo"].ToString();
					string journalType = rwHeader["GainLossJournalType"].ToString();
					string grAccount;
					if (gainLoss > 0) {
						desc = "Unrealized Gain for " + desc;
						grAccount = rwHeader["UnrealizedGainAccount"].ToString();
					} else {
						desc = "Unrealized Loss for " + desc;
						grAccount = rwHeader["UnrealizedLossAccount"].ToString();
					}
					debitCreditLinkingID++;
					// The AR/AP account receives the signed gainLoss and the gain or loss account
					// receives its negation. With 120, AccNo gets +120 and UnrealizedGainAccount
					// gets -120, matching the debit and credit of the journal entry.
					glTrans.AddSingleEntry(debitCreditLinkingID, rw["AccNo"].ToString(), grAccount, journalType, rw["ProjNo"], rw["DeptNo"], currencyCode, 0, 1,
						gainLoss, docDate, desc, docNo, "", null, dtlKey);
					glTrans.AddSingleEntry(debitCreditLinkingID, grAccount, rw["AccNo"].ToString(), journalType, rw["ProjNo"], rw["DeptNo"], currencyCode, 1, 1,
						-gainLoss, docDate, desc, docNo, "", null, dtlKey);
				}

				// GL-account rows are posted without project or department, so both are passed as
				// DBNull.
				DataTable dtGLAccount = ds.Tables["UnrealizedGainLossGLAccount"];
				foreach (DataRow rwGLAccount in dtGLAccount.Rows) {
					long dtlKey = Convert.ToInt64(rwGLAccount["DtlKey"]);
					decimal gainLoss = Convert.ToDecimal(rwGLAccount["GainLoss"]);
					if (gainLoss == 0) {
						continue;
					}
					string desc = myGLHelper.GetAccountDescription(rwGLAccount["AccNo"].ToString());
					string journalType = rwHeader["GainLossJournalType"].ToString();
					string glAccount;
					if (gainLoss > 0) {
						desc = Localizer.GetString(UnrealizedGainLossStringId.Code_UnrealizedGain) + desc;
						glAccount = rwHeader["GLGainAccount"].ToString();
					} else {
						desc = Localizer.GetString(UnrealizedGainLossStringId.Code_UnrealizedLoss) + desc;
						glAccount = rwHeader["GLLossAccount"].ToString();
					}
					debitCreditLinkingID++;
					glTrans.AddSingleEntry(debitCreditLinkingID, rwGLAccount["AccNo"].ToString(), glAccount, journalType, DBNull.Value, DBNull.Value, currencyCode, 0, 1,
						gainLoss, docDate, desc, docNo, "", null, dtlKey);
					glTrans.AddSingleEntry(debitCreditLinkingID, glAccount, rwGLAccount["AccNo"].ToString(), journalType, DBNull.Value, DBNull.Value, currencyCode, 1, 1,
						-gainLoss, docDate, desc, docNo, "", null, dtlKey);
				}

				// From here on, entries use the reversal date (DocDate + 1) and DocNo2, matching
				// the second journal entry.
				docDate = Convert.ToDateTime(rwHeader["DocDate"]).AddDays(1);
				docNo = rwHeader["DocNo2"].ToString();
				foreach (DataRow rw in dtDocument.Rows) {
					long dtlKey = Convert.ToInt64(rw["DtlKey"]);
					decimal gainLoss = Convert.ToDecimal(rw["GainLoss"]);
					if (gainLoss == 0) {
						continue;
					}
					string desc = DocumentType.DocTypeToString(rw["DocType"].ToString()) + ": " + rw["DocNo"].ToString();
					string journalType = rwHeader["GainLossJournalType"].ToString();
					string grAccount;
					if (gainLoss > 0) {
						desc = "Unrealized Gain for " + desc;
						grAccount = rwHeader["UnrealizedGainAccount"].ToString();
					} else {
						desc = "Unrealized Loss for " + desc;
						grAccount = rwHeader["UnrealizedLossAccount"].ToString();
					}
					debitCreditLinkingID++;
					// Signs are swapped compared with the first pass: AccNo gets -gainLoss and the
					// gain or loss account gets +gainLoss.
					glTrans.AddSingleEntry(debitCreditLinkingID, rw["AccNo"].ToString(), grAccount, journalType, rw["ProjNo"], rw["DeptNo"], currencyCode, 0, 1,
						-gainLoss, docDate, desc, docNo, "", null, dtlKey);
					glTrans.AddSingleEntry(debitCreditLinkingID, grAccount, rw["AccNo"].ToString(), journalType, rw["ProjNo"], rw["DeptNo"], currencyCode, 1, 1,
						gainLoss, docDate, desc, docNo, "", null, dtlKey);
				}

				// Same condition that PostJournalEntry uses for reversing GL-account lines, so the
				// journal entry and the GL lines agree.
				if (Convert.TextToBoolean(rwHeader["ReverseGLPosting"])) {
					foreach (DataRow rwGLAccount in dtGLAccount.Rows) {
						long dtlKey = Convert.ToInt64(rwGLAccount["DtlKey"]);
						decimal gainLoss = Convert.ToDecimal(rwGLAccount["GainLoss"]);
						if (gainLoss == 0) {
							continue;
						}
						string desc = myGLHelper.GetAccountDescription(rwGLAccount["AccNo"].ToString());
						string journalType = rwHeader["GainLossJournalType"].ToString();
						string glAccount;
						if (gainLoss > 0) {
							desc = Localizer.GetString(UnrealizedGainLossStringId.Code_UnrealizedGain) + desc;
							glAccount = rwHeader["GLGainAccount"].ToString();
						} else {
							desc = Localizer.GetString(UnrealizedGainLossStringId.Code_UnrealizedLoss) + desc;
							glAccount = rwHeader["GLLossAccount"].ToString();
						}
						debitCreditLinkingID++;
						glTrans.AddSingleEntry(debitCreditLinkingID, rwGLAccount["AccNo"].ToString(), glAccount, journalType, DBNull.Value, DBNull.Value, currencyCode, 0, 1,
							-gainLoss, docDate, desc, docNo, "", null, dtlKey);
						glTrans.AddSingleEntry(debitCreditLinkingID, glAccount, rwGLAccount["AccNo"].ToString(), journalType, DBNull.Value, DBNull.Value, currencyCode, 1, 1,
							gainLoss, docDate, desc, docNo, "", null, dtlKey);
					}
				}

				GLTransCommand cmdGLTrans = GLTransCommand.Create(dbSetting);
				// A GLTrxID is assigned only when there is at least one line and the GLTrans has
				// none yet. GenerateGLTrxID also writes it onto the header, so SaveData stores it
				// with the record.
				if (glTrans.Count > 0 && glTrans.GLTrxId == 0) {
					glTrans.GLTrxId = GenerateGLTrxID(ds, dbSetting);
				}
				cmdGLTrans.AddReplace(glTrans, rwHeader["CreatedUserID"].ToString());
				// Passes the count of linking IDs used beyond the first to NewDEKey. For example,
				// with firstDEKey 500 and the last pair at 502, the call is NewDEKey(2); with one
				// pair or none, the call is skipped.
				if (debitCreditLinkingID - firstDEKey > 0) {
					glTrans.NewDEKey((uint) (debitCreditLinkingID - firstDEKey));
				}
			}

			/// <summary>
			/// Only the newest record (highest key) can be deleted. Inside one transaction it
			/// checks the fiscal dates, writes the trash snapshot, removes both journal entries and
			/// all "UR" GL lines, then deletes the rows from all four tables. A missing header
			/// throws DeletionAborted. That exception is not a SqlException, so the transaction
			/// ends without Commit.
			/// </summary>
			public override void DeleteData(long unrealizedGainLossKey) {
				if (!IsLastUnrealizedGainLoss(unrealizedGainLossKey)) {
					throw new AppException(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_CannotDelete));
				}

				DataSet ds = null;
				DBSetting dbSetting = myDBSetting.StartTransaction();
				try {
					ds = LoadData(unrealizedGainLossKey);
					if (ds.Tables[UNREALIZED_GAIN_LOSS_TABLE].Rows.Count > 0) {
						DataTable dtHeader = ds.Tables[UNREALIZED_GAIN_LOSS_TABLE];
						DataTable dtDetail = ds.Tables[UNREALIZED_GAIN_LOSS_DOC_TABLE];
						DateTime deleteDate = Convert.ToDateTime(dtHeader.Rows[0]["DocDate"]);
						myFiscalYear.CheckTransactionDate(deleteDate, UNREALIZED_GAIN_LOSS_TABLE, dbSetting);
						// The next day is checked only when a second journal entry would have been
						// posted. This is the same condition used in Save and PostJournalEntry.
						if (dtDetail.Rows.Count > 0 ||
							(Convert.TextToBoolean(dtHeader.Rows[0]["ReverseGLPosting"]) && ds.Tables[UNREALIZED_GAIN_LOSS_GLACCOUNT_TABLE].Rows.Count > 0)) {
							myFiscalYear.CheckTransactionDate(deleteDate.AddDays(1), UNREALIZED_GAIN_LOSS_TABLE, dbSetting);
						}
						// The trash snapshot is taken before anything is deleted, while the loaded
						// DataSet still reflects the stored record.
						PostGLTrxIDTrash(ds, dbSetting);
						DeleteJournalEntry(dbSetting, dtHeader);
						DeleteGL(dbSetting, unrealizedGainLossKey);
						dbSetting.ExecuteNonQuery("DELETE FROM UnrealizedGainLoss WHERE UnrealizedGainLossKey=@UnrealizedGainLossKey",
							new SqlParameter("@UnrealizedGainLossKey", unrealizedGainLossKey));
						dbSetting.ExecuteNonQuery("DELETE FROM UnrealizedGainLossDocument WHERE UnrealizedGainLossKey=@UnrealizedGainLossKey",
							new SqlParameter("@UnrealizedGainLossKey", unrealizedGainLossKey));
						dbSetting.ExecuteNonQuery("DELETE FROM UnrealizedGainLossRate WHERE UnrealizedGainLossKey=@UnrealizedGainLossKey",
							new SqlParameter("@UnrealizedGainLossKey", unrealizedGainLossKey));
						dbSetting.ExecuteNonQuery("DELETE FROM UnrealizedGainLossGLAccount WHERE UnrealizedGainLossKey=@UnrealizedGainLossKey",
							new SqlParameter("@UnrealizedGainLossKey", unrealizedGainLossKey));
					} else {
						throw new AppException(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_DeletionAborted));
					}
					dbSetting.Commit();
				} catch (SqlException sqlEx) {
					DataError.HandleSqlException(sqlEx);
				} finally {
					dbSetting.EndTransaction();
				}

				// After the transaction block, the loaded DataSet goes to the shared
				// AsyncDataSetUpdate with the Delete action.
				if (ds != null) {
					DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
				}
			}

			/// <summary>
			/// Deletes the first journal entry by JEKey, then the second one only when JEKey2 is
			/// positive, since a record can have no second entry. If the first delete raises
			/// DBConcurrencyException, the handler below swallows it and the second delete is not
			/// attempted.
			/// </summary>
			private void DeleteJournalEntry(DBSetting dbSetting, DataTable revalueTable) {
				DataRow rwaHeader = revalueTable.Rows[0];
				JournalEntryCommand cmdJournalEntry = JournalEntryCommand.Create(dbSetting);
				try {
					InternalJournalEntryCommandHelper.DeleteByDocKey(cmdJournalEntry, Convert.ToInt64(rwaHeader["JEKey"]));
					long jeKey2 = Convert.ToInt64(rwaHeader["JEKey2"]);
					if(jeKey2 > 0) {
						InternalJournalEntryCommandHelper.DeleteByDocKey(cmdJournalEntry, jeKey2);
					}
				} catch (DBConcurrencyException) {
					//Journal Entry has already been deleted; no action needed.
				}

			}

			/// <summary>
			/// Removes every GL line posted under source "UR" for this key, covering both the
			/// DocDate and the next-day postings.
			/// </summary>
			private void DeleteGL(DBSetting dbSetting, long unrealizedGainLossKey) {
				GLTransCommand cmdGLTrans = GLTransCommand.Create(dbSetting);
				cmdGLTrans.Remove("UR", unrealizedGainLossKey);
			}

			/// <summary>
			/// Acts only on the record with the highest key, the same record
			/// IsLastUnrealizedGainLoss treats as deletable.
			/// </summary>
			public override void IncRefCount() {
				myDBSetting.ExecuteNonQuery("UPDATE UnrealizedGainLoss SET RefCount=RefCount+1 WHERE UnrealizedGainLossKey IN (SELECT TOP 1 UnrealizedGainLossKey FROM UnrealizedGainLoss ORDER BY UnrealizedGainLossKey DESC)");
			}

			/// <summary>
			/// The RefCount&gt;0 guard keeps the count from going below zero.
			/// </summary>
			public override void DecRefCount() {
				myDBSetting.ExecuteNonQuery("UPDATE UnrealizedGainLoss SET RefCount=RefCount-1 WHERE RefCount>0 AND UnrealizedGainLossKey IN (SELECT TOP 1 UnrealizedGainLossKey FROM UnrealizedGainLoss ORDER BY UnrealizedGainLossKey DESC)");
			}

			/// <summary>
			/// "Last" means the highest key, not the latest DocDate. Callers treat a null result as
			/// meaning there are no records yet.
			/// </summary>
			internal override DataRow LoadLastUnrealizedGainLossRow() {
				return myDBSetting.GetFirstDataRow("SELECT TOP 1 * FROM UnrealizedGainLoss ORDER BY UnrealizedGainLossKey DESC");
			}

			/// <summary>
			/// Every currency except the local one, with its bank buy and sell rates.
			/// NewUnrealizedGainLoss turns these into the new record's rate rows.
			/// </summary>
			protected override DataTable LoadForeignCurrencyTable() {
				return myDBSetting.GetDataTable("SELECT CurrencyCode, BankBuyRate, BankSellRate FROM CURRENCY WHERE CurrencyCode<>@LocalCurrencyCode",
					true, new SqlParameter("@LocalCurrencyCode", myGeneralSetting.LocalCurrencyCode));
			}
			
			/// <summary>
			/// Builds one table of foreign-currency AR and AP items outstanding at revalueDate. For
			/// each side it copies the aging Detail rows, adds AccNo, CompanyName, Category, ProjNo
			/// and DeptNo, drops local-currency rows, renames document types, and takes project and
			/// department from the source document. The creditor rows are then appended to the
			/// debtor table.
			/// </summary>
			internal override DataTable LoadOutstandingARAPFCTransaction(DateTime revalueDate) {
				DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(myDBSetting);

				//Debtor AR Transaction
				DebtorAging debtorAging = DebtorAging.Create(myDBSetting);
				InternalDebtorAgingCriteria criteria = new InternalDebtorAgingCriteria(myDBSetting);
				criteria.ReportDate = revalueDate;
				debtorAging.Inquire(criteria, null, false);

				// The aging result is copied so the added columns and deletions do not touch the
				// inquiry's own table.
				DataTable dt = debtorAging.ResultDataSet.Tables["Detail"].Copy();
				dt.Columns.Add("AccNo", typeof(string));
				dt.Columns.Add("CompanyName", typeof(string));
				dt.Columns.Add("Category", typeof(string));
				dt.Columns.Add("ProjNo", typeof(string));
				dt.Columns.Add("DeptNo", typeof(string));

				DataTable dtMaster = debtorAging.ResultDataSet.Tables["Master"];
				// Keying Master on AccNo lets Rows.Find look up each company name by DebtorCode.
				dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["AccNo"] };
				// Walks backwards because rows are deleted during the loop. Deleted rows stay in
				// the collection until AcceptChanges and are skipped by the RowState check. The
				// currency comparison ignores case.
				for (int i = dt.Rows.Count - 1; i >= 0; i--) {
					DataRow rw = dt.Rows[i];
					if (rw.RowState == DataRowState.Deleted) {
						continue;
					}
					if (string.Compare(rw["CurrencyCode"].ToString(), myGeneralSetting.LocalCurrencyCode, true) == 0) {
						rw.Delete();
						continue;
					}
					rw["AccNo"] = rw["DebtorCode"];
					rw["Category"] = "AR";
					DataRow rwDebtor = dtMaster.Rows.Find(rw["DebtorCode"].ToString());
					if (rwDebtor != null) {
						rw["CompanyName"] = rwDebtor["CompanyName"];
					}
					object prj = DBNull.Value;
					object dept = DBNull.Value;
					string docType = rw["DocType"].ToString();
					long docKey = Convert.ToInt64(rw["DocKey"]);
					// Each source type gets this module's type code, and project and department
					// come from the first detail line by Seq, or from the document header for
					// payment, contra and refund types.
					if (docType == "IN") {
						rw["DocType"] = "RI";
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo FROM ARInvoiceDTL WHERE DocKey=? ORDER BY Seq", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
						}
					} else if (docType == "OR") {
						rw["DocType"] = "RP";
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo, ToDebtorRate FROM ARPayment WHERE DocKey=?", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
							// Outstanding is divided by the document's ToDebtorRate and rounded to
							// currency precision. The conversion is skipped when Outstanding is
							// null or the rate is zero. For example, 500 at rate 1.25 becomes 400.
							if (rw["Outstanding"] != DBNull.Value && Convert.ToDecimal(dtlRw["ToDebtorRate"]) != 0) {
								rw["Outstanding"] = decimalSetting.RoundCurrency(Convert.ToDecimal(rw["Outstanding"])/Convert.ToDecimal(dtlRw["ToDebtorRate"]));
							}
						}
					} else if (docType == "CN") {
						rw["DocType"] = "RC";
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo FROM ARCNDTL WHERE DocKey=? ORDER BY Seq", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
						}
					} else if (docType == "DN") {
						rw["DocType"] = "RD";
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo FROM ARDNDTL WHERE DocKey=? ORDER BY Seq", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
						}
					} else if (docType == "CON") {
						rw["DocType"] = "CT";
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo FROM ARAPContra WHERE DocKey=?", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
						}
					} else if (docType == "RF") {
						rw["DocType"] = "RF";
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo, ToDebtorRate FROM ARRefund WHERE DocKey=?", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
							if (rw["Outstanding"] != DBNull.Value && Convert.ToDecimal(dtlRw["ToDebtorRate"]) != 0) {
								rw["Outstanding"] = decimalSetting.RoundCurrency(Convert.ToDecimal(rw["Outstanding"]) / Convert.ToDecimal(dtlRw["ToDebtorRate"]));
							}
						}
					} else if (docType == "RCHQ") {
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo, ToDebtorRate FROM ARPayment WHERE DocKey=?", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
							rw["DocType"] = "RP";
							if (rw["Outstanding"] != DBNull.Value && Convert.ToDecimal(dtlRw["ToDebtorRate"]) != 0) {
								rw["Outstanding"] = decimalSetting.RoundCurrency(Convert.ToDecimal(rw["Outstanding"]) / Convert.ToDecimal(dtlRw["ToDebtorRate"]));
							}
						} else {
							dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo, ToDebtorRate FROM ARRefund WHERE DocKey=?", docKey);
							if (dtlRw != null) {
								prj = dtlRw["ProjNo"];
								dept = dtlRw["DeptNo"];
								rw["DocType"] = "RF";
								if (rw["Outstanding"] != DBNull.Value && Convert.ToDecimal(dtlRw["ToDebtorRate"]) != 0) {
									rw["Outstanding"] = decimalSetting.RoundCurrency(Convert.ToDecimal(rw["Outstanding"]) / Convert.ToDecimal(dtlRw["ToDebtorRate"]));
								}
							} else {
								rw["DocType"] = "RP";
							}
						}
					}
					// Rows whose type matched none of the cases keep their DocType and get null
					// project and department.
					rw["ProjNo"] = prj;
					rw["DeptNo"] = dept;
					rw.EndEdit();
				}
				// DebtorCode is no longer needed once it has been copied into AccNo. AcceptChanges
				// then physically removes the deleted local-currency rows.
				dt.Columns.Remove("DebtorCode");
				dt.AcceptChanges();

				// The debtor table becomes the result, and the creditor rows are imported into it
				// below.
				DataTable targetDataTable = dt;

				//Creditor AP Transaction
				CreditorAging creditorAging = CreditorAging.Create(myDBSetting);
				InternalCreditorAgingCriteria criteria1 = new InternalCreditorAgingCriteria(myDBSetting);
				criteria1.ReportDate = revalueDate;
				creditorAging.Inquire(criteria1, null, false);

				dt = creditorAging.ResultDataSet.Tables["Detail"].Copy();
				dt.Columns.Add("AccNo", typeof(string));
				dt.Columns.Add("CompanyName", typeof(string));
				dt.Columns.Add("Category", typeof(string));
				dt.Columns.Add("ProjNo", typeof(string));
				dt.Columns.Add("DeptNo", typeof(string));

				dtMaster = creditorAging.ResultDataSet.Tables["Master"];
				dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["AccNo"] };
				for (int i = dt.Rows.Count - 1; i >= 0; i--) {
					DataRow rw = dt.Rows[i];
					if (rw.RowState == DataRowState.Deleted) {
						continue;
					}
					if (string.Compare(rw["CurrencyCode"].ToString(), myGeneralSetting.LocalCurrencyCode, true) == 0) {
						rw.Delete();
						continue;
					}
					rw["AccNo"] = rw["CreditorCode"];
					rw["Category"] = "AP";
					DataRow rwCreditor = dtMaster.Rows.Find(rw["CreditorCode"].ToString());
					if (rwCreditor != null) {
						rw["CompanyName"] = rwCreditor["CompanyName"];
					}
					object prj = DBNull.Value;
					object dept = DBNull.Value;
					string docType = rw["DocType"].ToString();
					long docKey = Convert.ToInt64(rw["DocKey"]);
					// Creditor types are mapped the same way as debtor types but to AP codes,
					// reading the AP detail, payment and refund tables and using ToCreditorRate.
					if (docType == "IN") {
						rw["DocType"] = "PB";
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo FROM APInvoiceDTL WHERE DocKey=? ORDER BY Seq", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
						}
					} else if (docType == "PV") {
						rw["DocType"] = "PP";
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo, ToCreditorRate FROM APPayment WHERE DocKey=?", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
							if (rw["Outstanding"] != DBNull.Value && Convert.ToDecimal(dtlRw["ToCreditorRate"]) != 0) {
								rw["Outstanding"] = decimalSetting.RoundCurrency(Convert.ToDecimal(rw["Outstanding"]) / Convert.ToDecimal(dtlRw["ToCreditorRate"]));
							}
						}
					} else if (docType == "CN") {
						rw["DocType"] = "PC";
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo FROM APCNDTL WHERE DocKey=? ORDER BY Seq", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
						}
					} else if (docType == "DN") {
						rw["DocType"] = "PD";
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo FROM APDNDTL WHERE DocKey=? ORDER BY Seq", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
						}
					} else if (docType == "CON") {
						rw["DocType"] = "CT";
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo FROM ARAPContra WHERE DocKey=?", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
						}
					} else if (docType == "RF") {
						rw["DocType"] = "PF";
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo, ToCreditorRate FROM APRefund WHERE DocKey=?", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
							if (rw["Outstanding"] != DBNull.Value && Convert.ToDecimal(dtlRw["ToCreditorRate"]) != 0) {
								rw["Outstanding"] = decimalSetting.RoundCurrency(Convert.ToDecimal(rw["Outstanding"]) / Convert.ToDecimal(dtlRw["ToCreditorRate"]));
							}
						}
					} else if (docType == "RCHQ") {
						DataRow dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo, ToCreditorRate FROM APPayment WHERE DocKey=?", docKey);
						if (dtlRw != null) {
							prj = dtlRw["ProjNo"];
							dept = dtlRw["DeptNo"];
							rw["DocType"] = "PP";
							if (rw["Outstanding"] != DBNull.Value && Convert.ToDecimal(dtlRw["ToCreditorRate"]) != 0) {
								rw["Outstanding"] = decimalSetting.RoundCurrency(Convert.ToDecimal(rw["Outstanding"]) / Convert.ToDecimal(dtlRw["ToCreditorRate"]));
							}
						} else {
							dtlRw = myDBSetting.GetFirstDataRow("SELECT TOP 1 ProjNo, DeptNo, ToCreditorRate FROM APRefund WHERE DocKey=?", docKey);
							if (dtlRw != null) {
								prj = dtlRw["ProjNo"];
								dept = dtlRw["DeptNo"];
								rw["DocType"] = "PF";
								if (rw["Outstanding"] != DBNull.Value && Convert.ToDecimal(dtlRw["ToCreditorRate"]) != 0) {
									rw["Outstanding"] = decimalSetting.RoundCurrency(Convert.ToDecimal(rw["Outstanding"]) / Convert.ToDecimal(dtlRw["ToCreditorRate"]));
								}
							} else {
								rw["DocType"] = "PP";
							}
						}
					}
					// AP amounts are negated so they carry the opposite sign to AR in the merged
					// table. An outstanding 300 becomes -300.
					rw["Outstanding"] = -Convert.ToDecimal(rw["Outstanding"]);					
					rw["ProjNo"] = prj;
					rw["DeptNo"] = dept;
					rw.EndEdit();
				}
				// CreditorCode has been copied into AccNo, and AcceptChanges drops the deleted
				// local-currency rows before the import.
				dt.Columns.Remove("CreditorCode");
				dt.AcceptChanges();

				// ImportRow copies each remaining creditor row into the debtor table's schema,
				// matching columns by name.
				foreach (DataRow rw in dt.Rows) {
					targetDataTable.ImportRow(rw);
				}

				return targetDataTable;
			}
		}

		/// <summary>
		/// The non-transactional connection setting. Write paths in the SQL subclass switch to the
		/// setting returned by StartTransaction.
		/// </summary>
		protected DBSetting myDBSetting;
		/// <summary>
		/// Registry used to draw new record keys and rate-row keys.
		/// </summary>
		internal CYDETOR.Data.DBRegistry myDBReg;
		
		/// <summary>
		/// Key drawn for the most recent new record by InitNewMasterRow.
		/// </summary>
		internal long myUnrealizedGainLossKey;

		/// <summary>
		/// LoadData gives the DataTables these names. PostJournalEntry and PostGL also look tables
		/// up by the same literal strings, so renaming one side breaks the other.
		/// </summary>
		internal const string UNREALIZED_GAIN_LOSS_TABLE = "UnrealizedGainLoss";
		internal const string UNREALIZED_GAIN_LOSS_RATE_TABLE = "UnrealizedGainLossRate";
		internal const string UNREALIZED_GAIN_LOSS_DOC_TABLE = "UnrealizedGainLossDocument";
		internal const string UNREALIZED_GAIN_LOSS_GLACCOUNT_TABLE = "UnrealizedGainLossGLAccount";
		/// <summary>
		/// Static, so one AsyncDataSetUpdate is shared by all command instances. It is created on
		/// first use through the DataSetUpdate property.
		/// </summary>
		static AsyncDataSetUpdate myDataSetUpdate;

		/// <summary>
		/// GL helper used to fetch account descriptions for the GL-account lines.
		/// </summary>
		protected GL.GL myGLHelper;
		protected internal FiscalYear myFiscalYear;
		protected internal GeneralSetting myGeneralSetting;
		protected UserAuthentication myUserAuthentication;

		/// <summary>
		/// Internal, so code outside the assembly must go through Create.
		/// </summary>
		internal UnrealizedGainLossCommand() { }

		/// <summary>
		/// Report type used for preview, print and the report DataSet.
		/// </summary>
		public const string DocumentStyleReportType = "Unrealized Gain/Loss";
		/// <summary>
		/// File name of the per-user report option setting.
		/// </summary>
		protected const string ReportOptionSettingFileName = "UnrealizedGainLossReportOption.setting";

		/// <summary>
		/// Only the SQL server type gets an instance; other types lead to
		/// ThrowServerTypeNotSupportedException. Helper fields are filled after construction, so an
		/// instance is fully usable only once Create returns.
		/// </summary>
		public static UnrealizedGainLossCommand Create(DBSetting dbSetting) {
			UnrealizedGainLossCommand cmd = null;

			if (dbSetting.ServerType == DBServerType.SQL) {
				cmd = new UnrealizedGainLossCommandSQL();
			} else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			cmd.myDBSetting = dbSetting;
			cmd.myDBReg = DBRegistry.Create(dbSetting);
			cmd.myGLHelper = GL.GL.Create(dbSetting);
			cmd.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
			cmd.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			cmd.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

			return cmd;
		}

		/// <summary>
		/// Uses the five-record sample from LoadDesignReportData rather than a single document.
		/// </summary>
		public object GetReportDesignerDataSource() {
			DataSet dsReportData = LoadDesignReportData();
			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// The report info sets the print count to be updated on the header table by
		/// UnrealizedGainLossKey.
		/// </summary>
		public void PreviewReport(long docKey, bool defaultReport, bool showModal) {
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(UnrealizedGainLossStringId.UnrealizedGainLossReport), "URGL_DOC_REPORT_PRINT", "URGL_DOC_REPORT_EXPORT", "");
			reportInfo.UpdatePrintCountTableName = UNREALIZED_GAIN_LOSS_TABLE;
			reportInfo.UpdatePrintCountPrimaryKeyName = "UnrealizedGainLossKey";
			ReportTool.PreviewReport(DocumentStyleReportType, GetReportDataSource(docKey), myDBSetting, defaultReport, showModal, LoadReportOption(), reportInfo);
		}

		public void PrintReport(long docKey, bool defaultReport) {
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(UnrealizedGainLossStringId.UnrealizedGainLossReport), "URGL_DOC_REPORT_PRINT", "URGL_DOC_REPORT_EXPORT", "");
			reportInfo.UpdatePrintCountTableName = UNREALIZED_GAIN_LOSS_TABLE;
			reportInfo.UpdatePrintCountPrimaryKeyName = "UnrealizedGainLossKey";
			ReportTool.PrintReport(DocumentStyleReportType, GetReportDataSource(docKey), myDBSetting, defaultReport, LoadReportOption(), reportInfo);
		}

		/// <summary>
		/// Loads the record by key. A key of zero or less gives tables with no rows.
		/// </summary>
		public object GetReportDataSource(long docKey) {
			DataSet dsReportData = LoadData(docKey);
			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Any failure loading the saved option is swallowed, and a missing or failed load falls
		/// back to a new default BasicReportOption.
		/// </summary>
		public BasicReportOption LoadReportOption() {
			BasicReportOption reportOption = null;
			try {
				reportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName);
			} catch {
			}
			if (reportOption == null) {
				reportOption = new BasicReportOption();
			}
			return reportOption;
		}

		public void SaveReportOption(BasicReportOption reportOption) {
			PersistenceUtil.SaveUserSetting(reportOption, ReportOptionSettingFileName);
		}

		/// <summary>
		/// Copies all four tables into a DocumentReportDataSet and relates the header key to each
		/// child table. The relations are created without constraints (false), so child rows
		/// without a matching header do not throw.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData) {
			DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, DocumentStyleReportType, "Unrealized Currency Rate Table", "Unrealized Document List Table");
			dsReport.Tables.Add(dsReportData.Tables[UNREALIZED_GAIN_LOSS_TABLE].Copy());
			dsReport.Tables.Add(dsReportData.Tables[UNREALIZED_GAIN_LOSS_RATE_TABLE].Copy());
			dsReport.Tables.Add(dsReportData.Tables[UNREALIZED_GAIN_LOSS_DOC_TABLE].Copy());
			dsReport.Tables.Add(dsReportData.Tables[UNREALIZED_GAIN_LOSS_GLACCOUNT_TABLE].Copy());
			DataRelation relation = new DataRelation("MasterRateRelation", dsReport.Tables[UNREALIZED_GAIN_LOSS_TABLE].Columns["UnrealizedGainLossKey"], dsReport.Tables[UNREALIZED_GAIN_LOSS_RATE_TABLE].Columns["UnrealizedGainLossKey"], false);
			dsReport.Relations.Add(relation);
			relation = new DataRelation("MasterDocumentRelation", dsReport.Tables[UNREALIZED_GAIN_LOSS_TABLE].Columns["UnrealizedGainLossKey"], dsReport.Tables[UNREALIZED_GAIN_LOSS_DOC_TABLE].Columns["UnrealizedGainLossKey"], false);
			dsReport.Relations.Add(relation);
			relation = new DataRelation("MasterGLAccountRelation", dsReport.Tables[UNREALIZED_GAIN_LOSS_TABLE].Columns["UnrealizedGainLossKey"], dsReport.Tables[UNREALIZED_GAIN_LOSS_GLACCOUNT_TABLE].Columns["UnrealizedGainLossKey"], false);
			dsReport.Relations.Add(relation);
			dsReport.AddDefaultTables();
			return dsReport;
		}

		public DBSetting DBSetting {
			get { return myDBSetting; }
		}

		/// <summary>
		/// Returns the shared static instance, creating it on first access.
		/// </summary>
		public AsyncDataSetUpdate DataSetUpdate {
			get {
				if (myDataSetUpdate == null) {
					myDataSetUpdate = new AsyncDataSetUpdate();
				}
				return myDataSetUpdate;
			}
		}

        public GeneralSetting GeneralSetting {
			get { return myGeneralSetting; }
		}

		/// <summary>
		/// Base implementations return null or do nothing; the SQL subclass supplies the real ones.
		/// </summary>
		protected virtual DataSet LoadData(long unrealizedGainLossKey) {
			return null;
		}

		protected virtual DataSet LoadDesignReportData() {
			return null;
		}

		protected virtual void PostGL(DBSetting dbSetting, DataSet ds) {
		}

		protected virtual void SaveData(DataSet ds, string docNoFormatName) {
		}

		public virtual DataTable LoadBrowseTable() {
			return null;
		}

		/// <summary>
		/// Builds an unsaved record: empty tables, a header from InitNewMasterRow, and one rate row
		/// per foreign currency. Nothing is written to the database except the registry increments
		/// that produce the keys.
		/// </summary>
		public UnrealizedGainLoss NewUnrealizedGainLoss() {			
			DataSet ds = LoadData(-1);
			
			DataRow rw = ds.Tables[UNREALIZED_GAIN_LOSS_TABLE].NewRow();
			InitNewMasterRow(rw);
			ds.Tables[UNREALIZED_GAIN_LOSS_TABLE].Rows.Add(rw);
			DataTable dt = LoadForeignCurrencyTable();
			DataTable dtRate = ds.Tables[UNREALIZED_GAIN_LOSS_RATE_TABLE];
			foreach (DataRow cRw in dt.Rows) {
				DataRow rateRw = dtRate.NewRow();
				// Each rate row draws its own key from the same registry counter used for the
				// record key.
				rateRw["DtlKey"] = myDBReg.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
				rateRw["UnrealizedGainLossKey"] = rw["UnrealizedGainLossKey"];
				rateRw["CurrencyCode"] = cRw["CurrencyCode"];
				rateRw["BankBuyRate"] = cRw["BankBuyRate"];
				rateRw["BankSellRate"] = cRw["BankSellRate"];
				rateRw.EndEdit();
				dtRate.Rows.Add(rateRw);
			}
			return new UnrealizedGainLoss(this, ds);
		}

		/// <summary>
		/// An unknown key gives an UnrealizedGainLoss whose header table has no rows.
		/// </summary>
		public UnrealizedGainLoss GetUnrealizedGainLoss(long unrealizedGainLossKey) {
			DataSet ds = LoadData(unrealizedGainLossKey);
			return new UnrealizedGainLoss(this, ds);
		}

		/// <summary>
		/// Both DocDate and, when a reversal entry is posted, the following day must be open for
		/// posting. The creation time comes from the server clock.
		/// </summary>
		public void Save(UnrealizedGainLoss unrealizedGainLoss, string userID, string docNoFormatName) {
			//Check Locking Date
			DateTime docDate = Convert.ToDateTime(unrealizedGainLoss.RevalueTable.Rows[0]["DocDate"]);
			// Date checks run on the non-transactional setting before SaveData starts its
			// transaction. The next-day condition matches the one PostJournalEntry uses to create
			// the second entry.
			myFiscalYear.CheckTransactionDate(docDate, UNREALIZED_GAIN_LOSS_TABLE, myDBSetting);
			if (unrealizedGainLoss.DocumentTable.Rows.Count > 0 ||
				(unrealizedGainLoss.ReverseGLPosting && unrealizedGainLoss.GLAccountTable.Rows.Count > 0)) {
				myFiscalYear.CheckTransactionDate(docDate.AddDays(1), UNREALIZED_GAIN_LOSS_TABLE, myDBSetting);
			}

			unrealizedGainLoss.RevalueTable.Rows[0]["CreatedTimeStamp"] = myDBSetting.GetServerTime();
			unrealizedGainLoss.RevalueTable.Rows[0]["CreatedUserID"] = userID;
			// CreatedUserID set above is later used as the user for both journal entries and the
			// GL posting.
			SaveData(unrealizedGainLoss.RevalueDataSet, docNoFormatName);
		}

		/// <summary>
		/// Requires a saved header whose changes were accepted, which SaveData produces through
		/// AcceptChanges. It posts GL with the non-transactional setting, and no transaction is
		/// started here.
		/// </summary>
		public void InternalPostToGL(UnrealizedGainLoss unrealizedGainLoss) {
			if (unrealizedGainLoss.RevalueTable.Rows[0].RowState != DataRowState.Unchanged) {
				throw new AppException(Localizer.GetString(UnrealizedGLStringId.RevTableNotInUnchangedState));
			}

			PostGL(myDBSetting, unrealizedGainLoss.RevalueDataSet);
		}

		/// <summary>
		/// Returns false when there are no records at all.
		/// </summary>
		public bool IsLastUnrealizedGainLoss(long unrealizedGainLossKey) {
			DataRow rw = LoadLastUnrealizedGainLossRow();
			if (rw == null) {
				return false;
			} else {
				return Convert.ToInt64(rw["UnrealizedGainLossKey"]) == unrealizedGainLossKey;
			}
		}

		/// <summary>
		/// Returns DateTime.MinValue when there are no records.
		/// </summary>
		public DateTime GetLastUnrealizedGainLossDate() {
			DataRow rw = LoadLastUnrealizedGainLossRow();
			if (rw == null) {
				return DateTime.MinValue;
			} else {
				return Convert.ToDateTime(rw["DocDate"]);
			}
		}

		public virtual void DeleteData(long unrealizedGainLossKey) {
		}

		public virtual void IncRefCount() {
		}

		public virtual void DecRefCount() {
		}

		internal virtual DataRow LoadLastUnrealizedGainLossRow() {
			return null;
		}

		protected virtual DataTable LoadForeignCurrencyTable() {
			return null;
		}

		internal virtual DataTable LoadOutstandingARAPFCTransaction(DateTime revalueDate) {
			return null;
		}

		/// <summary>
		/// Draws a new key and zeroes the counters. DocNo and DocNo2 are set to
		/// "&lt;&lt;New&gt;&gt;", the marker SaveData checks before assigning real numbers. Posting
		/// accounts, journal type and description are copied from the newest record when one
		/// exists. Otherwise they are empty strings, which SaveData rejects through the
		/// leaf-account and journal-type checks unless the user fills them in.
		/// </summary>
		private void InitNewMasterRow(DataRow row) {
			myUnrealizedGainLossKey = myDBReg.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
			row["UnrealizedGainLossKey"] = myUnrealizedGainLossKey;
			row["PrintCount"] = 0;
			row["RefCount"] = 0;
			row["TotalGainLoss"] = 0;
			row["DocNo"] = "<<New>>";
			row["DocNo2"] = "<<New>>";
			row["DocDate"] = DateTime.Today;
			row["UseSingleGainLossAccount"] = Convert.BooleanToText(true);
			row["ReverseGLPosting"] = Convert.BooleanToText(true);
			DataRow lastRW = LoadLastUnrealizedGainLossRow();
			if (lastRW != null) {
				row["UnrealizedGainAccount"] = lastRW["UnrealizedGainAccount"];
				row["UnrealizedLossAccount"] = lastRW["UnrealizedLossAccount"];
				row["GLGainAccount"] = lastRW["GLGainAccount"];
				row["GLLossAccount"] = lastRW["GLLossAccount"];
				row["GainLossJournalType"] = lastRW["GainLossJournalType"];
				row["Description"] = lastRW["Description"];
			}else{
				row["UnrealizedGainAccount"] = "";
				row["UnrealizedLossAccount"] = "";
				row["GLGainAccount"] = "";
				row["GLLossAccount"] = "";
				row["GainLossJournalType"] = "";
			}

			row["CreatedUserID"] = "";
			row["CreatedTimeStamp"] = DateTime.MinValue;
			row.EndEdit();
		}
	}
}
