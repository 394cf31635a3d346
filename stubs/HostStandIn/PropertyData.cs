// Stand-in for the host's property set API (see README): definitions and sets kept in the
// in-memory drawing, not the host.
using System.Collections;
using System.Collections.Specialized;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.PropertyData
{
    /// <summary>
    /// The appliesToAll argument is ignored in this stub, so AddPropertySet accepts only the listed
    /// class names. In the AutoCAD Architecture API, true makes the definition apply to every
    /// object.
    /// </summary>
    public enum DataType
    {
        Text,
        Integer,
        Real,
        TrueFalse
    }
}

namespace Autodesk.Aec.DatabaseServices
{
    /// <summary>
    /// A named dictionary of definitions, kept under the drawing's named objects dictionary.
    /// </summary>
    public abstract class AecDictionary : IDisposable
    {
        private readonly DBDictionary _dictionary;

        protected AecDictionary(Database database, string dictionaryName)
        {
            var nod = (DBDictionary)database.NamedObjectsDictionaryId.GetObject(OpenMode.ForRead);
            if (!nod.Contains(dictionaryName))
            {
                nod.SetAt(dictionaryName, new DBDictionary());
            }
            _dictionary = (DBDictionary)nod.GetAt(dictionaryName).GetObject(OpenMode.ForRead);
        }

        public bool Has(string name, Transaction transaction) => _dictionary.Contains(name);

        public ObjectId GetAt(string name) => _dictionary.GetAt(name);

        public IEnumerable<string> NamesInUse => _dictionary.Select(e => e.Key).ToList();

        public void AddNewRecord(string name, DBObject record)
        {
            if (_dictionary.Contains(name)) throw new ArgumentException("eDuplicateRecordName: " + name);
            _dictionary.SetAt(name, record);
        }

        public void Dispose() { }
    }
}

namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public class DictionaryPropertySetDefinitions : AecDictionary
    {
        public DictionaryPropertySetDefinitions(Database database) : base(database, "AEC_PROPERTY_SET_DEFS") { }
    }

    public class PropertyDefinition
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public DataType DataType { get; set; }
        internal int Id { get; set; }

        public void SetToStandard(Database database) { DataType = DataType.Text; }

        public void SubSetDatabaseDefaults(Database database) { }
    }

    /// <summary>
    /// The properties of a definition; each added property gets the next id.
    /// </summary>
    public class PropertyDefinitionCollection : IEnumerable<PropertyDefinition>
    {
        private readonly List<PropertyDefinition> _definitions = new List<PropertyDefinition>();

        public void Add(PropertyDefinition definition)
        {
            if (_definitions.Any(d => d.Name == definition.Name)) throw new ArgumentException("eDuplicateKey: " + definition.Name);
            definition.Id = _definitions.Count + 1;
            _definitions.Add(definition);
        }

        public IEnumerator<PropertyDefinition> GetEnumerator() => _definitions.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PropertySetDefinition : DBObject
    {
        public string Description { get; set; }
        public string AlternateName { get; set; }
        public bool IsLocked { get; set; }
        public bool IsVisible { get; set; }
        public bool IsWriteable { get; set; }
        public PropertyDefinitionCollection Definitions { get; } = new PropertyDefinitionCollection();
        internal List<string> AppliesTo { get; } = new List<string>();

        public void SetToStandard(Database database) { }

        public void SubSetDatabaseDefaults(Database database) { }

        /// <summary>
        /// The class names of the objects that sets of this definition attach to.
        /// </summary>
        public void SetAppliesToFilter(StringCollection appliesTo, bool appliesToAll)
        {
            AppliesTo.Clear();
            foreach (var name in appliesTo) AppliesTo.Add(name);
        }
    }

    public class PropertySetData
    {
        private readonly PropertySet _set;

        internal PropertySetData(PropertySet set, int id) { _set = set; Id = id; }

        public int Id { get; }

        public object GetData() => _set.GetAt(Id);
    }

    /// <summary>
    /// The values of one definition's properties on one object; a property added to the
    /// definition later is there too, with no value.
    /// </summary>
    public class PropertySet : DBObject
    {
        private readonly Dictionary<int, object> _values = new Dictionary<int, object>();

        public ObjectId PropertySetDefinition { get; internal set; }

        private PropertySetDefinition Definition => (PropertySetDefinition)PropertySetDefinition.GetObject(OpenMode.ForRead);

        public string PropertySetDefinitionName =>
            ((DBDictionary)((DBDictionary)Database.NamedObjectsDictionaryId.GetObject(OpenMode.ForRead)).GetAt("AEC_PROPERTY_SET_DEFS").GetObject(OpenMode.ForRead))
                .First(e => e.Value == PropertySetDefinition).Key;

        public List<PropertySetData> PropertySetData => Definition.Definitions.Select(d => new PropertySetData(this, d.Id)).ToList();

        public int PropertyNameToId(string name) =>
            Definition.Definitions.FirstOrDefault(d => d.Name == name)?.Id ?? throw new ArgumentException("eKeyNotFound: " + name);

        public string PropertyIdToName(int id) =>
            Definition.Definitions.FirstOrDefault(d => d.Id == id)?.Name ?? throw new ArgumentException("eKeyNotFound: " + id);

        public object GetAt(int id)
        {
            PropertyIdToName(id);
            return _values.TryGetValue(id, out var value) ? value : "";
        }

        public void SetAt(int id, object value)
        {
            PropertyIdToName(id);
            _values[id] = value;
        }
    }

    public static class PropertyDataServices
    {
        public static ObjectIdCollection GetPropertySets(DBObject dbObject) =>
            new ObjectIdCollection(dbObject.PropertySetIds.Where(id => !id.IsErased));

        /// <summary>
        /// Throws when the definition does not apply to the object's class.
        /// </summary>
        public static void AddPropertySet(DBObject dbObject, ObjectId propertySetDefinitionId)
        {
            var definition = (PropertySetDefinition)propertySetDefinitionId.GetObject(OpenMode.ForRead);
            if (!definition.AppliesTo.Contains(dbObject.ClassName))
            {
                throw new InvalidOperationException("eNotApplicable: the property set definition does not apply to " + dbObject.ClassName);
            }
            var set = new PropertySet { PropertySetDefinition = propertySetDefinitionId };
            dbObject.PropertySetIds.Add(dbObject.Database.AddDBObject(set));
        }
    }
}
