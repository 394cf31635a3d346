/*
 * Holds one conduit record as a flat set of settable properties, each backed by a private field,
 * and reports every assignment through the INotifyPropertyChanged event. Most value properties
 * come in a pair with a FlagType property whose DisplayName adds a "_flag" suffix and whose
 * Category is "Flag"; the values themselves sit under "Main", "Misc" or "User". The DisplayName,
 * Description and Category attributes supply snake_case field names, readable labels and grouping
 * to anything that reads properties through System.ComponentModel, such as a property grid. No
 * setter validates, converts or links one value to another, so values such as gradient or capacity
 * are only what a caller stores. Notifications come from OnPropertyChanged, called by every
 * setter, or from TriggerChanged for a name the caller chooses.
 */
namespace C3d_InfoworksIcm_Core.IcmCsvObjects
{
    /// <summary>
    /// Adds INotifyPropertyChanged to IcmObjectBase. The constructor assigns nothing, so a new
    /// instance starts with every string null, every int, long and double at zero, IsMerged false
    /// and every enum at its zero value until a caller sets them.
    /// </summary>
    public class HwConduitImport : C3d_InfoworksIcm_Core.IcmObjects.IcmObjectBase, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// A string with no FlagType partner. It starts null and changes only through the
        /// ObjectTable setter.
        /// </summary>
        private string _objectTable;
        /// <summary>
        /// From here on, most value fields are followed at once by a FlagType field with the same
        /// stem, as _usNodeId is followed by _usNodeIdFlag. The properties below keep the same
        /// order, so adding a column means adding both fields and both properties together.
        /// </summary>
        private string _usNodeId;
        /// <summary>
        /// Flag fields start at the FlagType member whose underlying value is zero, because enum
        /// fields default to zero and nothing here sets them.
        /// </summary>
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _usNodeIdFlag;
        private string _linkSuffix;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _linkSuffixFlag;
        private string _dsNodeId;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _dsNodeIdFlag;
        /// <summary>
        /// An enum field such as _linkType can hold any value of the enum's underlying type. C#
        /// does not range-check enum assignments, so an integer cast to LinkType that matches no
        /// declared member is stored unchanged.
        /// </summary>
        private C3d_InfoworksIcm_Core.IcmEnums.LinkType _linkType;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _linkTypeFlag;
        private C3d_InfoworksIcm_Core.IcmEnums.SystemType _systemType;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _systemTypeFlag;
        private string _assetId;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _assetIdFlag;
        private string _sewerReference;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _sewerReferenceFlag;
        /// <summary>
        /// A plain string with no flag. This class neither parses nor checks whatever structure the
        /// text holds.
        /// </summary>
        private string _pointArray;
        /// <summary>
        /// An int, while _designGroup and _minComputationalNodes are long. A number read into it
        /// must fit in 32 bits before it is assigned.
        /// </summary>
        private int _numberOfBarrels;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _numberOfBarrelsFlag;
        /// <summary>
        /// Lengths, widths, heights, inverts, roughness values and the other measurements are
        /// doubles. They can therefore hold NaN or an infinity, and nothing here rejects those.
        /// </summary>
        private double _conduitLength;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _conduitLengthFlag;
        private C3d_InfoworksIcm_Core.IcmEnums.ConduitShape _shape;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _shapeFlag;
        private double _conduitWidth;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _conduitWidthFlag;
        private double _conduitHeight;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _conduitHeightFlag;
        private C3d_InfoworksIcm_Core.IcmEnums.RoughnessType _roughnessType;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _roughnessTypeFlag;
        /// <summary>
        /// The four roughness pairs (CW, Manning, N and HW, each with a bottom and a top value) are
        /// stored side by side. _roughnessType is kept separately, and nothing here clears the
        /// pairs it does not name.
        /// </summary>
        private double _bottomRoughnessCW;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _bottomRoughnessCWFlag;
        private double _topRoughnessCW;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _topRoughnessCWFlag;
        private double _bottomRoughnessManning;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _bottomRoughnessManningFlag;
        private double _topRoughnessManning;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _topRoughnessManningFlag;
        private double _bottomRoughnessN;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _bottomRoughnessNFlag;
        private double _topRoughnessN;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _topRoughnessNFlag;
        private double _bottomRoughnessHW;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _bottomRoughnessHWFlag;
        private double _topRoughnessHW;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _topRoughnessHWFlag;
        private double _sedimentDepth;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _sedimentDepthFlag;
        private C3d_InfoworksIcm_Core.IcmEnums.SolutionModel _solutionModel;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _solutionModelFlag;
        /// <summary>
        /// _usInvert and _dsInvert are independent of _gradient and _conduitLength. None of the
        /// four is recalculated when another changes.
        /// </summary>
        private double _usInvert;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _usInvertFlag;
        private C3d_InfoworksIcm_Core.IcmEnums.HeadlossType _usHeadlossType;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _usHeadlossTypeFlag;
        private double _usHeadlossCoeff;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _usHeadlossCoeffFlag;
        private double _usSettlementEff;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _usSettlementEffFlag;
        private double _dsInvert;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _dsInvertFlag;
        private C3d_InfoworksIcm_Core.IcmEnums.HeadlossType _dsHeadlossType;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _dsHeadlossTypeFlag;
        private double _dsHeadlossCoeff;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _dsHeadlossCoeffFlag;
        private double _dsSettlementEff;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _dsSettlementEffFlag;
        private C3d_InfoworksIcm_Core.IcmEnums.CritcalSewerCategory _criticalSewerCategory;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _criticalSewerCategoryFlag;
        private string _takingOffReference;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _takingOffReferenceFlag;
        private string _conduitMaterial;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _conduitMaterialFlag;
        /// <summary>
        /// A long rather than an int, like _minComputationalNodes, so it can hold values beyond 32
        /// bits.
        /// </summary>
        private long _designGroup;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _designGroupFlag;
        private C3d_InfoworksIcm_Core.IcmEnums.SiteCondition _siteCondition;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _siteConditionFlag;
        private C3d_InfoworksIcm_Core.IcmEnums.GroundCondition _groundCondition;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _groundConditionFlag;
        private long _minComputationalNodes;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _minComputationalNodesFlag;
        private double _inflow;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _inflowFlag;
        /// <summary>
        /// _gradient and _capacity are stored values only. No code in this class derives either one
        /// from the geometry or the inverts.
        /// </summary>
        private double _gradient;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _gradientFlag;
        private double _capacity;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _capacityFlag;
        /// <summary>
        /// A bool with no flag partner. It starts false.
        /// </summary>
        private bool _isMerged;
        private string _branchId;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _branchIdFlag;
        private C3d_InfoworksIcm_Core.IcmEnums.ConduitType _conduitType;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _conduitTypeFlag;
        private double _minSpaceStep;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _minSpaceStepFlag;
        private double _slotWidth;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _slotWidthFlag;
        private double _connectionCoefficient;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _connectionCoefficientFlag;
        private double _springingHeight;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _springingHeightFlag;
        /// <summary>
        /// The five string fields from _hyperlinks to _infonetLinkSuffix have no FlagType partner.
        /// </summary>
        private string _hyperlinks;
        private string _assetUid;
        private string _infonetUsNodeId;
        private string _infonetDsNodeId;
        private string _infonetLinkSuffix;
        private double _baseHeight;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _baseHeightFlag;
        private double _infiltrationCoeffBase;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _infiltrationCoeffBaseFlag;
        private double _infiltrationCoeffSide;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _infiltrationCoeffSideFlag;
        private double _porosity;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _porosityFlag;
        private double _fillMaterialConductivity;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _fillMaterialConductivityFlag;
        private C3d_InfoworksIcm_Core.IcmEnums.DiffusionType _diff1dType;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _diff1dTypeFlag;
        private double _diff1dD0;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _diff1dD0Flag;
        private double _diff1dD1;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _diff1dD1Flag;
        private double _diff1dD2;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _diff1dD2Flag;
        /// <summary>
        /// _notes has a flag, while _hyperlinks, which is in the same "Misc" category, has none.
        /// </summary>
        private string _notes;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _notesFlag;
        /// <summary>
        /// Ten numbered user doubles and ten user strings follow, each with its own flag. The digit
        /// in each field name matches the digit in its DisplayName, so _userNumber3 appears as
        /// "user_number_3".
        /// </summary>
        private double _userNumber1;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userNumber1Flag;
        private double _userNumber2;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userNumber2Flag;
        private double _userNumber3;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userNumber3Flag;
        private double _userNumber4;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userNumber4Flag;
        private double _userNumber5;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userNumber5Flag;
        private double _userNumber6;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userNumber6Flag;
        private double _userNumber7;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userNumber7Flag;
        private double _userNumber8;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userNumber8Flag;
        private double _userNumber9;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userNumber9Flag;
        private double _userNumber10;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userNumber10Flag;
        private string _userText1;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userText1Flag;
        private string _userText2;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userText2Flag;
        private string _userText3;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userText3Flag;
        private string _userText4;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userText4Flag;
        private string _userText5;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userText5Flag;
        private string _userText6;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userText6Flag;
        private string _userText7;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userText7Flag;
        private string _userText8;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userText8Flag;
        private string _userText9;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userText9Flag;
        private string _userText10;
        private C3d_InfoworksIcm_Core.IcmEnums.FlagType _userText10Flag;

        /// <summary>
        /// Its DisplayName is the property name itself rather than a snake_case form, and its
        /// Category is "Misc". Like every setter here, it stores the value and then raises
        /// PropertyChanged with a string literal, so renaming the property also means editing that
        /// literal.
        /// </summary>
        [System.ComponentModel.DisplayName("ObjectTable")]
        [System.ComponentModel.Description("FieldDescription")]
        [System.ComponentModel.Category("Misc")]
        public string ObjectTable
        {
            // Returns the backing field as it is. No getter in this class computes, converts or
            // caches anything.
            get { return this._objectTable; }
            set
            {
                // The value is stored before the notification, so a handler that reads ObjectTable
                // during the event already sees the new value.
                this._objectTable = value;
                // The old value is not compared. Assigning the same string twice raises the event
                // twice, and listeners cannot tell a real change from a repeat.
                this.OnPropertyChanged("ObjectTable");
            }
        }

        /// <summary>
        /// A string that may be null or empty. It is not checked against DsNodeId or any list of
        /// nodes, so a link whose two ends name the same node is stored as given.
        /// </summary>
        [System.ComponentModel.DisplayName("us_node_id")]
        [System.ComponentModel.Description("US node ID")]
        [System.ComponentModel.Category("Main")]
        public string UsNodeId
        {
            get { return this._usNodeId; }
            set
            {
                this._usNodeId = value;
                // Listeners receive the literal "UsNodeId" as PropertyName. It is not tied to the
                // property through nameof, so it must be kept in step by hand.
                this.OnPropertyChanged("UsNodeId");
            }
        }

        /// <summary>
        /// The "Flag" category places this property, and every other *_flag property, in its own
        /// group apart from the value it belongs to, whenever a viewer groups by Category.
        /// </summary>
        [System.ComponentModel.DisplayName("us_node_id_flag")]
        [System.ComponentModel.Description("US node ID Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UsNodeIdFlag
        {
            get { return this._usNodeIdFlag; }
            set
            {
                // Setting the flag leaves _usNodeId alone, and setting UsNodeId leaves this flag
                // alone. A caller that changes a value and wants its flag changed must set both.
                this._usNodeIdFlag = value;
                this.OnPropertyChanged("UsNodeIdFlag");
            }
        }

        /// <summary>
        /// Kept as a string, so a suffix that looks numeric keeps the exact text the caller gave,
        /// and null stays null.
        /// </summary>
        [System.ComponentModel.DisplayName("link_suffix")]
        [System.ComponentModel.Description("Link suffix")]
        [System.ComponentModel.Category("Main")]
        public string LinkSuffix
        {
            get { return this._linkSuffix; }
            set
            {
                // No trimming or normalising happens here: " 1" and "1" are stored as different
                // values.
                this._linkSuffix = value;
                this.OnPropertyChanged("LinkSuffix");
            }
        }

        [System.ComponentModel.DisplayName("link_suffix_flag")]
        [System.ComponentModel.Description("Link suffix Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType LinkSuffixFlag
        {
            get { return this._linkSuffixFlag; }
            set
            {
                this._linkSuffixFlag = value;
                this.OnPropertyChanged("LinkSuffixFlag");
            }
        }

        /// <summary>
        /// Follows the same rules as UsNodeId: no trimming, no null check and no check that the ID
        /// is unique.
        /// </summary>
        [System.ComponentModel.DisplayName("ds_node_id")]
        [System.ComponentModel.Description("DS node ID")]
        [System.ComponentModel.Category("Main")]
        public string DsNodeId
        {
            get { return this._dsNodeId; }
            set
            {
                this._dsNodeId = value;
                // Raises the event with "DsNodeId". Handlers that switch on property names must
                // use this spelling.
                this.OnPropertyChanged("DsNodeId");
            }
        }

        /// <summary>
        /// Starts at the zero FlagType value, like every flag. It is independent of DsNodeId.
        /// </summary>
        [System.ComponentModel.DisplayName("ds_node_id_flag")]
        [System.ComponentModel.Description("DS node ID Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType DsNodeIdFlag
        {
            get { return this._dsNodeIdFlag; }
            set
            {
                this._dsNodeIdFlag = value;
                this.OnPropertyChanged("DsNodeIdFlag");
            }
        }

        /// <summary>
        /// Its default is the LinkType member with underlying value zero. A cast integer outside
        /// the declared members is stored without complaint.
        /// </summary>
        [System.ComponentModel.DisplayName("link_type")]
        [System.ComponentModel.Description("Link type")]
        [System.ComponentModel.Category("Main")]
        public C3d_InfoworksIcm_Core.IcmEnums.LinkType LinkType
        {
            get { return this._linkType; }
            set
            {
                this._linkType = value;
                // Fires even when the new enum value equals the old one, because the setter has no
                // equality test.
                this.OnPropertyChanged("LinkType");
            }
        }

        [System.ComponentModel.DisplayName("link_type_flag")]
        [System.ComponentModel.Description("Link type Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType LinkTypeFlag
        {
            get { return this._linkTypeFlag; }
            set
            {
                this._linkTypeFlag = value;
                this.OnPropertyChanged("LinkTypeFlag");
            }
        }

        /// <summary>
        /// Like LinkType, an enum that the setter does not validate. The flag below is tracked
        /// separately.
        /// </summary>
        [System.ComponentModel.DisplayName("system_type")]
        [System.ComponentModel.Description("System type")]
        [System.ComponentModel.Category("Main")]
        public C3d_InfoworksIcm_Core.IcmEnums.SystemType SystemType
        {
            get { return this._systemType; }
            set
            {
                this._systemType = value;
                this.OnPropertyChanged("SystemType");
            }
        }

        [System.ComponentModel.DisplayName("system_type_flag")]
        [System.ComponentModel.Description("System type Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType SystemTypeFlag
        {
            get { return this._systemTypeFlag; }
            set
            {
                this._systemTypeFlag = value;
                this.OnPropertyChanged("SystemTypeFlag");
            }
        }

        /// <summary>
        /// AssetId and AssetUid are separate strings. Setting one never fills in the other.
        /// </summary>
        [System.ComponentModel.DisplayName("asset_id")]
        [System.ComponentModel.Description("Asset ID")]
        [System.ComponentModel.Category("Main")]
        public string AssetId
        {
            get { return this._assetId; }
            set
            {
                this._assetId = value;
                this.OnPropertyChanged("AssetId");
            }
        }

        [System.ComponentModel.DisplayName("asset_id_flag")]
        [System.ComponentModel.Description("Asset ID Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType AssetIdFlag
        {
            get { return this._assetIdFlag; }
            set
            {
                this._assetIdFlag = value;
                this.OnPropertyChanged("AssetIdFlag");
            }
        }

        /// <summary>
        /// Free text, stored without trimming or case changes.
        /// </summary>
        [System.ComponentModel.DisplayName("sewer_reference")]
        [System.ComponentModel.Description("Sewer reference")]
        [System.ComponentModel.Category("Main")]
        public string SewerReference
        {
            get { return this._sewerReference; }
            set
            {
                this._sewerReference = value;
                this.OnPropertyChanged("SewerReference");
            }
        }

        /// <summary>
        /// Defaults to the zero FlagType value until a caller sets it.
        /// </summary>
        [System.ComponentModel.DisplayName("sewer_reference_flag")]
        [System.ComponentModel.Description("Sewer reference Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType SewerReferenceFlag
        {
            get { return this._sewerReferenceFlag; }
            set
            {
                this._sewerReferenceFlag = value;
                this.OnPropertyChanged("SewerReferenceFlag");
            }
        }

        /// <summary>
        /// In the "Main" category but with no flag. It is one of eight properties without a flag
        /// partner: ObjectTable, PointArray, IsMerged, Hyperlinks, AssetUid, InfonetUsNodeId,
        /// InfonetDsNodeId and InfonetLinkSuffix.
        /// </summary>
        [System.ComponentModel.DisplayName("point_array")]
        [System.ComponentModel.Description("Points")]
        [System.ComponentModel.Category("Main")]
        public string PointArray
        {
            get { return this._pointArray; }
            set
            {
                // The whole string is kept as one value. Changing any point means replacing the
                // entire text, and each such replacement raises one PropertyChanged event.
                this._pointArray = value;
                this.OnPropertyChanged("PointArray");
            }
        }

        /// <summary>
        /// An int that starts at 0. Zero and negative counts are accepted because the setter
        /// performs no check.
        /// </summary>
        [System.ComponentModel.DisplayName("number_of_barrels")]
        [System.ComponentModel.Description("Number of barrels")]
        [System.ComponentModel.Category("Main")]
        public int NumberOfBarrels
        {
            get { return this._numberOfBarrels; }
            set
            {
                this._numberOfBarrels = value;
                this.OnPropertyChanged("NumberOfBarrels");
            }
        }

        /// <summary>
        /// Belongs to NumberOfBarrels and is raised as "NumberOfBarrelsFlag".
        /// </summary>
        [System.ComponentModel.DisplayName("number_of_barrels_flag")]
        [System.ComponentModel.Description("Number of barrels Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType NumberOfBarrelsFlag
        {
            get { return this._numberOfBarrelsFlag; }
            set
            {
                this._numberOfBarrelsFlag = value;
                this.OnPropertyChanged("NumberOfBarrelsFlag");
            }
        }

        /// <summary>
        /// Nothing links this length to PointArray or to the inverts. With a length of 50 and
        /// inverts of 10.0 and 9.5, Gradient keeps whatever was last stored instead of becoming
        /// 0.01.
        /// </summary>
        [System.ComponentModel.DisplayName("conduit_length")]
        [System.ComponentModel.Description("Length")]
        [System.ComponentModel.Category("Main")]
        public double ConduitLength
        {
            get { return this._conduitLength; }
            set
            {
                this._conduitLength = value;
                this.OnPropertyChanged("ConduitLength");
            }
        }

        /// <summary>
        /// Independent of ConduitLength. Setting the length leaves this flag unchanged.
        /// </summary>
        [System.ComponentModel.DisplayName("conduit_length_flag")]
        [System.ComponentModel.Description("Length Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType ConduitLengthFlag
        {
            get { return this._conduitLengthFlag; }
            set
            {
                this._conduitLengthFlag = value;
                this.OnPropertyChanged("ConduitLengthFlag");
            }
        }

        /// <summary>
        /// The Description calls it a shape ID, but the type is the ConduitShape enum, so it holds
        /// values of that enum's underlying type rather than free text.
        /// </summary>
        [System.ComponentModel.DisplayName("shape")]
        [System.ComponentModel.Description("Shape ID")]
        [System.ComponentModel.Category("Main")]
        public C3d_InfoworksIcm_Core.IcmEnums.ConduitShape Shape
        {
            get { return this._shape; }
            set
            {
                this._shape = value;
                this.OnPropertyChanged("Shape");
            }
        }

        /// <summary>
        /// Raised as "ShapeFlag" and grouped under "Flag" with the other companions.
        /// </summary>
        [System.ComponentModel.DisplayName("shape_flag")]
        [System.ComponentModel.Description("Shape ID Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType ShapeFlag
        {
            get { return this._shapeFlag; }
            set
            {
                this._shapeFlag = value;
                this.OnPropertyChanged("ShapeFlag");
            }
        }

        /// <summary>
        /// Width and height are independent doubles that both start at 0. Nothing forces them to be
        /// equal for any Shape.
        /// </summary>
        [System.ComponentModel.DisplayName("conduit_width")]
        [System.ComponentModel.Description("Width")]
        [System.ComponentModel.Category("Main")]
        public double ConduitWidth
        {
            get { return this._conduitWidth; }
            set
            {
                this._conduitWidth = value;
                this.OnPropertyChanged("ConduitWidth");
            }
        }

        /// <summary>
        /// Belongs to ConduitWidth and is set on its own.
        /// </summary>
        [System.ComponentModel.DisplayName("conduit_width_flag")]
        [System.ComponentModel.Description("Width Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType ConduitWidthFlag
        {
            get { return this._conduitWidthFlag; }
            set
            {
                this._conduitWidthFlag = value;
                this.OnPropertyChanged("ConduitWidthFlag");
            }
        }

        /// <summary>
        /// SpringingHeight and BaseHeight, further down, are separate doubles that this class does
        /// not compare with ConduitHeight.
        /// </summary>
        [System.ComponentModel.DisplayName("conduit_height")]
        [System.ComponentModel.Description("Height")]
        [System.ComponentModel.Category("Main")]
        public double ConduitHeight
        {
            get { return this._conduitHeight; }
            set
            {
                this._conduitHeight = value;
                this.OnPropertyChanged("ConduitHeight");
            }
        }

        /// <summary>
        /// Belongs to ConduitHeight. Changing the height leaves this flag as it was.
        /// </summary>
        [System.ComponentModel.DisplayName("conduit_height_flag")]
        [System.ComponentModel.Description("Height Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType ConduitHeightFlag
        {
            get { return this._conduitHeightFlag; }
            set
            {
                this._conduitHeightFlag = value;
                this.OnPropertyChanged("ConduitHeightFlag");
            }
        }

        /// <summary>
        /// The setter changes only this enum. All four roughness pairs below keep their stored
        /// values whatever RoughnessType holds, so any choice among them is made outside this
        /// class.
        /// </summary>
        [System.ComponentModel.DisplayName("roughness_type")]
        [System.ComponentModel.Description("Roughness type")]
        [System.ComponentModel.Category("Main")]
        public C3d_InfoworksIcm_Core.IcmEnums.RoughnessType RoughnessType
        {
            get { return this._roughnessType; }
            set
            {
                this._roughnessType = value;
                this.OnPropertyChanged("RoughnessType");
            }
        }

        /// <summary>
        /// Belongs to RoughnessType, not to any of the roughness values themselves.
        /// </summary>
        [System.ComponentModel.DisplayName("roughness_type_flag")]
        [System.ComponentModel.Description("Roughness type Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType RoughnessTypeFlag
        {
            get { return this._roughnessTypeFlag; }
            set
            {
                this._roughnessTypeFlag = value;
                this.OnPropertyChanged("RoughnessTypeFlag");
            }
        }

        /// <summary>
        /// The bottom and top Colebrook-White values are separate doubles. Setting the bottom value
        /// does not copy it to the top.
        /// </summary>
        [System.ComponentModel.DisplayName("bottom_roughness_CW")]
        [System.ComponentModel.Description("Bottom roughness Colebrook-White")]
        [System.ComponentModel.Category("Main")]
        public double BottomRoughnessCW
        {
            get { return this._bottomRoughnessCW; }
            set
            {
                this._bottomRoughnessCW = value;
                this.OnPropertyChanged("BottomRoughnessCW");
            }
        }

        /// <summary>
        /// One flag per roughness value: the bottom and top CW values each have their own.
        /// </summary>
        [System.ComponentModel.DisplayName("bottom_roughness_CW_flag")]
        [System.ComponentModel.Description("Bottom roughness Colebrook-White Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType BottomRoughnessCWFlag
        {
            get { return this._bottomRoughnessCWFlag; }
            set
            {
                this._bottomRoughnessCWFlag = value;
                this.OnPropertyChanged("BottomRoughnessCWFlag");
            }
        }

        /// <summary>
        /// Starts at 0 like its bottom counterpart. Only a caller can give the two different
        /// values.
        /// </summary>
        [System.ComponentModel.DisplayName("top_roughness_CW")]
        [System.ComponentModel.Description("Top roughness Colebrook-White")]
        [System.ComponentModel.Category("Main")]
        public double TopRoughnessCW
        {
            get { return this._topRoughnessCW; }
            set
            {
                this._topRoughnessCW = value;
                this.OnPropertyChanged("TopRoughnessCW");
            }
        }

        [System.ComponentModel.DisplayName("top_roughness_CW_flag")]
        [System.ComponentModel.Description("Top roughness Colebrook-White Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType TopRoughnessCWFlag
        {
            get { return this._topRoughnessCWFlag; }
            set
            {
                this._topRoughnessCWFlag = value;
                this.OnPropertyChanged("TopRoughnessCWFlag");
            }
        }

        /// <summary>
        /// Described as Manning's 1/n, the reciprocal of the Manning's n held in BottomRoughnessN:
        /// an n of 0.013 corresponds to a 1/n of about 76.9. The class keeps the two as unrelated
        /// fields and never converts between them.
        /// </summary>
        [System.ComponentModel.DisplayName("bottom_roughness_Manning")]
        [System.ComponentModel.Description("Bottom roughness Manning's 1/n")]
        [System.ComponentModel.Category("Main")]
        public double BottomRoughnessManning
        {
            get { return this._bottomRoughnessManning; }
            set
            {
                this._bottomRoughnessManning = value;
                this.OnPropertyChanged("BottomRoughnessManning");
            }
        }

        /// <summary>
        /// Belongs only to BottomRoughnessManning. BottomRoughnessN has its own flag.
        /// </summary>
        [System.ComponentModel.DisplayName("bottom_roughness_Manning_flag")]
        [System.ComponentModel.Description("Bottom roughness Manning's 1/n Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType BottomRoughnessManningFlag
        {
            get { return this._bottomRoughnessManningFlag; }
            set
            {
                this._bottomRoughnessManningFlag = value;
                this.OnPropertyChanged("BottomRoughnessManningFlag");
            }
        }

        /// <summary>
        /// Holds a 1/n figure like BottomRoughnessManning, and is independent of TopRoughnessN in
        /// the same way.
        /// </summary>
        [System.ComponentModel.DisplayName("top_roughness_Manning")]
        [System.ComponentModel.Description("Top roughness Manning's 1/n")]
        [System.ComponentModel.Category("Main")]
        public double TopRoughnessManning
        {
            get { return this._topRoughnessManning; }
            set
            {
                this._topRoughnessManning = value;
                this.OnPropertyChanged("TopRoughnessManning");
            }
        }

        [System.ComponentModel.DisplayName("top_roughness_Manning_flag")]
        [System.ComponentModel.Description("Top roughness Manning's 1/n Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType TopRoughnessManningFlag
        {
            get { return this._topRoughnessManningFlag; }
            set
            {
                this._topRoughnessManningFlag = value;
                this.OnPropertyChanged("TopRoughnessManningFlag");
            }
        }

        /// <summary>
        /// Holds n itself, such as 0.013. There is no range check, so a 1/n figure stored here by
        /// mistake would be accepted.
        /// </summary>
        [System.ComponentModel.DisplayName("bottom_roughness_N")]
        [System.ComponentModel.Description("Bottom roughness Manning's n")]
        [System.ComponentModel.Category("Main")]
        public double BottomRoughnessN
        {
            get { return this._bottomRoughnessN; }
            set
            {
                this._bottomRoughnessN = value;
                this.OnPropertyChanged("BottomRoughnessN");
            }
        }

        [System.ComponentModel.DisplayName("bottom_roughness_N_flag")]
        [System.ComponentModel.Description("Bottom roughness Manning's n Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType BottomRoughnessNFlag
        {
            get { return this._bottomRoughnessNFlag; }
            set
            {
                this._bottomRoughnessNFlag = value;
                this.OnPropertyChanged("BottomRoughnessNFlag");
            }
        }

        /// <summary>
        /// The top-side Manning's n. Setting it leaves TopRoughnessManning unchanged.
        /// </summary>
        [System.ComponentModel.DisplayName("top_roughness_N")]
        [System.ComponentModel.Description("Top roughness Manning's n")]
        [System.ComponentModel.Category("Main")]
        public double TopRoughnessN
        {
            get { return this._topRoughnessN; }
            set
            {
                this._topRoughnessN = value;
                this.OnPropertyChanged("TopRoughnessN");
            }
        }

        [System.ComponentModel.DisplayName("top_roughness_N_flag")]
        [System.ComponentModel.Description("Top roughness Manning's n Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType TopRoughnessNFlag
        {
            get { return this._topRoughnessNFlag; }
            set
            {
                this._topRoughnessNFlag = value;
                this.OnPropertyChanged("TopRoughnessNFlag");
            }
        }

        /// <summary>
        /// The HW pair is stored like the other roughness pairs, as plain doubles that start at 0.
        /// </summary>
        [System.ComponentModel.DisplayName("bottom_roughness_HW")]
        [System.ComponentModel.Description("Bottom roughness HW")]
        [System.ComponentModel.Category("Main")]
        public double BottomRoughnessHW
        {
            get { return this._bottomRoughnessHW; }
            set
            {
                this._bottomRoughnessHW = value;
                this.OnPropertyChanged("BottomRoughnessHW");
            }
        }

        [System.ComponentModel.DisplayName("bottom_roughness_HW_flag")]
        [System.ComponentModel.Description("Bottom roughness HW Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType BottomRoughnessHWFlag
        {
            get { return this._bottomRoughnessHWFlag; }
            set
            {
                this._bottomRoughnessHWFlag = value;
                this.OnPropertyChanged("BottomRoughnessHWFlag");
            }
        }

        /// <summary>
        /// The top HW value, independent of BottomRoughnessHW and of RoughnessType.
        /// </summary>
        [System.ComponentModel.DisplayName("top_roughness_HW")]
        [System.ComponentModel.Description("Top roughness HW")]
        [System.ComponentModel.Category("Main")]
        public double TopRoughnessHW
        {
            get { return this._topRoughnessHW; }
            set
            {
                this._topRoughnessHW = value;
                this.OnPropertyChanged("TopRoughnessHW");
            }
        }

        [System.ComponentModel.DisplayName("top_roughness_HW_flag")]
        [System.ComponentModel.Description("Top roughness HW Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType TopRoughnessHWFlag
        {
            get { return this._topRoughnessHWFlag; }
            set
            {
                this._topRoughnessHWFlag = value;
                this.OnPropertyChanged("TopRoughnessHWFlag");
            }
        }

        /// <summary>
        /// No check keeps the depth at or above zero or below ConduitHeight. Any double is stored.
        /// </summary>
        [System.ComponentModel.DisplayName("sediment_depth")]
        [System.ComponentModel.Description("Sediment depth")]
        [System.ComponentModel.Category("Main")]
        public double SedimentDepth
        {
            get { return this._sedimentDepth; }
            set
            {
                this._sedimentDepth = value;
                this.OnPropertyChanged("SedimentDepth");
            }
        }

        [System.ComponentModel.DisplayName("sediment_depth_flag")]
        [System.ComponentModel.Description("Sediment depth Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType SedimentDepthFlag
        {
            get { return this._sedimentDepthFlag; }
            set
            {
                this._sedimentDepthFlag = value;
                this.OnPropertyChanged("SedimentDepthFlag");
            }
        }

        /// <summary>
        /// An enum that starts at its zero member. Changing it does not reset any other field.
        /// </summary>
        [System.ComponentModel.DisplayName("solution_model")]
        [System.ComponentModel.Description("Solution model")]
        [System.ComponentModel.Category("Main")]
        public C3d_InfoworksIcm_Core.IcmEnums.SolutionModel SolutionModel
        {
            get { return this._solutionModel; }
            set
            {
                this._solutionModel = value;
                this.OnPropertyChanged("SolutionModel");
            }
        }

        [System.ComponentModel.DisplayName("solution_model_flag")]
        [System.ComponentModel.Description("Solution model Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType SolutionModelFlag
        {
            get { return this._solutionModelFlag; }
            set
            {
                this._solutionModelFlag = value;
                this.OnPropertyChanged("SolutionModelFlag");
            }
        }

        /// <summary>
        /// A level stored as a double. With UsInvert at 10.0 and DsInvert at 9.5, Gradient still
        /// holds whatever was assigned, because neither setter recalculates it.
        /// </summary>
        [System.ComponentModel.DisplayName("us_invert")]
        [System.ComponentModel.Description("US invert level")]
        [System.ComponentModel.Category("Main")]
        public double UsInvert
        {
            get { return this._usInvert; }
            set
            {
                this._usInvert = value;
                this.OnPropertyChanged("UsInvert");
            }
        }

        /// <summary>
        /// Belongs to UsInvert and is raised as "UsInvertFlag".
        /// </summary>
        [System.ComponentModel.DisplayName("us_invert_flag")]
        [System.ComponentModel.Description("US invert level Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UsInvertFlag
        {
            get { return this._usInvertFlag; }
            set
            {
                this._usInvertFlag = value;
                this.OnPropertyChanged("UsInvertFlag");
            }
        }

        /// <summary>
        /// The type and the coefficient below are set separately. Changing the type leaves
        /// UsHeadlossCoeff as it was.
        /// </summary>
        [System.ComponentModel.DisplayName("us_headloss_type")]
        [System.ComponentModel.Description("US headloss type")]
        [System.ComponentModel.Category("Main")]
        public C3d_InfoworksIcm_Core.IcmEnums.HeadlossType UsHeadlossType
        {
            get { return this._usHeadlossType; }
            set
            {
                this._usHeadlossType = value;
                this.OnPropertyChanged("UsHeadlossType");
            }
        }

        [System.ComponentModel.DisplayName("us_headloss_type_flag")]
        [System.ComponentModel.Description("US headloss type Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UsHeadlossTypeFlag
        {
            get { return this._usHeadlossTypeFlag; }
            set
            {
                this._usHeadlossTypeFlag = value;
                this.OnPropertyChanged("UsHeadlossTypeFlag");
            }
        }

        /// <summary>
        /// A plain double with no range limit, starting at 0.
        /// </summary>
        [System.ComponentModel.DisplayName("us_headloss_coeff")]
        [System.ComponentModel.Description("US headloss coefficient")]
        [System.ComponentModel.Category("Main")]
        public double UsHeadlossCoeff
        {
            get { return this._usHeadlossCoeff; }
            set
            {
                this._usHeadlossCoeff = value;
                this.OnPropertyChanged("UsHeadlossCoeff");
            }
        }

        [System.ComponentModel.DisplayName("us_headloss_coeff_flag")]
        [System.ComponentModel.Description("US headloss coefficient Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UsHeadlossCoeffFlag
        {
            get { return this._usHeadlossCoeffFlag; }
            set
            {
                this._usHeadlossCoeffFlag = value;
                this.OnPropertyChanged("UsHeadlossCoeffFlag");
            }
        }

        /// <summary>
        /// The Description marks this as a percentage, but the setter accepts any double. Both 50
        /// and 0.5 are stored as given, and nothing converts between a fraction and a percent.
        /// </summary>
        [System.ComponentModel.DisplayName("us_settlement_eff")]
        [System.ComponentModel.Description("US settlement efficiency (%)")]
        [System.ComponentModel.Category("Main")]
        public double UsSettlementEff
        {
            get { return this._usSettlementEff; }
            set
            {
                this._usSettlementEff = value;
                this.OnPropertyChanged("UsSettlementEff");
            }
        }

        /// <summary>
        /// Belongs to UsSettlementEff and changes only through this setter.
        /// </summary>
        [System.ComponentModel.DisplayName("us_settlement_eff_flag")]
        [System.ComponentModel.Description("US settlement efficiency (%) Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UsSettlementEffFlag
        {
            get { return this._usSettlementEffFlag; }
            set
            {
                this._usSettlementEffFlag = value;
                this.OnPropertyChanged("UsSettlementEffFlag");
            }
        }

        /// <summary>
        /// The DS counterpart of UsInvert. Nothing checks whether it lies above or below UsInvert.
        /// </summary>
        [System.ComponentModel.DisplayName("ds_invert")]
        [System.ComponentModel.Description("DS invert level")]
        [System.ComponentModel.Category("Main")]
        public double DsInvert
        {
            get { return this._dsInvert; }
            set
            {
                this._dsInvert = value;
                this.OnPropertyChanged("DsInvert");
            }
        }

        [System.ComponentModel.DisplayName("ds_invert_flag")]
        [System.ComponentModel.Description("DS invert level Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType DsInvertFlag
        {
            get { return this._dsInvertFlag; }
            set
            {
                this._dsInvertFlag = value;
                this.OnPropertyChanged("DsInvertFlag");
            }
        }

        /// <summary>
        /// The DS headloss type has its own enum field and flag, separate from the US one, even
        /// though both use HeadlossType.
        /// </summary>
        [System.ComponentModel.DisplayName("ds_headloss_type")]
        [System.ComponentModel.Description("DS headloss type")]
        [System.ComponentModel.Category("Main")]
        public C3d_InfoworksIcm_Core.IcmEnums.HeadlossType DsHeadlossType
        {
            get { return this._dsHeadlossType; }
            set
            {
                this._dsHeadlossType = value;
                this.OnPropertyChanged("DsHeadlossType");
            }
        }

        [System.ComponentModel.DisplayName("ds_headloss_type_flag")]
        [System.ComponentModel.Description("DS headloss type Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType DsHeadlossTypeFlag
        {
            get { return this._dsHeadlossTypeFlag; }
            set
            {
                this._dsHeadlossTypeFlag = value;
                this.OnPropertyChanged("DsHeadlossTypeFlag");
            }
        }

        /// <summary>
        /// Independent of DsHeadlossType and of UsHeadlossCoeff.
        /// </summary>
        [System.ComponentModel.DisplayName("ds_headloss_coeff")]
        [System.ComponentModel.Description("DS headloss coefficient")]
        [System.ComponentModel.Category("Main")]
        public double DsHeadlossCoeff
        {
            get { return this._dsHeadlossCoeff; }
            set
            {
                this._dsHeadlossCoeff = value;
                this.OnPropertyChanged("DsHeadlossCoeff");
            }
        }

        [System.ComponentModel.DisplayName("ds_headloss_coeff_flag")]
        [System.ComponentModel.Description("DS headloss coefficient Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType DsHeadlossCoeffFlag
        {
            get { return this._dsHeadlossCoeffFlag; }
            set
            {
                this._dsHeadlossCoeffFlag = value;
                this.OnPropertyChanged("DsHeadlossCoeffFlag");
            }
        }

        /// <summary>
        /// Like UsSettlementEff, a double that the Description labels a percentage but that is
        /// stored without scaling or limits.
        /// </summary>
        [System.ComponentModel.DisplayName("ds_settlement_eff")]
        [System.ComponentModel.Description("DS settlement efficiency (%)")]
        [System.ComponentModel.Category("Main")]
        public double DsSettlementEff
        {
            get { return this._dsSettlementEff; }
            set
            {
                this._dsSettlementEff = value;
                this.OnPropertyChanged("DsSettlementEff");
            }
        }

        [System.ComponentModel.DisplayName("ds_settlement_eff_flag")]
        [System.ComponentModel.Description("DS settlement efficiency (%) Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType DsSettlementEffFlag
        {
            get { return this._dsSettlementEffFlag; }
            set
            {
                this._dsSettlementEffFlag = value;
                this.OnPropertyChanged("DsSettlementEffFlag");
            }
        }

        /// <summary>
        /// Its type is the CritcalSewerCategory enum, spelled as it stands. The property name and
        /// the literal "CriticalSewerCategory" use the other spelling, and listeners receive the
        /// literal.
        /// </summary>
        [System.ComponentModel.DisplayName("critical_sewer_category")]
        [System.ComponentModel.Description("Critical sewer category")]
        [System.ComponentModel.Category("Main")]
        public C3d_InfoworksIcm_Core.IcmEnums.CritcalSewerCategory CriticalSewerCategory
        {
            get { return this._criticalSewerCategory; }
            set
            {
                this._criticalSewerCategory = value;
                this.OnPropertyChanged("CriticalSewerCategory");
            }
        }

        /// <summary>
        /// Raised as "CriticalSewerCategoryFlag". It sits with the other companions under "Flag".
        /// </summary>
        [System.ComponentModel.DisplayName("critical_sewer_category_flag")]
        [System.ComponentModel.Description("Critical sewer category Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType CriticalSewerCategoryFlag
        {
            get { return this._criticalSewerCategoryFlag; }
            set
            {
                this._criticalSewerCategoryFlag = value;
                this.OnPropertyChanged("CriticalSewerCategoryFlag");
            }
        }

        /// <summary>
        /// Free text with its own flag. Stored without any change.
        /// </summary>
        [System.ComponentModel.DisplayName("taking_off_reference")]
        [System.ComponentModel.Description("Taking off reference")]
        [System.ComponentModel.Category("Main")]
        public string TakingOffReference
        {
            get { return this._takingOffReference; }
            set
            {
                this._takingOffReference = value;
                this.OnPropertyChanged("TakingOffReference");
            }
        }

        [System.ComponentModel.DisplayName("taking_off_reference_flag")]
        [System.ComponentModel.Description("Taking off reference Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType TakingOffReferenceFlag
        {
            get { return this._takingOffReferenceFlag; }
            set
            {
                this._takingOffReferenceFlag = value;
                this.OnPropertyChanged("TakingOffReferenceFlag");
            }
        }

        /// <summary>
        /// A string rather than an enum, so any text, including an empty string, is kept.
        /// </summary>
        [System.ComponentModel.DisplayName("conduit_material")]
        [System.ComponentModel.Description("Conduit material")]
        [System.ComponentModel.Category("Main")]
        public string ConduitMaterial
        {
            get { return this._conduitMaterial; }
            set
            {
                this._conduitMaterial = value;
                this.OnPropertyChanged("ConduitMaterial");
            }
        }

        [System.ComponentModel.DisplayName("conduit_material_flag")]
        [System.ComponentModel.Description("Conduit material Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType ConduitMaterialFlag
        {
            get { return this._conduitMaterialFlag; }
            set
            {
                this._conduitMaterialFlag = value;
                this.OnPropertyChanged("ConduitMaterialFlag");
            }
        }

        /// <summary>
        /// A long that starts at 0. Negative values are accepted.
        /// </summary>
        [System.ComponentModel.DisplayName("design_group")]
        [System.ComponentModel.Description("Design group")]
        [System.ComponentModel.Category("Main")]
        public long DesignGroup
        {
            get { return this._designGroup; }
            set
            {
                this._designGroup = value;
                this.OnPropertyChanged("DesignGroup");
            }
        }

        [System.ComponentModel.DisplayName("design_group_flag")]
        [System.ComponentModel.Description("Design group Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType DesignGroupFlag
        {
            get { return this._designGroupFlag; }
            set
            {
                this._designGroupFlag = value;
                this.OnPropertyChanged("DesignGroupFlag");
            }
        }

        /// <summary>
        /// An enum holding any value of its underlying type, with no check in the setter.
        /// </summary>
        [System.ComponentModel.DisplayName("site_condition")]
        [System.ComponentModel.Description("Site condition")]
        [System.ComponentModel.Category("Main")]
        public C3d_InfoworksIcm_Core.IcmEnums.SiteCondition SiteCondition
        {
            get { return this._siteCondition; }
            set
            {
                this._siteCondition = value;
                this.OnPropertyChanged("SiteCondition");
            }
        }

        [System.ComponentModel.DisplayName("site_condition_flag")]
        [System.ComponentModel.Description("Site condition Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType SiteConditionFlag
        {
            get { return this._siteConditionFlag; }
            set
            {
                this._siteConditionFlag = value;
                this.OnPropertyChanged("SiteConditionFlag");
            }
        }

        /// <summary>
        /// Stored independently of SiteCondition, although both are enums with their own flags.
        /// </summary>
        [System.ComponentModel.DisplayName("ground_condition")]
        [System.ComponentModel.Description("Ground condition")]
        [System.ComponentModel.Category("Main")]
        public C3d_InfoworksIcm_Core.IcmEnums.GroundCondition GroundCondition
        {
            get { return this._groundCondition; }
            set
            {
                this._groundCondition = value;
                this.OnPropertyChanged("GroundCondition");
            }
        }

        [System.ComponentModel.DisplayName("ground_condition_flag")]
        [System.ComponentModel.Description("Ground condition Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType GroundConditionFlag
        {
            get { return this._groundConditionFlag; }
            set
            {
                this._groundConditionFlag = value;
                this.OnPropertyChanged("GroundConditionFlag");
            }
        }

        /// <summary>
        /// A long that starts at 0. The setter accepts zero or negative counts because it checks
        /// nothing.
        /// </summary>
        [System.ComponentModel.DisplayName("min_computational_nodes")]
        [System.ComponentModel.Description("Minimum computational nodes")]
        [System.ComponentModel.Category("Main")]
        public long MinComputationalNodes
        {
            get { return this._minComputationalNodes; }
            set
            {
                this._minComputationalNodes = value;
                this.OnPropertyChanged("MinComputationalNodes");
            }
        }

        [System.ComponentModel.DisplayName("min_computational_nodes_flag")]
        [System.ComponentModel.Description("Minimum computational nodes Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType MinComputationalNodesFlag
        {
            get { return this._minComputationalNodesFlag; }
            set
            {
                this._minComputationalNodesFlag = value;
                this.OnPropertyChanged("MinComputationalNodesFlag");
            }
        }

        /// <summary>
        /// A double that starts at 0. It is not compared with Capacity.
        /// </summary>
        [System.ComponentModel.DisplayName("inflow")]
        [System.ComponentModel.Description("Inflow")]
        [System.ComponentModel.Category("Main")]
        public double Inflow
        {
            get { return this._inflow; }
            set
            {
                this._inflow = value;
                this.OnPropertyChanged("Inflow");
            }
        }

        [System.ComponentModel.DisplayName("inflow_flag")]
        [System.ComponentModel.Description("Inflow Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType InflowFlag
        {
            get { return this._inflowFlag; }
            set
            {
                this._inflowFlag = value;
                this.OnPropertyChanged("InflowFlag");
            }
        }

        /// <summary>
        /// A stored value, not derived from UsInvert, DsInvert and ConduitLength. For example,
        /// inverts of 10.0 and 9.5 over a length of 50 would give 0.01, but this property keeps
        /// whatever the caller last assigned.
        /// </summary>
        [System.ComponentModel.DisplayName("gradient")]
        [System.ComponentModel.Description("Gradient")]
        [System.ComponentModel.Category("Main")]
        public double Gradient
        {
            get { return this._gradient; }
            set
            {
                this._gradient = value;
                this.OnPropertyChanged("Gradient");
            }
        }

        [System.ComponentModel.DisplayName("gradient_flag")]
        [System.ComponentModel.Description("Gradient Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType GradientFlag
        {
            get { return this._gradientFlag; }
            set
            {
                this._gradientFlag = value;
                this.OnPropertyChanged("GradientFlag");
            }
        }

        /// <summary>
        /// Not computed from the size, roughness or Gradient. It holds only the double a caller
        /// assigns.
        /// </summary>
        [System.ComponentModel.DisplayName("capacity")]
        [System.ComponentModel.Description("Full capacity")]
        [System.ComponentModel.Category("Main")]
        public double Capacity
        {
            get { return this._capacity; }
            set
            {
                this._capacity = value;
                this.OnPropertyChanged("Capacity");
            }
        }

        [System.ComponentModel.DisplayName("capacity_flag")]
        [System.ComponentModel.Description("Full capacity Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType CapacityFlag
        {
            get { return this._capacityFlag; }
            set
            {
                this._capacityFlag = value;
                this.OnPropertyChanged("CapacityFlag");
            }
        }

        /// <summary>
        /// Has no flag. A bool starts false, so a new record reads as not merged until a caller
        /// sets it.
        /// </summary>
        [System.ComponentModel.DisplayName("is_merged")]
        [System.ComponentModel.Description("Is merged")]
        [System.ComponentModel.Category("Main")]
        public bool IsMerged
        {
            get { return this._isMerged; }
            set
            {
                this._isMerged = value;
                this.OnPropertyChanged("IsMerged");
            }
        }

        /// <summary>
        /// A string, while DesignGroup is a long. Any text is stored.
        /// </summary>
        [System.ComponentModel.DisplayName("branch_id")]
        [System.ComponentModel.Description("Branch ID")]
        [System.ComponentModel.Category("Main")]
        public string BranchId
        {
            get { return this._branchId; }
            set
            {
                this._branchId = value;
                this.OnPropertyChanged("BranchId");
            }
        }

        [System.ComponentModel.DisplayName("branch_id_flag")]
        [System.ComponentModel.Description("Branch ID Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType BranchIdFlag
        {
            get { return this._branchIdFlag; }
            set
            {
                this._branchIdFlag = value;
                this.OnPropertyChanged("BranchIdFlag");
            }
        }

        /// <summary>
        /// An enum with its own flag, set separately from Shape and LinkType.
        /// </summary>
        [System.ComponentModel.DisplayName("conduit_type")]
        [System.ComponentModel.Description("Conduit type")]
        [System.ComponentModel.Category("Main")]
        public C3d_InfoworksIcm_Core.IcmEnums.ConduitType ConduitType
        {
            get { return this._conduitType; }
            set
            {
                this._conduitType = value;
                this.OnPropertyChanged("ConduitType");
            }
        }

        [System.ComponentModel.DisplayName("conduit_type_flag")]
        [System.ComponentModel.Description("Conduit type Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType ConduitTypeFlag
        {
            get { return this._conduitTypeFlag; }
            set
            {
                this._conduitTypeFlag = value;
                this.OnPropertyChanged("ConduitTypeFlag");
            }
        }

        /// <summary>
        /// A double with no lower bound. A value of 0 or less is stored as given.
        /// </summary>
        [System.ComponentModel.DisplayName("min_space_step")]
        [System.ComponentModel.Description("Min space step")]
        [System.ComponentModel.Category("Main")]
        public double MinSpaceStep
        {
            get { return this._minSpaceStep; }
            set
            {
                this._minSpaceStep = value;
                this.OnPropertyChanged("MinSpaceStep");
            }
        }

        [System.ComponentModel.DisplayName("min_space_step_flag")]
        [System.ComponentModel.Description("Min space step Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType MinSpaceStepFlag
        {
            get { return this._minSpaceStepFlag; }
            set
            {
                this._minSpaceStepFlag = value;
                this.OnPropertyChanged("MinSpaceStepFlag");
            }
        }

        /// <summary>
        /// Starts at 0 and is not checked against ConduitWidth.
        /// </summary>
        [System.ComponentModel.DisplayName("slot_width")]
        [System.ComponentModel.Description("Slot width")]
        [System.ComponentModel.Category("Main")]
        public double SlotWidth
        {
            get { return this._slotWidth; }
            set
            {
                this._slotWidth = value;
                this.OnPropertyChanged("SlotWidth");
            }
        }

        [System.ComponentModel.DisplayName("slot_width_flag")]
        [System.ComponentModel.Description("Slot width Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType SlotWidthFlag
        {
            get { return this._slotWidthFlag; }
            set
            {
                this._slotWidthFlag = value;
                this.OnPropertyChanged("SlotWidthFlag");
            }
        }

        /// <summary>
        /// A double with no range check. Its flag below is set on its own.
        /// </summary>
        [System.ComponentModel.DisplayName("connection_coefficient")]
        [System.ComponentModel.Description("Vertical connection coefficient")]
        [System.ComponentModel.Category("Main")]
        public double ConnectionCoefficient
        {
            get { return this._connectionCoefficient; }
            set
            {
                this._connectionCoefficient = value;
                this.OnPropertyChanged("ConnectionCoefficient");
            }
        }

        [System.ComponentModel.DisplayName("connection_coefficient_flag")]
        [System.ComponentModel.Description("Vertical connection coefficient Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType ConnectionCoefficientFlag
        {
            get { return this._connectionCoefficientFlag; }
            set
            {
                this._connectionCoefficientFlag = value;
                this.OnPropertyChanged("ConnectionCoefficientFlag");
            }
        }

        /// <summary>
        /// Not checked against ConduitHeight or BaseHeight.
        /// </summary>
        [System.ComponentModel.DisplayName("springing_height")]
        [System.ComponentModel.Description("Springing height")]
        [System.ComponentModel.Category("Main")]
        public double SpringingHeight
        {
            get { return this._springingHeight; }
            set
            {
                this._springingHeight = value;
                this.OnPropertyChanged("SpringingHeight");
            }
        }

        [System.ComponentModel.DisplayName("springing_height_flag")]
        [System.ComponentModel.Description("Springing height Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType SpringingHeightFlag
        {
            get { return this._springingHeightFlag; }
            set
            {
                this._springingHeightFlag = value;
                this.OnPropertyChanged("SpringingHeightFlag");
            }
        }

        /// <summary>
        /// In the "Misc" category with no flag. It is stored as one string, so any entries inside
        /// it stay unparsed here.
        /// </summary>
        [System.ComponentModel.DisplayName("hyperlinks")]
        [System.ComponentModel.Description("Hyperlinks")]
        [System.ComponentModel.Category("Misc")]
        public string Hyperlinks
        {
            get { return this._hyperlinks; }
            set
            {
                this._hyperlinks = value;
                this.OnPropertyChanged("Hyperlinks");
            }
        }

        /// <summary>
        /// Has no flag. Its value is separate from AssetId, and neither setter touches the other.
        /// </summary>
        [System.ComponentModel.DisplayName("asset_uid")]
        [System.ComponentModel.Description("InfoAsset unique ID")]
        [System.ComponentModel.Category("Main")]
        public string AssetUid
        {
            get { return this._assetUid; }
            set
            {
                this._assetUid = value;
                this.OnPropertyChanged("AssetUid");
            }
        }

        /// <summary>
        /// Kept apart from UsNodeId. Assigning either leaves the other unchanged, so the two can
        /// hold different IDs.
        /// </summary>
        [System.ComponentModel.DisplayName("infonet_us_node_id")]
        [System.ComponentModel.Description("InfoAsset US node ID")]
        [System.ComponentModel.Category("Main")]
        public string InfonetUsNodeId
        {
            get { return this._infonetUsNodeId; }
            set
            {
                this._infonetUsNodeId = value;
                this.OnPropertyChanged("InfonetUsNodeId");
            }
        }

        /// <summary>
        /// The DS counterpart of InfonetUsNodeId, likewise independent of DsNodeId and with no
        /// flag.
        /// </summary>
        [System.ComponentModel.DisplayName("infonet_ds_node_id")]
        [System.ComponentModel.Description("InfoAsset DS node ID")]
        [System.ComponentModel.Category("Main")]
        public string InfonetDsNodeId
        {
            get { return this._infonetDsNodeId; }
            set
            {
                this._infonetDsNodeId = value;
                this.OnPropertyChanged("InfonetDsNodeId");
            }
        }

        /// <summary>
        /// Independent of LinkSuffix. Both are strings and neither is derived from the other.
        /// </summary>
        [System.ComponentModel.DisplayName("infonet_link_suffix")]
        [System.ComponentModel.Description("InfoAsset link suffix")]
        [System.ComponentModel.Category("Main")]
        public string InfonetLinkSuffix
        {
            get { return this._infonetLinkSuffix; }
            set
            {
                this._infonetLinkSuffix = value;
                this.OnPropertyChanged("InfonetLinkSuffix");
            }
        }

        /// <summary>
        /// A double that starts at 0. It is not compared with ConduitHeight or SpringingHeight.
        /// </summary>
        [System.ComponentModel.DisplayName("base_height")]
        [System.ComponentModel.Description("Base height")]
        [System.ComponentModel.Category("Main")]
        public double BaseHeight
        {
            get { return this._baseHeight; }
            set
            {
                this._baseHeight = value;
                this.OnPropertyChanged("BaseHeight");
            }
        }

        [System.ComponentModel.DisplayName("base_height_flag")]
        [System.ComponentModel.Description("Base height Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType BaseHeightFlag
        {
            get { return this._baseHeightFlag; }
            set
            {
                this._baseHeightFlag = value;
                this.OnPropertyChanged("BaseHeightFlag");
            }
        }

        /// <summary>
        /// The base and side infiltration coefficients are separate doubles, each with its own
        /// flag.
        /// </summary>
        [System.ComponentModel.DisplayName("infiltration_coeff_base")]
        [System.ComponentModel.Description("Base infiltration loss coefficient")]
        [System.ComponentModel.Category("Main")]
        public double InfiltrationCoeffBase
        {
            get { return this._infiltrationCoeffBase; }
            set
            {
                this._infiltrationCoeffBase = value;
                this.OnPropertyChanged("InfiltrationCoeffBase");
            }
        }

        [System.ComponentModel.DisplayName("infiltration_coeff_base_flag")]
        [System.ComponentModel.Description("Base infiltration loss coefficient Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType InfiltrationCoeffBaseFlag
        {
            get { return this._infiltrationCoeffBaseFlag; }
            set
            {
                this._infiltrationCoeffBaseFlag = value;
                this.OnPropertyChanged("InfiltrationCoeffBaseFlag");
            }
        }

        /// <summary>
        /// Setting this does not change InfiltrationCoeffBase.
        /// </summary>
        [System.ComponentModel.DisplayName("infiltration_coeff_side")]
        [System.ComponentModel.Description("Side infiltration loss coefficient")]
        [System.ComponentModel.Category("Main")]
        public double InfiltrationCoeffSide
        {
            get { return this._infiltrationCoeffSide; }
            set
            {
                this._infiltrationCoeffSide = value;
                this.OnPropertyChanged("InfiltrationCoeffSide");
            }
        }

        [System.ComponentModel.DisplayName("infiltration_coeff_side_flag")]
        [System.ComponentModel.Description("Side infiltration loss coefficient Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType InfiltrationCoeffSideFlag
        {
            get { return this._infiltrationCoeffSideFlag; }
            set
            {
                this._infiltrationCoeffSideFlag = value;
                this.OnPropertyChanged("InfiltrationCoeffSideFlag");
            }
        }

        /// <summary>
        /// Accepts any double. A value meant as a fraction, such as 0.3, and one meant as a
        /// percent, such as 30, are both stored as given.
        /// </summary>
        [System.ComponentModel.DisplayName("porosity")]
        [System.ComponentModel.Description("Porosity")]
        [System.ComponentModel.Category("Main")]
        public double Porosity
        {
            get { return this._porosity; }
            set
            {
                this._porosity = value;
                this.OnPropertyChanged("Porosity");
            }
        }

        [System.ComponentModel.DisplayName("porosity_flag")]
        [System.ComponentModel.Description("Porosity Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType PorosityFlag
        {
            get { return this._porosityFlag; }
            set
            {
                this._porosityFlag = value;
                this.OnPropertyChanged("PorosityFlag");
            }
        }

        /// <summary>
        /// A plain double with no unit conversion or limit.
        /// </summary>
        [System.ComponentModel.DisplayName("fill_material_conductivity")]
        [System.ComponentModel.Description("Fill material conductivity")]
        [System.ComponentModel.Category("Main")]
        public double FillMaterialConductivity
        {
            get { return this._fillMaterialConductivity; }
            set
            {
                this._fillMaterialConductivity = value;
                this.OnPropertyChanged("FillMaterialConductivity");
            }
        }

        [System.ComponentModel.DisplayName("fill_material_conductivity_flag")]
        [System.ComponentModel.Description("Fill material conductivity Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType FillMaterialConductivityFlag
        {
            get { return this._fillMaterialConductivityFlag; }
            set
            {
                this._fillMaterialConductivityFlag = value;
                this.OnPropertyChanged("FillMaterialConductivityFlag");
            }
        }

        /// <summary>
        /// An enum that the setter does not check. The d0, d1 and d2 doubles below keep their
        /// values whatever type is chosen.
        /// </summary>
        [System.ComponentModel.DisplayName("diff1d_type")]
        [System.ComponentModel.Description("1d diffusion type")]
        [System.ComponentModel.Category("Main")]
        public C3d_InfoworksIcm_Core.IcmEnums.DiffusionType Diff1dType
        {
            get { return this._diff1dType; }
            set
            {
                this._diff1dType = value;
                this.OnPropertyChanged("Diff1dType");
            }
        }

        [System.ComponentModel.DisplayName("diff1d_type_flag")]
        [System.ComponentModel.Description("1d diffusion type Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType Diff1dTypeFlag
        {
            get { return this._diff1dTypeFlag; }
            set
            {
                this._diff1dTypeFlag = value;
                this.OnPropertyChanged("Diff1dTypeFlag");
            }
        }

        /// <summary>
        /// The first of three diffusion doubles. All start at 0 and are set independently.
        /// </summary>
        [System.ComponentModel.DisplayName("diff1d_d0")]
        [System.ComponentModel.Description("1d diffusion d0")]
        [System.ComponentModel.Category("Main")]
        public double Diff1dD0
        {
            get { return this._diff1dD0; }
            set
            {
                this._diff1dD0 = value;
                this.OnPropertyChanged("Diff1dD0");
            }
        }

        [System.ComponentModel.DisplayName("diff1d_d0_flag")]
        [System.ComponentModel.Description("1d diffusion d0 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType Diff1dD0Flag
        {
            get { return this._diff1dD0Flag; }
            set
            {
                this._diff1dD0Flag = value;
                this.OnPropertyChanged("Diff1dD0Flag");
            }
        }

        /// <summary>
        /// Independent of Diff1dD0 and Diff1dD2.
        /// </summary>
        [System.ComponentModel.DisplayName("diff1d_d1")]
        [System.ComponentModel.Description("1d diffusion d1")]
        [System.ComponentModel.Category("Main")]
        public double Diff1dD1
        {
            get { return this._diff1dD1; }
            set
            {
                this._diff1dD1 = value;
                this.OnPropertyChanged("Diff1dD1");
            }
        }

        [System.ComponentModel.DisplayName("diff1d_d1_flag")]
        [System.ComponentModel.Description("1d diffusion d1 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType Diff1dD1Flag
        {
            get { return this._diff1dD1Flag; }
            set
            {
                this._diff1dD1Flag = value;
                this.OnPropertyChanged("Diff1dD1Flag");
            }
        }

        /// <summary>
        /// The last of the three. It is stored as given.
        /// </summary>
        [System.ComponentModel.DisplayName("diff1d_d2")]
        [System.ComponentModel.Description("1d diffusion d2")]
        [System.ComponentModel.Category("Main")]
        public double Diff1dD2
        {
            get { return this._diff1dD2; }
            set
            {
                this._diff1dD2 = value;
                this.OnPropertyChanged("Diff1dD2");
            }
        }

        [System.ComponentModel.DisplayName("diff1d_d2_flag")]
        [System.ComponentModel.Description("1d diffusion d2 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType Diff1dD2Flag
        {
            get { return this._diff1dD2Flag; }
            set
            {
                this._diff1dD2Flag = value;
                this.OnPropertyChanged("Diff1dD2Flag");
            }
        }

        /// <summary>
        /// In the "Misc" category like Hyperlinks, but unlike Hyperlinks it has a flag.
        /// </summary>
        [System.ComponentModel.DisplayName("notes")]
        [System.ComponentModel.Description("Notes")]
        [System.ComponentModel.Category("Misc")]
        public string Notes
        {
            get { return this._notes; }
            set
            {
                this._notes = value;
                this.OnPropertyChanged("Notes");
            }
        }

        [System.ComponentModel.DisplayName("notes_flag")]
        [System.ComponentModel.Description("Notes Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType NotesFlag
        {
            get { return this._notesFlag; }
            set
            {
                this._notesFlag = value;
                this.OnPropertyChanged("NotesFlag");
            }
        }

        /// <summary>
        /// The first of ten numbered user doubles in the "User" category, each with a flag under
        /// "Flag". All ten start at 0 and behave the same way.
        /// </summary>
        [System.ComponentModel.DisplayName("user_number_1")]
        [System.ComponentModel.Description("User number 1")]
        [System.ComponentModel.Category("User")]
        public double UserNumber1
        {
            get { return this._userNumber1; }
            set
            {
                // Stores and then notifies, like every other setter. Raising "UserNumber1" does
                // not report any change to UserNumber1Flag.
                this._userNumber1 = value;
                this.OnPropertyChanged("UserNumber1");
            }
        }

        [System.ComponentModel.DisplayName("user_number_1_flag")]
        [System.ComponentModel.Description("User number 1 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserNumber1Flag
        {
            get { return this._userNumber1Flag; }
            set
            {
                this._userNumber1Flag = value;
                this.OnPropertyChanged("UserNumber1Flag");
            }
        }

        /// <summary>
        /// The digit in each user property's literal has to match its own property. Copying this
        /// block for a new user field without editing the literal would raise the wrong name.
        /// </summary>
        [System.ComponentModel.DisplayName("user_number_2")]
        [System.ComponentModel.Description("User number 2")]
        [System.ComponentModel.Category("User")]
        public double UserNumber2
        {
            get { return this._userNumber2; }
            set
            {
                this._userNumber2 = value;
                this.OnPropertyChanged("UserNumber2");
            }
        }

        [System.ComponentModel.DisplayName("user_number_2_flag")]
        [System.ComponentModel.Description("User number 2 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserNumber2Flag
        {
            get { return this._userNumber2Flag; }
            set
            {
                this._userNumber2Flag = value;
                this.OnPropertyChanged("UserNumber2Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_number_3")]
        [System.ComponentModel.Description("User number 3")]
        [System.ComponentModel.Category("User")]
        public double UserNumber3
        {
            get { return this._userNumber3; }
            set
            {
                this._userNumber3 = value;
                this.OnPropertyChanged("UserNumber3");
            }
        }

        [System.ComponentModel.DisplayName("user_number_3_flag")]
        [System.ComponentModel.Description("User number 3 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserNumber3Flag
        {
            get { return this._userNumber3Flag; }
            set
            {
                this._userNumber3Flag = value;
                this.OnPropertyChanged("UserNumber3Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_number_4")]
        [System.ComponentModel.Description("User number 4")]
        [System.ComponentModel.Category("User")]
        public double UserNumber4
        {
            get { return this._userNumber4; }
            set
            {
                this._userNumber4 = value;
                this.OnPropertyChanged("UserNumber4");
            }
        }

        [System.ComponentModel.DisplayName("user_number_4_flag")]
        [System.ComponentModel.Description("User number 4 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserNumber4Flag
        {
            get { return this._userNumber4Flag; }
            set
            {
                this._userNumber4Flag = value;
                this.OnPropertyChanged("UserNumber4Flag");
            }
        }

        /// <summary>
        /// Independent of the other user numbers. Nothing sums, orders or links them.
        /// </summary>
        [System.ComponentModel.DisplayName("user_number_5")]
        [System.ComponentModel.Description("User number 5")]
        [System.ComponentModel.Category("User")]
        public double UserNumber5
        {
            get { return this._userNumber5; }
            set
            {
                this._userNumber5 = value;
                this.OnPropertyChanged("UserNumber5");
            }
        }

        [System.ComponentModel.DisplayName("user_number_5_flag")]
        [System.ComponentModel.Description("User number 5 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserNumber5Flag
        {
            get { return this._userNumber5Flag; }
            set
            {
                this._userNumber5Flag = value;
                this.OnPropertyChanged("UserNumber5Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_number_6")]
        [System.ComponentModel.Description("User number 6")]
        [System.ComponentModel.Category("User")]
        public double UserNumber6
        {
            get { return this._userNumber6; }
            set
            {
                this._userNumber6 = value;
                this.OnPropertyChanged("UserNumber6");
            }
        }

        [System.ComponentModel.DisplayName("user_number_6_flag")]
        [System.ComponentModel.Description("User number 6 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserNumber6Flag
        {
            get { return this._userNumber6Flag; }
            set
            {
                this._userNumber6Flag = value;
                this.OnPropertyChanged("UserNumber6Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_number_7")]
        [System.ComponentModel.Description("User number 7")]
        [System.ComponentModel.Category("User")]
        public double UserNumber7
        {
            get { return this._userNumber7; }
            set
            {
                this._userNumber7 = value;
                this.OnPropertyChanged("UserNumber7");
            }
        }

        [System.ComponentModel.DisplayName("user_number_7_flag")]
        [System.ComponentModel.Description("User number 7 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserNumber7Flag
        {
            get { return this._userNumber7Flag; }
            set
            {
                this._userNumber7Flag = value;
                this.OnPropertyChanged("UserNumber7Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_number_8")]
        [System.ComponentModel.Description("User number 8")]
        [System.ComponentModel.Category("User")]
        public double UserNumber8
        {
            get { return this._userNumber8; }
            set
            {
                this._userNumber8 = value;
                this.OnPropertyChanged("UserNumber8");
            }
        }

        [System.ComponentModel.DisplayName("user_number_8_flag")]
        [System.ComponentModel.Description("User number 8 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserNumber8Flag
        {
            get { return this._userNumber8Flag; }
            set
            {
                this._userNumber8Flag = value;
                this.OnPropertyChanged("UserNumber8Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_number_9")]
        [System.ComponentModel.Description("User number 9")]
        [System.ComponentModel.Category("User")]
        public double UserNumber9
        {
            get { return this._userNumber9; }
            set
            {
                this._userNumber9 = value;
                this.OnPropertyChanged("UserNumber9");
            }
        }

        [System.ComponentModel.DisplayName("user_number_9_flag")]
        [System.ComponentModel.Description("User number 9 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserNumber9Flag
        {
            get { return this._userNumber9Flag; }
            set
            {
                this._userNumber9Flag = value;
                this.OnPropertyChanged("UserNumber9Flag");
            }
        }

        /// <summary>
        /// The last of the user numbers. "user_number_10" keeps the same naming pattern as the
        /// single-digit ones.
        /// </summary>
        [System.ComponentModel.DisplayName("user_number_10")]
        [System.ComponentModel.Description("User number 10")]
        [System.ComponentModel.Category("User")]
        public double UserNumber10
        {
            get { return this._userNumber10; }
            set
            {
                this._userNumber10 = value;
                this.OnPropertyChanged("UserNumber10");
            }
        }

        [System.ComponentModel.DisplayName("user_number_10_flag")]
        [System.ComponentModel.Description("User number 10 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserNumber10Flag
        {
            get { return this._userNumber10Flag; }
            set
            {
                this._userNumber10Flag = value;
                this.OnPropertyChanged("UserNumber10Flag");
            }
        }

        /// <summary>
        /// The first of ten user strings. All start null and are stored without trimming.
        /// </summary>
        [System.ComponentModel.DisplayName("user_text_1")]
        [System.ComponentModel.Description("User text 1")]
        [System.ComponentModel.Category("User")]
        public string UserText1
        {
            get { return this._userText1; }
            set
            {
                this._userText1 = value;
                this.OnPropertyChanged("UserText1");
            }
        }

        [System.ComponentModel.DisplayName("user_text_1_flag")]
        [System.ComponentModel.Description("User text 1 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserText1Flag
        {
            get { return this._userText1Flag; }
            set
            {
                // Raised as "UserText1Flag". Handlers keyed on "UserText1" will not see flag
                // changes.
                this._userText1Flag = value;
                this.OnPropertyChanged("UserText1Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_text_2")]
        [System.ComponentModel.Description("User text 2")]
        [System.ComponentModel.Category("User")]
        public string UserText2
        {
            get { return this._userText2; }
            set
            {
                this._userText2 = value;
                this.OnPropertyChanged("UserText2");
            }
        }

        [System.ComponentModel.DisplayName("user_text_2_flag")]
        [System.ComponentModel.Description("User text 2 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserText2Flag
        {
            get { return this._userText2Flag; }
            set
            {
                this._userText2Flag = value;
                this.OnPropertyChanged("UserText2Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_text_3")]
        [System.ComponentModel.Description("User text 3")]
        [System.ComponentModel.Category("User")]
        public string UserText3
        {
            get { return this._userText3; }
            set
            {
                this._userText3 = value;
                this.OnPropertyChanged("UserText3");
            }
        }

        [System.ComponentModel.DisplayName("user_text_3_flag")]
        [System.ComponentModel.Description("User text 3 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserText3Flag
        {
            get { return this._userText3Flag; }
            set
            {
                this._userText3Flag = value;
                this.OnPropertyChanged("UserText3Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_text_4")]
        [System.ComponentModel.Description("User text 4")]
        [System.ComponentModel.Category("User")]
        public string UserText4
        {
            get { return this._userText4; }
            set
            {
                this._userText4 = value;
                this.OnPropertyChanged("UserText4");
            }
        }

        [System.ComponentModel.DisplayName("user_text_4_flag")]
        [System.ComponentModel.Description("User text 4 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserText4Flag
        {
            get { return this._userText4Flag; }
            set
            {
                this._userText4Flag = value;
                this.OnPropertyChanged("UserText4Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_text_5")]
        [System.ComponentModel.Description("User text 5")]
        [System.ComponentModel.Category("User")]
        public string UserText5
        {
            get { return this._userText5; }
            set
            {
                this._userText5 = value;
                this.OnPropertyChanged("UserText5");
            }
        }

        [System.ComponentModel.DisplayName("user_text_5_flag")]
        [System.ComponentModel.Description("User text 5 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserText5Flag
        {
            get { return this._userText5Flag; }
            set
            {
                this._userText5Flag = value;
                this.OnPropertyChanged("UserText5Flag");
            }
        }

        /// <summary>
        /// Behaves like the other user text properties, with its own flag below.
        /// </summary>
        [System.ComponentModel.DisplayName("user_text_6")]
        [System.ComponentModel.Description("User text 6")]
        [System.ComponentModel.Category("User")]
        public string UserText6
        {
            get { return this._userText6; }
            set
            {
                this._userText6 = value;
                this.OnPropertyChanged("UserText6");
            }
        }

        [System.ComponentModel.DisplayName("user_text_6_flag")]
        [System.ComponentModel.Description("User text 6 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserText6Flag
        {
            get { return this._userText6Flag; }
            set
            {
                this._userText6Flag = value;
                this.OnPropertyChanged("UserText6Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_text_7")]
        [System.ComponentModel.Description("User text 7")]
        [System.ComponentModel.Category("User")]
        public string UserText7
        {
            get { return this._userText7; }
            set
            {
                this._userText7 = value;
                this.OnPropertyChanged("UserText7");
            }
        }

        [System.ComponentModel.DisplayName("user_text_7_flag")]
        [System.ComponentModel.Description("User text 7 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserText7Flag
        {
            get { return this._userText7Flag; }
            set
            {
                this._userText7Flag = value;
                this.OnPropertyChanged("UserText7Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_text_8")]
        [System.ComponentModel.Description("User text 8")]
        [System.ComponentModel.Category("User")]
        public string UserText8
        {
            get { return this._userText8; }
            set
            {
                this._userText8 = value;
                this.OnPropertyChanged("UserText8");
            }
        }

        [System.ComponentModel.DisplayName("user_text_8_flag")]
        [System.ComponentModel.Description("User text 8 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserText8Flag
        {
            get { return this._userText8Flag; }
            set
            {
                this._userText8Flag = value;
                this.OnPropertyChanged("UserText8Flag");
            }
        }

        [System.ComponentModel.DisplayName("user_text_9")]
        [System.ComponentModel.Description("User text 9")]
        [System.ComponentModel.Category("User")]
        public string UserText9
        {
            get { return this._userText9; }
            set
            {
                this._userText9 = value;
                this.OnPropertyChanged("UserText9");
            }
        }

        [System.ComponentModel.DisplayName("user_text_9_flag")]
        [System.ComponentModel.Description("User text 9 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserText9Flag
        {
            get { return this._userText9Flag; }
            set
            {
                this._userText9Flag = value;
                this.OnPropertyChanged("UserText9Flag");
            }
        }

        /// <summary>
        /// The last of the user strings, followed by its flag, which is the last property in the
        /// class.
        /// </summary>
        [System.ComponentModel.DisplayName("user_text_10")]
        [System.ComponentModel.Description("User text 10")]
        [System.ComponentModel.Category("User")]
        public string UserText10
        {
            get { return this._userText10; }
            set
            {
                this._userText10 = value;
                this.OnPropertyChanged("UserText10");
            }
        }

        [System.ComponentModel.DisplayName("user_text_10_flag")]
        [System.ComponentModel.Description("User text 10 Flag")]
        [System.ComponentModel.Category("Flag")]
        public C3d_InfoworksIcm_Core.IcmEnums.FlagType UserText10Flag
        {
            get { return this._userText10Flag; }
            set
            {
                this._userText10Flag = value;
                this.OnPropertyChanged("UserText10Flag");
            }
        }

        /// <summary>
        /// Does nothing, so every field keeps its language default until assigned.
        /// </summary>
        public HwConduitImport()
        {
        }

        /// <summary>
        /// Null until a listener subscribes. Both OnPropertyChanged and TriggerChanged check for
        /// that before raising.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Called by every setter with an explicit name, so CallerMemberName only supplies a value
        /// when a caller leaves the argument out. Because the method is virtual, an override in a
        /// derived class sees every setter notification but not those raised by TriggerChanged.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
        {
            // With ?. the event arguments are created only when at least one handler is attached,
            // so setters cost no allocation when nobody is listening.
            this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Lets outside code raise PropertyChanged for any name, for instance after state changed
        /// without going through a setter. It does not pass through OnPropertyChanged, so an
        /// override there is skipped.
        /// </summary>
        public void TriggerChanged(string propertyName)
        {
            // With no subscribers the call does nothing.
            if (this.PropertyChanged != null)
            {
                // Sends the given name unchanged. No check confirms that it matches a property of
                // this class.
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
