// Stand-in for the Excel XML writer library that the site imports as namespace Yogesh: no package registry serves it.
// It holds only what ResourceGenerator.ExportToExcel calls, and writes a real Excel 2003 XML spreadsheet (SpreadsheetML).
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Yogesh
{
    /// <summary>
    /// A workbook of worksheets, written as an Excel 2003 XML spreadsheet.
    /// </summary>
    public class ExcelXmlWorkbook
    {
        private const string SpreadsheetNamespace = "urn:schemas-microsoft-com:office:spreadsheet";
        private List<Worksheet> sheets = new List<Worksheet>();

        /// <summary>
        /// Adds an empty worksheet at the end of the workbook.
        /// </summary>
        public Worksheet AddWorksheet(string name)
        {
            Worksheet sheet = new Worksheet(name);
            sheets.Add(sheet);
            return sheet;
        }

        /// <summary>
        /// Writes the workbook to a stream.
        /// </summary>
        public void Export(Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartDocument();
                writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                writer.WriteStartElement("Workbook", SpreadsheetNamespace);
                writer.WriteAttributeString("xmlns", "ss", null, SpreadsheetNamespace);
                foreach (Worksheet sheet in sheets)
                {
                    writer.WriteStartElement("Worksheet", SpreadsheetNamespace);
                    writer.WriteAttributeString("Name", SpreadsheetNamespace, sheet.Name);
                    writer.WriteStartElement("Table", SpreadsheetNamespace);
                    foreach (List<string> row in sheet.Rows)
                    {
                        writer.WriteStartElement("Row", SpreadsheetNamespace);
                        for (int column = 0; column < row.Count; column++)
                        {
                            if (row[column] == null)
                            {
                                continue;
                            }
                            writer.WriteStartElement("Cell", SpreadsheetNamespace);
                            writer.WriteAttributeString("Index", SpreadsheetNamespace, (column + 1).ToString());
                            writer.WriteStartElement("Data", SpreadsheetNamespace);
                            writer.WriteAttributeString("Type", SpreadsheetNamespace, "String");
                            writer.WriteString(row[column]);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// A sheet of text cells.
    /// </summary>
    public class Worksheet
    {
        internal List<List<string>> Rows = new List<List<string>>();

        public string Name { get; private set; }

        internal Worksheet(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Sets the text of a cell, both counted from 0.
        /// </summary>
        public string this[int column, int row]
        {
            set
            {
                while (Rows.Count <= row)
                {
                    Rows.Add(new List<string>());
                }
                while (Rows[row].Count <= column)
                {
                    Rows[row].Add(null);
                }
                Rows[row][column] = value;
            }
        }
    }
}
