/*
 * Tests WebLogService against the file-writing stub. xUnit makes a new instance for each test, so
 * the constructor points the static LogPath at a fresh empty temp file and resets the shared
 * settings and the en-US culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using DllWrapper.Weblog;
using TS.UI;
using Xunit;

namespace _belroRio.Service.Tests
{
    public class WebLogServiceTests
    {
        private readonly string log = Path.GetTempFileName();
        private readonly WebLogInfo record;

        public WebLogServiceTests()
        {
            WeblogWrapper.LogPath = log;
            AppService app = AppService.GetInstance();
            app.ProductID = "7";
            app.SiteID = "3";
            app.VersionID = "12";
            app.Version = "1.2";
            MultiLanguage.GetInstance().DefaultLanguage.Culture = new CultureInfo("en-US");
            record = new WebLogInfo(UserOperation.Launch, "a@b.c");
        }

        [Fact]
        public void RecordTakesSettingsAndLanguage()
        {
            // Launch is 1, 1033 is the en-US LCID, and the empty Param leaves the trailing space.
            Assert.Equal("1 7 1033 3 0 12 1.2 a@b.c ", String.Join(" ", record.OP_ID, record.Product_ID, record.Language_ID, record.Site_ID, record.Activity_ID, record.Version_ID, record.Version, record.Reg_Email, record.Param));
        }

        [Fact]
        public void SendAtOnceWritesRecordOrReturnsFailure()
        {
            using WebLogService service = new WebLogService();
            Assert.Equal(0, service.AddUserLogWithResult(record));
            // The stub tab-joins its arguments in call order: op, param id, empty param, product,
            // language, site, version, email, activity, version id.
            Assert.Equal(new[] { "1\t0\t\t7\t1033\t3\t1.2\ta@b.c\t0\t12" }, File.ReadAllLines(log));
            // A missing folder makes AppendAllText throw DirectoryNotFoundException, which is an
            // IOException, so the stub returns 1.
            WeblogWrapper.LogPath = Path.Combine(log + "-missing", "x");
            Assert.NotEqual(0, service.AddUserLogWithResult(record));
        }

        [Fact]
        public void ReportStopsAtFirstSuccess()
        {
            using WebLogService service = new WebLogService();
            service.SendGAReport("1", "p", "1.2", "c", "a", "r", "d");
            Assert.Equal(new[] { "1\tp\t1.2\tc\ta\tr\td" }, File.ReadAllLines(log));
        }

        [Fact]
        public void QueuedRecordsAreSentInOrder()
        {
            using WebLogService service = new WebLogService();
            service.AddUserLog(record);
            service.AddUserLog(new WebLogInfo(UserOperation.Launch, "second"));
            // The test polls because queued records may be written after AddUserLog returns, and
            // it waits up to five seconds for both lines.
            SpinWait.SpinUntil(() => File.ReadAllLines(log).Length == 2, 5000);
            Assert.Matches("a@b.c.*\n.*second", File.ReadAllText(log));
        }

        [Fact]
        public void UserGuidIsTheWrappers()
        {
            using WebLogService service = new WebLogService();
            Assert.Equal(service.WebLog.GetUserGuid(), service.UserGUID);
        }

        [Fact]
        public void DisposeStopsTheSender()
        {
            WebLogService service = new WebLogService();
            service.Dispose();
            service.AddUserLog(record);
            Thread.Sleep(1000);
            // The one-second pause gives a queued write time to land. The temp file exists, so an
            // empty read means nothing was sent.
            Assert.Empty(File.ReadAllLines(log));
        }
    }
}
