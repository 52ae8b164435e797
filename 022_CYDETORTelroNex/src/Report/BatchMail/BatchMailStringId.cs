/*
 * Localizable progress and error lines written while a batch mail run prepares a report for each
 * job and mails it. Ids ending in 2 are shorter forms with fewer placeholders than their partner:
 * SendMailFailed takes three values, SendMailFailed2 two.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Report.BatchMail
{
	[LocalizableString]
	enum BatchMailStringId
	{
		[DefaultString("Preparing report for Job {0} - {1} - {2}")]
		PreparingReportForJob,

        [DefaultString("Preparing {0} report for Job {1}")]
		PreparingReportForJob2,

        [DefaultString("Job {0} skip with no recipient email address specify.")]
		JobSkipWithNoRecipientAddress,

		[DefaultString("No recipient email address specify for {0} - {1}.")]
		NoRecipientEmailAddressSpecify,

		[DefaultString("No recipient email address specify for {0}.")]
		NoRecipientEmailAddressSpecify2,

		[DefaultString("Sending mail for Job {0} - {1} - {2}")]
		SendingMailForJob,

        [DefaultString("Sending mail for Job {0} -> {1}")]
		SendingMailForJob2,

		[DefaultString("Job {0} finished.")]
		Job_0_Finished,

		/// <summary>
		/// Differs from Job_0_FinishedWithSendMailError only by the hint to check recipient
		/// addresses.
		/// </summary>
		[DefaultString("Job {0} finish with sent mail error. Please check receipient email address is correct or not.")]
		Job_0_FinishedWithError,

		[DefaultString("Job {0} finish with sent mail error.")]
		Job_0_FinishedWithSendMailError,

		[DefaultString("Send mail to {0} - {1} failed. {2}")]
		SendMailFailed,

        [DefaultString("Send mail to {0} failed. {1}")]
		SendMailFailed2,

        [DefaultString("Job finished.")]
		JobFinished
	}
}
