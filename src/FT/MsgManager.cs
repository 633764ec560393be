using System.Data;
using FT.GenericBL;

namespace FT
{
    public static class MsgManager
    {
        /// <summary>
        /// The text of a message code, from App_Data/Messages.csv; null for an unknown code.
        /// </summary>
        public static string GetMsgCodeValue(string msgCode)
        {
            foreach (DataRow row in CacheManager.GetDataFromCache("Messages.csv", "sMsgCode", "sMsgText").Rows)
            {
                if (row["sMsgCode"].ToString() == msgCode)
                {
                    return row["sMsgText"].ToString();
                }
            }
            return null;
        }
    }
}
