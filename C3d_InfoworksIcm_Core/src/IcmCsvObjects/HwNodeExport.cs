/*
 * Holds one exported node row as sixteen properties, each backed by a private field, whose setters
 * store the value and then raise PropertyChanged with the property's name so a bound view follows
 * every change. Each property carries its CSV field name as DisplayName, a description, a Category
 * that groups it as Misc, Main or User, and an AttributeUnits pair. TriggerChanged raises the same
 * event from outside for any name without setting a value.
 */
using C3d_InfoworksIcm_Core.IcmEnums;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace C3d_InfoworksIcm_Core.IcmCsvObjects
{
    /// <summary>
    /// One exported node row, for a structure or for a node generated at a pipe end with no
    /// structure. Field names and descriptions are those of HwNodeImport, so an exported file
    /// reads back into it. AttributeUnits pairs a metric unit with its imperial counterpart; an
    /// empty pair marks a unitless field.
    /// </summary>
    public class HwNodeExport : IcmObjects.IcmObjectBase, INotifyPropertyChanged
    {
        private string _objectTable;
        private string _nodeId;
        /// <summary>
        /// Enum fields start at None (value 0), so a new row's node, system and flood types stay
        /// empty cells until they are set.
        /// </summary>
        private NodeType _nodeType;
        private SystemType _systemType;
        private string _assetId;
        /// <summary>
        /// Coordinates and levels default to 0 and, unlike the unitless fields, carry a metric and
        /// imperial unit pair.
        /// </summary>
        private double _x;
        private double _y;
        private double _groundLevel;
        private double _chamberFloor;
        private double _chamberRoof;
        private FloodType _floodType;
        private string _userText1;
        private string _userText2;
        private string _userText3;
        private string _userText4;
        private string _userText5;

        /// <summary>
        /// These texts are the first cells CsvReader looks for to spot a header row and a
        /// FieldDescription row, so changing them stops an exported file from reading back. On data
        /// rows, CsvReader takes a row as a node only when this cell is hw_node.
        /// </summary>
        [DisplayName("ObjectTable")]
        [Description("FieldDescription")]
        [Category("Misc")]
        [AttributeUnits("NativeUnits", "UserUnits")]
        public string ObjectTable
        {
            get { return _objectTable; }
            set
            {
                _objectTable = value;
                OnPropertyChanged(nameof(ObjectTable));
            }
        }

        /// <summary>
        /// On import, an empty node_id makes the structure take asset_id as its name. That name is
        /// how an existing structure is found and updated.
        /// </summary>
        [DisplayName("node_id")]
        [Description("Node ID")]
        [Category("Main")]
        [AttributeUnits("", "")]
        public string NodeId
        {
            get { return _nodeId; }
            set
            {
                _nodeId = value;
                OnPropertyChanged(nameof(NodeId));
            }
        }

        [DisplayName("node_type")]
        [Description("Node type")]
        [Category("Main")]
        [AttributeUnits("", "")]
        public NodeType NodeType
        {
            get { return _nodeType; }
            set
            {
                _nodeType = value;
                OnPropertyChanged(nameof(NodeType));
            }
        }

        [DisplayName("system_type")]
        [Description("System type")]
        [Category("Main")]
        [AttributeUnits("", "")]
        public SystemType SystemType
        {
            get { return _systemType; }
            set
            {
                _systemType = value;
                OnPropertyChanged(nameof(SystemType));
            }
        }

        [DisplayName("asset_id")]
        [Description("Asset ID")]
        [Category("Main")]
        [AttributeUnits("", "")]
        public string AssetId
        {
            get { return _assetId; }
            set
            {
                _assetId = value;
                OnPropertyChanged(nameof(AssetId));
            }
        }

        /// <summary>
        /// Import places a new structure at x, y, with chamber_roof as its elevation.
        /// </summary>
        [DisplayName("x")]
        [Description("x")]
        [Category("Main")]
        [AttributeUnits("m", "ft")]
        public double X
        {
            get { return _x; }
            set
            {
                _x = value;
                OnPropertyChanged(nameof(X));
            }
        }

        [DisplayName("y")]
        [Description("y")]
        [Category("Main")]
        [AttributeUnits("m", "ft")]
        public double Y
        {
            get { return _y; }
            set
            {
                _y = value;
                OnPropertyChanged(nameof(Y));
            }
        }

        [DisplayName("ground_level")]
        [Description("Ground level")]
        [Category("Main")]
        [AttributeUnits("m AD", "ft AD")]
        public double GroundLevel
        {
            get { return _groundLevel; }
            set
            {
                _groundLevel = value;
                OnPropertyChanged(nameof(GroundLevel));
            }
        }

        [DisplayName("chamber_floor")]
        [Description("Chamber floor level")]
        [Category("Main")]
        [AttributeUnits("m AD", "ft AD")]
        public double ChamberFloor
        {
            get { return _chamberFloor; }
            set
            {
                _chamberFloor = value;
                OnPropertyChanged(nameof(ChamberFloor));
            }
        }

        /// <summary>
        /// Import uses this level as the new structure's elevation, and so as its rim.
        /// </summary>
        [DisplayName("chamber_roof")]
        [Description("Chamber roof level")]
        [Category("Main")]
        [AttributeUnits("m AD", "ft AD")]
        public double ChamberRoof
        {
            get { return _chamberRoof; }
            set
            {
                _chamberRoof = value;
                OnPropertyChanged(nameof(ChamberRoof));
            }
        }

        /// <summary>
        /// Import picks a structure family by matching node_type and flood_type together against
        /// the configured structure families. GeneratedManhole only matches a family configured
        /// with it.
        /// </summary>
        [DisplayName("flood_type")]
        [Description("Flood type")]
        [Category("Main")]
        [AttributeUnits("", "")]
        public FloodType FloodType
        {
            get { return _floodType; }
            set
            {
                _floodType = value;
                OnPropertyChanged(nameof(FloodType));
            }
        }

        [DisplayName("user_text_1")]
        [Description("User text 1")]
        [Category("User")]
        [AttributeUnits("", "")]
        public string UserText1
        {
            get { return _userText1; }
            set
            {
                _userText1 = value;
                OnPropertyChanged(nameof(UserText1));
            }
        }

        [DisplayName("user_text_2")]
        [Description("User text 2")]
        [Category("User")]
        [AttributeUnits("", "")]
        public string UserText2
        {
            get { return _userText2; }
            set
            {
                _userText2 = value;
                OnPropertyChanged(nameof(UserText2));
            }
        }

        /// <summary>
        /// Import takes the first non-empty user_text_3 across all node and conduit rows. When a
        /// network in the drawing has that name, it becomes the default network to update.
        /// </summary>
        [DisplayName("user_text_3")]
        [Description("User text 3")]
        [Category("User")]
        [AttributeUnits("", "")]
        public string UserText3
        {
            get { return _userText3; }
            set
            {
                _userText3 = value;
                OnPropertyChanged(nameof(UserText3));
            }
        }

        /// <summary>
        /// Import tries a structure family of this name before the configured node and flood type
        /// match. A name missing from the parts list is logged as an error.
        /// </summary>
        [DisplayName("user_text_4")]
        [Description("User text 4")]
        [Category("User")]
        [AttributeUnits("", "")]
        public string UserText4
        {
            get { return _userText4; }
            set
            {
                _userText4 = value;
                OnPropertyChanged(nameof(UserText4));
            }
        }

        /// <summary>
        /// Import uses the size of this name when the chosen family has one. Otherwise it keeps the
        /// family's default size.
        /// </summary>
        [DisplayName("user_text_5")]
        [Description("User text 5")]
        [Category("User")]
        [AttributeUnits("", "")]
        public string UserText5
        {
            get { return _userText5; }
            set
            {
                _userText5 = value;
                OnPropertyChanged(nameof(UserText5));
            }
        }

        /// <summary>
        /// CsvWriter builds one of these when the node list is empty, so the header, description
        /// and units rows are still written.
        /// </summary>
        public HwNodeExport() { }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Setters pass nameof explicitly, so CallerMemberName only fills the name when a caller
        /// leaves it out.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Does the same as OnPropertyChanged but is public, so other code can refresh a bound
        /// field after changing it by other means.
        /// </summary>
        public void TriggerChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
