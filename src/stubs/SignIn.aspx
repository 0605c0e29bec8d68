<%-- Stand-in for the trading system's sign-in service, which this site does not hold:
     SignIn.aspx?UserCode=...&NewsVendorId=... signs that user in for this session, with no password. --%>
<%@ Page Language="C#" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        FT.TradingBL.User objUser = new FT.TradingBL.User();
        objUser.UserCode = Request.QueryString["UserCode"];
        objUser.NewsVendorId = Request.QueryString["NewsVendorId"] ?? string.Empty;
        objUser.UserInfo.OMConString = ConfigurationManager.ConnectionStrings["OM"].ConnectionString;
        objUser.UserInfo.WEBADMINConString = ConfigurationManager.ConnectionStrings["WEBADMIN"].ConnectionString;
        FT.SessionManager.SetLoggedinUser(objUser);
        Response.Write("Signed in: " + Server.HtmlEncode(objUser.UserCode));
    }
</script>
