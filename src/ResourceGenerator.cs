using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Yogesh;

/// <summary>
/// Writes the database's contents as files that the browser downloads: backups, RBT files and Excel workbooks.
/// </summary>
public static class ResourceGenerator
{
    /// <summary>
    /// Sends a backup of the chosen tables as one XML document: an element for each table holding an element for each row, which holds an element for each column that is not null.
    /// </summary>
    /// <param name="zip">true to send the document inside a .zip</param>
    public static void GenerateXML(bool zip, bool applications, bool elements, bool resources, bool templates, bool users)
    {
        XmlDocument doc = new XmlDocument();
        XmlElement root = doc.CreateElement("resourceblender");
        doc.AppendChild(root);

        Database db = new Database();
        db.OpenConnection();
        // The connection is closed even if reading a table fails, and in that case no file is
        // sent.
        try
        {
            if (applications)
            {
                AppendTable(db, root, "applications", "application");
                AppendTable(db, root, "bundles", "bundle");
            }
            if (elements)
            {
                AppendTable(db, root, "elements", "element");
            }
            if (resources)
            {
                AppendTable(db, root, "resources", "resource");
                AppendTable(db, root, "resourcecomments", "resourcecomment");
            }
            if (templates)
            {
                AppendTable(db, root, "templates", "template");
            }
            if (users)
            {
                AppendTable(db, root, "users", "user");
            }
        }
        finally
        {
            db.CloseConnection();
        }

        SendFile(doc, "ResourceBlender-Backup-" + DateTime.Now.ToString("yyyyMMdd") + ".xml", "text/xml", zip);
    }

    /// <summary>
    /// Sends the translations of the chosen applications, languages and bundles as an RBT file (XML) for offline editing.
    /// </summary>
    /// <param name="statusChanged">Not used: the export reports no progress</param>
    /// <param name="zip">true to send the file inside a .zip</param>
    public static void ExportToRBT(StatusMessage.StatusChangedEventHandler statusChanged, string[] applications, string[] languages, string[] bundles, bool zip)
    {
        XmlDocument doc = new XmlDocument();
        XmlElement root = doc.CreateElement("resourceblender");
        doc.AppendChild(root);
        XmlElement application = null, bundle = null, element = null;

        foreach (DataRow row in GetTranslations(applications, languages, bundles).Rows)
        {
            // Rows arrive grouped by application, bundle and element (see the ORDER BY in
            // GetTranslations), so a change of id starts a new group. Unsorted rows would split a
            // group into duplicate elements.
            if (application == null || application.GetAttribute("id") != row["applicationid"].ToString())
            {
                application = AppendElement(root, "application", "id", row["applicationid"], "name", row["displayname"]);
                // This forces a new bundle element under the new application even when the next
                // row's bundle id equals the last one.
                bundle = null;
            }
            if (bundle == null || bundle.GetAttribute("id") != row["bundle"].ToString())
            {
                bundle = AppendElement(application, "bundle", "id", row["bundle"], "name", row["bundlename"]);
                // This likewise forces a new element under the new bundle.
                element = null;
            }
            if (element == null || element.GetAttribute("id") != row["id"].ToString())
            {
                element = AppendElement(bundle, "element", "id", row["id"], "name", row["elementname"]);
                element.SetAttribute("resourceid", row["resourceid"].ToString());
                element.SetAttribute("comment", row["comment"].ToString());
            }
            // The LEFT JOIN gives a null language for an element with no translation in the chosen
            // languages. The element is still written, with no translation children.
            if (row["language"] != DBNull.Value)
            {
                // A null translator comment becomes an empty attribute, since DBNull converts to
                // an empty string.
                XmlElement translation = AppendElement(element, "translation", "language", row["language"], "comment", row["translatorcomment"]);
                translation.InnerText = row["translation"].ToString();
            }
        }

        SendFile(doc, "ResourceBlender-" + DateTime.Now.ToString("yyyyMMdd") + ".rbt", "text/xml", zip);
    }

    /// <summary>
    /// Sends the translations of the chosen applications, languages and bundles as an Excel workbook: a sheet for each application,
    /// a row for each element and a column for each language.
    /// </summary>
    /// <param name="zip">true to send the workbook inside a .zip</param>
    public static void ExportToExcel(string[] applications, string[] languages, string[] bundles, bool zip)
    {
        ExcelXmlWorkbook book = new ExcelXmlWorkbook();
        Worksheet sheet = null;
        string applicationID = null, elementID = null;
        int row = 0;

        foreach (DataRow translation in GetTranslations(applications, languages, bundles).Rows)
        {
            // This relies on the same ordering: each application's rows are contiguous, so each
            // application gets exactly one sheet.
            if (translation["applicationid"].ToString() != applicationID)
            {
                applicationID = translation["applicationid"].ToString();
                sheet = book.AddWorksheet(translation["displayname"].ToString());
                sheet[0, 0] = Resources.UIStrings.Bundle;
                sheet[1, 0] = Resources.UIStrings.ElementName;
                sheet[2, 0] = Resources.UIStrings.ResourceID;
                for (int i = 0; i < languages.Length; i++)
                {
                    sheet[3 + i, 0] = languages[i];
                }
                // Row 0 holds the headers. The counter is incremented before the first element is
                // written, so elements start at row 1.
                row = 0;
            }
            if (translation["id"].ToString() != elementID)
            {
                elementID = translation["id"].ToString();
                row++;
                sheet[0, row] = translation["bundlename"].ToString();
                sheet[1, row] = translation["elementname"].ToString();
                sheet[2, row] = translation["resourceid"].ToString();
            }
            // A language not in the list, such as the null language of an element without
            // translations, gives -1 and leaves the cell empty.
            int column = Array.IndexOf(languages, translation["language"].ToString());
            if (column >= 0)
            {
                sheet[3 + column, row] = translation["translation"].ToString();
            }
        }

        using (MemoryStream stream = new MemoryStream())
        {
            book.Export(stream);
            SendFile(stream.ToArray(), "ResourceBlender-" + DateTime.Now.ToString("yyyyMMdd") + ".xls", "application/vnd.ms-excel", zip);
        }
    }

    /// <summary>
    /// Gets a row for each translation in the chosen languages of each element of the chosen applications and bundles
    /// (a row without translation where an element has none), ordered by application, bundle and element.
    /// An empty list of languages or bundles stands for all of them.
    /// </summary>
    private static DataTable GetTranslations(string[] applications, string[] languages, string[] bundles)
    {
        Database db = new Database();
        db.OpenConnection();
        try
        {
            using (Database.Command cmd = db.CreateCommand())
            {
                // The language filter sits in the LEFT JOIN's ON clause rather than in WHERE, so
                // elements with no translation in those languages still yield one row. Ordering by
                // id after each name keeps applications, bundles or elements that share a name
                // from interleaving.
                cmd.CommandText = string.Format(@"SELECT e.id, e.applicationid, a.displayname, e.bundle, b.name AS bundlename, e.elementname, e.resourceid, e.comment,
                                                  r.language, r.translation, r.translatorcomment
                                                  FROM {0}elements AS e INNER JOIN {0}applications AS a ON a.id = e.applicationid
                                                  INNER JOIN {0}bundles AS b ON b.id = e.bundle
                                                  LEFT JOIN {0}resources AS r ON r.resourceid = e.resourceid{1}
                                                  WHERE{2}{3} ORDER BY a.displayname, e.applicationid, b.name, e.bundle, e.elementname, e.id",
                    db.TablePrefix, db.GenerateInClause("r.language", languages, true), db.GenerateInClause("e.applicationid", applications, false),
                    db.GenerateInClause("e.bundle", bundles, true));
                DataTable table = new DataTable();
                new Database.DataAdapter(cmd).Fill(table);
                return table;
            }
        }
        finally
        {
            db.CloseConnection();
        }
    }

    /// <summary>
    /// Appends an element for each row of a table, holding an element for each column that is not null.
    /// </summary>
    private static void AppendTable(Database db, XmlElement root, string table, string rowName)
    {
        XmlElement tableElement = root.OwnerDocument.CreateElement(table);
        root.AppendChild(tableElement);

        using (Database.Command cmd = db.CreateCommand())
        {
            cmd.CommandText = "SELECT * FROM " + db.TablePrefix + table;
            DataTable rows = new DataTable();
            new Database.DataAdapter(cmd).Fill(rows);
            foreach (DataRow row in rows.Rows)
            {
                XmlElement rowElement = root.OwnerDocument.CreateElement(rowName);
                tableElement.AppendChild(rowElement);
                foreach (DataColumn column in rows.Columns)
                {
                    // Null columns are left out, so a null and an empty string stay
                    // distinguishable in the backup.
                    if (row[column] != DBNull.Value)
                    {
                        // Column names become element names, so a column name that is not a valid
                        // XML name makes CreateElement throw.
                        XmlElement field = root.OwnerDocument.CreateElement(column.ColumnName);
                        field.InnerText = row[column].ToString();
                        rowElement.AppendChild(field);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Appends an element with two attributes.
    /// </summary>
    private static XmlElement AppendElement(XmlElement parent, string name, string attribute1, object value1, string attribute2, object value2)
    {
        XmlElement element = parent.OwnerDocument.CreateElement(name);
        element.SetAttribute(attribute1, value1.ToString());
        element.SetAttribute(attribute2, value2.ToString());
        parent.AppendChild(element);
        return element;
    }

    private static void SendFile(XmlDocument doc, string fileName, string contentType, bool zip)
    {
        // OuterXml carries no declaration because none was added to the document, so one is
        // prepended here. The encoding writes no byte order mark and matches the declared utf-8.
        SendFile(new UTF8Encoding(false).GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + doc.OuterXml), fileName, contentType, zip);
    }

    /// <summary>
    /// Sends a file to the browser as an attachment, alone or inside a .zip of the same name, as the whole answer to the request.
    /// </summary>
    private static void SendFile(byte[] content, string fileName, string contentType, bool zip)
    {
        if (zip)
        {
            using (MemoryStream zipped = new MemoryStream())
            {
                using (ZipOutputStream zipStream = new ZipOutputStream(zipped))
                {
                    zipStream.PutNextEntry(new ZipEntry(fileName));
                    zipStream.Write(content, 0, content.Length);
                }
                // The bytes are read only after the zip stream is disposed, which finishes the
                // entry and writes the central directory. ToArray still works after the
                // MemoryStream is closed.
                content = zipped.ToArray();
            }
            // The entry inside keeps the original name, such as ResourceBlender-yyyyMMdd.xml; only
            // the download is renamed to .zip.
            fileName = Path.ChangeExtension(fileName, ".zip");
            contentType = "application/zip";
        }

        HttpResponse response = HttpContext.Current.Response;
        // This discards anything already buffered for the page, so the file is the whole answer.
        response.Clear();
        response.ContentType = contentType;
        response.AddHeader("Content-Disposition", "attachment; filename=" + fileName);
        response.BinaryWrite(content);
        response.Flush();
        // SuppressContent keeps later page output out of the answer, and CompleteRequest skips the
        // rest of the pipeline without the thread abort of Response.End.
        response.SuppressContent = true;
        HttpContext.Current.ApplicationInstance.CompleteRequest();
    }
}
