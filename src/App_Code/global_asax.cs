namespace ASP
{
    /// <summary>The application class of the site.</summary>
    public class global_asax : System.Web.HttpApplication
    {
    }
}
