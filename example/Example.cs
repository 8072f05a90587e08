/*
 * Runs the web log service once as a host program would: it sets the shared app settings, sends
 * one launch record at once and queues another, sends a report, pauses, disposes the service, then
 * prints the log file.
 */
#:project ../src/WebLogService.csproj
// Example: records usage as a host program would, then prints the web log.
using _belroRio.Service;
using DllWrapper.Weblog;
using TS.UI;

string email = args.Length > 0 ? args[0] : "user@example.com";
AppService app = AppService.GetInstance();
app.ProductID = "1";
app.SiteID = "1";
app.VersionID = "1";
app.Version = "1.0";
using (WebLogService service = new WebLogService())
{
    Console.WriteLine("GUID: " + service.UserGUID);
    Console.WriteLine("Result: " + service.AddUserLogWithResult(new WebLogInfo(UserOperation.Launch, email)));
    service.AddUserLog(new WebLogInfo(UserOperation.Launch, email));
    service.SendGAReport("1", "Example", "1.0", "usage", "start", "ok", String.Empty);
    Thread.Sleep(500);
}
Console.Write(File.ReadAllText(WeblogWrapper.LogPath));
