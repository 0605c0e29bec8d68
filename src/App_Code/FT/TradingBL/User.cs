/*
 * Holds a user's code, news vendor id and connection strings. Each User gets its own UserInfo, and
 * every string but UserCode starts empty.
 */
namespace FT.TradingBL
{
    public class User
    {
        public string UserCode;
        public string NewsVendorId = string.Empty;
        public UserInfo UserInfo = new UserInfo();
    }

    public class UserInfo
    {
        public string OMConString = string.Empty;
        public string WEBADMINConString = string.Empty;
    }
}
