/*
 * Contract for a disposable service that records user operation logs, exposes the weblog wrapper
 * and user GUID, and sends analytics reports.
 */
using System;

namespace _belroRio.Service
{
    public interface IWebLogService:IDisposable
    {
        void AddUserLog(WebLogInfo logInfo);
        int AddUserLogWithResult(WebLogInfo logInfo);
        DllWrapper.Weblog.WeblogWrapper WebLog { get; }
        string UserGUID { get; }

        void SendGAReport(string op_id, string product_name, string product_version, string category, string action, string result_lable, string dimension);
    }
}
