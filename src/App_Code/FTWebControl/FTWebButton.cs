/*
 * Subclasses Button without adding or changing any behavior.
 */
namespace FTWebControl
{
    public class FTWebButton : System.Web.UI.WebControls.Button
    {
    }
}
