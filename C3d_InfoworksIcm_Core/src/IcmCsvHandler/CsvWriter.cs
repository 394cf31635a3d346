using C3d_InfoworksIcm_Core.IcmCsvObjects;
using C3d_InfoworksIcm_Core.IcmObjects;

namespace C3d_InfoworksIcm_Core.IcmCsvHandler
{
    /// <summary>
    /// Writes export rows as one table of the CSV file: the header row, the FieldDescription row,
    /// the units row, then one row per object. The node table starts the file and the conduit
    /// table is appended after it.
    /// </summary>
    public class CsvWriter<T> where T : IcmObjectBase
    {
        public void WriteHwNode(List<HwNodeExport> hwNodes, string path)
        {
            WriteTable(hwNodes.Count > 0 ? hwNodes[0] : new HwNodeExport(), hwNodes, path, false);
        }

        public void WriteHwConduit(List<HwConduitExport> hwConduits, string path)
        {
            WriteTable(hwConduits.Count > 0 ? hwConduits[0] : new HwConduitExport(), hwConduits, path, true);
        }

        /// <summary>
        /// The first row gives the header, description and units rows, so every row of one table
        /// shares its drawing units.
        /// </summary>
        private static void WriteTable(IcmObjectBase first, IEnumerable<IcmObjectBase> rows, string path, bool append)
        {
            using (StreamWriter w = new StreamWriter(path, append))
            {
                w.WriteLine(first.ToCsvHeaders());
                w.WriteLine(first.ToCsvDescriptions());
                w.WriteLine(first.ToCsvUnits());

                foreach (var row in rows)
                {
                    w.WriteLine(row.ToCsv());
                }
            }
        }
    }
}
