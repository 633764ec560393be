using System;
using System.Configuration;

namespace FT.GenericBL
{
    /// <summary>
    /// Settings of the user details pages, from the appSettings of web.config.
    /// </summary>
    public static class ConfigManager
    {
        /// <summary>"ON" shows the address and date of birth rows in new user registration, "OFF" hides them.</summary>
        public static string VTS_DOB_ADDRESS
        {
            get { return ConfigurationManager.AppSettings["VTS_DOB_ADDRESS"]; }
        }

        public static int VTS_USERID_MAX_LENGTH
        {
            get { return Convert.ToInt32(ConfigurationManager.AppSettings["VTS_USERID_MAX_LENGTH"]); }
        }

        public static int MOBILE_NO_LENGTH
        {
            get { return Convert.ToInt32(ConfigurationManager.AppSettings["MOBILE_NO_LENGTH"]); }
        }
    }
}
