/*
 * Reads the EXCEPTION_STACKTRACE_STATUS app setting once, on first use. Later config changes go
 * unseen until the app restarts.
 */
using System.Configuration;

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        /// <summary>ON: the error log takes the stack trace too.</summary>
        public static readonly string EXCEPTION_STACKTRACE_STATUS = ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"];
    }
}
