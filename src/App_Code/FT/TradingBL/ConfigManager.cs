/*
 * Reads the news and alert app settings once, on first use. Later config changes go unseen until
 * restart.
 */
using System.Configuration;

namespace FT.TradingBL
{
    public static class ConfigManager
    {
        public static readonly string CONST_NEWS_ALLOWED = ConfigurationManager.AppSettings["CONST_NEWS_ALLOWED"];
        public static readonly string CONST_ALERT_ALLOWED = ConfigurationManager.AppSettings["CONST_ALERT_ALLOWED"];
    }
}
