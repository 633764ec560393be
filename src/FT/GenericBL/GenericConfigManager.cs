using System.Configuration;

namespace FT.GenericBL
{
    /// <summary>
    /// Settings shared by all pages, from the appSettings of web.config.
    /// </summary>
    public static class GenericConfigManager
    {
        /// <summary>"ON" writes the stack trace of a logged exception too.</summary>
        public static string EXCEPTION_STACKTRACE_STATUS
        {
            get { return ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]; }
        }
    }
}
