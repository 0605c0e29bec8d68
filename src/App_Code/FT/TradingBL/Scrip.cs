/*
 * Describes a scrip and loads its details from the ScripMaster table in SQLite. GetLookupFromDb
 * takes a partly filled Scrip as its key and queries by that key's mapped segment and token. It
 * returns one new Scrip per matching row, carrying the key's ids and the row's text columns.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using Mono.Data.Sqlite;

namespace FT.TradingBL
{
    /// <summary>A scrip of the scrip master.</summary>
    public class Scrip
    {
        public int TokenNo;
        public int MarketSegmentId;
        /// <summary>
        /// The segment id that ScripMaster rows are filed under. GetLookupFromDb filters on this
        /// field, not on MarketSegmentId, so a lookup must set it.
        /// </summary>
        public int MapMarketSegmentId;
        public string Symbol, Series, InstrumentName, ExpiryDate, StrikePrice, OptionType, ExchangeName, MWSecurityDesc;

        /// <summary>The scrip master's rows for objLookup's token in its mapped segment.</summary>
        public static Collection<Scrip> GetLookupFromDb(string strConString, Scrip objLookup)
        {
            Collection<Scrip> colScrips = new Collection<Scrip>();
            DataTable dtScrips = new DataTable();
            // The adapter opens and closes the connection itself during Fill. The parameters keep
            // the lookup values out of the SQL text.
            using (SqliteDataAdapter objAdapter = new SqliteDataAdapter(
                "SELECT * FROM ScripMaster WHERE MarketSegmentId = @MarketSegmentId AND TokenNo = @TokenNo", strConString))
            {
                objAdapter.SelectCommand.Parameters.AddWithValue("@MarketSegmentId", objLookup.MapMarketSegmentId);
                objAdapter.SelectCommand.Parameters.AddWithValue("@TokenNo", objLookup.TokenNo);
                objAdapter.Fill(dtScrips);
            }
            // No match gives an empty collection. Several matching rows give one Scrip each, in
            // the order the query returns them.
            foreach (DataRow dtrScrip in dtScrips.Rows)
            {
                Scrip objScrip = new Scrip();
                // The ids come from the lookup, not the row, so the unmapped MarketSegmentId is
                // carried into every result.
                objScrip.TokenNo = objLookup.TokenNo;
                objScrip.MarketSegmentId = objLookup.MarketSegmentId;
                objScrip.MapMarketSegmentId = objLookup.MapMarketSegmentId;
                // Convert.ToString turns a NULL column (DBNull) into an empty string. The
                // description is read from the SecurityDesc column.
                objScrip.Symbol = Convert.ToString(dtrScrip["Symbol"]);
                objScrip.Series = Convert.ToString(dtrScrip["Series"]);
                objScrip.InstrumentName = Convert.ToString(dtrScrip["InstrumentName"]);
                objScrip.ExpiryDate = Convert.ToString(dtrScrip["ExpiryDate"]);
                objScrip.StrikePrice = Convert.ToString(dtrScrip["StrikePrice"]);
                objScrip.OptionType = Convert.ToString(dtrScrip["OptionType"]);
                objScrip.ExchangeName = Convert.ToString(dtrScrip["ExchangeName"]);
                objScrip.MWSecurityDesc = Convert.ToString(dtrScrip["SecurityDesc"]);
                colScrips.Add(objScrip);
            }
            return colScrips;
        }
    }
}
