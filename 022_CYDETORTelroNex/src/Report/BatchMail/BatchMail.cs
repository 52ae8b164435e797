/*
 * Renders a DevExpress report to PDF and emails it as an attachment, one job per recipient, over
 * SMTP, reporting progress through an optional callback. One Send overload takes a DataSet and
 * builds a separate DataSet for each master row (or for each account-number group) with its linked
 * detail rows, and fills sender name, subject and body from {Column} placeholders. The other
 * overload takes ready-made report entities, each with a list of companies whose addresses are
 * merged into one message. The sender, subject and message templates must be set before Send, and
 * SmtpInfo is stored per call for the private SendMail helper.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Threading;
using System.Net.Mail;
using DevExpress.XtraReports.UI;
using System.IO;
using System.Text.RegularExpressions;
using System.Net.Sockets;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Report.BatchMail
{
    public class BatchMail
    {
        /// <summary>
        /// Progress callback signature. The first two arguments are a done count and the total; the
        /// third is the current job text; the fourth carries an extra line such as an error
        /// message, or an empty string when there is none.
        /// </summary>
        public delegate void UpdateProgress(int currentCount, int totalCount, string currentState, string addToStatus);
        
        /// <summary>
        /// Optional; SetProgressStatus checks it for null, so sending works with no subscriber.
        /// </summary>
        private UpdateProgress myUpdateProgressDelegate;
        private DBSetting myDbSetting;
        private SmtpInfo mySmtpInfo;
        private string myMasterTableName;
        private string myAccNoColumnName;
        private string myEmailColumnName;
        private string myCompanyColumnName;
        private string myReportOptionTableName;
        private string myFromUserName;
        private string myFromEmail;
        private string mySubject;
        private string myMessage;
        /// <summary>
        /// When true, the DataSet Send merges every master row sharing an account number into one
        /// mail. The first unprocessed row of a group supplies the recipient and the placeholder
        /// values.
        /// </summary>
        private bool myGroupSameAccNoToOneMail;
        /// <summary>
        /// Collects account numbers of DataSet jobs that were skipped or failed. Send never clears
        /// it, so it grows across calls and can hold the same number more than once.
        /// </summary>
        private List<string> myFailAccNoList;

        public string MasterTableName
        {
            get
            {
                return myMasterTableName;
            }
            set
            {
                myMasterTableName = value;
            }
        }

        public string AccNoColumnName
        {
            get
            {
                return myAccNoColumnName;
            }
            set
            {
                myAccNoColumnName = value;
            }
        }

        public string EmailColumnName
        {
            get
            {
                return myEmailColumnName;
            }
            set
            {
                myEmailColumnName = value;
            }
        }

        public string ReportOptionTableName
        {
            get
            {
                return myReportOptionTableName;
            }
            set
            {
                myReportOptionTableName = value;
            }
        }

        public string CompanyColumnName
        {
            get
            {
                return myCompanyColumnName;
            }
            set
            {
                myCompanyColumnName = value;
            }
        }

        public string FromUserName
        {
            get
            {
                return myFromUserName;
            }
            set
            {
                myFromUserName = value;
            }
        }

        public string FromEmail
        {
            get
            {
                return myFromEmail;
            }
            set
            {
                myFromEmail = value;
            }
        }

        public string Subject
        {
            get
            {
                return mySubject;
            }
            set
            {
                mySubject = value;
            }
        }

        public string Message
        {
            get
            {
                return myMessage;
            }
            set
            {
                myMessage = value;
            }
        }

        public bool GroupSameAccNoToOneMail
        {
            get
            {
                return myGroupSameAccNoToOneMail;
            }
            set
            {
                myGroupSameAccNoToOneMail = value;
            }
        }

        public UpdateProgress UpdateProgressDelegate
        {
            get
            {
                return myUpdateProgressDelegate;
            }
            set
            {
                myUpdateProgressDelegate = value;
            }
        }

        public List<string> FailAccNoList
        {
            get
            {
                return myFailAccNoList;
            }
            set
            {
                myFailAccNoList = value;
            }
        }

        /// <summary>
        /// Copies table and column names and the grouping choice from dsInfo. Sender name, sender
        /// address, subject and message start empty and must be set through their properties before
        /// sending, because SendMail builds the From address from FromEmail.
        /// </summary>
        public BatchMail(DBSetting dbSetting, DataSetInfo dsInfo)
        {
            myDbSetting = dbSetting;
            myFailAccNoList = new List<string>();
            
            myAccNoColumnName = dsInfo.AccNoColumnName;
            myCompanyColumnName = dsInfo.CompanyColumnName;
            myEmailColumnName = dsInfo.EmailColumnName;
            myMasterTableName = dsInfo.MasterTableName;
            myReportOptionTableName = dsInfo.ReportOptionTableName;
            myGroupSameAccNoToOneMail = dsInfo.GroupSameAccNoToOneMail;

            myFromUserName = "";
            myFromEmail = "";
            mySubject = "";
            myMessage = "";
        }

        /// <summary>
        /// Opens a ThreadForm hosting FormBatchMail and hands it the arguments as two parallel
        /// arrays: element i of the Type array describes element i of the value array. Every
        /// argument must be non-null, because GetType is called on each one.
        /// </summary>
        public static void SendBatchMail(object sendDataSet, List<NameReportEntity> nameReportList, DBSetting dbSetting, DataSetInfo dsInfo, String reportName)
        {
            ThreadForm frm = new ThreadForm(typeof(FormBatchMail).AssemblyQualifiedName,
                                            new Type[] { sendDataSet.GetType(), nameReportList.GetType(), dbSetting.GetType(), dsInfo.GetType(), reportName.GetType() },
                                            new object[] { sendDataSet, nameReportList, dbSetting, dsInfo, reportName });
            frm.Show();
        }

        /// <summary>
        /// Same as the overload above, for a prepared list of report entities instead of a DataSet
        /// and report list.
        /// </summary>
        public static void SendBatchMail(List<BatchMailEntity> batchMailEntity, DBSetting dbSetting, DataSetInfo dsInfo, String reportName)
        {
            ThreadForm frm = new ThreadForm(typeof(FormBatchMail).AssemblyQualifiedName,
                                            new Type[] { batchMailEntity.GetType(), dbSetting.GetType(), dsInfo.GetType(), reportName.GetType() },
                                            new object[] { batchMailEntity, dbSetting, dsInfo, reportName });
            frm.Show();
        }

        /// <summary>
        /// Walks the master table row by row. Each row not yet flagged as processed becomes one
        /// job: the row (or its account group) and its detail rows are copied into a cloned
        /// DataSet, the report is rendered to PDF and mailed to that row's address. Only
        /// FormatException, SmtpException and SocketException are caught. Any other exception
        /// leaves the method and ends the batch.
        /// </summary>
        public void Send(object sendObject, List<NameReportEntity> nameReportList, SmtpInfo smtpInfo)
        {
            // The object must really be a DataSet, or the cast throws InvalidCastException.
            DataSet sendDataSet = (DataSet)sendObject;
            mySmtpInfo = smtpInfo;
            // The flag column is added to the caller's own table, so flags set here remain after
            // Send returns, and later calls skip rows already marked.
            if (!sendDataSet.Tables[myMasterTableName].Columns.Contains("BatchMailProcessed"))
            {
                sendDataSet.Tables[myMasterTableName].Columns.Add("BatchMailProcessed", typeof(bool));
            }
            int totalCount = sendDataSet.Tables[myMasterTableName].Rows.Count;
            SetProgressStatus(0, totalCount, "", "");

            // Only the first report in the list is used, so the list must not be empty. The same
            // report instance is re-bound to each job's data.
            XtraReport report = nameReportList[0].Report;
            for (int index = 0; index < sendDataSet.Tables[myMasterTableName].Rows.Count; index++)
            {
                DataRow rMaster = sendDataSet.Tables[myMasterTableName].Rows[index];
                
                // A row is handled only when its flag converts to false. In grouped mode, rows
                // already mailed as part of an earlier group are skipped here.
                if (!CYDETOR.Data.Convert.ToBoolean(rMaster["BatchMailProcessed"]))
                {
                    SetProgressStatus(index, totalCount, Localizer.GetString(BatchMailStringId.PreparingReportForJob, index + 1, rMaster[AccNoColumnName].ToString(), rMaster[CompanyColumnName].ToString()), "");

                    // A row without an address is reported and its account number is recorded as
                    // failed. Its flag is not set, so in grouped mode a later row with the same
                    // account number and an address can still send the whole group.
                    if (rMaster[EmailColumnName].ToString().Length == 0)
                    {
                        SetProgressStatus(index + 1, totalCount, Localizer.GetString(BatchMailStringId.JobSkipWithNoRecipientAddress, index + 1), Localizer.GetString(BatchMailStringId.NoRecipientEmailAddressSpecify, rMaster[CompanyColumnName].ToString(), rMaster[AccNoColumnName].ToString()));
                        myFailAccNoList.Add(rMaster[AccNoColumnName].ToString());
                    }
                    else
                    {
                        string subject, message;
                        string fromUserName;
                        // Placeholders are filled from the current master row, even when several
                        // rows are grouped into one mail.
                        ReplaceText(rMaster, out fromUserName, out subject, out message);

                        // Clone copies tables, columns and relations but no rows, so the job
                        // DataSet starts empty and receives only the rows imported below.
                        DataSet singleRecordDataSet = sendDataSet.Clone();
                        // Only the first row of the report option, CompanyProfile and CurrentUser
                        // tables is copied into every job. Each of these tables must exist and
                        // hold at least one row, or Rows[0] throws.
                        singleRecordDataSet.Tables[ReportOptionTableName].ImportRow(sendDataSet.Tables[ReportOptionTableName].Rows[0]);
                        singleRecordDataSet.Tables["CompanyProfile"].ImportRow(sendDataSet.Tables["CompanyProfile"].Rows[0]);
                        singleRecordDataSet.Tables["CurrentUser"].ImportRow(sendDataSet.Tables["CurrentUser"].Rows[0]);

                        // Ungrouped mode imports just this row and its details. Its flag is not
                        // set, because the loop visits each row only once anyway.
                        if (!myGroupSameAccNoToOneMail)
                        {
                            singleRecordDataSet.Tables[myMasterTableName].ImportRow(rMaster);
                            CopyDetailTable(singleRecordDataSet, sendDataSet, rMaster);
                        }
                        else
                        {
                            // Builds a filter such as "AccNo = 'A001'" and selects every master
                            // row with the current account number, including the current row
                            // itself.
                            foreach (DataRow rMasterWithSameAccNo in sendDataSet.Tables[myMasterTableName].Select(string.Format("{0} = '{1}'", AccNoColumnName, StringHelper.ToSingleQuoteString(rMaster[AccNoColumnName].ToString()))))
                            {
                                singleRecordDataSet.Tables[myMasterTableName].ImportRow(rMasterWithSameAccNo);
                                CopyDetailTable(singleRecordDataSet, sendDataSet, rMasterWithSameAccNo);

                                // Marks each grouped row so that the outer loop skips it when it
                                // reaches it later.
                                rMasterWithSameAccNo["BatchMailProcessed"] = true;
                            }
                        }
                        
                        // DataSource is replaced before CreateDocument so that the rendered pages
                        // show only this job's rows.
                        report.DataSource = singleRecordDataSet;
                        report.CreateDocument();
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            report.ExportToPdf(memoryStream);
                            memoryStream.Flush();
                            // The PDF export leaves the position at the end of the stream.
                            // Rewinding lets the attachment read the whole document. The stream
                            // stays open until SendMail returns, and is disposed afterwards by the
                            // using block.
                            memoryStream.Seek(0, SeekOrigin.Begin);

                            SetProgressStatus(index, totalCount, Localizer.GetString(BatchMailStringId.SendingMailForJob, index + 1, rMaster[AccNoColumnName].ToString(), rMaster[CompanyColumnName].ToString()), "");
                            // Progress counts index + 1 after each job, whether it succeeded or
                            // failed. A FormatException, such as a malformed address, is reported
                            // as a job error, while SMTP and socket failures go to
                            // HandleNetworkException with a separate status text.
                            try
                            {
                                SendMail(memoryStream, fromUserName, rMaster[EmailColumnName].ToString(), subject, message);
                                SetProgressStatus(index + 1, totalCount, Localizer.GetString(BatchMailStringId.Job_0_Finished, index + 1), "");
                            }
                            catch (FormatException ex)
                            {
                                SetProgressStatus(index + 1, totalCount, Localizer.GetString(BatchMailStringId.Job_0_FinishedWithError, index + 1), Localizer.GetString(BatchMailStringId.SendMailFailed, rMaster[CompanyColumnName].ToString(), rMaster[AccNoColumnName].ToString(), ex.Message));
                                myFailAccNoList.Add(rMaster[AccNoColumnName].ToString());
                            }
                            catch (SmtpException ex)
                            {
                                HandleNetworkException(totalCount, index, rMaster, ex);
                            }
                            catch (SocketException ex)
                            {
                                HandleNetworkException(totalCount, index, rMaster, ex);
                            }
                        }
                    }
                }
            }
            
            // A last call reports total of total, whatever the count reached during the loop.
            SetProgressStatus(totalCount, totalCount, Localizer.GetString(BatchMailStringId.JobFinished), "");
        }

        /// <summary>
        /// Sends one mail per entity. All the entity's company addresses go into the To list of a
        /// single message, and that entity's report is attached. Sender name, subject and message
        /// are used exactly as set, with no placeholder replacement. Failures are reported only
        /// through progress and are not added to FailAccNoList.
        /// </summary>
        public void Send(List<BatchMailEntity> batchMailEntity, SmtpInfo smtpInfo)
        {
            mySmtpInfo = smtpInfo;
            int totalCount = batchMailEntity.Count;
            int index = 0;
            foreach (BatchMailEntity mEntity in batchMailEntity)
            {
                string receiver = "";
                string sendto = "";
                // Builds a display label and a recipient list. With companies (AccNo A001, name
                // ABC Supplies, address E1) and (no AccNo, address E2), receiver becomes "A001 -
                // ABC Supplies, E2, " and sendto becomes "E1;E2;" before trimming.
                foreach(BatchMailCompany tempCompany in mEntity.Company)
                {
                    if (tempCompany.AccNo != "")
                    {
                        receiver += tempCompany.AccNo + " - " + tempCompany.CompanyName + ", ";
                    }
                    else
                    {
                        receiver += tempCompany.Email + ", ";
                    }
                    sendto += tempCompany.Email + ";";
                }
                // Drops the trailing ';', so "E1;E2;" becomes "E1;E2".
                if (sendto.Length > 0)
                {
                    sendto = sendto.Substring(0, sendto.Length - 1);
                }
                // Drops the trailing ", " separator. The length check keeps Substring from going
                // negative on a shorter string.
                if (receiver.Length > 1)
                {
                    receiver = receiver.Substring(0, receiver.Length - 2);
                }


                // Reports zero of total again at the start of every entity.
                SetProgressStatus(0, totalCount, "", "");

                XtraReport report = mEntity.Report;
                string fromUserName = myFromUserName;
                string subject = mySubject;
                string message = myMessage;

                // Companies with empty Email fields still add ";" each, so sendto is non-empty in
                // that case. Only an entity with no companies at all reaches this skip.
                if (sendto.Length == 0)
                {
                    SetProgressStatus(index + 1, totalCount, Localizer.GetString(BatchMailStringId.JobSkipWithNoRecipientAddress, index + 1), Localizer.GetString(BatchMailStringId.NoRecipientEmailAddressSpecify2, receiver));
                }
                else
                {
                    // The report keeps whatever data source the entity was built with. It is only
                    // rendered here, never re-bound.
                    report.CreateDocument();
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        report.ExportToPdf(memoryStream);
                        memoryStream.Flush();
                        memoryStream.Seek(0, SeekOrigin.Begin);

                        SetProgressStatus(index, totalCount, Localizer.GetString(BatchMailStringId.SendingMailForJob2, index + 1, receiver), "");
                        try
                        {
                            // The merged sendto string is split on ';' and ',' inside SendMail.
                            SendMail(memoryStream, fromUserName, sendto, subject, message);
                            SetProgressStatus(index + 1, totalCount, Localizer.GetString(BatchMailStringId.Job_0_Finished, index + 1), "");
                        }
                        catch (FormatException ex)
                        {
                            SetProgressStatus(index + 1, totalCount, Localizer.GetString(BatchMailStringId.Job_0_FinishedWithError, index + 1), Localizer.GetString(BatchMailStringId.SendMailFailed2, receiver, ex.Message));
                        }
                        catch (SmtpException ex)
                        {
                            HandleNetworkException(totalCount, index, receiver, ex);
                        }
                        catch (SocketException ex)
                        {
                            HandleNetworkException(totalCount, index, receiver, ex);
                        }
                    }
                    // index advances only for entities that were actually sent or attempted.
                    index++;
                }
            }
            // Reports completion as total of total.
            SetProgressStatus(totalCount, totalCount, Localizer.GetString(BatchMailStringId.JobFinished), "");
        }

        /// <summary>
        /// Reports a network-level send failure for a DataSet job and records its account number in
        /// FailAccNoList.
        /// </summary>
        private void HandleNetworkException(int totalCount, int currentIndex, DataRow rMaster, Exception ex)
        {
            SetProgressStatus(currentIndex + 1, totalCount, Localizer.GetString(BatchMailStringId.Job_0_FinishedWithSendMailError, currentIndex + 1), Localizer.GetString(BatchMailStringId.SendMailFailed, rMaster[CompanyColumnName].ToString(), rMaster[AccNoColumnName].ToString(), ex.Message));
            myFailAccNoList.Add(rMaster[AccNoColumnName].ToString());
        }

        /// <summary>
        /// Reports a network-level send failure for an entity job, labelled by receiver. Nothing is
        /// added to FailAccNoList.
        /// </summary>
        private void HandleNetworkException(int totalCount, int currentIndex, string receiver, Exception ex)
        {
            SetProgressStatus(currentIndex + 1, totalCount, Localizer.GetString(BatchMailStringId.Job_0_FinishedWithSendMailError, currentIndex + 1), Localizer.GetString(BatchMailStringId.SendMailFailed2, receiver, ex.Message));
        }

        /// <summary>
        /// Forwards the progress values to the callback only when one is set.
        /// </summary>
        private void SetProgressStatus(int currentCount, int totalCount, string currentState, string addToStatus)
        {
            if (myUpdateProgressDelegate != null)
            {
                myUpdateProgressDelegate(currentCount, totalCount, currentState, addToStatus);
            }
        }

        /// <summary>
        /// Builds and sends one message with the PDF stream attached as "Report.pdf". It uses the
        /// SmtpInfo stored by the current Send call and the FromEmail property as the sender
        /// address. Exceptions from address parsing or sending reach the caller, where the Send
        /// overloads catch them.
        /// </summary>
        private void SendMail(MemoryStream memoryStream, string fromUserName, string toUserEmail, string subject, string message)
        {
            SmtpClient smtpClient = new SmtpClient(mySmtpInfo.HostName, mySmtpInfo.Port);

            // An empty user name sends with no credentials. Otherwise a NetworkCredential is built
            // from the stored user name and password. UserName must not be null, or Length throws.
            if (mySmtpInfo.UserName.Length == 0)
            {
                smtpClient.UseDefaultCredentials = false;
            }
            else
            {
                smtpClient.UseDefaultCredentials = true;
                smtpClient.Credentials = new System.Net.NetworkCredential(mySmtpInfo.UserName, mySmtpInfo.Password);
            }

            smtpClient.EnableSsl = mySmtpInfo.EnableSsl;

            // The address comes from FromEmail and the display name from the placeholder-filled
            // sender name. An empty or malformed FromEmail throws here, before any recipient is
            // added.
            MailAddress fromAddress = new MailAddress(myFromEmail, fromUserName);

            using (MailMessage mailMessage = new MailMessage())
            {
                mailMessage.From = fromAddress;
                // Accepts ';' or ',' as separators and drops blank entries, so "E1; E2,," yields
                // two recipients, E1 and E2.
                string[] allToEmail = toUserEmail.Split(new char[] { ';', ',' });
                foreach (string iToEmail in allToEmail)
                {
                    string tempEmail = iToEmail.Trim();
                    if (tempEmail.Length > 0)
                    {
                        mailMessage.To.Add(tempEmail);
                    }
                }
                
                mailMessage.Body = message;
                mailMessage.BodyEncoding = Encoding.UTF8;
                mailMessage.Subject = subject;
                mailMessage.SubjectEncoding = Encoding.UTF8;
                // The attachment reads from the stream's current position, which is why callers
                // rewind the stream first.
                mailMessage.Attachments.Add(new Attachment(memoryStream, "Report.pdf", "application/pdf"));

                // Sends synchronously. Disposing the MailMessage afterwards also disposes the
                // attachment.
                smtpClient.Send(mailMessage);
            }
        }

        /// <summary>
        /// Server settings for one Send call: host, port, optional login and SSL. Timeout is stored
        /// alongside them and exposed as a property.
        /// </summary>
        public class SmtpInfo
        {
            private string myHostName;
            private int myPort;
            private int myTimeout;
            private string myUserName;
            private string myPassword;
            private bool myEnableSsl;

            public string HostName
            {
                get
                {
                    return myHostName;
                }
                set
                {
                    myHostName = value;
                }
            }

            public int Port
            {
                get
                {
                    return myPort;
                }
                set
                {
                    myPort = value;
                }
            }

            public int Timeout
            {
                get
                {
                    return myTimeout;
                }
                set
                {
                    myTimeout = value;
                }
            }

            public string UserName
            {
                get
                {
                    return myUserName;
                }
                set
                {
                    myUserName = value;
                }
            }

            public string Password
            {
                get
                {
                    return myPassword;
                }
                set
                {
                    myPassword = value;
                }
            }

            public bool EnableSsl
            {
                get
                {
                    return myEnableSsl;
                }
                set
                {
                    myEnableSsl = value;
                }
            }

            public SmtpInfo(string hostName, int port, int timeout, string userName, string password, bool enableSsl)
            {
                myHostName = hostName;
                myPort = port;
                myTimeout = timeout;
                myUserName = userName;
                myPassword = password;
                myEnableSsl = enableSsl;
            }
        }

        /// <summary>
        /// Sends a plain UTF-8 message with no attachment, where both sender and recipient are
        /// toEmail. Returns false without contacting any server when smtpServer is empty, and true
        /// after Send completes. Send errors are thrown, not returned.
        /// </summary>
        public static bool SendMail(string smtpServer, int port, bool enableSsl, bool authentication, string userName, string password, string toEmail, string subject, string message)
        {
            if (smtpServer.Length == 0)
            {
                return false;
            }
            
            SmtpClient smtpClient = new SmtpClient(smtpServer, port);

            // Credentials are attached only when authentication is true.
            smtpClient.UseDefaultCredentials = authentication;
            if (authentication)
            {
                smtpClient.Credentials = new System.Net.NetworkCredential(userName, password);
            }
            smtpClient.EnableSsl = enableSsl;

            // A malformed toEmail throws FormatException while the address is built, before
            // anything is sent.
            MailAddress fromAddress = new MailAddress(toEmail);
            MailAddress toAddress = new MailAddress(toEmail);

            using (MailMessage mailMessage = new MailMessage(fromAddress, toAddress))
            {
                mailMessage.Body = message;
                mailMessage.BodyEncoding = Encoding.UTF8;
                mailMessage.Subject = subject;
                mailMessage.SubjectEncoding = Encoding.UTF8;

                smtpClient.Send(mailMessage);
            }

            return true;
        }

        /// <summary>
        /// Copies every child row of rCurrent into the matching table of the job DataSet, following
        /// each child relation of its table. It descends one more level whenever the child table
        /// has its own child relations. For Master → Detail → SubDetail, a master row brings in its
        /// Detail rows and each of their SubDetail rows.
        /// </summary>
        private static void CopyDetailTable(DataSet singleRecordDataSet, DataSet sendDataSet, DataRow rCurrent)
        {
            // The relations are looked up in the source DataSet by the name of the row's table,
            // and GetChildRows uses each relation's name.
            foreach (DataRelation relation in sendDataSet.Tables[rCurrent.Table.TableName].ChildRelations)
            {
                foreach (DataRow rDetail in rCurrent.GetChildRows(relation.RelationName))
                {
                    singleRecordDataSet.Tables[relation.ChildTable.TableName].ImportRow(rDetail);
                    // Recursion continues only when the child table has relations of its own, so
                    // it stops at leaf tables.
                    if (singleRecordDataSet.Tables[relation.ChildTable.TableName].ChildRelations.Count > 0)
                    {
                        CopyDetailTable(singleRecordDataSet, sendDataSet, rDetail);
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the stored templates and replaces every "{ColumnName}" token, in any letter
        /// case, with that column's value from the row. For example, subject "Statement for
        /// {accno}" and an AccNo of A001 give "Statement for A001". Tokens naming no column are
        /// left unchanged.
        /// </summary>
        private void ReplaceText(DataRow rMaster, out string fromUserName, out string subject, out string message)
        {
            fromUserName = myFromUserName;
            subject = mySubject;
            message = myMessage;

            // Every column is applied to all three texts, one column at a time.
            foreach (DataColumn column in rMaster.Table.Columns)
            {
                fromUserName = CReplace(fromUserName, "{" + column.ColumnName + "}", rMaster[column.ColumnName].ToString(), 1);
                subject = CReplace(subject, "{" + column.ColumnName + "}", rMaster[column.ColumnName].ToString(), 1);
                message = CReplace(message, "{" + column.ColumnName + "}", rMaster[column.ColumnName].ToString(), 1);
            }
        }        

        /// <summary>
        /// In mode 1, each letter of strSearch is turned into a two-case character class before
        /// Regex.Replace runs. Any other mode uses strSearch directly as a regular expression
        /// pattern.
        /// </summary>
        public string CReplace(string strExpression, string strSearch, string strReplace, int intMode)
        {
            if (intMode == 1)
                strSearch = GetCaseInsensitiveSearch(strSearch);
            return (System.Text.RegularExpressions.Regex.Replace(strExpression, strSearch, strReplace));
        }//end function CReplace

        /// <summary>
        /// Builds a pattern that matches strSearch in either case. Letters become [lowerUpper]
        /// classes and other characters are copied as they are, so "{AccNo}" becomes
        /// "{[aA][cC][cC][nN][oO]}".
        /// </summary>
        private static string GetCaseInsensitiveSearch(string strSearch)
        {
            string strText = "";
            for (int intIndex = 0; intIndex < strSearch.Length; intIndex++)
            {
                char strCurrent = strSearch[intIndex];
                char strLower = char.ToLower(strCurrent);
                char strUpper = char.ToUpper(strCurrent);

                // Characters whose upper and lower forms are equal, such as digits and braces,
                // have no case to vary and are appended unchanged.
                if (strUpper == strLower)
                    strText += strCurrent.ToString();
                else
                    strText += "[" + strLower.ToString() + strUpper.ToString() + "]";
            }
            return strText;
        }//end function GetCaseInsensitiveSearch

        /// <summary>
        /// Names the master table, the report option table and the account, address and company
        /// columns that the DataSet Send reads, plus the grouping choice.
        /// </summary>
        public class DataSetInfo
        {
            private string myMasterTableName;
            private string myAccNoColumnName;
            private string myEmailColumnName;                
            private string myCompanyColumnName;
            private string myReportOptionTableName;
            private bool myGroupSameAccNoToOneMail;
            
            public string MasterTableName
            {
                get
                {
                    return myMasterTableName;
                }
                set
                {
                    myMasterTableName = value;
                }
            }

            public string AccNoColumnName
            {
                get
                {
                    return myAccNoColumnName;
                }
                set
                {
                    myAccNoColumnName = value;
                }
            }

            public string EmailColumnName
            {
                get
                {
                    return myEmailColumnName;
                }
                set
                {
                    myEmailColumnName = value;
                }
            }

            public string CompanyColumnName
            {
                get
                {
                    return myCompanyColumnName;
                }
                set
                {
                    myCompanyColumnName = value;
                }
            }

            public string ReportOptionTableName
            {
                get
                {
                    return myReportOptionTableName;
                }
                set
                {
                    myReportOptionTableName = value;
                }
            }

            public bool GroupSameAccNoToOneMail
            {
                get
                {
                    return myGroupSameAccNoToOneMail;
                }
                set
                {
                    myGroupSameAccNoToOneMail = value;
                }
            }

            /// <summary>
            /// Defaults to table "Master", option table "Report Option" and columns AccNo,
            /// EmailAddress and CompanyName. GroupSameAccNoToOneMail stays false.
            /// </summary>
            public DataSetInfo()
            {
                myAccNoColumnName = "AccNo";
                myEmailColumnName = "EmailAddress";
                myCompanyColumnName = "CompanyName";
                myMasterTableName = "Master";
                myReportOptionTableName = "Report Option";
            }
        }
    }

    
    #region BatchMailCompany
    /// <summary>
    /// One recipient of an entity mail. An empty AccNo makes the Send overload label the recipient
    /// by Email instead of by account number and company name.
    /// </summary>
    public class BatchMailCompany
    {
        private string myCompanyName;
        private string myAccNo;
        private string myEmail;

        public string CompanyName
        {
            get
            {
                return myCompanyName;
            }
            set
            {
                myCompanyName = value;
            }
        }

        public string AccNo
        {
            get
            {
                return myAccNo;
            }
            set
            {
                myAccNo = value;
            }
        }

        public string Email
        {
            get
            {
                return myEmail;
            }
            set
            {
                myEmail = value;
            }
        }

        public BatchMailCompany()
        {
            myCompanyName = "";
            myAccNo = "";
            myEmail = "";
        }

        public BatchMailCompany(string companyName, string accNo, string email)
        {
            myCompanyName = companyName;
            myAccNo = accNo;
            myEmail = email;
        }
    }
    #endregion

    #region BatchMailEntity
    /// <summary>
    /// One mail job for the list overload of Send: a report to attach and the companies whose
    /// addresses receive it. ReportName is stored here but is not read by Send.
    /// </summary>
    public class BatchMailEntity
    {
        private XtraReport myReport;
        private string myReportName;
        private List<BatchMailCompany> myCompany;

        public XtraReport Report
        {
            get
            {
                return myReport;
            }
            set
            {
                myReport = value;
            }
        }

        public string ReportName
        {
            get
            {
                return myReportName;
            }
            set
            {
                myReportName = value;
            }
        }

        public List<BatchMailCompany> Company
        {
            get
            {
                return myCompany;
            }
            set
            {
                myCompany = value;
            }
        }
        
        /// <summary>
        /// Starts with a new empty report and an empty company list, so Send sees no recipients
        /// until companies are added.
        /// </summary>
        public BatchMailEntity()
        {
            myReport = new XtraReport();
            myReportName = "";
            myCompany = new List<BatchMailCompany>();
        }

        public BatchMailEntity(XtraReport report, string reportName, List<BatchMailCompany> company)
        {
            myReport = report;
            myReportName = reportName;
            myCompany = company;
        }
    }
    #endregion
}
