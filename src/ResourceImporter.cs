using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Xml;

/// <summary>
/// Reads files made by ResourceGenerator back into the database.
/// </summary>
public static class ResourceImporter
{
    /// <summary>
    /// Writes the rows of the chosen tables of a backup (see ResourceGenerator.GenerateXML) into the database, keeping their ids.
    /// A row that already exists is replaced. Each table and each row that fails is reported through the handler.
    /// </summary>
    /// <param name="statusChanged">Receives the progress</param>
    /// <param name="doc">The backup</param>
    /// <param name="clear">true when the tables were just created again: each is emptied before its rows are written</param>
    public static void ImportXMLBackup(StatusMessage.StatusChangedEventHandler statusChanged, XmlDocument doc, bool clear, bool applications, bool elements, bool resources, bool users, bool templates)
    {
        // The connection opened here is closed in the finally below, even when a table's import
        // throws and the later tables are never reached.
        Database db = new Database();
        db.OpenConnection();
        try
        {
            if (applications)
            {
                // Tables are imported in this order, one after another; each row is committed on
                // its own, so a failure part-way leaves the earlier tables and rows written.
                ImportTable(statusChanged, db, doc, clear, "applications", "application", "id");
                ImportTable(statusChanged, db, doc, clear, "bundles", "bundle", "id");
            }
            if (elements)
            {
                ImportTable(statusChanged, db, doc, clear, "elements", "element", "id");
            }
            if (resources)
            {
                ImportTable(statusChanged, db, doc, clear, "resources", "resource", "resourceid", "language");
                ImportTable(statusChanged, db, doc, clear, "resourcecomments", "resourcecomment", "resourceid");
            }
            if (users)
            {
                ImportTable(statusChanged, db, doc, clear, "users", "user", "id");
            }
            if (templates)
            {
                ImportTable(statusChanged, db, doc, clear, "templates", "template", "id");
            }
            // This is sent even when some rows failed; those failures were only reported one by
            // one, each as an Error message.
            statusChanged(new StatusMessage(Resources.UIStrings.RestoreComplete, StatusMessage.StatusMessageType.Success));
        }
        finally
        {
            db.CloseConnection();
        }
    }

    /// <summary>
    /// Writes each row of one table of a backup into it, emptied first when cleared, else replacing the row with the same key.
    /// </summary>
    /// <param name="keys">The columns of the table's primary key</param>
    private static void ImportTable(StatusMessage.StatusChangedEventHandler statusChanged, Database db, XmlDocument doc, bool clear, string table, string rowName, params string[] keys)
    {
        statusChanged(new StatusMessage(string.Format(Resources.UIStrings.RestoringName, table), StatusMessage.StatusMessageType.Status));
        int rowNumber = 0, restored = 0;

        // This DELETE is outside any transaction and outside the row loop's catch, so if it
        // throws, the whole import stops.
        if (clear)
        {
            // The table holds exactly the backup's rows: none of those that creating it put in
            using (Database.Command cmd = db.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM " + db.TablePrefix + table;
                cmd.ExecuteNonQuery();
            }
        }

        // A table that is absent from the backup gives no rows here; when cleared, it is left
        // empty.
        foreach (XmlNode row in doc.SelectNodes("/resourceblender/" + table + "/" + rowName))
        {
            // Counts from 1 and includes failed rows, so the number in an error is the row's
            // position within its table in the backup.
            rowNumber++;
            // The row is replaced in a transaction of its own, so a row that can't be written leaves the one it would replace
            using (DbTransaction trans = db.BeginTransaction())
            using (Database.Command cmd = db.CreateCommand(trans))
            {
                List<string> columns = new List<string>();
                foreach (XmlNode field in row.ChildNodes)
                {
                    // Text and whitespace nodes are skipped. Each element's name serves as both
                    // the column name and the parameter name, so every key column must be among
                    // them for the DELETE's @key parameters.
                    if (field.NodeType == XmlNodeType.Element)
                    {
                        columns.Add(field.Name);
                        // Every value is bound as the element's text; an empty element gives an
                        // empty string.
                        cmd.AddParameterWithValue("@" + field.Name, field.InnerText);
                    }
                }

                StringBuilder sql = new StringBuilder();
                // Once the table has been emptied there is nothing to replace, so only the INSERT
                // is needed.
                if (!clear)
                {
                    List<string> conditions = new List<string>();
                    foreach (string key in keys)
                    {
                        conditions.Add(key + " = @" + key);
                    }
                    // For resources with prefix rb_ this gives "DELETE FROM rb_resources WHERE
                    // resourceid = @resourceid AND language = @language; ".
                    sql.Append("DELETE FROM ").Append(db.TablePrefix).Append(table).Append(" WHERE ").Append(Utils.Implode(conditions, " AND ", false)).Append("; ");
                }
                // For columns id and name this gives "INSERT INTO rb_x (id, name) VALUES (@id,
                // @name)".
                sql.Append("INSERT INTO ").Append(db.TablePrefix).Append(table).Append(" (").Append(Utils.Implode(columns, ", ", false))
                   .Append(") VALUES (@").Append(Utils.Implode(columns, ", @", false)).Append(")");
                cmd.CommandText = sql.ToString();

                try
                {
                    cmd.ExecuteNonQuery();
                    trans.Commit();
                    // Counts only committed rows, so the summary can be lower than rowNumber.
                    restored++;
                }
                catch (Exception ex)
                {
                    // The transaction is disposed without a commit, and the loop carries on with
                    // the next row.
                    statusChanged(new StatusMessage(string.Format(Resources.Errors.ErrorReadingRow, rowNumber, table, ex.Message), StatusMessage.StatusMessageType.Error));
                }
            }
        }

        statusChanged(new StatusMessage(string.Format(Resources.UIStrings.RestoredSummary, restored, table), StatusMessage.StatusMessageType.Success));
    }
}
