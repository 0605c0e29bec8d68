/*
 * Finds a value in a list of "key=value" pairs and uses it to map a market-segment id through the
 * SEGMENT_MAP app setting. Where no mapping exists, the id itself is returned.
 */
using System.Configuration;

namespace FT.GenericBL
{
    public static class CommonMethods
    {
        /// <summary>The value of strKey in an array of "key=value" pairs, or string.Empty.</summary>
        public static string FindValue(string[] strPairs, string strKey)
        {
            foreach (string strPair in strPairs)
            {
                // Each pair is split on every '=', so "a=b=c" yields "b". A pair without '=' has
                // length 1 and is skipped. For a duplicated key, the first pair wins.
                string[] strKeyValue = strPair.Split('=');
                if (strKeyValue.Length > 1 && strKeyValue[0] == strKey)
                    return strKeyValue[1];
            }
            return string.Empty;
        }

        /// <summary>The segment id that the scrip master files a market segment under, from the
        /// SEGMENT_MAP setting ("id=mappedId|..."); the id itself where the map has none.</summary>
        public static string ConvertToMappedSegmentId(string strSegmentId)
        {
            // With map "1=11|2=12", "2" becomes "12" while "3" stays "3". An entry like "3=" also
            // falls back to "3", because it yields an empty string.
            string strMappedId = FindValue(ConfigurationManager.AppSettings["SEGMENT_MAP"].Split('|'), strSegmentId);
            return strMappedId == string.Empty ? strSegmentId : strMappedId;
        }
    }
}
