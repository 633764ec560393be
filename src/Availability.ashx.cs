/*
 * Answers availability checks over HTTP: it reads userId or mobileNo from the query string, asks
 * User whether that value is already registered, and writes the resulting GenericResponse as JSON.
 */
using System.Web;
using System.Web.Script.Serialization;
using FT;
using FT.GenericBL;
using FT.UserBL;

/// <summary>
/// Answers the control's on-blur checks: ?userId=... or ?mobileNo=..., as the JSON of a GenericResponse.
/// </summary>
public class Availability : IHttpHandler
{
    public void ProcessRequest(HttpContext context)
    {
        string userId = context.Request.QueryString["userId"];
        string mobileNo = context.Request.QueryString["mobileNo"];
        GenericResponse objResponse;
        // A mobileNo parameter wins even when userId is also given, and an empty mobileNo still
        // goes to the lookup.
        if (mobileNo != null)
        {
            objResponse = User.CheckNewUserRegsMobileNoAvailability(mobileNo.Trim());
        }
        else if (string.IsNullOrWhiteSpace(userId))
        {
            // ResponseStatus keeps its default of false, so a blank ID reads as not available.
            objResponse = new GenericResponse();
            objResponse.Messages.Add(MsgManager.GetMsgCodeValue("WAVTS3"));
        }
        else
        {
            // A query of %20admin becomes ADMIN here.
            objResponse = User.CheckNewUserRegsIdAvailability(userId.ToUpper().Trim());
        }
        context.Response.ContentType = "application/json";
        context.Response.Write(new JavaScriptSerializer().Serialize(objResponse));
    }

    public bool IsReusable
    {
        // The handler holds no fields, so one instance can serve many requests.
        get { return true; }
    }
}
