using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Authentication
{
    [LocalizableString]
    internal enum AccessRightOverrideStringId
    {
        [DefaultString("You do not have the access right to \"{0}\".\nDo you want another user who has it to override?")]
        ConfirmMessage_Override,

        [DefaultString("Invalid user ID or password.")]
        ErrorMessage_InvalidUser,

        [DefaultString("User {0} does not have the access right to \"{1}\" either.")]
        ErrorMessage_OverrideUserHasNoRight,

        [DefaultString("Access Right Override")]
        Caption_Override,

        [DefaultString("User ID")]
        Label_UserID,

        [DefaultString("Password")]
        Label_Password
    }

    /// <summary>
    /// What the signed-in user of an account book may do: a command (CmdID) is granted to a user
    /// directly, or to a user group the user belongs to (AccessRight table rows of CmdID and
    /// UserID, UsersGroup rows of UserID and UserGroupID). The checks themselves are in the server
    /// type's subclass, AccessRightSQL.
    /// A check that allows an override asks, when the user lacks the right, whether another user
    /// who has it should sign in for this one command; that user's ID and password are checked as
    /// at login (DBSession.Authenticate), and OverrideEvent reports the override so it is audited.
    /// </summary>
    public abstract class AccessRight
    {
        protected DBSetting myDBSetting;
        protected string myUserID = "";
        protected bool myUseCache = true;
        protected readonly object myLock = new object();
        protected DataTable myCacheUserTable;
        protected DataTable myCacheUserGroupTable;
        private readonly List<AccessRightListener> myListeners = new List<AccessRightListener>();

        /// <summary>
        /// Raised with the signed-in user, the user who overrode and the command.
        /// </summary>
        public event AccessRightOverrideDelegate OverrideEvent;

        public static AccessRight Create(DBSetting dbSetting, string userID)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");

            AccessRight result;
            if (dbSetting.ServerType == DBServerType.MSSQL)
                result = new AccessRightSQL();
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");

            result.myDBSetting = dbSetting;
            result.myUserID = userID ?? "";
            return result;
        }

        /// <summary>
        /// Whether the caller is the vendor's remote support client, for which the system user
        /// AOTG stands. That client and its validation service are not part of this project, so
        /// no caller is one: always false, and AOTG gets only the rights granted to it.
        /// </summary>
        public static bool ValidateAOTGClient()
        {
            return false;
        }

        /// <summary>
        /// Users and groups granted the command directly.
        /// </summary>
        public abstract string[] GetAllUserID(string cmdID);

        public abstract bool IsAccessibleByUserID(string userID, string cmdID);

        /// <summary>
        /// Whether the signed-in user has the command; no question is asked.
        /// </summary>
        public abstract bool IsAccessible(string cmdID);

        /// <summary>
        /// With allowOverride, a user who lacks the right is asked for another user's override.
        /// </summary>
        public bool IsAccessible(string cmdID, bool allowOverride)
        {
            if (IsAccessible(cmdID))
                return true;
            return allowOverride && AskOverride(cmdID, null, null);
        }

        /// <summary>
        /// Asks for an override over owner when the user lacks the right.
        /// </summary>
        public bool IsAccessible(string cmdID, IWin32Window owner)
        {
            if (IsAccessible(cmdID))
                return true;
            return AskOverride(cmdID, owner, null);
        }

        /// <summary>
        /// Asks for an override, saying message instead of the default question.
        /// </summary>
        public bool IsAccessible(string cmdID, string message)
        {
            if (IsAccessible(cmdID))
                return true;
            return AskOverride(cmdID, null, message);
        }

        public bool IsAccessible(string cmdID, IWin32Window owner, string message)
        {
            if (IsAccessible(cmdID))
                return true;
            return AskOverride(cmdID, owner, message);
        }

        private bool AskOverride(string cmdID, IWin32Window owner, string message)
        {
            string description = AccessRightMap.GetDescription(cmdID);
            if (string.IsNullOrEmpty(message))
                message = Localizer.GetString(AccessRightOverrideStringId.ConfirmMessage_Override, description);

            using (FormAccessRightOverride form = new FormAccessRightOverride(message))
            {
                while (true)
                {
                    if (form.ShowDialog(owner) != DialogResult.OK)
                        return false;

                    string overrideUserID = form.UserID;
                    CYDETOR.Misc.PasswordHelper.PasswordStrength strength;
                    DBSession session = DBSession.Authenticate(myDBSetting, overrideUserID, form.Password, out strength);
                    if (session == null)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(AccessRightOverrideStringId.ErrorMessage_InvalidUser));
                        continue;
                    }
                    overrideUserID = session.LoginUserID;
                    if (!IsAccessibleByUserID(overrideUserID, cmdID))
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(AccessRightOverrideStringId.ErrorMessage_OverrideUserHasNoRight, overrideUserID, description));
                        continue;
                    }

                    if (OverrideEvent != null)
                        OverrideEvent(myUserID, overrideUserID, cmdID);
                    return true;
                }
            }
        }

        /// <summary>
        /// The user whose rights are checked. Changing it clears the cache and tells the listeners.
        /// </summary>
        public string UserID
        {
            get { return myUserID; }
            set
            {
                myUserID = value ?? "";
                ClearCache();
                NotifyListener();
            }
        }

        /// <summary>
        /// With the cache (the default), the user's rights are read once and kept; without it each
        /// check reads the database.
        /// </summary>
        public bool UseCache
        {
            get { return myUseCache; }
            set
            {
                myUseCache = value;
                ClearCache();
            }
        }

        /// <summary>
        /// Makes the next check read the rights again, e.g. after they were edited.
        /// </summary>
        public void ClearCache()
        {
            lock (myLock)
            {
                myCacheUserTable = null;
                myCacheUserGroupTable = null;
            }
        }

        public void AddListener(AccessRightListenerDelegate listener)
        {
            AddListener(listener, null);
        }

        /// <summary>
        /// With a component, the listener is removed when the component is disposed.
        /// </summary>
        public void AddListener(AccessRightListenerDelegate listener, Component component)
        {
            if (listener == null)
                return;
            lock (myListeners)
                myListeners.Add(new AccessRightListener(listener, component));
            if (component != null)
                component.Disposed += delegate { RemoveListener(listener); };
        }

        public void RemoveListener(AccessRightListenerDelegate listener)
        {
            lock (myListeners)
                myListeners.RemoveAll(delegate(AccessRightListener entry) { return entry.myListener == listener; });
        }

        /// <summary>
        /// Clears the cache and calls every listener, so screens apply changed rights.
        /// </summary>
        public void NotifyListener()
        {
            ClearCache();
            AccessRightListener[] listeners;
            lock (myListeners)
                listeners = myListeners.ToArray();
            foreach (AccessRightListener entry in listeners)
                entry.myListener();
        }
    }

    /// <summary>
    /// Asks for the user ID and password of the user who overrides.
    /// </summary>
    internal class FormAccessRightOverride : Form
    {
        private TextBox myUserIDText;
        private TextBox myPasswordText;

        public FormAccessRightOverride(string message)
        {
            Text = Localizer.GetString(AccessRightOverrideStringId.Caption_Override);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(380, 170);

            Label messageLabel = new Label();
            messageLabel.Text = message;
            messageLabel.SetBounds(10, 10, 360, 50);

            Label userLabel = new Label();
            userLabel.Text = Localizer.GetString(AccessRightOverrideStringId.Label_UserID);
            userLabel.SetBounds(10, 70, 100, 20);
            myUserIDText = new TextBox();
            myUserIDText.SetBounds(120, 68, 250, 20);

            Label passwordLabel = new Label();
            passwordLabel.Text = Localizer.GetString(AccessRightOverrideStringId.Label_Password);
            passwordLabel.SetBounds(10, 100, 100, 20);
            myPasswordText = new TextBox();
            myPasswordText.UseSystemPasswordChar = true;
            myPasswordText.SetBounds(120, 98, 250, 20);

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(210, 135, 75, 25);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(295, 135, 75, 25);

            Controls.AddRange(new Control[] { messageLabel, userLabel, myUserIDText, passwordLabel, myPasswordText, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public string UserID
        {
            get { return myUserIDText.Text.Trim(); }
        }

        public string Password
        {
            get { return myPasswordText.Text; }
        }
    }
}
