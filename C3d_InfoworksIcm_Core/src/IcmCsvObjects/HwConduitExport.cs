/*
 * Holds one conduit record as a set of typed properties, each backed by a private field. Each
 * setter stores the value and then raises PropertyChanged with that property's name, so any
 * listener sees every assignment. Each property also carries a snake_case DisplayName such as
 * us_node_id, a Description, a Category that groups it under Main, User or Misc, and an
 * AttributeUnits pair of unit strings. The class keeps no other state and checks no values:
 * setters accept null strings, negative sizes and any enum value as given.
 */
using C3d_InfoworksIcm_Core.IcmEnums;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace C3d_InfoworksIcm_Core.IcmCsvObjects
{
    /// <summary>
    /// Adds change notification on top of IcmObjectBase; no member of this class refers to the
    /// base.
    /// </summary>
    public class HwConduitExport : IcmObjects.IcmObjectBase, INotifyPropertyChanged
    {
        /// <summary>
        /// These fields are written only by their matching setters, so assignments through the
        /// properties always notify, while writing a field directly would skip the event. Until
        /// set, strings are null, doubles are 0 and enums hold their zero value.
        /// </summary>
        private string _objectTable;
        private SystemType _systemType;
        private string _usNodeId;
        private string _linkSuffix;
        private string _dsNodeId;
        private LinkType _linkType;
        private string _assetId;
        private string _pointArray;
        private ConduitShape _shape;
        private double _conduitWidth;
        private double _conduitHeight;
        private double _usInvert;
        private double _dsInvert;
        private string _conduitMaterial;
        private double _userNumber1;
        private double _userNumber2;
        private double _userNumber3;
        private string _userText1;
        private string _userText2;
        private string _userText3;
        private string _userText4;
        private string _userText5;

        /// <summary>
        /// ObjectTable is the only property in the Misc category, and its units pair holds the
        /// literal strings NativeUnits and UserUnits.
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
                // There is no equality check, so assigning the current value again still raises
                // PropertyChanged.
                _objectTable = value;
                // nameof yields the same string that CallerMemberName would supply here, so the
                // explicit argument does not change the event.
                OnPropertyChanged(nameof(ObjectTable));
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

        /// <summary>
        /// UsNodeId and DsNodeId are plain strings; nothing here checks that they name existing
        /// nodes or that they differ from each other.
        /// </summary>
        [DisplayName("us_node_id")]
        [Description("US node ID")]
        [Category("Main")]
        [AttributeUnits("", "")]
        public string UsNodeId
        {
            get { return _usNodeId; }
            set
            {
                _usNodeId = value;
                OnPropertyChanged(nameof(UsNodeId));
            }
        }

        /// <summary>
        /// The suffix is kept apart from the node IDs, and this class never combines them into a
        /// single link key.
        /// </summary>
        [DisplayName("link_suffix")]
        [Description("Link suffix")]
        [Category("Main")]
        [AttributeUnits("", "")]
        public string LinkSuffix
        {
            get { return _linkSuffix; }
            set
            {
                _linkSuffix = value;
                OnPropertyChanged(nameof(LinkSuffix));
            }
        }

        [DisplayName("ds_node_id")]
        [Description("DS node ID")]
        [Category("Main")]
        [AttributeUnits("", "")]
        public string DsNodeId
        {
            get { return _dsNodeId; }
            set
            {
                _dsNodeId = value;
                OnPropertyChanged(nameof(DsNodeId));
            }
        }

        [DisplayName("link_type")]
        [Description("Link type")]
        [Category("Main")]
        [AttributeUnits("", "")]
        public LinkType LinkType
        {
            get { return _linkType; }
            set
            {
                _linkType = value;
                OnPropertyChanged(nameof(LinkType));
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
        /// The vertex list is kept as one unparsed string; its units pair is m and ft, but no
        /// conversion happens in this class.
        /// </summary>
        [DisplayName("point_array")]
        [Description("Points")]
        [Category("Main")]
        [AttributeUnits("m", "ft")]
        public string PointArray
        {
            get { return _pointArray; }
            set
            {
                _pointArray = value;
                OnPropertyChanged(nameof(PointArray));
            }
        }

        [DisplayName("shape")]
        [Description("Shape ID")]
        [Category("Main")]
        [AttributeUnits("", "")]
        public ConduitShape Shape
        {
            get { return _shape; }
            set
            {
                _shape = value;
                OnPropertyChanged(nameof(Shape));
            }
        }

        /// <summary>
        /// Width and height carry mm and in, while the inverts below carry m AD and ft AD, so a
        /// width of 300 means 0.3 m beside an invert given in metres.
        /// </summary>
        [DisplayName("conduit_width")]
        [Description("Width")]
        [Category("Main")]
        [AttributeUnits("mm", "in")]
        public double ConduitWidth
        {
            get { return _conduitWidth; }
            set
            {
                _conduitWidth = value;
                OnPropertyChanged(nameof(ConduitWidth));
            }
        }

        [DisplayName("conduit_height")]
        [Description("Height")]
        [Category("Main")]
        [AttributeUnits("mm", "in")]
        public double ConduitHeight
        {
            get { return _conduitHeight; }
            set
            {
                _conduitHeight = value;
                OnPropertyChanged(nameof(ConduitHeight));
            }
        }

        /// <summary>
        /// The two inverts are independent, and no slope or ordering is enforced, so an upstream
        /// value of 12.5 with a downstream value of 12.8 is accepted as is.
        /// </summary>
        [DisplayName("us_invert")]
        [Description("US invert level")]
        [Category("Main")]
        [AttributeUnits("m AD", "ft AD")]
        public double UsInvert
        {
            get { return _usInvert; }
            set
            {
                _usInvert = value;
                OnPropertyChanged(nameof(UsInvert));
            }
        }

        [DisplayName("ds_invert")]
        [Description("DS invert level")]
        [Category("Main")]
        [AttributeUnits("m AD", "ft AD")]
        public double DsInvert
        {
            get { return _dsInvert; }
            set
            {
                _dsInvert = value;
                OnPropertyChanged(nameof(DsInvert));
            }
        }

        [DisplayName("conduit_material")]
        [Description("Conduit material")]
        [Category("Main")]
        [AttributeUnits("", "")]
        public string ConduitMaterial
        {
            get { return _conduitMaterial; }
            set
            {
                _conduitMaterial = value;
                OnPropertyChanged(nameof(ConduitMaterial));
            }
        }

        /// <summary>
        /// The User category holds three numeric and five text slots with empty units; numbers
        /// default to 0, so an unset number cannot be told apart from a stored 0.
        /// </summary>
        [DisplayName("user_number_1")]
        [Description("User number 1")]
        [Category("User")]
        [AttributeUnits("", "")]
        public double UserNumber1
        {
            get { return _userNumber1; }
            set
            {
                _userNumber1 = value;
                OnPropertyChanged(nameof(UserNumber1));
            }
        }

        [DisplayName("user_number_2")]
        [Description("User number 2")]
        [Category("User")]
        [AttributeUnits("", "")]
        public double UserNumber2
        {
            get { return _userNumber2; }
            set
            {
                _userNumber2 = value;
                OnPropertyChanged(nameof(UserNumber2));
            }
        }

        [DisplayName("user_number_3")]
        [Description("User number 3")]
        [Category("User")]
        [AttributeUnits("", "")]
        public double UserNumber3
        {
            get { return _userNumber3; }
            set
            {
                _userNumber3 = value;
                OnPropertyChanged(nameof(UserNumber3));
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
        /// Leaves every field at its default value.
        /// </summary>
        public HwConduitExport() { }

        /// <summary>
        /// Null until a listener subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The ?. operator reads the delegate once, so nothing happens when there are no
        /// subscribers; every setter above routes through here, and a subclass can override it.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Lets callers raise PropertyChanged for any name without changing a value, including a
        /// name that no property has; it does nothing when no handler is attached.
        /// </summary>
        public void TriggerChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
