/*
 * Holds an email request as XML data. EmailData wraps an EmailAndFaxInfo carrying the message
 * fields, plus an array of attachment path and name pairs. Public fields and read/write properties
 * are what XmlSerializer reads and writes. Both constructors leave EmailAndFaxInfo non-null.
 */
using System;
using System.Xml.Serialization;

namespace CYDETOR.TelroNex.Report
{
    [Serializable]
    public sealed class EmailData
    {
        // Create a field for the EmailAndFaxInfo.
        public EmailAndFaxInfo EmailAndFaxInfo;
        /// <summary>
        /// Stays null unless it is assigned or present in the XML. Each entry gives a path and an
        /// optional display name.
        /// </summary>
        public PathAndFileNameEntity[] PathNameEntities;
        // Create an empty EmailData object
        // (needed for the XmlSerializer).
        public EmailData()
        {
            this.EmailAndFaxInfo = new EmailAndFaxInfo();
        }

        // Create an initialized EmailData
        // object.
        public EmailData(EmailAndFaxInfo info)
        {
            // A null argument falls back to a new empty info object rather than storing null.
            if (info != null)
                this.EmailAndFaxInfo = info;
            else
                this.EmailAndFaxInfo = new EmailAndFaxInfo();
        }
    }

    [Serializable]
    public sealed class EmailAndFaxInfo
    {
        // Create a field for the serialized object.
        private string mySubject;
        /// <summary>
        /// Each of these holds a single string. The sending program splits it on commas and
        /// semicolons into several addresses.
        /// </summary>
        private string myEmail;
        private string myCCEmail;
        /// <summary>
        /// The body and attachment name start as empty strings while the other fields start null,
        /// so XML that omits them leaves "" here.
        /// </summary>
        private string myEmailBody = "";
        private string myAttachmentPdfFilename = "";

        private string myFaxRecipient;
        private string myFaxNumber;

        public string Subject
        {
            get
            {
                return this.mySubject;
            }
            set
            {
                this.mySubject = value;
            }
        }

        public string Email
        {
            get
            {
                return this.myEmail;
            }
            set
            {
                this.myEmail = value;
            }
        }

        public string CCEmail
        {
            get
            {
                return this.myCCEmail;
            }
            set
            {
                this.myCCEmail = value;
            }
        }

        public string EmailBody
        {
            get
            {
                return this.myEmailBody;
            }
            set
            {
                this.myEmailBody = value;
            }
        }

        public string AttachmentPdfFilename
        {
            get
            {
                return this.myAttachmentPdfFilename;
            }
            set
            {
                this.myAttachmentPdfFilename = value;
            }
        }

        public string FaxRecipient
        {
            get
            {
                return this.myFaxRecipient;
            }
            set
            {
                this.myFaxRecipient = value;
            }
        }

        public string FaxNumber
        {
            get
            {
                return this.myFaxNumber;
            }
            set
            {
                this.myFaxNumber = value;
            }
        }
    }


    /// <summary>
    /// FileName may be null or blank, in which case Mail.AddAttachment uses the file name taken
    /// from Path.
    /// </summary>
    [Serializable]
    public struct PathAndFileNameEntity
    {
        public string Path;
        public string FileName;
    }
   
}
