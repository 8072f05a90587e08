using System;
using System.Globalization;
using System.IO;
using DllWrapper.Weblog;
using TS.UI;
using Xunit;

namespace _belroRio.Service.Tests
{
    public class WebLogServiceTests
    {
        private readonly string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");

        public WebLogServiceTests()
        {
            WeblogWrapper.LogPath = log;
            AppService app = AppService.GetInstance();
            app.ProductID = "7";
            app.SiteID = "3";
            app.VersionID = "12";
            app.Version = "1.2";
            MultiLanguage.GetInstance().DefaultLanguage.Culture = new CultureInfo("en-US");
        }

        private string[] Lines()
        {
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        [Fact]
        public void RecordTakesSettingsAndLanguage()
        {
            WebLogInfo info = new WebLogInfo(UserOperation.Launch, "a@b.c");
            Assert.Equal(new object[] { 1, 7, 1033, 3, 0, 12, "1.2", "a@b.c", String.Empty }, new object[] { info.OP_ID, info.Product_ID, info.Language_ID, info.Site_ID, info.Activity_ID, info.Version_ID, info.Version, info.Reg_Email, info.Param });
        }

        [Fact]
        public void SendAtOnceWritesRecordOrReturnsFailure()
        {
            using WebLogService service = new WebLogService();
            Assert.Equal(0, service.AddUserLogWithResult(new WebLogInfo(UserOperation.Launch, "a@b.c")));
            Assert.Equal(new[] { "1\t0\t\t7\t1033\t3\t1.2\ta@b.c\t0\t12" }, Lines());
            WeblogWrapper.LogPath = Path.Combine(log + ".missing", "weblog.log");
            Assert.NotEqual(0, service.AddUserLogWithResult(new WebLogInfo(UserOperation.Launch, "a@b.c")));
        }

        [Fact]
        public void ReportStopsAtFirstSuccess()
        {
            using WebLogService service = new WebLogService();
            service.SendGAReport("1", "p", "1.2", "c", "a", "r", "d");
            Assert.Equal(new[] { "1\tp\t1.2\tc\ta\tr\td" }, Lines());
        }
    }
}
