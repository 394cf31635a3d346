/*
 * Holds one node record as a flat set of typed properties that outside code reads and writes, and
 * raises a change notification whenever any of them is set. Most values are paired with a FlagType
 * companion holding that value's flag, and a few identifiers and totals have no flag. Each setter
 * stores the new value and then calls OnPropertyChanged, which fills in the property name through
 * CallerMemberName and raises PropertyChanged. TriggerChanged lets outside code raise the same
 * event for any name without setting anything. The class does no parsing, validation or
 * cross-field calculation of its own.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using C3d_InfoworksIcm_Core.IcmEnums;
using C3d_InfoworksIcm_Core.IcmObjects;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace C3d_InfoworksIcm_Core.IcmCsvObjects
{
    /// <summary>
    /// Plain mutable record with one private backing field per public property and no logic beyond
    /// storing values and notifying listeners. Every public property carries DisplayName,
    /// Description and Category attributes. A component such as a property grid can use these to
    /// label the property, describe it and group it under Main, Flag, Misc or User. The snake_case
    /// DisplayName is never used as the notification name. Notifications carry the C# property
    /// name, so "NodeId" is raised for the property shown as "node_id".
    /// </summary>
    public class HwNodeImport : IcmObjectBase, INotifyPropertyChanged
    {
        // HW_NODE
        private string _objectTable;
        /// <summary>
        /// Backing fields come in value/flag pairs: a field such as _nodeId is followed by a
        /// FlagType field named with a Flag suffix. Each pair is exposed as two independent
        /// properties, and setting one never touches the other. A flag can describe a value that
        /// was never set.
        /// </summary>
        private string _nodeId;
        private FlagType _nodeIdFlag;
        /// <summary>
        /// These two string fields have no FlagType partner. Like every string field here, they
        /// stay null until their setter is called.
        /// </summary>
        private string _hyperlinks;
        private string _storageArray;
        /// <summary>
        /// Enum-typed fields such as _nodeType start at the enum's zero value when the object is
        /// created. No "not set" state separates that default from a deliberate choice of the same
        /// member.
        /// </summary>
        private NodeType _nodeType;
        private FlagType _nodeTypeFlag;
        private SystemType _systemType;
        private FlagType _systemTypeFlag;
        private ConnectionType _connectionType;
        private FlagType _connectionTypeFlag;
        private string _assetId;
        private FlagType _assetIdFlag;
        /// <summary>
        /// Double fields start at 0.0, so a coordinate or level read from a fresh instance cannot
        /// be told apart from one explicitly set to zero. Only the matching flag field, if a caller
        /// sets it, can carry that distinction.
        /// </summary>
        private double _x;
        private FlagType _xFlag;
        private double _y;
        private FlagType _yFlag;
        private double _groundLevel;
        private FlagType _groundLevelFlag;
        private double _floodLevel;
        private FlagType _floodLevelFlag;
        private double _chamberFloor;
        private FlagType _chamberFloorFlag;
        private double _chamberRoof;
        private FlagType _chamberRoofFlag;
        private double _chamberArea;
        private FlagType _chamberAreaFlag;
        private double _shaftArea;
        private FlagType _shaftAreaFlag;
        private FloodType _floodType;
        private FlagType _floodTypeFlag;
        private BenchingMethod _benchingMethod;
        private FlagType _benchingMethodFlag;
        private double _elementAreaFactor2d;
        private FlagType _elementAreaFactor2dFlag;
        private double _floodableArea;
        private FlagType _floodableAreaFlag;
        private double _floodDepth1;
        private FlagType _floodDepth1Flag;
        private double _floodDepth2;
        private FlagType _floodDepth2Flag;
        private double _floodArea1;
        private FlagType _floodArea1Flag;
        private double _floodArea2;
        private FlagType _floodArea2Flag;
        private double _floodingDischargeCoeff;
        private FlagType _floodingDischargeCoeffFlag;
        private string _headDischargeId;
        private FlagType _headDischargeIdFlag;
        /// <summary>
        /// _nGullies is an int rather than a double, so any fractional count has to be converted by
        /// the caller before it is assigned.
        /// </summary>
        private int _nGullies;
        private FlagType _nGulliesFlag;
        private string _relativeStages;
        /// <summary>
        /// _relativeStages is held as an opaque string with no flag partner. This class never
        /// splits it or interprets its contents.
        /// </summary>
        private InletInputType _inletInputType;
        private FlagType _inletInputTypeFlag;
        private InletType _inletType;
        private FlagType _inletTypeFlag;
        private string _flowEfficiencyId;
        private FlagType _flowEfficiencyIdFlag;
        private double _crossSlope;
        private FlagType _crossSlopeFlag;
        private double _grateWidth;
        private FlagType _grateWidthFlag;
        private double _grateLength;
        private FlagType _grateLengthFlag;
        /// <summary>
        /// The three bar counts (_numTransverseBars, _numLongitudinalBars and _numDiagonalBars) are
        /// ints, and each has its own flag. Nothing here relates them to the grate width or length
        /// fields.
        /// </summary>
        private int _numTransverseBars;
        private FlagType _numTransverseBarsFlag;
        private double _openingLength;
        private FlagType _openingLengthFlag;
        private int _numLongitudinalBars;
        private FlagType _numLongitudinalBarsFlag;
        private double _openingHeight;
        private FlagType _openingHeightFlag;
        private double _gutterDepression;
        private FlagType _gutterDepressionFlag;
        private int _numDiagonalBars;
        private FlagType _numDiagonalBarsFlag;
        private double _lateralDepression;
        private FlagType _lateralDepressionFlag;
        private double _minAreaIncVoids;
        private FlagType _minAreaIncVoidsFlag;
        private double _areaOfVoids;
        private FlagType _areaOfVoidsFlag;
        private double _velocitySplashover;
        private FlagType _velocitySplashoverFlag;
        private double _debris;
        private FlagType _debrisFlag;
        private double _halfRoadWidth;
        private FlagType _halfRoadWidthFlag;
        private double _depthWeir;
        private FlagType _depthWeirFlag;
        private double _clearOpening;
        private FlagType _clearOpeningFlag;
        private double _inletUEA;
        private FlagType _inletUEAFlag;
        private double _inletUEB;
        private FlagType _inletUEBFlag;
        /// <summary>
        /// The two additional-storage totals are stored values with no flag partner. No code here
        /// sums the user, compensation, simplification and correction fields into them, so each
        /// total holds whatever was last assigned.
        /// </summary>
        private double _shaftAreaAdditionalTotal;
        private double _chamberAreaAdditionalTotal;
        /// <summary>
        /// The fields from _baseArea through _porosity describe base area, perimeter, infiltration
        /// and porosity. Each has its own flag, and none is validated against the others.
        /// </summary>
        private double _baseArea;
        private FlagType _baseAreaFlag;
        private double _perimeter;
        private FlagType _perimeterFlag;
        private double _infiltrationCoeff;
        private FlagType _infiltrationCoeffFlag;
        private double _porosity;
        private FlagType _porosityFlag;
        private double _shaftAreaAdditional;
        private FlagType _shaftAreaAdditionalFlag;
        private double _shaftAreaAddComp;
        private FlagType _shaftAreaAddCompFlag;
        private double _shaftAreaAddSimplify;
        private FlagType _shaftAreaAddSimplifyFlag;
        private double _shaftAreaAddNcorrect;
        private FlagType _shaftAreaAddNcorrectFlag;
        private double _chamberAreaAdditional;
        private FlagType _chamberAreaAdditionalFlag;
        private double _chamberAreaAddComp;
        private FlagType _chamberAreaAddCompFlag;
        private double _chamberAreaAddSimplify;
        private FlagType _chamberAreaAddSimplifyFlag;
        private double _chamberAreaAddNcorrect;
        private FlagType _chamberAreaAddNcorrectFlag;
        private double _linerLevel;
        private FlagType _linerLevelFlag;
        private double _vegetationLevel;
        private FlagType _vegetationLevelFlag;
        private double _infiltratnCoeffAbvVegn;
        private FlagType _infiltratnCoeffAbvVegnFlag;
        private double _infiltratnCoeffAbvLiner;
        private FlagType _infiltratnCoeffAbvLinerFlag;
        private double _infiltratnCoeffBlwLiner;
        private FlagType _infiltratnCoeffBlwLinerFlag;
        /// <summary>
        /// These four string identifiers have no flag partner and are only stored and returned.
        /// </summary>
        private string _lateralNodeId;
        private string _lateralLinkSuffix;
        private string _assetUid;
        private string _infonetId;
        /// <summary>
        /// _twodLinkType uses the LinkageBasis enum, and like the other enum fields it defaults to
        /// that enum's zero member.
        /// </summary>
        private LinkageBasis _twodLinkType;
        private FlagType _twodLinkTypeFlag;
        private string _notes;
        private FlagType _notesFlag;
        /// <summary>
        /// Ten numbered user doubles, each with its own flag, that this class stores without
        /// interpreting them.
        /// </summary>
        private double _userNumber1;
        private FlagType _userNumber1Flag;
        private double _userNumber2;
        private FlagType _userNumber2Flag;
        private double _userNumber3;
        private FlagType _userNumber3Flag;
        private double _userNumber4;
        private FlagType _userNumber4Flag;
        private double _userNumber5;
        private FlagType _userNumber5Flag;
        private double _userNumber6;
        private FlagType _userNumber6Flag;
        private double _userNumber7;
        private FlagType _userNumber7Flag;
        private double _userNumber8;
        private FlagType _userNumber8Flag;
        private double _userNumber9;
        private FlagType _userNumber9Flag;
        private double _userNumber10;
        private FlagType _userNumber10Flag;
        /// <summary>
        /// Ten numbered user strings, each with its own flag. They default to null, not to an empty
        /// string.
        /// </summary>
        private string _userText1;
        private FlagType _userText1Flag;
        private string _userText2;
        private FlagType _userText2Flag;
        private string _userText3;
        private FlagType _userText3Flag;
        private string _userText4;
        private FlagType _userText4Flag;
        private string _userText5;
        private FlagType _userText5Flag;
        private string _userText6;
        private FlagType _userText6Flag;
        private string _userText7;
        private FlagType _userText7Flag;
        private string _userText8;
        private FlagType _userText8Flag;
        private string _userText9;
        private FlagType _userText9Flag;
        private string _userText10;
        private FlagType _userText10Flag;

        /// <summary>
        /// ObjectTable is in the Misc category and has no flag partner. This class never reads it,
        /// so whatever string a caller assigns is simply kept and returned.
        /// </summary>
        [DisplayName("ObjectTable")]
        [Description("FieldDescription")]
        [Category("Misc")]
        public string ObjectTable
        {
            get { return _objectTable; }
            // Every setter in this class follows the same two steps: assign the field first, then
            // notify. The order matters because a PropertyChanged handler that reads the getter
            // back must see the new value; with the steps reversed it would read the old one.
            set
            {
                _objectTable = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NodeId has no uniqueness or format check here. Two instances can hold the same ID, and
        /// null or an empty string is stored as given.
        /// </summary>
        [DisplayName("node_id")]
        [Description("Node ID")]
        [Category("Main")]
        public string NodeId
        {
            get { return _nodeId; }
            // No setter compares the new value with the old one. Assigning "N1" to a NodeId that
            // already holds "N1" still raises PropertyChanged with the name "NodeId", so listeners
            // must accept repeated notices for unchanged values.
            set
            {
                _nodeId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NodeIdFlag is independent of NodeId: setting it raises "NodeIdFlag" only, and changing
        /// NodeId leaves it unchanged.
        /// </summary>
        [DisplayName("node_id_flag")]
        [Description("Node ID Flag")]
        [Category("Flag")]
        public FlagType NodeIdFlag
        {
            get { return _nodeIdFlag; }
            set
            {
                _nodeIdFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Hyperlinks is a single string in the Misc category. Any structure inside it is up to the
        /// caller, because this class never splits or checks it.
        /// </summary>
        [DisplayName("hyperlinks")]
        [Description("Hyperlinks")]
        [Category("Misc")]
        public string Hyperlinks
        {
            get { return _hyperlinks; }
            set
            {
                _hyperlinks = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// StorageArray is stored as one string and is never parsed here. Its contents are kept and
        /// returned exactly as assigned.
        /// </summary>
        [DisplayName("storage_array")]
        [Description("Storage array")]
        [Category("Main")]
        public string StorageArray
        {
            get { return _storageArray; }
            set
            {
                _storageArray = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This property shares its name with its enum type. Under the usual C# rule for that case,
        /// the name NodeType inside this class resolves to the type or the property depending on
        /// how it is used.
        /// </summary>
        [DisplayName("node_type")]
        [Description("Node type")]
        [Category("Main")]
        public NodeType NodeType
        {
            get { return _nodeType; }
            set
            {
                _nodeType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NodeTypeFlag holds the flag for NodeType. Its default is FlagType's zero member,
        /// whatever NodeType holds.
        /// </summary>
        [DisplayName("node_type_flag")]
        [Description("Node type Flag")]
        [Category("Flag")]
        public FlagType NodeTypeFlag
        {
            get { return _nodeTypeFlag; }
            set
            {
                _nodeTypeFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// SystemType also shares its name with its enum type. Assigning any SystemType value,
        /// including a numeric cast outside the declared members, is stored without a check.
        /// </summary>
        [DisplayName("system_type")]
        [Description("System type")]
        [Category("Main")]
        public SystemType SystemType
        {
            get { return _systemType; }
            set
            {
                _systemType = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("system_type_flag")]
        [Description("System type Flag")]
        [Category("Flag")]
        public FlagType SystemTypeFlag
        {
            get { return _systemTypeFlag; }
            set
            {
                _systemTypeFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ConnectionType accepts any value of its enum type. It has a separate ConnectionTypeFlag
        /// and no link to any other field.
        /// </summary>
        [DisplayName("connection_type")]
        [Description("Connection type")]
        [Category("Main")]
        public ConnectionType ConnectionType
        {
            get { return _connectionType; }
            set
            {
                _connectionType = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("connection_type_flag")]
        [Description("Connection type Flag")]
        [Category("Flag")]
        public FlagType ConnectionTypeFlag
        {
            get { return _connectionTypeFlag; }
            set
            {
                _connectionTypeFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// AssetId is a plain string. The separate AssetUid and InfonetId properties further down
        /// are stored independently, and nothing here keeps them consistent with it.
        /// </summary>
        [DisplayName("asset_id")]
        [Description("Asset ID")]
        [Category("Main")]
        public string AssetId
        {
            get { return _assetId; }
            set
            {
                _assetId = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("asset_id_flag")]
        [Description("Asset ID Flag")]
        [Category("Flag")]
        public FlagType AssetIdFlag
        {
            get { return _assetIdFlag; }
            set
            {
                _assetIdFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// X and Y are separate doubles with separate flags. Setting a position takes two
        /// assignments and raises two notifications, "X" then "Y", so a listener can briefly see
        /// the new X with the old Y.
        /// </summary>
        [DisplayName("x")]
        [Description("x")]
        [Category("Main")]
        public double X
        {
            get { return _x; }
            set
            {
                _x = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("x_flag")]
        [Description("x Flag")]
        [Category("Flag")]
        public FlagType XFlag
        {
            get { return _xFlag; }
            set
            {
                _xFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Y accepts any double, including NaN and infinity, because the setter stores the value
        /// without a check.
        /// </summary>
        [DisplayName("y")]
        [Description("y")]
        [Category("Main")]
        public double Y
        {
            get { return _y; }
            set
            {
                _y = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("y_flag")]
        [Description("y Flag")]
        [Category("Flag")]
        public FlagType YFlag
        {
            get { return _yFlag; }
            set
            {
                _yFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// GroundLevel is stored independently of ChamberFloor, ChamberRoof and FloodLevel. No
        /// ordering between these levels is enforced, so a floor above ground is accepted.
        /// </summary>
        [DisplayName("ground_level")]
        [Description("Ground level")]
        [Category("Main")]
        public double GroundLevel
        {
            get { return _groundLevel; }
            set
            {
                _groundLevel = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("ground_level_flag")]
        [Description("Ground level Flag")]
        [Category("Flag")]
        public FlagType GroundLevelFlag
        {
            get { return _groundLevelFlag; }
            set
            {
                _groundLevelFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// FloodLevel is a free double with its own flag. Its default of 0.0 is indistinguishable
        /// from an explicit zero level.
        /// </summary>
        [DisplayName("flood_level")]
        [Description("Flood level")]
        [Category("Main")]
        public double FloodLevel
        {
            get { return _floodLevel; }
            set
            {
                _floodLevel = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("flood_level_flag")]
        [Description("Flood level Flag")]
        [Category("Flag")]
        public FlagType FloodLevelFlag
        {
            get { return _floodLevelFlag; }
            set
            {
                _floodLevelFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ChamberFloor is in the Main category beside ChamberRoof. The two are set and notified
        /// separately.
        /// </summary>
        [DisplayName("chamber_floor")]
        [Description("Chamber floor level")]
        [Category("Main")]
        public double ChamberFloor
        {
            get { return _chamberFloor; }
            set
            {
                _chamberFloor = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("chamber_floor_flag")]
        [Description("Chamber floor level Flag")]
        [Category("Flag")]
        public FlagType ChamberFloorFlag
        {
            get { return _chamberFloorFlag; }
            set
            {
                _chamberFloorFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ChamberRoof is not compared with ChamberFloor, so a roof below the floor is stored as
        /// given.
        /// </summary>
        [DisplayName("chamber_roof")]
        [Description("Chamber roof level")]
        [Category("Main")]
        public double ChamberRoof
        {
            get { return _chamberRoof; }
            set
            {
                _chamberRoof = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("chamber_roof_flag")]
        [Description("Chamber roof level Flag")]
        [Category("Flag")]
        public FlagType ChamberRoofFlag
        {
            get { return _chamberRoofFlag; }
            set
            {
                _chamberRoofFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ChamberArea is a single double. The additional chamber storage values are separate
        /// properties further down and do not change it.
        /// </summary>
        [DisplayName("chamber_area")]
        [Description("Chamber plan area")]
        [Category("Main")]
        public double ChamberArea
        {
            get { return _chamberArea; }
            set
            {
                _chamberArea = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("chamber_area_flag")]
        [Description("Chamber plan area Flag")]
        [Category("Flag")]
        public FlagType ChamberAreaFlag
        {
            get { return _chamberAreaFlag; }
            set
            {
                _chamberAreaFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ShaftArea is stored independently of ChamberArea and of the shaft additional-storage
        /// properties.
        /// </summary>
        [DisplayName("shaft_area")]
        [Description("Shaft plan area")]
        [Category("Main")]
        public double ShaftArea
        {
            get { return _shaftArea; }
            set
            {
                _shaftArea = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("shaft_area_flag")]
        [Description("Shaft plan area Flag")]
        [Category("Flag")]
        public FlagType ShaftAreaFlag
        {
            get { return _shaftAreaFlag; }
            set
            {
                _shaftAreaFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// FloodType holds a FloodType enum value. Choosing one member does not reset or require
        /// any of the flood depth, area or discharge fields.
        /// </summary>
        [DisplayName("flood_type")]
        [Description("Flood type")]
        [Category("Main")]
        public FloodType FloodType
        {
            get { return _floodType; }
            set
            {
                _floodType = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("flood_type_flag")]
        [Description("Flood type Flag")]
        [Category("Flag")]
        public FlagType FloodTypeFlag
        {
            get { return _floodTypeFlag; }
            set
            {
                _floodTypeFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// BenchingMethod holds a BenchingMethod enum value, and its flag is kept in
        /// BenchingMethodFlag.
        /// </summary>
        [DisplayName("benching_method")]
        [Description("Benching method")]
        [Category("Main")]
        public BenchingMethod BenchingMethod
        {
            get { return _benchingMethod; }
            set
            {
                _benchingMethod = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("benching_method_flag")]
        [Description("Benching method Flag")]
        [Category("Flag")]
        public FlagType BenchingMethodFlag
        {
            get { return _benchingMethodFlag; }
            set
            {
                _benchingMethodFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The DisplayName "element_area_factor_2d" is shown for this property, but the change
        /// notification carries "ElementAreaFactor2d".
        /// </summary>
        [DisplayName("element_area_factor_2d")]
        [Description("2D element area factor")]
        [Category("Main")]
        public double ElementAreaFactor2d
        {
            get { return _elementAreaFactor2d; }
            set
            {
                _elementAreaFactor2d = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("element_area_factor_2d_flag")]
        [Description("2D element area factor Flag")]
        [Category("Flag")]
        public FlagType ElementAreaFactor2dFlag
        {
            get { return _elementAreaFactor2dFlag; }
            set
            {
                _elementAreaFactor2dFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// FloodableArea is a double with no lower bound, so zero and negative values are stored as
        /// given.
        /// </summary>
        [DisplayName("floodable_area")]
        [Description("Floodable area")]
        [Category("Main")]
        public double FloodableArea
        {
            get { return _floodableArea; }
            set
            {
                _floodableArea = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("floodable_area_flag")]
        [Description("Floodable area Flag")]
        [Category("Flag")]
        public FlagType FloodableAreaFlag
        {
            get { return _floodableAreaFlag; }
            set
            {
                _floodableAreaFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// FloodDepth1 and FloodDepth2 are independent doubles, and nothing here requires the first
        /// to be smaller than the second.
        /// </summary>
        [DisplayName("flood_depth_1")]
        [Description("Flood depth 1")]
        [Category("Main")]
        public double FloodDepth1
        {
            get { return _floodDepth1; }
            set
            {
                _floodDepth1 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("flood_depth_1_flag")]
        [Description("Flood depth 1 Flag")]
        [Category("Flag")]
        public FlagType FloodDepth1Flag
        {
            get { return _floodDepth1Flag; }
            set
            {
                _floodDepth1Flag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// FloodDepth2 raises its own notification, and setting it never changes FloodDepth1.
        /// </summary>
        [DisplayName("flood_depth_2")]
        [Description("Flood depth 2")]
        [Category("Main")]
        public double FloodDepth2
        {
            get { return _floodDepth2; }
            set
            {
                _floodDepth2 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("flood_depth_2_flag")]
        [Description("Flood depth 2 Flag")]
        [Category("Flag")]
        public FlagType FloodDepth2Flag
        {
            get { return _floodDepth2Flag; }
            set
            {
                _floodDepth2Flag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The description marks this as a percentage, but the setter takes any double, so 150.0 or
        /// -5.0 is stored as given. The class does no scaling, so a caller that holds 0.25 for 25 %
        /// must convert it before assigning.
        /// </summary>
        [DisplayName("flood_area_1")]
        [Description("Flood area 1 (%)")]
        [Category("Main")]
        public double FloodArea1
        {
            get { return _floodArea1; }
            set
            {
                _floodArea1 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("flood_area_1_flag")]
        [Description("Flood area 1 (%) Flag")]
        [Category("Flag")]
        public FlagType FloodArea1Flag
        {
            get { return _floodArea1Flag; }
            set
            {
                _floodArea1Flag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// FloodArea2 follows the same rules as FloodArea1: a percentage by description, with no
        /// range check in code.
        /// </summary>
        [DisplayName("flood_area_2")]
        [Description("Flood area 2 (%)")]
        [Category("Main")]
        public double FloodArea2
        {
            get { return _floodArea2; }
            set
            {
                _floodArea2 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("flood_area_2_flag")]
        [Description("Flood area 2 (%) Flag")]
        [Category("Flag")]
        public FlagType FloodArea2Flag
        {
            get { return _floodArea2Flag; }
            set
            {
                _floodArea2Flag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// FloodingDischargeCoeff is a plain double with its own flag, and no default other than
        /// 0.0 is applied.
        /// </summary>
        [DisplayName("flooding_discharge_coeff")]
        [Description("Flooding discharge coefficient")]
        [Category("Main")]
        public double FloodingDischargeCoeff
        {
            get { return _floodingDischargeCoeff; }
            set
            {
                _floodingDischargeCoeff = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("flooding_discharge_coeff_flag")]
        [Description("Flooding discharge coefficient Flag")]
        [Category("Flag")]
        public FlagType FloodingDischargeCoeffFlag
        {
            get { return _floodingDischargeCoeffFlag; }
            set
            {
                _floodingDischargeCoeffFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// HeadDischargeId is a string reference to a table by name. This class does not check that
        /// any such table exists.
        /// </summary>
        [DisplayName("head_discharge_id")]
        [Description("Head discharge table")]
        [Category("Main")]
        public string HeadDischargeId
        {
            get { return _headDischargeId; }
            set
            {
                _headDischargeId = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("head_discharge_id_flag")]
        [Description("Head discharge table Flag")]
        [Category("Flag")]
        public FlagType HeadDischargeIdFlag
        {
            get { return _headDischargeIdFlag; }
            set
            {
                _headDischargeIdFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NGullies is an int, so it ranges over Int32 with no guard against negative counts.
        /// </summary>
        [DisplayName("n_gullies")]
        [Description("Number of gullies")]
        [Category("Main")]
        public int NGullies
        {
            get { return _nGullies; }
            set
            {
                _nGullies = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("n_gullies_flag")]
        [Description("Number of gullies Flag")]
        [Category("Flag")]
        public FlagType NGulliesFlag
        {
            get { return _nGulliesFlag; }
            set
            {
                _nGulliesFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// RelativeStages has no flag, unlike its neighbours, and is raised as "RelativeStages"
        /// when set.
        /// </summary>
        [DisplayName("relative_stages")]
        [Description("Relative stages")]
        [Category("Main")]
        public string RelativeStages
        {
            get { return _relativeStages; }
            set
            {
                _relativeStages = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// InletInputType and InletType are separate enum properties. Choosing one does not
        /// constrain the other or clear any of the grate fields.
        /// </summary>
        [DisplayName("inlet_input_type")]
        [Description("Inlet input type")]
        [Category("Main")]
        public InletInputType InletInputType
        {
            get { return _inletInputType; }
            set
            {
                _inletInputType = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("inlet_input_type_flag")]
        [Description("Inlet input type Flag")]
        [Category("Flag")]
        public FlagType InletInputTypeFlag
        {
            get { return _inletInputTypeFlag; }
            set
            {
                _inletInputTypeFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// InletType has its own flag, InletTypeFlag, which is set independently.
        /// </summary>
        [DisplayName("inlet_type")]
        [Description("Inlet type")]
        [Category("Main")]
        public InletType InletType
        {
            get { return _inletType; }
            set
            {
                _inletType = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("inlet_type_flag")]
        [Description("Inlet type Flag")]
        [Category("Flag")]
        public FlagType InletTypeFlag
        {
            get { return _inletTypeFlag; }
            set
            {
                _inletTypeFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// FlowEfficiencyId is another table reference held as a string, with no lookup in this
        /// class.
        /// </summary>
        [DisplayName("flow_efficiency_id")]
        [Description("Inlet flow efficiency table")]
        [Category("Main")]
        public string FlowEfficiencyId
        {
            get { return _flowEfficiencyId; }
            set
            {
                _flowEfficiencyId = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("flow_efficiency_id_flag")]
        [Description("Inlet flow efficiency table Flag")]
        [Category("Flag")]
        public FlagType FlowEfficiencyIdFlag
        {
            get { return _flowEfficiencyIdFlag; }
            set
            {
                _flowEfficiencyIdFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CrossSlope is stored as given, so whether it holds a ratio or a percentage depends
        /// entirely on the caller.
        /// </summary>
        [DisplayName("cross_slope")]
        [Description("Cross slope")]
        [Category("Main")]
        public double CrossSlope
        {
            get { return _crossSlope; }
            set
            {
                _crossSlope = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("cross_slope_flag")]
        [Description("Cross slope Flag")]
        [Category("Flag")]
        public FlagType CrossSlopeFlag
        {
            get { return _crossSlopeFlag; }
            set
            {
                _crossSlopeFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// GrateWidth and GrateLength are independent doubles. Nothing here derives ClearOpening or
        /// any area from them.
        /// </summary>
        [DisplayName("grate_width")]
        [Description("Grate width")]
        [Category("Main")]
        public double GrateWidth
        {
            get { return _grateWidth; }
            set
            {
                _grateWidth = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("grate_width_flag")]
        [Description("Grate width Flag")]
        [Category("Flag")]
        public FlagType GrateWidthFlag
        {
            get { return _grateWidthFlag; }
            set
            {
                _grateWidthFlag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("grate_length")]
        [Description("Grate length")]
        [Category("Main")]
        public double GrateLength
        {
            get { return _grateLength; }
            set
            {
                _grateLength = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("grate_length_flag")]
        [Description("Grate length Flag")]
        [Category("Flag")]
        public FlagType GrateLengthFlag
        {
            get { return _grateLengthFlag; }
            set
            {
                _grateLengthFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NumTransverseBars is an int count, and fractional inputs must be converted before
        /// assignment.
        /// </summary>
        [DisplayName("num_transverse_bars")]
        [Description("Number of transverse bars")]
        [Category("Main")]
        public int NumTransverseBars
        {
            get { return _numTransverseBars; }
            set
            {
                _numTransverseBars = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("num_transverse_bars_flag")]
        [Description("Number of transverse bars Flag")]
        [Category("Flag")]
        public FlagType NumTransverseBarsFlag
        {
            get { return _numTransverseBarsFlag; }
            set
            {
                _numTransverseBarsFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// OpeningLength and OpeningHeight are separate doubles, each with its own flag.
        /// </summary>
        [DisplayName("opening_length")]
        [Description("Opening length")]
        [Category("Main")]
        public double OpeningLength
        {
            get { return _openingLength; }
            set
            {
                _openingLength = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("opening_length_flag")]
        [Description("Opening length Flag")]
        [Category("Flag")]
        public FlagType OpeningLengthFlag
        {
            get { return _openingLengthFlag; }
            set
            {
                _openingLengthFlag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("num_longitudinal_bars")]
        [Description("Number of longitudinal bars")]
        [Category("Main")]
        public int NumLongitudinalBars
        {
            get { return _numLongitudinalBars; }
            set
            {
                _numLongitudinalBars = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("num_longitudinal_bars_flag")]
        [Description("Number of longitudinal bars Flag")]
        [Category("Flag")]
        public FlagType NumLongitudinalBarsFlag
        {
            get { return _numLongitudinalBarsFlag; }
            set
            {
                _numLongitudinalBarsFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// OpeningHeight is not compared with OpeningLength or with any of the depression values.
        /// </summary>
        [DisplayName("opening_height")]
        [Description("Opening height")]
        [Category("Main")]
        public double OpeningHeight
        {
            get { return _openingHeight; }
            set
            {
                _openingHeight = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("opening_height_flag")]
        [Description("Opening height Flag")]
        [Category("Flag")]
        public FlagType OpeningHeightFlag
        {
            get { return _openingHeightFlag; }
            set
            {
                _openingHeightFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// GutterDepression and LateralDepression are independent doubles with their own flags.
        /// </summary>
        [DisplayName("gutter_depression")]
        [Description("Gutter depression")]
        [Category("Main")]
        public double GutterDepression
        {
            get { return _gutterDepression; }
            set
            {
                _gutterDepression = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("gutter_depression_flag")]
        [Description("Gutter depression Flag")]
        [Category("Flag")]
        public FlagType GutterDepressionFlag
        {
            get { return _gutterDepressionFlag; }
            set
            {
                _gutterDepressionFlag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("num_diagonal_bars")]
        [Description("Number of diagonal bars")]
        [Category("Main")]
        public int NumDiagonalBars
        {
            get { return _numDiagonalBars; }
            set
            {
                _numDiagonalBars = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("num_diagonal_bars_flag")]
        [Description("Number of diagonal bars Flag")]
        [Category("Flag")]
        public FlagType NumDiagonalBarsFlag
        {
            get { return _numDiagonalBarsFlag; }
            set
            {
                _numDiagonalBarsFlag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("lateral_depression")]
        [Description("Lateral depression")]
        [Category("Main")]
        public double LateralDepression
        {
            get { return _lateralDepression; }
            set
            {
                _lateralDepression = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("lateral_depression_flag")]
        [Description("Lateral depression Flag")]
        [Category("Flag")]
        public FlagType LateralDepressionFlag
        {
            get { return _lateralDepressionFlag; }
            set
            {
                _lateralDepressionFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// MinAreaIncVoids and AreaOfVoids are stored separately, and neither is checked against
        /// the other.
        /// </summary>
        [DisplayName("min_area_inc_voids")]
        [Description("Minimum area including voids")]
        [Category("Main")]
        public double MinAreaIncVoids
        {
            get { return _minAreaIncVoids; }
            set
            {
                _minAreaIncVoids = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("min_area_inc_voids_flag")]
        [Description("Minimum area including voids Flag")]
        [Category("Flag")]
        public FlagType MinAreaIncVoidsFlag
        {
            get { return _minAreaIncVoidsFlag; }
            set
            {
                _minAreaIncVoidsFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// AreaOfVoids accepts any double, including values larger than MinAreaIncVoids.
        /// </summary>
        [DisplayName("area_of_voids")]
        [Description("Area of voids")]
        [Category("Main")]
        public double AreaOfVoids
        {
            get { return _areaOfVoids; }
            set
            {
                _areaOfVoids = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("area_of_voids_flag")]
        [Description("Area of voids Flag")]
        [Category("Flag")]
        public FlagType AreaOfVoidsFlag
        {
            get { return _areaOfVoidsFlag; }
            set
            {
                _areaOfVoidsFlag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("velocity_splashover")]
        [Description("Splashover velocity")]
        [Category("Main")]
        public double VelocitySplashover
        {
            get { return _velocitySplashover; }
            set
            {
                _velocitySplashover = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("velocity_splashover_flag")]
        [Description("Splashover velocity Flag")]
        [Category("Flag")]
        public FlagType VelocitySplashoverFlag
        {
            get { return _velocitySplashoverFlag; }
            set
            {
                _velocitySplashoverFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The description labels Debris as a "% clogging" value, but no range check exists, so
        /// values outside 0–100 are stored unchanged.
        /// </summary>
        [DisplayName("debris")]
        [Description("% clogging")]
        [Category("Main")]
        public double Debris
        {
            get { return _debris; }
            set
            {
                _debris = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("debris_flag")]
        [Description("% clogging Flag")]
        [Category("Flag")]
        public FlagType DebrisFlag
        {
            get { return _debrisFlag; }
            set
            {
                _debrisFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// HalfRoadWidth is a double with its own flag, and nothing here relates it to CrossSlope.
        /// </summary>
        [DisplayName("half_road_width")]
        [Description("Half Road Width")]
        [Category("Main")]
        public double HalfRoadWidth
        {
            get { return _halfRoadWidth; }
            set
            {
                _halfRoadWidth = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("half_road_width_flag")]
        [Description("Half Road Width Flag")]
        [Category("Flag")]
        public FlagType HalfRoadWidthFlag
        {
            get { return _halfRoadWidthFlag; }
            set
            {
                _halfRoadWidthFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// DepthWeir is a free double whose default of 0.0 means the same as an explicit zero.
        /// </summary>
        [DisplayName("depth_weir")]
        [Description("Weir behaviour depth")]
        [Category("Main")]
        public double DepthWeir
        {
            get { return _depthWeir; }
            set
            {
                _depthWeir = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("depth_weir_flag")]
        [Description("Weir behaviour depth Flag")]
        [Category("Flag")]
        public FlagType DepthWeirFlag
        {
            get { return _depthWeirFlag; }
            set
            {
                _depthWeirFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ClearOpening is stored directly and is not calculated from GrateWidth, GrateLength or
        /// the bar counts.
        /// </summary>
        [DisplayName("clear_opening")]
        [Description("Grate clear opening area")]
        [Category("Main")]
        public double ClearOpening
        {
            get { return _clearOpening; }
            set
            {
                _clearOpening = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("clear_opening_flag")]
        [Description("Grate clear opening area Flag")]
        [Category("Flag")]
        public FlagType ClearOpeningFlag
        {
            get { return _clearOpeningFlag; }
            set
            {
                _clearOpeningFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The DisplayName "inlet_UE_a" keeps its mixed case, while notifications use the property
        /// name "InletUEA".
        /// </summary>
        [DisplayName("inlet_UE_a")]
        [Description("Inlet user equation value a")]
        [Category("Main")]
        public double InletUEA
        {
            get { return _inletUEA; }
            set
            {
                _inletUEA = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("inlet_UE_a_flag")]
        [Description("Inlet user equation value a Flag")]
        [Category("Flag")]
        public FlagType InletUEAFlag
        {
            get { return _inletUEAFlag; }
            set
            {
                _inletUEAFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// InletUEB is set independently of InletUEA. Each has its own flag and raises its own
        /// notification.
        /// </summary>
        [DisplayName("inlet_UE_b")]
        [Description("Inlet user equation value b")]
        [Category("Main")]
        public double InletUEB
        {
            get { return _inletUEB; }
            set
            {
                _inletUEB = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("inlet_UE_b_flag")]
        [Description("Inlet user equation value b Flag")]
        [Category("Flag")]
        public FlagType InletUEBFlag
        {
            get { return _inletUEBFlag; }
            set
            {
                _inletUEBFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This total is a stored value with no flag. Setting ShaftAreaAdditional,
        /// ShaftAreaAddComp, ShaftAreaAddSimplify or ShaftAreaAddNcorrect does not update it. For
        /// example, setting the four parts to 1, 2, 3 and 4 still leaves this at 0.0 unless it is
        /// assigned.
        /// </summary>
        [DisplayName("shaft_area_additional_total")]
        [Description("Shaft additional storage: total")]
        [Category("Main")]
        public double ShaftAreaAdditionalTotal
        {
            get { return _shaftAreaAdditionalTotal; }
            set
            {
                _shaftAreaAdditionalTotal = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The chamber total behaves like the shaft total: it has no flag and is not recomputed
        /// when any chamber additional-storage part is set.
        /// </summary>
        [DisplayName("chamber_area_additional_total")]
        [Description("Chamber additional storage: total")]
        [Category("Main")]
        public double ChamberAreaAdditionalTotal
        {
            get { return _chamberAreaAdditionalTotal; }
            set
            {
                _chamberAreaAdditionalTotal = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// BaseArea is an independent double, and nothing here derives Perimeter from it.
        /// </summary>
        [DisplayName("base_area")]
        [Description("Base area")]
        [Category("Main")]
        public double BaseArea
        {
            get { return _baseArea; }
            set
            {
                _baseArea = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("base_area_flag")]
        [Description("Base area Flag")]
        [Category("Flag")]
        public FlagType BaseAreaFlag
        {
            get { return _baseAreaFlag; }
            set
            {
                _baseAreaFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Perimeter accepts any double and has its own flag.
        /// </summary>
        [DisplayName("perimeter")]
        [Description("Perimeter")]
        [Category("Main")]
        public double Perimeter
        {
            get { return _perimeter; }
            set
            {
                _perimeter = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("perimeter_flag")]
        [Description("Perimeter Flag")]
        [Category("Flag")]
        public FlagType PerimeterFlag
        {
            get { return _perimeterFlag; }
            set
            {
                _perimeterFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// InfiltrationCoeff is separate from the three liner and vegetation infiltration
        /// coefficients below, and none of them is derived from another.
        /// </summary>
        [DisplayName("infiltration_coeff")]
        [Description("Infiltration loss coefficient")]
        [Category("Main")]
        public double InfiltrationCoeff
        {
            get { return _infiltrationCoeff; }
            set
            {
                _infiltrationCoeff = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("infiltration_coeff_flag")]
        [Description("Infiltration loss coefficient Flag")]
        [Category("Flag")]
        public FlagType InfiltrationCoeffFlag
        {
            get { return _infiltrationCoeffFlag; }
            set
            {
                _infiltrationCoeffFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Porosity is not range-checked, so values outside 0–1 are stored unchanged.
        /// </summary>
        [DisplayName("porosity")]
        [Description("Porosity")]
        [Category("Main")]
        public double Porosity
        {
            get { return _porosity; }
            set
            {
                _porosity = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("porosity_flag")]
        [Description("Porosity Flag")]
        [Category("Flag")]
        public FlagType PorosityFlag
        {
            get { return _porosityFlag; }
            set
            {
                _porosityFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ShaftAreaAdditional is the user part of the shaft additional storage. It is stored and
        /// flagged separately from the total.
        /// </summary>
        [DisplayName("shaft_area_additional")]
        [Description("Shaft additional storage: user")]
        [Category("Main")]
        public double ShaftAreaAdditional
        {
            get { return _shaftAreaAdditional; }
            set
            {
                _shaftAreaAdditional = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("shaft_area_additional_flag")]
        [Description("Shaft additional storage: user Flag")]
        [Category("Flag")]
        public FlagType ShaftAreaAdditionalFlag
        {
            get { return _shaftAreaAdditionalFlag; }
            set
            {
                _shaftAreaAdditionalFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ShaftAreaAddComp is the compensation part, with its own flag and no effect on the total.
        /// </summary>
        [DisplayName("shaft_area_add_comp")]
        [Description("Shaft additional storage: compensation")]
        [Category("Main")]
        public double ShaftAreaAddComp
        {
            get { return _shaftAreaAddComp; }
            set
            {
                _shaftAreaAddComp = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("shaft_area_add_comp_flag")]
        [Description("Shaft additional storage: compensation Flag")]
        [Category("Flag")]
        public FlagType ShaftAreaAddCompFlag
        {
            get { return _shaftAreaAddCompFlag; }
            set
            {
                _shaftAreaAddCompFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ShaftAreaAddSimplify is the simplification part, independent of the other shaft parts.
        /// </summary>
        [DisplayName("shaft_area_add_simplify")]
        [Description("Shaft additional storage: simplification")]
        [Category("Main")]
        public double ShaftAreaAddSimplify
        {
            get { return _shaftAreaAddSimplify; }
            set
            {
                _shaftAreaAddSimplify = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("shaft_area_add_simplify_flag")]
        [Description("Shaft additional storage: simplification Flag")]
        [Category("Flag")]
        public FlagType ShaftAreaAddSimplifyFlag
        {
            get { return _shaftAreaAddSimplifyFlag; }
            set
            {
                _shaftAreaAddSimplifyFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ShaftAreaAddNcorrect is the correction part. Its DisplayName is
        /// "shaft_area_add_ncorrect" while notifications use "ShaftAreaAddNcorrect".
        /// </summary>
        [DisplayName("shaft_area_add_ncorrect")]
        [Description("Shaft additional storage: correction")]
        [Category("Main")]
        public double ShaftAreaAddNcorrect
        {
            get { return _shaftAreaAddNcorrect; }
            set
            {
                _shaftAreaAddNcorrect = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("shaft_area_add_ncorrect_flag")]
        [Description("Shaft additional storage: correction Flag")]
        [Category("Flag")]
        public FlagType ShaftAreaAddNcorrectFlag
        {
            get { return _shaftAreaAddNcorrectFlag; }
            set
            {
                _shaftAreaAddNcorrectFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The chamber additional-storage properties mirror the four shaft parts. Each is flagged
        /// and notified separately, and none updates ChamberAreaAdditionalTotal.
        /// </summary>
        [DisplayName("chamber_area_additional")]
        [Description("Chamber additional storage: user")]
        [Category("Main")]
        public double ChamberAreaAdditional
        {
            get { return _chamberAreaAdditional; }
            set
            {
                _chamberAreaAdditional = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("chamber_area_additional_flag")]
        [Description("Chamber additional storage: user Flag")]
        [Category("Flag")]
        public FlagType ChamberAreaAdditionalFlag
        {
            get { return _chamberAreaAdditionalFlag; }
            set
            {
                _chamberAreaAdditionalFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ChamberAreaAddComp is stored as given, with no link to ShaftAreaAddComp.
        /// </summary>
        [DisplayName("chamber_area_add_comp")]
        [Description("Chamber additional storage: compensation")]
        [Category("Main")]
        public double ChamberAreaAddComp
        {
            get { return _chamberAreaAddComp; }
            set
            {
                _chamberAreaAddComp = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("chamber_area_add_comp_flag")]
        [Description("Chamber additional storage: compensation Flag")]
        [Category("Flag")]
        public FlagType ChamberAreaAddCompFlag
        {
            get { return _chamberAreaAddCompFlag; }
            set
            {
                _chamberAreaAddCompFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ChamberAreaAddSimplify is independent of the other chamber parts.
        /// </summary>
        [DisplayName("chamber_area_add_simplify")]
        [Description("Chamber additional storage: simplification")]
        [Category("Main")]
        public double ChamberAreaAddSimplify
        {
            get { return _chamberAreaAddSimplify; }
            set
            {
                _chamberAreaAddSimplify = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("chamber_area_add_simplify_flag")]
        [Description("Chamber additional storage: simplification Flag")]
        [Category("Flag")]
        public FlagType ChamberAreaAddSimplifyFlag
        {
            get { return _chamberAreaAddSimplifyFlag; }
            set
            {
                _chamberAreaAddSimplifyFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ChamberAreaAddNcorrect is the last chamber part. Setting it raises
        /// "ChamberAreaAddNcorrect" only.
        /// </summary>
        [DisplayName("chamber_area_add_ncorrect")]
        [Description("Chamber additional storage: correction")]
        [Category("Main")]
        public double ChamberAreaAddNcorrect
        {
            get { return _chamberAreaAddNcorrect; }
            set
            {
                _chamberAreaAddNcorrect = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("chamber_area_add_ncorrect_flag")]
        [Description("Chamber additional storage: correction Flag")]
        [Category("Flag")]
        public FlagType ChamberAreaAddNcorrectFlag
        {
            get { return _chamberAreaAddNcorrectFlag; }
            set
            {
                _chamberAreaAddNcorrectFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// LinerLevel and VegetationLevel are independent levels, and no order between them or
        /// relative to GroundLevel is enforced.
        /// </summary>
        [DisplayName("liner_level")]
        [Description("Liner level")]
        [Category("Main")]
        public double LinerLevel
        {
            get { return _linerLevel; }
            set
            {
                _linerLevel = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("liner_level_flag")]
        [Description("Liner level Flag")]
        [Category("Flag")]
        public FlagType LinerLevelFlag
        {
            get { return _linerLevelFlag; }
            set
            {
                _linerLevelFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// VegetationLevel has its own flag and accepts any double.
        /// </summary>
        [DisplayName("vegetation_level")]
        [Description("Vegetation level")]
        [Category("Main")]
        public double VegetationLevel
        {
            get { return _vegetationLevel; }
            set
            {
                _vegetationLevel = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("vegetation_level_flag")]
        [Description("Vegetation level Flag")]
        [Category("Flag")]
        public FlagType VegetationLevelFlag
        {
            get { return _vegetationLevelFlag; }
            set
            {
                _vegetationLevelFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The abbreviated spelling "infiltratn" appears in both the DisplayName and the property
        /// name. A rename must change both, because notifications use the property name.
        /// </summary>
        [DisplayName("infiltratn_coeff_abv_vegn")]
        [Description("Infiltration loss coefficient above vegetation")]
        [Category("Main")]
        public double InfiltratnCoeffAbvVegn
        {
            get { return _infiltratnCoeffAbvVegn; }
            set
            {
                _infiltratnCoeffAbvVegn = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("infiltratn_coeff_abv_vegn_flag")]
        [Description("Infiltration loss coefficient above vegetation Flag")]
        [Category("Flag")]
        public FlagType InfiltratnCoeffAbvVegnFlag
        {
            get { return _infiltratnCoeffAbvVegnFlag; }
            set
            {
                _infiltratnCoeffAbvVegnFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// InfiltratnCoeffAbvLiner is stored independently of the coefficient below the liner.
        /// </summary>
        [DisplayName("infiltratn_coeff_abv_liner")]
        [Description("Infiltration loss coefficient above liner")]
        [Category("Main")]
        public double InfiltratnCoeffAbvLiner
        {
            get { return _infiltratnCoeffAbvLiner; }
            set
            {
                _infiltratnCoeffAbvLiner = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("infiltratn_coeff_abv_liner_flag")]
        [Description("Infiltration loss coefficient above liner Flag")]
        [Category("Flag")]
        public FlagType InfiltratnCoeffAbvLinerFlag
        {
            get { return _infiltratnCoeffAbvLinerFlag; }
            set
            {
                _infiltratnCoeffAbvLinerFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// InfiltratnCoeffBlwLiner has its own flag and no relation in code to LinerLevel.
        /// </summary>
        [DisplayName("infiltratn_coeff_blw_liner")]
        [Description("Infiltration loss coefficient below liner")]
        [Category("Main")]
        public double InfiltratnCoeffBlwLiner
        {
            get { return _infiltratnCoeffBlwLiner; }
            set
            {
                _infiltratnCoeffBlwLiner = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("infiltratn_coeff_blw_liner_flag")]
        [Description("Infiltration loss coefficient below liner Flag")]
        [Category("Flag")]
        public FlagType InfiltratnCoeffBlwLinerFlag
        {
            get { return _infiltratnCoeffBlwLinerFlag; }
            set
            {
                _infiltratnCoeffBlwLinerFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// LateralNodeId and LateralLinkSuffix are plain strings with no flags, and this class
        /// never combines them.
        /// </summary>
        [DisplayName("lateral_node_id")]
        [Description("Lateral node ID")]
        [Category("Main")]
        public string LateralNodeId
        {
            get { return _lateralNodeId; }
            set
            {
                _lateralNodeId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// LateralLinkSuffix is stored as given, and null remains null.
        /// </summary>
        [DisplayName("lateral_link_suffix")]
        [Description("Lateral link suffix")]
        [Category("Main")]
        public string LateralLinkSuffix
        {
            get { return _lateralLinkSuffix; }
            set
            {
                _lateralLinkSuffix = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// AssetUid and InfonetId are two separate strings with no flags. Nothing here keeps them
        /// consistent with AssetId.
        /// </summary>
        [DisplayName("asset_uid")]
        [Description("InfoAsset unique ID")]
        [Category("Main")]
        public string AssetUid
        {
            get { return _assetUid; }
            set
            {
                _assetUid = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// InfonetId raises "InfonetId" when set, and its DisplayName is "infonet_id".
        /// </summary>
        [DisplayName("infonet_id")]
        [Description("InfoAsset ID")]
        [Category("Main")]
        public string InfonetId
        {
            get { return _infonetId; }
            set
            {
                _infonetId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The DisplayName "2d_link_type" starts with a digit, which a C# identifier cannot, so the
        /// property is named TwodLinkType. Notifications carry "TwodLinkType", not the display
        /// name.
        /// </summary>
        [DisplayName("2d_link_type")]
        [Description("1D-2D linkage basis")]
        [Category("Main")]
        public LinkageBasis TwodLinkType
        {
            get { return _twodLinkType; }
            set
            {
                _twodLinkType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// TwodLinkTypeFlag defaults to FlagType's zero member and is set separately from
        /// TwodLinkType.
        /// </summary>
        [DisplayName("2d_link_type_flag")]
        [Description("1D-2D linkage basis Flag")]
        [Category("Flag")]
        public FlagType TwodLinkTypeFlag
        {
            get { return _twodLinkTypeFlag; }
            set
            {
                _twodLinkTypeFlag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Notes sits in the Misc category with Hyperlinks and ObjectTable, and unlike those two it
        /// has a flag partner.
        /// </summary>
        [DisplayName("notes")]
        [Description("Notes")]
        [Category("Misc")]
        public string Notes
        {
            get { return _notes; }
            set
            {
                _notes = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("notes_flag")]
        [Description("Notes Flag")]
        [Category("Flag")]
        public FlagType NotesFlag
        {
            get { return _notesFlag; }
            set
            {
                _notesFlag = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The user numbers use the User category, while their flags use Flag, so a grouped view
        /// shows a value and its flag under different headings.
        /// </summary>
        [DisplayName("user_number_1")]
        [Description("User number 1")]
        [Category("User")]
        public double UserNumber1
        {
            get { return _userNumber1; }
            set
            {
                _userNumber1 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_1_flag")]
        [Description("User number 1 Flag")]
        [Category("Flag")]
        public FlagType UserNumber1Flag
        {
            get { return _userNumber1Flag; }
            set
            {
                _userNumber1Flag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// UserNumber2 through UserNumber10 follow the same pattern as UserNumber1: a stored double
        /// plus a flag, with no interpretation here.
        /// </summary>
        [DisplayName("user_number_2")]
        [Description("User number 2")]
        [Category("User")]
        public double UserNumber2
        {
            get { return _userNumber2; }
            set
            {
                _userNumber2 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_2_flag")]
        [Description("User number 2 Flag")]
        [Category("Flag")]
        public FlagType UserNumber2Flag
        {
            get { return _userNumber2Flag; }
            set
            {
                _userNumber2Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_3")]
        [Description("User number 3")]
        [Category("User")]
        public double UserNumber3
        {
            get { return _userNumber3; }
            set
            {
                _userNumber3 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_3_flag")]
        [Description("User number 3 Flag")]
        [Category("Flag")]
        public FlagType UserNumber3Flag
        {
            get { return _userNumber3Flag; }
            set
            {
                _userNumber3Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_4")]
        [Description("User number 4")]
        [Category("User")]
        public double UserNumber4
        {
            get { return _userNumber4; }
            set
            {
                _userNumber4 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_4_flag")]
        [Description("User number 4 Flag")]
        [Category("Flag")]
        public FlagType UserNumber4Flag
        {
            get { return _userNumber4Flag; }
            set
            {
                _userNumber4Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_5")]
        [Description("User number 5")]
        [Category("User")]
        public double UserNumber5
        {
            get { return _userNumber5; }
            set
            {
                _userNumber5 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_5_flag")]
        [Description("User number 5 Flag")]
        [Category("Flag")]
        public FlagType UserNumber5Flag
        {
            get { return _userNumber5Flag; }
            set
            {
                _userNumber5Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_6")]
        [Description("User number 6")]
        [Category("User")]
        public double UserNumber6
        {
            get { return _userNumber6; }
            set
            {
                _userNumber6 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_6_flag")]
        [Description("User number 6 Flag")]
        [Category("Flag")]
        public FlagType UserNumber6Flag
        {
            get { return _userNumber6Flag; }
            set
            {
                _userNumber6Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_7")]
        [Description("User number 7")]
        [Category("User")]
        public double UserNumber7
        {
            get { return _userNumber7; }
            set
            {
                _userNumber7 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_7_flag")]
        [Description("User number 7 Flag")]
        [Category("Flag")]
        public FlagType UserNumber7Flag
        {
            get { return _userNumber7Flag; }
            set
            {
                _userNumber7Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_8")]
        [Description("User number 8")]
        [Category("User")]
        public double UserNumber8
        {
            get { return _userNumber8; }
            set
            {
                _userNumber8 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_8_flag")]
        [Description("User number 8 Flag")]
        [Category("Flag")]
        public FlagType UserNumber8Flag
        {
            get { return _userNumber8Flag; }
            set
            {
                _userNumber8Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_9")]
        [Description("User number 9")]
        [Category("User")]
        public double UserNumber9
        {
            get { return _userNumber9; }
            set
            {
                _userNumber9 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_9_flag")]
        [Description("User number 9 Flag")]
        [Category("Flag")]
        public FlagType UserNumber9Flag
        {
            get { return _userNumber9Flag; }
            set
            {
                _userNumber9Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_10")]
        [Description("User number 10")]
        [Category("User")]
        public double UserNumber10
        {
            get { return _userNumber10; }
            set
            {
                _userNumber10 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_number_10_flag")]
        [Description("User number 10 Flag")]
        [Category("Flag")]
        public FlagType UserNumber10Flag
        {
            get { return _userNumber10Flag; }
            set
            {
                _userNumber10Flag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The user texts default to null. A caller that needs an empty string for a blank value
        /// must assign it explicitly.
        /// </summary>
        [DisplayName("user_text_1")]
        [Description("User text 1")]
        [Category("User")]
        public string UserText1
        {
            get { return _userText1; }
            set
            {
                _userText1 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_1_flag")]
        [Description("User text 1 Flag")]
        [Category("Flag")]
        public FlagType UserText1Flag
        {
            get { return _userText1Flag; }
            set
            {
                _userText1Flag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// UserText2 through UserText10 repeat the UserText1 pattern, each raising its own property
        /// name when set.
        /// </summary>
        [DisplayName("user_text_2")]
        [Description("User text 2")]
        [Category("User")]
        public string UserText2
        {
            get { return _userText2; }
            set
            {
                _userText2 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_2_flag")]
        [Description("User text 2 Flag")]
        [Category("Flag")]
        public FlagType UserText2Flag
        {
            get { return _userText2Flag; }
            set
            {
                _userText2Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_3")]
        [Description("User text 3")]
        [Category("User")]
        public string UserText3
        {
            get { return _userText3; }
            set
            {
                _userText3 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_3_flag")]
        [Description("User text 3 Flag")]
        [Category("Flag")]
        public FlagType UserText3Flag
        {
            get { return _userText3Flag; }
            set
            {
                _userText3Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_4")]
        [Description("User text 4")]
        [Category("User")]
        public string UserText4
        {
            get { return _userText4; }
            set
            {
                _userText4 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_4_flag")]
        [Description("User text 4 Flag")]
        [Category("Flag")]
        public FlagType UserText4Flag
        {
            get { return _userText4Flag; }
            set
            {
                _userText4Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_5")]
        [Description("User text 5")]
        [Category("User")]
        public string UserText5
        {
            get { return _userText5; }
            set
            {
                _userText5 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_5_flag")]
        [Description("User text 5 Flag")]
        [Category("Flag")]
        public FlagType UserText5Flag
        {
            get { return _userText5Flag; }
            set
            {
                _userText5Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_6")]
        [Description("User text 6")]
        [Category("User")]
        public string UserText6
        {
            get { return _userText6; }
            set
            {
                _userText6 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_6_flag")]
        [Description("User text 6 Flag")]
        [Category("Flag")]
        public FlagType UserText6Flag
        {
            get { return _userText6Flag; }
            set
            {
                _userText6Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_7")]
        [Description("User text 7")]
        [Category("User")]
        public string UserText7
        {
            get { return _userText7; }
            set
            {
                _userText7 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_7_flag")]
        [Description("User text 7 Flag")]
        [Category("Flag")]
        public FlagType UserText7Flag
        {
            get { return _userText7Flag; }
            set
            {
                _userText7Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_8")]
        [Description("User text 8")]
        [Category("User")]
        public string UserText8
        {
            get { return _userText8; }
            set
            {
                _userText8 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_8_flag")]
        [Description("User text 8 Flag")]
        [Category("Flag")]
        public FlagType UserText8Flag
        {
            get { return _userText8Flag; }
            set
            {
                _userText8Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_9")]
        [Description("User text 9")]
        [Category("User")]
        public string UserText9
        {
            get { return _userText9; }
            set
            {
                _userText9 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_9_flag")]
        [Description("User text 9 Flag")]
        [Category("Flag")]
        public FlagType UserText9Flag
        {
            get { return _userText9Flag; }
            set
            {
                _userText9Flag = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_10")]
        [Description("User text 10")]
        [Category("User")]
        public string UserText10
        {
            get { return _userText10; }
            set
            {
                _userText10 = value;
                OnPropertyChanged();
            }
        }

        [DisplayName("user_text_10_flag")]
        [Description("User text 10 Flag")]
        [Category("Flag")]
        public FlagType UserText10Flag
        {
            get { return _userText10Flag; }
            set
            {
                _userText10Flag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The empty constructor leaves every field at its default: for example, NodeId is null, X
        /// is 0.0 and NGullies is 0, and each enum and flag holds its zero member. Setting
        /// properties through object initialisers after construction raises PropertyChanged for
        /// each one, even though nothing can be subscribed yet.
        /// </summary>
        public HwNodeImport()
        {
        }
        /// <summary>
        /// PropertyChanged is the single event that every setter and TriggerChanged raise. It stays
        /// null until a handler is attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Notifies subscribers whenever a property has changed
        /// </summary>
        /// <param name="propertyName">Name of the Property used to notify listeners.
        /// This value is optional and can be provided automatically when invoked from compilers
        /// that support <see cref="CallerMemberNameAttribute"/>.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call reads the delegate once, so with no subscribers nothing
            // happens. For example, setting GroundLevel to 12.5 raises PropertyChangedEventArgs
            // with PropertyName "GroundLevel". Because the method is virtual, a derived override
            // that skips this call stops all notifications from every setter.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        }

        /// <summary>
        /// TriggerChanged raises PropertyChanged for any caller-supplied name without changing a
        /// field. A name that matches no property is still sent as given. Under the usual binding
        /// convention, passing null or an empty string signals that all properties may have
        /// changed.
        /// </summary>
        public void TriggerChanged(string propertyName)
        {
            // With no handler attached the method returns without raising anything.
            if (PropertyChanged != null)
            {
                // This passes the given name straight through. Unlike a setter, it does not go
                // through OnPropertyChanged, so a derived override of OnPropertyChanged is not
                // involved in this path.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

            }
        }
    }
}
