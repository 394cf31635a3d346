namespace C3d_InfoworksIcm_Core.IcmCsvHandler
{
    /// <summary>
    /// One column of a CSV table: its field name from the header row and its description from the
    /// FieldDescription row. Import makes one property set property of each.
    /// </summary>
    public class CsvProperty
    {
        public string PropertyName { get; set; }

        public string PropertyDesc { get; set; }

        public CsvProperty(string propertyName, string propertyDesc)
        {
            PropertyName = propertyName;
            PropertyDesc = propertyDesc;
        }
    }
}
