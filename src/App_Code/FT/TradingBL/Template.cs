/*
 * Loads a user's saved market-watch template from the Templates table in SQLite during
 * construction. It fills two pipe-delimited strings, one of column ids and one of column names.
 * When no row matches, both stay empty.
 */
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace FT.TradingBL
{
    /// <summary>A user's saved market-watch template: its columns' ids and names, pipe-delimited.</summary>
    public class Template
    {
        /// <summary>
        /// Starts empty, not null, so a missing template leaves empty strings behind.
        /// </summary>
        public string AssignedColumns = string.Empty;
        public string AssignedColumnNames = string.Empty;

        /// <summary>Loads the user's template of that type and name; the columns stay empty when there is none.</summary>
        public Template(string strConString, string strUserCode, int intTemplateType, string strTemplateName)
        {
            using (SqliteConnection objCon = new SqliteConnection(strConString))
            using (SqliteCommand objCmd = new SqliteCommand("SELECT AssignedColumns, AssignedColumnNames FROM Templates WHERE UserCode = @UserCode"
                + " AND TemplateType = @TemplateType AND TemplateName = @TemplateName COLLATE NOCASE", objCon))
            {
                objCmd.Parameters.AddWithValue("@UserCode", strUserCode);
                objCmd.Parameters.AddWithValue("@TemplateType", intTemplateType);
                objCmd.Parameters.AddWithValue("@TemplateName", strTemplateName);
                objCon.Open();
                using (IDataReader objReader = objCmd.ExecuteReader())
                {
                    // Only the first matching row is read; any further matches are ignored.
                    if (objReader.Read())
                    {
                        // A NULL column becomes an empty string here.
                        AssignedColumns = Convert.ToString(objReader["AssignedColumns"]);
                        AssignedColumnNames = Convert.ToString(objReader["AssignedColumnNames"]);
                    }
                }
            }
        }
    }
}
