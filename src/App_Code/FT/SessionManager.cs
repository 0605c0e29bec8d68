/*
 * Stores and reads the signed-in User under one session key. It works only inside a request with
 * session state. The getter gives null when nothing is stored or the stored object is not a User.
 */
using System.Web;
using FT.TradingBL;

namespace FT
{
    /// <summary>Holds the signed-in user in the ASP.NET session.</summary>
    public static class SessionManager
    {
        const string strLoggedinUserKey = "LoggedinUser";

        public static User GetLoggedinUser
        {
            get { return HttpContext.Current.Session[strLoggedinUserKey] as User; }
        }

        public static void SetLoggedinUser(User objUser)
        {
            HttpContext.Current.Session[strLoggedinUserKey] = objUser;
        }
    }
}
