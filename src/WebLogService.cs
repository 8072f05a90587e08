/*
 * Records user operation logs through a weblog wrapper, either at once or through a queue that a
 * background thread empties. WebLogInfo copies product, site, version and language identifiers
 * from the app and language singletons when it is built, so a record keeps the settings of that
 * moment. AddUserLog only enqueues under a lock. The worker thread wakes every 100 ms, takes the
 * same lock and sends each queued entry through AddUserLogWithResult. Dispose cancels the token
 * that ends the worker loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TS.UI;

namespace _belroRio.Service
{
    public class WebLogInfo
    {
        public int OP_ID { get; set; }
        public int Product_ID { get; set; }
        public int Language_ID { get; set; }
        public int Site_ID { get; set; }
        public int Activity_ID { get; set; }
        public int Version_ID { get; set; }
        public string Version { get; set; }
        public string Reg_Email { get; set; }
        public string Param { get; set; }
        public WebLogInfo(DllWrapper.Weblog.UserOperation userOperation,string email)
        {
            // The operation enum is stored as its integer code, which is the form the wrapper
            // takes.
            OP_ID = (int)userOperation;
            Product_ID = Convert.ToInt32(AppService.GetInstance().ProductID);
            Language_ID = TS.UI.MultiLanguage.GetInstance().DefaultLanguage.Culture.LCID;
            Site_ID = Convert.ToInt32(AppService.GetInstance().SiteID);
            Activity_ID=0;
            Version_ID=Convert.ToInt32(AppService.GetInstance().VersionID);
            Version = AppService.GetInstance().Version;
            Reg_Email = email;
            Param= String.Empty;
        }
    }

    public class WebLogService : IWebLogService
    {
        private DllWrapper.Weblog.WeblogWrapper weblogWrapper;
        private Queue<WebLogInfo> messageQueue = new Queue<WebLogInfo>();
        private CancellationTokenSource tokenSource = new CancellationTokenSource();
        public WebLogService()
        {
            weblogWrapper = new DllWrapper.Weblog.WeblogWrapper();
            // IsBackground lets the process exit without waiting for this thread, even if Dispose
            // is never called.
            new Thread(SendQueued) { IsBackground = true }.Start();
        }

        private void SendQueued()
        {
            // WaitOne(100) returns false after a 100 ms timeout, so the loop repeats until
            // cancellation signals the handle.
            while (!tokenSource.Token.WaitHandle.WaitOne(100))
            {
                lock (messageQueue)
                {
                    // Draining inside the lock makes AddUserLog callers wait until every queued
                    // entry has been sent.
                    while (messageQueue.Count > 0)
                    {
                        AddUserLogWithResult(messageQueue.Dequeue());
                    }
                }
            }
        }
        public DllWrapper.Weblog.WeblogWrapper WebLog
        {
            get
            {
                return weblogWrapper;
            }
        }

        public string UserGUID
        {
            get
            {
                return weblogWrapper.GetUserGuid();
            }
        }

        public void AddUserLog(WebLogInfo logInfo)
        {
            lock (messageQueue)
            {
                messageQueue.Enqueue(logInfo);
            }
        }

        public int AddUserLogWithResult(WebLogInfo logInfo)
        {
            return weblogWrapper.AddUserLog(logInfo.OP_ID, 0, String.Empty, logInfo.Product_ID, logInfo.Language_ID, logInfo.Site_ID, logInfo.Version, logInfo.Reg_Email, logInfo.Activity_ID, logInfo.Version_ID);
        }

        public void Dispose()
        {
            // Entries queued after the worker's last pass are not sent once the loop exits.
            tokenSource.Cancel();
        }

        public void SendGAReport(string op_id, string product_name, string product_version, string category, string action, string result_lable, string dimension)
        {

            int state = -1;
            // GAReport is called at most three times and stops once it returns 0. For example,
            // results -1 then 0 give two calls, and the check on the next pass breaks the loop.
            for(int i = 0; i < 3; i++)
            {
                if (state == 0)
                {
                    break;
                }
                state = weblogWrapper.GAReport(op_id, product_name, product_version, category, action, result_lable, dimension);
            }     

        }
    }
}
