/*
 * Shows message boxes captioned with the product name, keeps per-connection lists of data set
 * change callbacks, and caches closed forms so they can be reused. AsyncDataSetUpdate stores each
 * (connection string, delegate) pair once. On Update it calls every delegate registered under a
 * matching connection string, moving the call to the UI thread when the target is a control that
 * needs it. A CacheForm turns a user close into a call to CacheFormManager.AddForm, which queues
 * the form and signals a background thread; that thread hides the form, or really closes it when
 * two forms of its type are already cached. A second background thread closes cached forms once
 * their CacheForm is ten or more minutes old, GetForm hands a live cached form back out, and
 * CacheForm.Show refuses to show a form that is still queued or cached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraEditors;

namespace CYDETOR.Application
{
    /// <summary>
    /// Show Message Utilities
    /// </summary>
    public class AppMessage
    {
        /// <summary>
        /// Show Message
        /// </summary>
        public static void ShowMessage(IWin32Window owner, string message)
        {
            // Null or empty text shows nothing; the error, warning and information variants below
            // follow the same rule, but the confirmation boxes do not.
            if (message == null || message.Length == 0)
            {
                return;
            }

            // The caption comes from OEM.GetCurrentOEM().ProductName, as it does for every box
            // here except the ShowConfirmMessage overload that takes its own caption.
            XtraMessageBox.Show(owner, message, OEM.GetCurrentOEM().ProductName);
        }

        /// <summary>
        /// Show Message
        /// </summary>
        public static void ShowMessage(string message)
        {
            ShowMessage(null, message);
        }

        /// <summary>
        /// Show Message
        /// </summary>
        public static void ShowErrorMessage(IWin32Window owner, string errmsg)
        {
            if (errmsg == null || errmsg.Length == 0)
            {
                return;
            }

            XtraMessageBox.Show(owner, errmsg, OEM.GetCurrentOEM().ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Show Message
        /// </summary>
        public static void ShowErrorMessage(string errmsg)
        {
            ShowErrorMessage(null, errmsg);
        }

        public static void ShowWarningMessage(IWin32Window owner, string warningMsg)
        {
            if (warningMsg == null || warningMsg.Length == 0)
            {
                return;
            }

            XtraMessageBox.Show(owner, warningMsg, OEM.GetCurrentOEM().ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowWarningMessage(string warningMsg)
        {
            ShowWarningMessage(null, warningMsg);
        }

        /// <summary>
        /// Show Confirmation Message
        /// </summary>
        public static bool ShowConfirmMessage(IWin32Window owner, string message)
        {
            // There is no empty-text check here, so an empty message still opens a box; any answer
            // other than Yes returns false.
            return (XtraMessageBox.Show(owner, message, OEM.GetCurrentOEM().ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
        }

        /// <summary>
        /// Show Confirmation Message
        /// </summary>
        public static bool ShowConfirmMessage(IWin32Window owner, string caption, string message)
        {
            return (XtraMessageBox.Show(owner, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
        }

		/// <summary>
		/// Show Confirmation Message
		/// </summary>
        public static bool ShowConfirmMessage(string message)
        {
            return ShowConfirmMessage(null, message);
        }

        /// <summary>
        /// Show Information Message
        /// </summary>
        public static void ShowInformationMessage(IWin32Window owner, string infoMsg)
        {
            if (infoMsg == null || infoMsg.Length == 0)
            {
                return;
            }

            XtraMessageBox.Show(owner, infoMsg, OEM.GetCurrentOEM().ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Show Information Message
        /// </summary>
        public static void ShowInformationMessage(string infoMsg)
        {
            ShowInformationMessage(null, infoMsg);
        }

        /// <summary>
        /// Show Confirm Save Changes Message
        /// </summary>
        public static DialogResult ShowConfirmSaveChangesMessage(IWin32Window owner)
        {
            // The prompt text is looked up through Localizer under MsgSaveChanges rather than
            // passed in by the caller.
            string strMsg = CYDETOR.Localization.Localizer.GetString(CYDETOR.Localization.CYDETORStringId.MsgSaveChanges);

            // Returns the raw DialogResult of a Yes/No/Cancel box so callers can tell Yes, No and
            // Cancel apart, unlike the bool-returning confirmations.
            return XtraMessageBox.Show(owner, strMsg, OEM.GetCurrentOEM().ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult ShowConfirmSaveChangesMessage()
        {
            return ShowConfirmSaveChangesMessage(null);
        }

        /// <summary>
        /// Show Confirm Cancel Changes Message
        /// </summary>
        public static bool ShowConfirmCancelChangesMessage(IWin32Window owner)
        {
            string strMsg = CYDETOR.Localization.Localizer.GetString(CYDETOR.Localization.CYDETORStringId.MsgCancelChanges);

            // Reduced to a bool that is true only for Yes.
            return XtraMessageBox.Show(owner, strMsg, OEM.GetCurrentOEM().ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static bool ShowConfirmCancelChangesMessage()
        {
            return ShowConfirmCancelChangesMessage(null);
        }
    }

    /// <summary>
    /// Asynchronously Update UI
    /// </summary>
    public abstract class AsyncUpdate
    {
        /// <summary>
        /// Pairs a delegate with the connection string it was registered under; that string is the
        /// key Update matches on.
        /// </summary>
        protected class AsyncUpdateData
        {
            internal string ConnectionString;
            internal MulticastDelegate MulticaseDelegate;

            internal AsyncUpdateData(string connectionString, MulticastDelegate multicastDelegate)
            {
                ConnectionString = connectionString;
                MulticaseDelegate = multicastDelegate;
            }
        }

        /// <summary>
        /// Created on the first AddDelegate, so it stays null until then, and RemoveDelegate and
        /// Update treat null as an empty list.
        /// </summary>
        protected List<AsyncUpdateData> myUpdateList;

        protected AsyncUpdate()
        {
        }

        protected void AddDelegate(DBSetting dbSetting, MulticastDelegate updateDelegate)
        {
            if (updateDelegate == null)
            {
                throw new ArgumentNullException("updateDelegate");
            }

            if (myUpdateList == null)
            {
                myUpdateList = new List<AsyncUpdateData>();
            }

            // A null DBSetting is stored under the empty string, so a delegate added with null is
            // reached only by Update calls with a null DBSetting or one whose connection string is
            // empty.
            string connectionString = (dbSetting != null) ? dbSetting.ConnectionString : "";

            foreach (AsyncUpdateData updater in myUpdateList)
            {
                // A pair already present is not added twice: the connection string is compared
                // ignoring case and the delegate by Equals, so adding the same handler for
                // "SERVER=A" after "server=a" does nothing.
                if (String.Compare(updater.ConnectionString, connectionString, true) == 0 && updateDelegate.Equals(updater.MulticaseDelegate))
                {
                    return;
                }
            }

            myUpdateList.Add(new AsyncUpdateData(connectionString, updateDelegate));
        }

        protected void RemoveDelegate(DBSetting dbSetting, MulticastDelegate updateDelegate)
        {
            if (updateDelegate == null)
            {
                throw new ArgumentNullException("updateDelegate");
            }

            if (myUpdateList != null)
            {
                string connectionString = (dbSetting != null) ? dbSetting.ConnectionString : "";

                // Walks backward so RemoveAt does not shift entries not yet visited; every
                // matching pair is removed, not just the first.
                for (int i = myUpdateList.Count - 1; i >= 0; i--)
                {
                    AsyncUpdateData updater = myUpdateList[i];
                    if (String.Compare(updater.ConnectionString, connectionString, true) == 0 && updateDelegate.Equals(updater.MulticaseDelegate))
                    {
                        myUpdateList.RemoveAt(i);
                    }
                }
            }
        }
    }

    public class AsyncDataSetUpdate : AsyncUpdate
    {
        public void Add(DBSetting dbSetting, AsyncDataSetUpdateDelegate updateDelegate)
        {
            AddDelegate(dbSetting, updateDelegate);
        }

        /// <summary>
        /// The obsolete overloads pass a null DBSetting, which lands under the empty-string key.
        /// </summary>
        [Obsolete("You should use the override method with DBSetting parameter.")]
        public void Add(AsyncDataSetUpdateDelegate updateDelegate)
        {
            AddDelegate(null, updateDelegate);
        }

        public void Remove(DBSetting dbSetting, AsyncDataSetUpdateDelegate updateDelegate)
        {
            RemoveDelegate(dbSetting, updateDelegate);
        }

        [Obsolete("You should use the override method with DBSetting parameter.")]
        public void Remove(AsyncDataSetUpdateDelegate updateDelegate)
        {
            RemoveDelegate(null, updateDelegate);
        }

        [Obsolete("You should use the override method with 3 parameters.")]
        public void Update(DataSet ds, AsyncDataSetUpdateAction action)
        {
            Update(null, ds, action);
        }

        /// <summary>
        /// An update of the data set's rows: the form 013's price book data access notifies its
        /// list window with.
        /// </summary>
        public void Update(DBSetting dbSetting, DataSet ds)
        {
            // Defaults the action to AsyncDataSetUpdateAction.Update.
            Update(dbSetting, ds, AsyncDataSetUpdateAction.Update);
        }

        public void Update(DBSetting dbSetting, DataSet ds, AsyncDataSetUpdateAction action)
        {
            if (myUpdateList != null)
            {
                // Uses the same null-to-empty mapping as AddDelegate, so a delegate is reached
                // only with the DBSetting, or a connection string equal ignoring case, that it was
                // registered with.
                string connectionString = (dbSetting != null) ? dbSetting.ConnectionString : "";

                foreach (AsyncUpdateData updater in myUpdateList)
                {
                    // Matching pairs are called in registration order.
                    if (updater != null && String.Compare(updater.ConnectionString, connectionString, true) == 0)
                    {
                        try
                        {
                            // The cast holds because the public Add methods accept only
                            // AsyncDataSetUpdateDelegate; any exception from the cast or the
                            // handler is swallowed by the empty catch, so one failing handler does
                            // not stop the rest.
                            AsyncDataSetUpdateDelegate updateDelegate = (AsyncDataSetUpdateDelegate)updater.MulticaseDelegate;

                            //执行异步调用

                            if (updateDelegate.Target is System.Windows.Forms.Control)
                            {
                                // Only a Control target is checked for thread affinity; other
                                // targets, including a null Target for static methods, are called
                                // on the caller's thread.
                                System.Windows.Forms.Control control = (System.Windows.Forms.Control)(updateDelegate.Target);

                                //异步调用前,判断是否需要主线程(对建立窗口句柄的控件而言)

                                if (control.InvokeRequired)
                                {
                                    // Control.Invoke runs the handler on the control's owning
                                    // thread and blocks this caller until it returns, so handlers
                                    // still run one after another.
                                    control.Invoke(new AsyncDataSetUpdateDelegate(updateDelegate.Invoke), new object[] { ds, action });
                                }
                                else
                                {
                                    // The caller is already on the control's thread, so the
                                    // handler is called directly.
                                    updateDelegate.Invoke(ds, action);
                                }
                            }
                            else
                            {
                                //执行异步调用

                                updateDelegate.Invoke(ds, action);
                            }
                        }
                        catch { ; }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Cache form
    /// </summary>
    internal class CacheForm
    {
        private Form myForm;

        /// <summary>
        /// This is the size captured when the form was wrapped; Show clamps it and reapplies it, so
        /// the form reopens at that size rather than at any size the user left it at.
        /// </summary>
        private System.Drawing.Size mySize;

        /// <summary>
        /// Set once a close has been turned into caching; while it is set, a later Closing, such as
        /// the one from the manager's CloseForm, is let through and really closes the form.
        /// </summary>
        private bool myHidden;

        /// <summary>
        /// Set at construction, not when the form enters the cache; CheckFormAge measures age from
        /// this time.
        /// </summary>
        private DateTime myCreatedTimeStamp;

        public Form Form
        {
            get
            {
                return myForm;
            }
        }

        internal DateTime CreatedTimeStamp
        {
            get
            {
                return myCreatedTimeStamp;
            }
        }

        public CacheForm(Form frm)
        {
            if (frm == null)
            {
                throw new ArgumentNullException("frm");
            }

            myCreatedTimeStamp = DateTime.Now;
            myForm = frm;
            mySize = frm.Size;
            // Hooking Closing is what turns a close into caching; VisibleChanged drives the focus
            // reset.
            frm.Closing += new System.ComponentModel.CancelEventHandler(FormClosing);
            frm.VisibleChanged += new EventHandler(FormVisibleChanged);
        }

        private void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Lets the close go ahead untouched when another handler already cancelled it, when
            // the form is already hidden in the cache, while ThreadForm.myIsCloseAllForms is set,
            // or when there is no live handle left to hide later.
            if (e.Cancel || myHidden
                || ThreadForm.myIsCloseAllForms
                || (!myForm.IsHandleCreated) || myForm.IsDisposed)
            {
                return;
            }

            // A minimized form is restored first so that it does not come back minimized when the
            // cache hands it out and Show runs.
            if (myForm.WindowState == FormWindowState.Minimized)
            {
                myForm.WindowState = FormWindowState.Normal;
            }

            // Queued before cancelling: the hide happens later on the manager's background thread,
            // and e.Cancel keeps the form and its handle alive until then.
            CacheFormManager.AddForm(this);
            e.Cancel = true;
            myHidden = true;
        }

        private void FormVisibleChanged(object sender, EventArgs e)
        {
            // Walks the tab order from the form itself to the first control that is both a tab
            // stop and enabled, and focuses it; this runs on every visibility change, hiding
            // included.
            System.Windows.Forms.Control c = myForm;
            System.Windows.Forms.Control startControl = myForm;

            do
            {
                c = myForm.GetNextControl(c, true);
            }
            while (c != null && c != startControl && (!c.TabStop || !c.Enabled));

            // When the walk runs off the end, c is null and focus is left alone.
            if (c != null)
            {
                c.Focus();
            }
        }

        public void Show()
        {
            // A form still waiting in the hide queue or sitting in the cache is not shown; GetForm
            // removes it from the cache, after which this check passes.
            if (CacheFormManager.ContainsForm(this))
            {
                return;
            }

            myHidden = false;

            //显示位置处于可视区域
            //

            System.Drawing.Rectangle rScreen = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;

            // The saved size is clamped to the primary screen's working area, the clamped size is
            // kept, and the form is centered on that area's width and height: a 2000x800 form on a
            // 1920x1040 area becomes 1920x800 at (0, 120).
            if (mySize.Width > rScreen.Width)
            {
                mySize.Width = rScreen.Width;
            }

            if (mySize.Height > rScreen.Height)
            {
                mySize.Height = rScreen.Height;
            }

            myForm.Location = new System.Drawing.Point((rScreen.Width - mySize.Width) / 2,
                (rScreen.Height - mySize.Height) / 2);

            myForm.Size = mySize;
            myForm.Show();
            myForm.Activate();
        }
    }

    public sealed class CacheFormManager
    {
        /// <summary>
        /// This signature is used with Control.Invoke so that HideForm and CloseForm run on the
        /// form's own thread.
        /// </summary>
        private delegate void FormMethodInvoker(Form frm);

        /// <summary>
        /// At most two cached forms are kept per form type; further closed forms of that type are
        /// really closed.
        /// </summary>
        private const int MaxForms = 2;

        /// <summary>
        /// Age in minutes, measured from CacheForm creation, after which CheckFormAge closes a
        /// cached form.
        /// </summary>
        private const double MaxMinutesForCacheForm = 10;

        private CacheFormManager()
        {
        }

        /// <summary>
        /// Static field initializers run before this body, so myForms, myFormQueue and evt exist
        /// before either thread starts; both are background threads and do not keep the process
        /// alive.
        /// </summary>
        static CacheFormManager()
        {
            //启动隐藏窗口的线程,在实际隐藏窗口之前,处理窗口的一些资源
            //

            System.Threading.Thread threadHideFrm = new System.Threading.Thread(new System.Threading.ThreadStart(HideFormThread));
            threadHideFrm.Name = "HideCacheForm";
            threadHideFrm.IsBackground = true;
            threadHideFrm.Start();

            //监控窗口所在Cache时间线程
            //

            System.Threading.Thread threadMonitorFormAge = new System.Threading.Thread(new System.Threading.ThreadStart(MonitorFormAgeThread));
            threadMonitorFormAge.Name = "MonitorCacheFormAge";
            threadMonitorFormAge.IsBackground = true;
            threadMonitorFormAge.Start();
        }

        /// <summary>
        /// Maps each form Type to an ArrayList of its cached CacheForm objects, oldest first;
        /// access is guarded by its SyncRoot.
        /// </summary>
        private static Hashtable myForms = new Hashtable();

        /// <summary>
        /// Holds CacheForm objects whose close was cancelled and which are waiting for
        /// HideFormThread; access is guarded by its SyncRoot.
        /// </summary>
        private static ArrayList myFormQueue = new ArrayList();

        /// <summary>
        /// Called only from HideFormThread while it holds the queue lock. It walks the queue
        /// backward so RemoveAt(i) leaves the unvisited indices valid, and every entry leaves the
        /// queue on this pass, whether it was hidden, closed or failed.
        /// </summary>
        private static void HideFormToCache()
        {
            for (int i = myFormQueue.Count - 1; i >= 0; i--)
            {
                CacheForm frm = (CacheForm)(myFormQueue[i]);

                lock (myForms.SyncRoot)
                {
                    Type frmType = frm.Form.GetType();

                    if (!myForms.ContainsKey(frmType))
                    {
                        myForms.Add(frmType, new ArrayList());
                    }

                    ArrayList frms = myForms[frmType] as ArrayList;

                    // Example: with two forms of one type already cached, a third closed form of
                    // that type takes the else branch and is closed for real, and its Closing lets
                    // the close through because myHidden is already true.
                    if (frms.Count < MaxForms)
                    {
                        try
                        {
                            //需要使用异步方式执行,要不在关闭窗口前,会发生Deadlock
                            //

                            frm.Form.Invoke(new FormMethodInvoker(HideForm), new object[] { frm.Form });

                            //加入到从表在
                            //

                            frms.Add(frm);
                            // The form is added to the cache only after Hide has run on its
                            // thread; Invoke waits for it, so this order holds.
                            myFormQueue.RemoveAt(i);
                        }
                        catch (Exception frmEx)
                        {
                            // A form whose Invoke fails is dropped from the queue rather than
                            // retried.
                            System.Diagnostics.Debug.WriteLine("ERROR in CacheFormManager: " + frmEx.ToString());
                            myFormQueue.RemoveAt(i);
                        }
                    }
                    else
                    {
                        try
                        {
                            //需要使用异步方式执行,要不在关闭窗口前,会发生Deadlock
                            //

                            frm.Form.Invoke(new FormMethodInvoker(CloseForm), new object[] { frm.Form });

                            myFormQueue.RemoveAt(i);
                        }
                        catch (Exception frmEx)
                        {
                            System.Diagnostics.Debug.WriteLine("ERROR in CacheFormManager: " + frmEx.ToString());

                            myFormQueue.RemoveAt(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Manual-reset event signaled by AddForm and Exit; HideFormThread resets it only when the
        /// queue is empty, so the loop keeps running while work remains.
        /// </summary>
        private static System.Threading.ManualResetEvent evt = new System.Threading.ManualResetEvent(false);

        private static void HideFormThread()
        {
            try
            {
                // WaitOne blocks until the event is signaled; the abort flag is checked after each
                // wake, which is why Exit sets the event as well.
                while (evt.WaitOne())
                {
                    try
                    {
                        if (myAbortThread)
                        {
                            return;
                        }

                        lock (myFormQueue.SyncRoot)
                        {
                            HideFormToCache();

                            if (myFormQueue.Count == 0)
                            {
                                evt.Reset();
                            }
                        }

                        // The one-second pause spaces out passes while the event stays signaled,
                        // and it sits outside the lock so AddForm can enqueue in the meantime.
                        System.Threading.Thread.Sleep(1000);
                    }
                    catch (Exception helpEx)
                    {
                        // An error in one pass is logged and the loop continues; the outer catch
                        // only covers failures of the wait itself.
                        System.Diagnostics.Debug.WriteLine("ERROR in CacheFormMnager.HideFormThread: " + helpEx.ToString());
                    }
                }
            }
            catch (Exception helpEx)
            {
                System.Diagnostics.Debug.WriteLine("ERROR in CacheFormMnager.HideFormThread: " + helpEx.ToString());
            }
        }

        private static void MonitorFormAgeThread()
        {
            try
            {
                while (true)
                {
                    // Checks first, then waits 600 slices of 100 ms, about one minute, polling
                    // myAbortThread in each slice so that Exit stops this thread within about 100
                    // ms.
                    CheckFormAge();

                    //每隔一分钟检查一下所有CacheForm的时间线.
                    //并使不必要的窗口释放资源(10分钟检查一次)

                    for (int i = 0; i < (60 * 10); i++)
                    {
                        if (myAbortThread)
                        {
                            return;
                        }

                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
            catch (System.Exception sysEx)
            {
                System.Diagnostics.Debug.WriteLine("ERROR in CacheFormManager.MonitorFormAgeThread: " + sysEx.ToString());
            }
        }

        /// <summary>
        /// Under the cache lock, closes and removes every cached form at least ten minutes past its
        /// CreatedTimeStamp. Example: a form wrapped at minute 0 and cached at minute 8 is closed
        /// by the first check at or after minute 10, two minutes after it was cached.
        /// </summary>
        private static void CheckFormAge()
        {
            lock (myForms.SyncRoot)
            {
                DateTime currentTimeStamp = DateTime.Now;

                // Enumerating the keys is valid because only the ArrayList values change here,
                // never the Hashtable itself.
                foreach (Type frmType in myForms.Keys)
                {
                    ArrayList frms = myForms[frmType] as ArrayList;

                    if (frms != null)
                    {
                        for (int i = frms.Count - 1; i >= 0; i--)
                        {
                            CacheForm frm = (CacheForm)frms[i];

                            if (currentTimeStamp.Subtract(frm.CreatedTimeStamp).TotalMinutes >= MaxMinutesForCacheForm)
                            {
                                //关闭窗口,为的是释放一些不必要的资源
                                //

                                try
                                {
                                    // Close runs on the form's thread, and since myHidden is set,
                                    // its Closing handler lets the close through; failures are
                                    // ignored and the form is removed from the cache either way.
                                    frm.Form.Invoke(new FormMethodInvoker(CloseForm), new object[] { frm.Form });
                                }
                                catch
                                {
                                    ;
                                }

                                //移除窗口对象
                                //

                                frms.RemoveAt(i);
                            }
                        }
                    }
                }
            }
        }

        private static void CloseForm(Form frm)
        {
            frm.Close();
        }

        private static void HideForm(Form frm)
        {
            frm.Hide();
        }

        /// <summary>
        /// Takes forms of the exact type from the front of the list, oldest cached first, and
        /// discards any whose handle is gone or that are disposed. It returns the first live one,
        /// already removed from the cache, or null when none is left or the type was never cached.
        /// </summary>
        internal static CacheForm GetForm(Type frmType)
        {
            if (frmType == null)
            {
                throw new ArgumentNullException("frmType");
            }

            lock (myForms.SyncRoot)
            {
                ArrayList frms = myForms[frmType] as ArrayList;

                if (frms != null && frms.Count > 0)
                {
                    while (frms.Count > 0)
                    {
                        CacheForm frm = (CacheForm)frms[0];

                        frms.RemoveAt(0);

                        if (frm.Form.IsHandleCreated && !frm.Form.IsDisposed)
                        {
                            return frm;
                        }
                    }

                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Sums the cached forms over all types; forms still in the hide queue are not counted, and
        /// every value is an ArrayList because HideFormToCache is the only place that adds one.
        /// </summary>
        public static int Count
        {
            get
            {
                lock (myForms.SyncRoot)
                {
                    int count = 0;

                    foreach (Type frmType in myForms.Keys)
                    {
                        ArrayList frms = myForms[frmType] as ArrayList;

                        count += frms.Count;
                    }

                    return count;
                }
            }
        }

        /// <summary>
        /// Takes the queue lock before the cache lock, the same order HideFormThread uses, and
        /// reports whether the form is waiting to be hidden or already cached.
        /// </summary>
        internal static bool ContainsForm(CacheForm frm)
        {
            lock (myFormQueue.SyncRoot)
            {
                if (myFormQueue.Contains(frm))
                {
                    return true;
                }

                lock (myForms.SyncRoot)
                {
                    ArrayList frms = myForms[frm.Form.GetType()] as ArrayList;

                    if (frms != null)
                    {
                        return frms.Contains(frm);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Only enqueues the form and signals the event; the hide runs later on HideFormThread, so
        /// the calling Closing handler returns at once.
        /// </summary>
        internal static void AddForm(CacheForm frm)
        {
            lock (myFormQueue.SyncRoot)
            {
                //以线程方式隐藏窗口,以防止win events deadlock
                //

                myFormQueue.Add(frm);
            }

            evt.Set();
        }

        /// <summary>
        /// Closes every cached form on its own thread and logs failures, then empties all lists and
        /// the table; forms still in the hide queue are left alone, and the next pass caches them.
        /// </summary>
        public static void Reset()
        {
            lock (myForms.SyncRoot)
            {
                foreach (Type frmType in myForms.Keys)
                {
                    ArrayList frms = myForms[frmType] as ArrayList;

                    if (frms != null)
                    {
                        foreach (CacheForm frm in frms)
                        {
                            //需要使用异步方式执行,要不在关闭窗口前,会发生Deadlock
                            //

                            try
                            {
                                frm.Form.Invoke(new FormMethodInvoker(CloseForm), new object[] { frm.Form });
                            }
                            catch (Exception helpEx)
                            {
                                System.Diagnostics.Debug.WriteLine("ERROR in CacheFormManager.Reset: " + helpEx.ToString());
                            }
						}
						
						//移除窗口对象
						//
						frms.Clear();
                    }
                }

                myForms.Clear();
            }
        }

        /// <summary>
        /// Sets the abort flag and signals the event so HideFormThread wakes and returns;
        /// MonitorFormAgeThread sees the flag within one 100 ms slice.
        /// </summary>
        public static void Exit()
        {
            myAbortThread = true;
            evt.Set();
        }

        /// <summary>
        /// Read by both background threads; nothing here clears it once set, so the threads do not
        /// start again.
        /// </summary>
        private static bool myAbortThread = false;
    }
}
