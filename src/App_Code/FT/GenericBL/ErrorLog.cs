/*
 * Appends caught errors to App_Data/ErrorLog.txt, one line per call: timestamp, page, method and
 * message. The exception overload builds the message and passes it to the string overload, which
 * does the write under a lock shared by all requests.
 */
using System;
using System.IO;
using System.Web.Hosting;

namespace FT.GenericBL
{
    /// <summary>Appends the errors that the pages catch to App_Data/ErrorLog.txt, a dated line each.</summary>
    public static class ErrorLog
    {
        /// <summary>
        /// Shared by every caller, so concurrent requests append whole lines one at a time instead
        /// of interleaving.
        /// </summary>
        static readonly object objLock = new object();

        public static void WriteLog(string strPage, string strMethod, string strStackTraceStatus, Exception ex)
        {
            string strMessage = ex.Message;
            // Only the exact, case-sensitive string "ON" adds the stack trace. Any other value,
            // null included, logs the message alone.
            if (strStackTraceStatus == "ON")
                strMessage += Environment.NewLine + ex.StackTrace;
            WriteLog(strPage, strMethod, strMessage);
        }

        public static void WriteLog(string strPage, string strMethod, string strMessage)
        {
            lock (objLock)
            {
                File.AppendAllText(HostingEnvironment.MapPath("~/App_Data/ErrorLog.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                    + " | " + strPage + " | " + strMethod + " | " + strMessage + Environment.NewLine);
            }
        }
    }
}
