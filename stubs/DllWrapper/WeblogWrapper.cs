// Stand-in for the weblog DLL and its web log server: records go as lines into a local file.
using System;
using System.IO;

namespace DllWrapper.Weblog
{
    public enum UserOperation
    {
        Launch = 1
    }

    public class WeblogWrapper
    {
        public static string LogPath = "weblog.log";
        private static readonly object fileLock = new object();

        public string GetUserGuid()
        {
            string path = LogPath + ".guid";
            if (!File.Exists(path))
            {
                File.WriteAllText(path, Guid.NewGuid().ToString());
            }
            return File.ReadAllText(path);
        }

        public int AddUserLog(int op_id, int param_id, string param, int product_id, int language_id, int site_id, string version, string reg_email, int activity_id, int version_id)
        {
            return Write(op_id, param_id, param, product_id, language_id, site_id, version, reg_email, activity_id, version_id);
        }

        public int GAReport(string op_id, string product_name, string product_version, string category, string action, string result_lable, string dimension)
        {
            return Write(op_id, product_name, product_version, category, action, result_lable, dimension);
        }

        private static int Write(params object[] values)
        {
            lock (fileLock)
            {
                try
                {
                    File.AppendAllText(LogPath, String.Join("\t", values) + Environment.NewLine);
                    return 0;
                }
                catch (IOException)
                {
                    return 1;
                }
            }
        }
    }
}
