/*
 * Extends GridView so a page can bind a DataTable in one call. Pages handle each created row
 * through gvRowEvent.
 */
using System.Data;
using System.Web.UI.WebControls;

namespace FTWebControl
{
    /// <summary>The report grid: binds a DataTable and hands each row it creates to gvRowEvent.</summary>
    public class FTReportGridUC : GridView
    {
        public event GridViewRowEventHandler gvRowEvent;

        public void BindReportGrid(DataTable dtData)
        {
            DataSource = dtData;
            DataBind();
        }

        /// <summary>
        /// Raises gvRowEvent after GridView's own row-created handling, so handlers see the row
        /// already set up.
        /// </summary>
        protected override void OnRowCreated(GridViewRowEventArgs e)
        {
            base.OnRowCreated(e);
            // Raised only when a handler is attached.
            if (gvRowEvent != null)
                gvRowEvent(this, e);
        }
    }
}
