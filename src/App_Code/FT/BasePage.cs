namespace FT
{
    /// <summary>Base class of the trading pages.</summary>
    public class BasePage : System.Web.UI.Page
    {
    }
}
