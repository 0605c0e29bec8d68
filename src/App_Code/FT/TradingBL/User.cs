namespace FT.TradingBL
{
    public class User
    {
        public string UserCode = string.Empty;
        public string NewsVendorId = string.Empty;
        public UserInfo UserInfo = new UserInfo();
    }

    public class UserInfo
    {
        public string OMConString = string.Empty;
        public string WEBADMINConString = string.Empty;
    }
}
