/*
 * Runs an SQL query on a background thread and passes the resulting DataSet to the form's
 * RefreshFromThread on the UI thread through Invoke. Each call to Process starts a new thread and
 * returns it so the caller can wait on it or check it. An empty query ends the thread without
 * touching the form.
 */
using System;
using System.Threading;
using System.Data;

using Utils;
using Utils.DataBase;
using Utils.Logs;

using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.GUI
{
    class ThreadRefresh
    {
        private fr_ManageIncomplete vFrame;
        private string vQuery;

        private Thread vThread;

        // Fonction à appeler à la fin pour rafraichir les données...
        private delegate void DelegateRefreshGui(DataSet _ds);
        private DelegateRefreshGui vRefreshGui;
        private OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
        
        #region Constructeur

        public ThreadRefresh(fr_ManageIncomplete _Frame, string _Query)
        {
            vFrame = _Frame;
            vQuery = _Query;
        }

        #endregion

        #region Process

        private void ThreadProcess()
        {
            // An empty query returns before any database access or form call.
            if (vQuery == "")
                return;

            // The delegate is bound here, so it targets whichever form Frame holds when the thread
            // runs.
            vRefreshGui = vFrame.RefreshFromThread;

            DataSet ds = new DataSet();
            SqlManager.SqlQuery = vQuery;
            // The query runs on the worker thread, keeping the UI free while it executes.
            SqlManager.ExecuteSql(ref ds);

            // Invoke blocks this thread until the form has refreshed.
            try
            {
                vFrame.Invoke(vRefreshGui, new object[] { ds });
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is ObjectDisposedException)
            {
                // The window was closed during the query.
            }
        }

        public Thread Process()
        {
            // Every call creates and starts a new thread; vThread keeps only the latest one.
            vThread = new Thread(ThreadProcess);
            vThread.Start();
            return vThread;
        }

        #endregion

        #region Propriétés

        public string SqlQuery
        {
            get { return vQuery; }
            set { vQuery = value; }
        }

        public fr_ManageIncomplete Frame
        {
            get { return vFrame; }
            set { vFrame = value; }
        }

        #endregion

    }
}
