-- The scrip master, read by Scrip.GetLookupFromDb; MarketSegmentId is the mapped segment id.
CREATE TABLE ScripMaster (
    MarketSegmentId INTEGER NOT NULL,
    TokenNo INTEGER NOT NULL,
    Symbol TEXT, Series TEXT, InstrumentName TEXT, ExpiryDate TEXT, StrikePrice TEXT,
    OptionType TEXT, ExchangeName TEXT, SecurityDesc TEXT,
    PRIMARY KEY (MarketSegmentId, TokenNo)
);
-- The users' saved templates, read by Template; the columns are pipe-delimited ids and names.
CREATE TABLE Templates (
    UserCode TEXT NOT NULL,
    TemplateType INTEGER NOT NULL,
    TemplateName TEXT NOT NULL,
    AssignedColumns TEXT NOT NULL,
    AssignedColumnNames TEXT NOT NULL,
    PRIMARY KEY (UserCode, TemplateType, TemplateName)
);
