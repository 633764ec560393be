using System.Data;
using System.IO;
using System.Web;

namespace FT.GenericBL
{
    /// <summary>
    /// Master data, read once from the comma-separated files under App_Data and kept in the ASP.NET cache.
    /// A parent code of "-1" (the lists' placeholder) gives the whole list.
    /// </summary>
    public static class CacheManager
    {
        public static DataTable GetCountryMasterForVTSFromCache()
        {
            return GetDataFromCache("Countries.csv", "sCountryCode", "sCountryDesc");
        }

        public static DataTable GetStateMasterForVTSFromCache()
        {
            return GetDataFromCache("States.csv", "sStateCode", "sStateDesc", "sCountryCode");
        }

        public static DataTable GetStateMasterForVTSFromCache(string countryCode)
        {
            return FilterByCode(GetStateMasterForVTSFromCache(), "sCountryCode", countryCode);
        }

        public static DataTable GetCityMasterForVTSFromCache()
        {
            return GetDataFromCache("Cities.csv", "sCityCode", "sCityDesc", "sStateCode");
        }

        public static DataTable GetCityMasterForVTSFromCache(string stateCode)
        {
            return FilterByCode(GetCityMasterForVTSFromCache(), "sStateCode", stateCode);
        }

        /// <summary>
        /// Reads a file of App_Data, one row a line, into a table with the given columns; the last column takes the rest of the line.
        /// </summary>
        public static DataTable GetDataFromCache(string fileName, params string[] columns)
        {
            DataTable dtData = HttpRuntime.Cache[fileName] as DataTable;
            if (dtData == null)
            {
                dtData = new DataTable(fileName);
                foreach (string column in columns)
                {
                    dtData.Columns.Add(column);
                }
                foreach (string line in File.ReadAllLines(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", fileName)))
                {
                    if (line.Trim().Length > 0)
                    {
                        dtData.Rows.Add(line.Split(new char[] { ',' }, columns.Length));
                    }
                }
                HttpRuntime.Cache.Insert(fileName, dtData);
            }
            return dtData;
        }

        private static DataTable FilterByCode(DataTable dtSource, string column, string code)
        {
            if (code == "-1")
            {
                return dtSource;
            }
            DataTable dtFiltered = dtSource.Clone();
            foreach (DataRow row in dtSource.Rows)
            {
                if (row[column].ToString() == code)
                {
                    dtFiltered.ImportRow(row);
                }
            }
            return dtFiltered;
        }
    }
}
