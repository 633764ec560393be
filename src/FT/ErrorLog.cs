using System;
using System.IO;
using System.Web;

namespace FT
{
    public static class ErrorLog
    {
        /// <summary>
        /// Appends a dated entry to App_Data/ErrorLog.txt, with the stack trace when stackTraceStatus is "ON".
        /// </summary>
        public static void WriteLog(string pageName, string methodName, string stackTraceStatus, Exception ex)
        {
            string entry = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + pageName + " " + methodName + ": " + ex.Message + Environment.NewLine;
            if (stackTraceStatus == "ON")
            {
                entry += ex.StackTrace + Environment.NewLine;
            }
            File.AppendAllText(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "ErrorLog.txt"), entry);
        }
    }
}
