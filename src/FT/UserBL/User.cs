using System.Data;
using FT.GenericBL;

namespace FT.UserBL
{
    /// <summary>
    /// A user; EMailId and MobileNo are stored compressed (see GenericMethods.UnCompress).
    /// </summary>
    public class User
    {
        public string UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DateOfBirth { get; set; }
        public string AddressLine1 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string EMailId { get; set; }
        public string MobileNo { get; set; }

        /// <summary>
        /// False when a registered user has this ID (compared upper-cased), true when none has.
        /// </summary>
        public static GenericResponse CheckNewUserRegsIdAvailability(string userId)
        {
            foreach (DataRow row in RegisteredUsers.Rows)
            {
                if (row["UserId"].ToString().ToUpper() == userId.ToUpper())
                {
                    return Answer(false, "WAVTS1");
                }
            }
            return Answer(true, "IAVTS1");
        }

        /// <summary>
        /// False when a registered user has this mobile number, true when none has.
        /// </summary>
        public static GenericResponse CheckNewUserRegsMobileNoAvailability(string mobileNo)
        {
            foreach (DataRow row in RegisteredUsers.Rows)
            {
                if (GenericMethods.UnCompress(row["MobileNo"].ToString()) == mobileNo)
                {
                    return Answer(false, "WAVTS2");
                }
            }
            return Answer(true, "IAVTS2");
        }

        private static DataTable RegisteredUsers
        {
            get { return CacheManager.GetDataFromCache("Users.csv", "UserId", "MobileNo"); }
        }

        private static GenericResponse Answer(bool status, string msgCode)
        {
            GenericResponse objResponse = new GenericResponse();
            objResponse.ResponseStatus = status;
            objResponse.Messages.Add(MsgManager.GetMsgCodeValue(msgCode));
            return objResponse;
        }
    }
}
