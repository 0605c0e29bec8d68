using System.Collections.ObjectModel;

namespace FT.TradingBL
{
    /// <summary>A market-watch profile: its scrips and the template it is shown in.</summary>
    public class Profile
    {
        public string ProfileName = string.Empty;
        public string ProfileId = string.Empty;
        public Collection<Scrip> ScripList = new Collection<Scrip>();
        public Template TemplateHnd;
    }
}
