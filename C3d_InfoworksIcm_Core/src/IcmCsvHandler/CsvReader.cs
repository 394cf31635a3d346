using System.Text;
using C3d_InfoworksIcm_Core.IcmCsvObjects;
using C3d_InfoworksIcm_Core.IcmObjects;

namespace C3d_InfoworksIcm_Core.IcmCsvHandler
{
    /// <summary>
    /// Reads the hw_node and hw_conduit tables of a CSV file, laid out as CsvWriter writes them:
    /// each table is a header row starting ObjectTable, a FieldDescription row, a units row, then
    /// one row per object starting with its table name. Rows of other tables are skipped.
    /// </summary>
    public class CsvReader
    {
        public const string HwNodeTableName = "hw_node";
        public const string HwConduitTableName = "hw_conduit";

        /// <summary>
        /// The FieldDescription row of the table being read.
        /// </summary>
        private string[] pendingDescriptions;

        /// <summary>
        /// One property per column of the hw_node table, from its header and FieldDescription rows.
        /// </summary>
        public List<CsvProperty> NodePropertyList { get; } = new List<CsvProperty>();

        public List<CsvProperty> ConduitPropertyList { get; } = new List<CsvProperty>();

        public IcmObjectCollections ReadHwTables(string path)
        {
            IcmObjectCollections icmObjects = new IcmObjectCollections();
            string[] headers = null;

            foreach (string line in File.ReadLines(path))
            {
                string[] cells = SplitCsvLine(line);

                if (cells[0] == "ObjectTable")
                {
                    headers = cells;
                    pendingDescriptions = null;
                    continue;
                }

                if (headers == null)
                {
                    continue;
                }

                if (cells[0] == "FieldDescription")
                {
                    // The table's name is only known from its first row, so the columns are kept
                    // until that row comes.
                    pendingDescriptions = cells;
                    continue;
                }

                // Short rows are padded so every header has a cell.
                string[] values = cells.Length < headers.Length ? cells.Concat(Enumerable.Repeat("", headers.Length - cells.Length)).ToArray() : cells;

                if (cells[0] == HwNodeTableName)
                {
                    AddProperties(NodePropertyList, headers);
                    HwNodeImport hwNode = new HwNodeImport();
                    hwNode.AssignValuesFromCsv(headers, values);
                    icmObjects.NodeList.Add(hwNode);
                }
                else if (cells[0] == HwConduitTableName)
                {
                    AddProperties(ConduitPropertyList, headers);
                    HwConduitImport hwConduit = new HwConduitImport();
                    hwConduit.AssignValuesFromCsv(headers, values);
                    icmObjects.ConduitList.Add(hwConduit);
                }
            }

            return icmObjects;
        }

        /// <summary>
        /// Fills the list once per table, leaving out the ObjectTable column.
        /// </summary>
        private void AddProperties(List<CsvProperty> properties, string[] headers)
        {
            if (properties.Count > 0)
            {
                return;
            }

            for (int i = 1; i < headers.Length; i++)
            {
                string description = pendingDescriptions != null && i < pendingDescriptions.Length ? pendingDescriptions[i] : headers[i];
                properties.Add(new CsvProperty(headers[i], description));
            }
        }

        /// <summary>
        /// Splits on the commas outside double quotes. A quoted cell, such as a point array written
        /// as "{x,y,x,y}", is one value without its quotes; a doubled quote inside it is one quote.
        /// </summary>
        public static string[] SplitCsvLine(string line)
        {
            List<string> cells = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;

            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '"')
                {
                    if (quoted && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        cell.Append('"');
                        i++;
                    }
                    else
                    {
                        quoted = !quoted;
                    }
                }
                else if (c == ',' && !quoted)
                {
                    cells.Add(cell.ToString());
                    cell.Clear();
                }
                else
                {
                    cell.Append(c);
                }
            }

            cells.Add(cell.ToString());
            return cells.ToArray();
        }
    }
}
