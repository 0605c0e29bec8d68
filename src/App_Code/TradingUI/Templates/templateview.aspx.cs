/*
 * Builds a read-only preview grid of a watch-list profile's scrips, laid out in the columns of a
 * chosen template. On first load, Page_Load copies query-string values into hidden inputs so they
 * come back with every postback. SetData then rebuilds the profile from those inputs, turning each
 * packed scrip entry into a database lookup, and loads the template. ShowGrid stores the
 * template's column ids and header names in instance fields. GetDataTable, GetRowData,
 * FindColumnIndex and the header-row handler all read those fields, so ShowGrid must set them
 * before the grid is bound.
 */
using System;
using System.Data;
using System.Collections.ObjectModel;
using System.Web.UI.WebControls;
using FTWebControl;
using FT.TradingBL;
using FT.GenericBL;
using SessionManager = FT.SessionManager;

public class TemplateView : FT.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Members
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidScripDet;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidProfName;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidProfId;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidTempName;
    protected FTReportGridUC gvPreview;
    protected FTWebButton btnRefresh;
    protected System.Web.UI.HtmlControls.HtmlForm frmTemplateView;
    /// <summary>
    /// Separates column ids, header names, width entries and the fields inside one scrip entry.
    /// </summary>
    char[] chPipeDelimiter = new char[] { '|' };
    /// <summary>
    /// The Remove and Action columns use these literal names as ids, not numeric ids, and are
    /// filled with empty text in every data row.
    /// </summary>
    string strRemove = "Remove";
    string strAction = "Action";
    /// <summary>
    /// Pipe-separated column ids for the current request, set by ShowGrid. Their order sets the
    /// order of the table columns and of the header cells.
    /// </summary>
    string strAssignedCols = string.Empty;
    /// <summary>
    /// Pipe-separated header texts, matched to strAssignedCols by position when the header row is
    /// built.
    /// </summary>
    string strAssignedColNames = string.Empty;
    /// <summary>
    /// Set in Page_Load before SetData runs, so both the first load and the refresh click see it.
    /// </summary>
    FT.TradingBL.User objUser;
    #endregion
    
    
    #region Properties
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    /// <summary>
    /// The explicit cast turns a null previous page into null, but throws if the previous page is
    /// some other page type.
    /// </summary>
    public new CreateProfile PreviousPage
    {
        get
        {
            return (CreateProfile)Page.PreviousPage;
        }
    }
    #endregion
    #region Events
    /// <summary>
    /// Any exception here, including one from the query-string parsing, is logged and swallowed,
    /// and SetData is then skipped for this request.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            objUser = SessionManager.GetLoggedinUser;
            // Query-string values are read only on the first request. On postbacks the hidden
            // inputs still hold them because they are posted with the form.
            if (!Page.IsPostBack)
            {
                if (Request.QueryString.Count > 0)
                {

                    if (Request.QueryString["profName"] != null)
                    {
                        hidProfName.Value = Request.QueryString["profName"].Trim().ToUpper();
                    }
                    if (Request.QueryString["tempName"] != null)
                    {
                        hidTempName.Value = Request.QueryString["tempName"].Trim().ToUpper();
                    }
                    if (Request.QueryString["profId"] != null)
                    {
                        hidProfId.Value = Request.QueryString["profId"];
                    }
                    if (Request.QueryString["ProfileString"] != null)
                    {
                        // Keeps only the second comma-separated part. For example "X,1|22$2|5"
                        // gives "1|22$2|5". A value with no comma throws, which the catch below
                        // handles.
                        hidScripDet.Value = Request.QueryString["ProfileString"].Split(',')[1];
                    }
                }
            }
            // Runs on every request, postbacks included, so the grid is rebuilt from the hidden
            // fields each time.
            SetData();
        }

        catch (Exception ex)
        {
            ErrorLog.WriteLog("TemplateView.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Parses entries of the form "segment|token", joined by "$". For example "1|22$2|5" gives two
    /// lookups, one for segment 1 token 22 and one for segment 2 token 5. Each lookup adds only the
    /// first scrip the database returns, and adds nothing when there are no results.
    /// </summary>
    private Collection<Scrip> CreateScripList(string strScripDet)
    {
        Collection<Scrip> objScripList = new Collection<Scrip>();
        try
        {
            string[] strScripInfo = strScripDet.Split("$".ToCharArray());
            foreach (string strScrip in strScripInfo)
            {
                string[] strScripDetail = strScrip.Split(chPipeDelimiter);
                // Skips entries with fewer than two parts, such as an empty string or a trailing
                // "$". Extra parts after the token are ignored.
                if (strScripDetail.Length > 1)
                {

                    string strMarketSegmentId = strScripDetail[0];
                    string strTokenNo = strScripDetail[1];
                    string mapSegmentId = CommonMethods.ConvertToMappedSegmentId(strMarketSegmentId);

                    Scrip lookupDets = new Scrip();
                    // A non-numeric token or segment throws here. The catch then throws away every
                    // scrip gathered so far, not just this entry.
                    lookupDets.TokenNo = Convert.ToInt32(strTokenNo);
                    lookupDets.MarketSegmentId = Convert.ToInt32(strMarketSegmentId);
                    lookupDets.MapMarketSegmentId = Convert.ToInt32(mapSegmentId);
                    Collection<Scrip> includedScripsLookup = Scrip.GetLookupFromDb(
                        SessionManager.GetLoggedinUser.UserInfo.OMConString, lookupDets);
                    if (includedScripsLookup.Count > 0)
                    {
                        objScripList.Add(includedScripsLookup[0]);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("TemplateView.aspx", "CreateScripList", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
            objScripList = new Collection<Scrip>();
        }
        return objScripList;
    }
    /// <summary>
    /// Picks the column layout, then builds and binds the table. A missing template and a template
    /// with blank AssignedColumns both fall back to the same built-in default layout.
    /// </summary>
    private void ShowGrid(FT.TradingBL.Profile objCurrProfile, Template objTemp)
    {
        try
        {
            // Cleared first so a failure further down cannot leave the previous layout in place.
            strAssignedCols = string.Empty;
            if (objTemp == null)
            {
                strAssignedCols = "Remove|Action|TrendIndicator|1|43|32|31|34|33|35|2|3|5|6|8|9|73|74|75|77|78|76|79|88|99|80|81|82|393|380|1001|1003|40";

                strAssignedColNames = "|Action|Trend|Exch.|Instru.|Series|Symbol|Str.Price|Exp.Date|Opt.Type|Buy.Qty|Buy Prc|Sell.Qty|Sell Prc|LTP|LTQ|LTT|LUT|Open|High|Low|Close|Volume|OI|%Change|ATP|Tot.Buy Qty|Tot.Sell Qty|DPR|Net Chg(Rs.)|Scrip Desc|Alert|News|Calls|Trade Execution Range";
            }
            else if (objTemp.AssignedColumns.Trim() == string.Empty)
            {
                strAssignedCols = "Remove|Action|TrendIndicator|1|43|32|31|34|33|35|2|3|5|6|8|9|73|74|75|77|78|76|79|88|99|80|81|82|393|380|1001|1003|40";
                strAssignedColNames = "|Action|Trend|Exch.|Instru.|Series|Symbol|Str.Price|Exp.Date|Opt.Type|Buy.Qty|Buy Prc|Sell.Qty|Sell Prc|LTP|LTQ|LTT|LUT|Open|High|Low|Close|Volume|OI|%Change|ATP|Tot.Buy Qty|Tot.Sell Qty|DPR|Net Chg(Rs.)|Scrip Desc|Alert|News|Calls|Trade Execution Range";

            }
            else
            {
                strAssignedCols = objTemp.AssignedColumns;
                strAssignedColNames = objTemp.AssignedColumnNames;
            }

            // The column set has to exist before GetRowData fills rows, because rows only write to
            // columns that FindColumnIndex finds.
            DataTable dtData = GetDataTable();
            gvPreview.BindReportGrid(GetRowData(dtData, objCurrProfile));
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("TemplateView.aspx", "ShowGrid", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    /// <summary>
    /// Adds one row per scrip and fills only the descriptive columns that the layout contains.
    /// Writing to a DataRow column that does not exist would throw, hence each FindColumnIndex
    /// check. Any other column in the layout stays DBNull.
    /// </summary>
    private DataTable GetRowData(DataTable dtDataTable, FT.TradingBL.Profile objCurrProf)
    {
        try
        {
            if (objCurrProf != null)
            {
                Collection<Scrip> colScrips = objCurrProf.ScripList;
                foreach (Scrip objScrip in colScrips)
                {
                    DataRow dtrDataRow = dtDataTable.NewRow();
                    if (FindColumnIndex(((int)ColIds.DColSymbol).ToString()) != -1)
                        dtrDataRow[((int)ColIds.DColSymbol).ToString()] = objScrip.Symbol;
                    if (FindColumnIndex(((int)ColIds.DColSeries).ToString()) != -1)
                        dtrDataRow[((int)ColIds.DColSeries).ToString()] = objScrip.Series;
                    if (FindColumnIndex(((int)ColIds.DColInstrument).ToString()) != -1)
                        dtrDataRow[((int)ColIds.DColInstrument).ToString()] = objScrip.InstrumentName;
                    if (FindColumnIndex(((int)ColIds.DColExpDate).ToString()) != -1)
                        dtrDataRow[((int)ColIds.DColExpDate).ToString()] = objScrip.ExpiryDate;
                    if (FindColumnIndex(((int)ColIds.DColStrPrice).ToString()) != -1)
                        dtrDataRow[((int)ColIds.DColStrPrice).ToString()] = objScrip.StrikePrice;
                    if (FindColumnIndex(((int)ColIds.DColOptType).ToString()) != -1)
                        dtrDataRow[((int)ColIds.DColOptType).ToString()] = objScrip.OptionType;
                    if (FindColumnIndex(((int)ColIds.DColExch).ToString()) != -1)
                        dtrDataRow[((int)ColIds.DColExch).ToString()] = objScrip.ExchangeName;
                    if (FindColumnIndex(((int)ColIds.DSecDesc).ToString()) != -1)
                        dtrDataRow[((int)ColIds.DSecDesc).ToString()] = objScrip.MWSecurityDesc;

                    if (FindColumnIndex(strAction) != -1)
                        dtrDataRow[strAction] = "";
                    if (FindColumnIndex(strRemove) != -1)
                        dtrDataRow[strRemove] = "";
                    dtDataTable.Rows.Add(dtrDataRow);
                }
            }                       
            else
            {
                // With no profile, one row of empty strings is added, one per column, so the grid
                // still has a body row under its headers.
                string[] strNewRow = new string[dtDataTable.Columns.Count];
                for (int i = 0; i < strNewRow.Length; i++)
                    strNewRow[i] = "";
                dtDataTable.Rows.Add(strNewRow);
            }
            return dtDataTable;
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("TemplateView", "GetDataRow", ex.Message);
            return null;
        }
    }
    /// <summary>
    /// Creates one untyped column per pipe-separated id. Column names are the ids themselves, such
    /// as "Remove" or "31". A duplicate id would make Columns.Add throw, which is caught here and
    /// returns null.
    /// </summary>
    private DataTable GetDataTable()
    {
        try
        {
            DataTable dtTable = new DataTable();
            string[] strcol = strAssignedCols.Split(chPipeDelimiter);

            for (int count = 0; count < strcol.Length; count++)
            {
                dtTable.Columns.Add(strcol[count]);
            }

            return dtTable;
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("TemplateView.aspx", "ShowGrid", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
            return null;
        }
    }
    /// <summary>
    /// Splits the layout again on every call and returns the position of the id, or -1 when it is
    /// absent. Only the result compared against -1 is used by callers.
    /// </summary>
    private int FindColumnIndex(string strColId)
    {
        try
        {
            return Array.IndexOf(strAssignedCols.Split(chPipeDelimiter), strColId);
        }
        catch (Exception)
        {
            return -1;
        }
    }
    /// <summary>
    /// Runs for the header row. Each cell, taken by position, gets the column id as its ID, the
    /// header name as its text, a pixel width and no wrapping. It relies on the fields that
    /// ShowGrid set earlier in the same request. An index past the row's cells or past the names
    /// throws and is logged, which leaves the remaining cells untouched.
    /// </summary>
    public void AssignColIdAndColumnName(GridViewRow gvRow)
    {
        try
        {
            string[] strColIds = strAssignedCols.Split(chPipeDelimiter);
            string[] strColNames = strAssignedColNames.Split(chPipeDelimiter);
            // Width table of "id=pixels" entries. Ids missing from it fall back to 70 pixels in
            // GetColumnWidth.
            string[] strColWidth = "Remove=60|Action=180|TrendIndicator=60|1=45|43=60|32=50|31=130|34=65|33=75|35=70|2=70|3=70|5=70|6=70|8=70|9=75|73=80|74=80|75=65|77=65|78=65|76=65|79=80|88=45|99=75|80=65|81=110|82=110|380=150|393=110|1001=280|1003=75|40=45|499=160".Split(chPipeDelimiter);
            User objUser = FT.SessionManager.GetLoggedinUser;
            for (int index = 0; index < strColIds.Length; index++)
            {
                gvRow.Cells[index].ID = strColIds[index];
                gvRow.Cells[index].Text = strColNames[index];
                gvRow.Cells[index].Width = Unit.Pixel(Convert.ToInt32(GetColumnWidth(strColWidth, strColIds[index])));
                gvRow.Cells[index].Style.Add("white-space", "nowrap");
                // The News header is hidden when news is switched off in config, or when the
                // logged-in user has an empty NewsVendorId.
                if (gvRow.Cells[index].Text == "News")
                {
                    if (ConfigManager.CONST_NEWS_ALLOWED == "OFF")
                    {
                        gvRow.Cells[index].Visible = false;
                    }
                    else if (objUser.NewsVendorId == string.Empty)
                    {
                        gvRow.Cells[index].Visible = false;
                    }
                }
                if (gvRow.Cells[index].Text == "Alert")
                {
                    if (ConfigManager.CONST_ALERT_ALLOWED == "OFF")
                    {
                        gvRow.Cells[index].Visible = false;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("TemplateView.aspx", "AssignColIdAndColumnName", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    /// <summary>
    /// Looks up the width for an id in the "id=value" list through CommonMethods.FindValue. A blank
    /// result or an exception both give the default "70", so the Convert.ToInt32 call in the caller
    /// always gets a value.
    /// </summary>
    private string GetColumnWidth(string[] strWidthArr, string strID)
    {
        string strColWidth = string.Empty;
        try
        {
            strColWidth = CommonMethods.FindValue(strWidthArr, strID);
            if (strColWidth.Trim().Length == 0)
            {
                strColWidth = "70";
            }
        }
        catch (Exception)
        {
            strColWidth = "70";
        }
        return strColWidth;
    }
    #endregion

    /// <summary>
    /// Header cells get their ids and texts and are rendered in a thead section, and data rows in
    /// tbody, so the table separates header from body.
    /// </summary>
    protected void gvPreview_gvRowEvent(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            AssignColIdAndColumnName(e.Row);
            e.Row.TableSection = TableRowSection.TableHeader;
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.TableSection = TableRowSection.TableBody;
        }
    }
    /// <summary>
    /// Page_Load has already run SetData during this postback, so the click rebuilds the grid a
    /// second time from the same hidden values.
    /// </summary>
    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        SetData();
    }

    private void SetData()
    {
        // A template name of "-1" is passed on as an empty name.
        if (hidTempName.Value == "-1")
            hidTempName.Value = "";
        // Built from the logged-in user's admin connection and user code. ShowGrid treats a
        // template with blank AssignedColumns as "use the default layout".
        Template objTemplate = new Template(objUser.UserInfo.WEBADMINConString, objUser.UserCode, 3, hidTempName.Value);
        Collection<Scrip> colScripList = CreateScripList(hidScripDet.Value.Trim());
        FT.TradingBL.Profile objProfile = new FT.TradingBL.Profile();
        objProfile.ProfileName = hidProfName.Value;
        objProfile.ProfileId = hidProfId.Value;

        objProfile.ScripList = colScripList;
        objProfile.TemplateHnd = objTemplate;
        ShowGrid(objProfile, objTemplate);
    }
}
