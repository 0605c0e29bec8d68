/*
 * Holds one market-watch profile's name, id, scrips and template as public fields. No field is
 * given a default, so all start null.
 */
using System.Collections.ObjectModel;

namespace FT.TradingBL
{
    /// <summary>A market-watch profile: its scrips and the template it is shown in.</summary>
    public class Profile
    {
        public string ProfileName;
        public string ProfileId;
        public Collection<Scrip> ScripList;
        public Template TemplateHnd;
    }
}
