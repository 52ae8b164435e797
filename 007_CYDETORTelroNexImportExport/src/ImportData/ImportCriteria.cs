using System;

namespace CYDETOR.TelroNex.ImportExport.ImportData
{
	/// <summary>
	/// Options for one import run; marked Serializable so the whole set of choices can be copied or
	/// persisted as a single value.
	/// </summary>
	[Serializable]
    public class ImportCriteria
    {
		private bool myShowStackTrack;
		private int myUserAccessRightUpdateMode;
		private int myUserGroupAccessRightUpdateMode;
        private bool myIncludeAdmin2;
        private bool myIncludeAdmin3;
        private bool myIncludeAdmins2;
        private bool myIncludeAdmins3;
        private bool myDoNotUpdateSameDoc;
        private int mySleepTime;
        private string myProcessDirectory;
        private bool myImportLocalNetTotal;
        private bool myAllowByPassTaxTransSeverity;

        public ImportCriteria()
        {
			myShowStackTrack = false;
			// Both access-right update modes start at 1; nothing here limits the range, so callers
			// must pass a mode the import understands.
			myUserAccessRightUpdateMode = 1;
			myUserGroupAccessRightUpdateMode = 1; 

            // Every admin inclusion, skip and bypass flag starts off, so an untouched instance
            // imports with the strictest behaviour.
            myIncludeAdmin2 = false;
            myIncludeAdmin3 = false;
            myIncludeAdmins2 = false;
            myIncludeAdmins3 = false;
            myDoNotUpdateSameDoc = false;
            // Zero means no pause; the value is stored as given, with no check for negative
            // numbers.
            mySleepTime = 0;
            // Default working folder is the current user's temp path, so a fresh instance always
            // has a usable directory without any setup.
            myProcessDirectory = System.IO.Path.GetTempPath();
            myImportLocalNetTotal = false;
            myAllowByPassTaxTransSeverity = false;
        }

		//to show detail error 

		public bool ShowStackTrack
		{
			get { return myShowStackTrack;}
			set { myShowStackTrack = value;}
		}
        public bool DoNotUpdateSameDoc
        {
            get { return myDoNotUpdateSameDoc; }
            set { myDoNotUpdateSameDoc = value; }
        }
        public int SleepTime
        {
            get { return mySleepTime; }
            set { mySleepTime = value; }
        }

		public int UserAccessRightUpdateMode
		{
			get{ return myUserAccessRightUpdateMode;}
			set{ myUserAccessRightUpdateMode = value;}
		}

		public int UserGroupAccessRightUpdateMode
		{
			get{ return myUserGroupAccessRightUpdateMode;}
			set{ myUserGroupAccessRightUpdateMode = value;}
		}

        public bool IncludeAdmin2
        {
            get { return myIncludeAdmin2; }
            set { myIncludeAdmin2 = value; }
        }

        public bool IncludeAdmin3
        {
            get { return myIncludeAdmin3; }
            set { myIncludeAdmin3 = value; }
        }

        public bool IncludeAdmins2
        {
            get { return myIncludeAdmins2; }
            set { myIncludeAdmins2 = value; }
        }

        public bool IncludeAdmins3
        {
            get { return myIncludeAdmins3; }
            set { myIncludeAdmins3 = value; }
        }
        /// <summary>
        /// Any value is accepted, including null or empty; the temp-path default only holds until a
        /// caller overwrites it.
        /// </summary>
        public string ProcessDirectory
        {
            get { return this.myProcessDirectory; }
            set { this.myProcessDirectory = value; }
        }
        public bool ImportLocalNetTotal
        {
            get { return this.myImportLocalNetTotal; }
            set { this.myImportLocalNetTotal = value; }
        }
        public bool AllowByPassTaxTransSeverity
        {
            get { return this.myAllowByPassTaxTransSeverity; }
            set { this.myAllowByPassTaxTransSeverity = value; }
        }

        /// <summary>
        /// The values of UserAccessRightUpdateMode and UserGroupAccessRightUpdateMode, one per
        /// choice of the access right option form: add only the users (groups) with no rights yet
        /// (1, the default), add and update (2, IncludeAdmin2/IncludeAdmins2 decide ADMIN), or add
        /// and update deleting the rest (3, IncludeAdmin3/IncludeAdmins3).
        /// </summary>
        public static class UpdateMode
        {
            public const int Add = 1;
            public const int AddAndUpdate = 2;
            public const int AddAndUpdate_DeleteRestMaster = 3;
        }

        /// <summary>
        /// The same modes under the names the access right import (XmlDocConverter_AccessRight)
        /// reads them by: add and update replaces the rights of every imported user (group),
        /// deleting the rest removes the rights of the users (groups) the file names.
        /// </summary>
        public static class AccessRightUpdateMode
        {
            public const int DeleteAndReplaceAll = UpdateMode.AddAndUpdate;
            public const int DeleteAffected = UpdateMode.AddAndUpdate_DeleteRestMaster;
        }
    }
}
