/*
 * Maps one Civil 3D structure part family, found by name and handle, to an ICM node type and flood
 * type. Setting IcmNodeType also resets IcmFloodType to Stored and sets FloodTypeReadOnly, so the
 * order in which these two properties are assigned matters. Every assignment raises
 * PropertyChanged for the property concerned, so bound editors see the cascade. ErrorCode and
 * FloodTypeReadOnly are runtime-only and are not written to XML. Instances sort by part family
 * name.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using C3d_InfoworksIcm_Core.IcmEnums;
using static C3d_InfoworksIcm_Core.IcmEnums.ErrorCodeEnums;
using System.Xml.Serialization;

namespace C3d_InfoworksIcm_Core.IcmObjects
{
    public class IcmConfigStructurePartFamily : INotifyPropertyChanged, IComparable<IcmConfigStructurePartFamily>
    {
        private string _partFamily;
        private string _handle;
        private NodeType _icmNodeType;
        private FloodType _icmFloodType;
        private StructureFamilyError _errorCode;
        /// <summary>
        /// False only while the node type is Manhole, as set by the IcmNodeType setter.
        /// </summary>
        private bool _floodTypeReadOnly;

        #region Properties

        [XmlAttribute]
        [DisplayName("PartFamily")]
        [Description("Civil 3D Part Family Name")]
        [Category("Main")]
        public string PartFamily
        {
            get => _partFamily;
            set
            {
                _partFamily = value;
                OnPropertyChanged();
            }
        }

        [XmlAttribute]
        [DisplayName("Handle")]
        [Description("Handle")]
        [Category("Main")]
        public string Handle
        {
            get => _handle;
            set
            {
                _handle = value;
                OnPropertyChanged();
            }
        }

        [XmlAttribute]
        [DisplayName("IcmNodeType")]
        [Description("ICM Node Type")]
        [Category("Main")]
        public NodeType IcmNodeType
        {
            get => _icmNodeType;

            // Both branches set the flood type to Stored, so any assignment here, even to the same
            // node type, discards a flood type chosen earlier. Events fire in this order:
            // FloodTypeReadOnly, IcmFloodType, then IcmNodeType.
            set
            {
                _icmNodeType = value;
                if (value == NodeType.Manhole)
                {
                    // Only Manhole leaves the flood type editable.
                    FloodTypeReadOnly = false;
                    IcmFloodType = FloodType.Stored;
                }
                else
                {
                    // Every other node type locks the flood type at Stored.
                    FloodTypeReadOnly = true;
                    IcmFloodType = FloodType.Stored;
                }



                OnPropertyChanged();
            }
        }

        [XmlAttribute]
        [DisplayName("IcmFloodType")]
        [Description("IcmFloodType")]
        [Category("Main")]
        public FloodType IcmFloodType
        {
            get => _icmFloodType;

            set
            {
                _icmFloodType = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        [DisplayName("ErrorCode")]
        [Description("ErrorCode")]
        [Category("Main")]
        public StructureFamilyError ErrorCode
        {
            get => _errorCode;

            set
            {
                _errorCode = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        [DisplayName("FloodTypeReadOnly")]
        [Description("FloodTypeReadOnly")]
        [Category("Main")]
        public bool FloodTypeReadOnly
        {
            get => _floodTypeReadOnly;
            set
            {
                _floodTypeReadOnly = value;
                OnPropertyChanged();
            }
        }
        #endregion





        #region Constructors
        /// <summary>
        /// The node type must be set before the flood type. In the reverse order the IcmNodeType
        /// setter would replace floodType with Stored.
        /// </summary>
        public IcmConfigStructurePartFamily(string partFamily, string handle, NodeType nodeType, FloodType floodType, StructureFamilyError familyError)
        {
            PartFamily = partFamily;
            Handle = handle;
            IcmNodeType = nodeType;
            IcmFloodType = floodType;
            ErrorCode = familyError;
        }

        /// <summary>
        /// Does not run the IcmNodeType setter, so FloodTypeReadOnly stays false and both enums
        /// keep their default values until they are assigned.
        /// </summary>
        public IcmConfigStructurePartFamily()
        {
            ErrorCode = StructureFamilyError.None;
        }
        #endregion





        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void TriggerChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Culture-sensitive comparison of PartFamily, with a null name sorting first. A null
        /// argument throws.
        /// </summary>
        public int CompareTo(IcmConfigStructurePartFamily o)
        {
            return string.Compare(PartFamily, o.PartFamily);
        }
    }
}
