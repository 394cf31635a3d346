/*
 * Defines an attribute that carries two unit strings, one metric and one imperial, both set
 * through its constructor.
 */
namespace C3d_InfoworksIcm_Core.IcmCsvObjects
{
    public class AttributeUnits : System.Attribute
    {
        private string metricUnits;
        private string imperialUnits;
        public AttributeUnits(string metricUnitValue, string imperialUnitValue)
        {
            metricUnits = metricUnitValue;
            imperialUnits = imperialUnitValue;
        }

        /// <summary>
        /// Both unit labels can still be changed or overridden after the attribute is built.
        /// </summary>
        public virtual string MetricUnits { get => metricUnits; set => metricUnits = value; }
        public virtual string ImperialUnits { get => imperialUnits; set => imperialUnits = value; }

    }
}
