/*
 * Gives each market-watch column a fixed numeric id. The values are sparse rather than
 * consecutive.
 */
namespace FT.TradingBL
{
    /// <summary>Ids of the market-watch columns.</summary>
    public enum ColIds
    {
        DColExch = 1,
        DColSymbol = 31,
        DColSeries = 32,
        DColExpDate = 33,
        DColStrPrice = 34,
        DColOptType = 35,
        DColInstrument = 43,
        DSecDesc = 1001
    }
}
