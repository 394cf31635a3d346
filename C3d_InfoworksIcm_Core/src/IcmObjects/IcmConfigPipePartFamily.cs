/*
 * Maps one Civil 3D pipe part family, found by its name and handle, to an ICM conduit shape and a
 * material code. Assigning any property raises PropertyChanged with that property's name. The
 * material setter cuts longer codes down to five characters, so every path in, whether the
 * constructor, a binding or XML loading through the setters, stores at most five. Instances sort
 * by part family name through CompareTo. ErrorCode is runtime-only and is not written to XML.
 */
using System;
using C3d_InfoworksIcm_Core.IcmEnums;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using static C3d_InfoworksIcm_Core.IcmEnums.ErrorCodeEnums;

namespace C3d_InfoworksIcm_Core.IcmObjects
{
    public class IcmConfigPipePartFamily : INotifyPropertyChanged, IComparable<IcmConfigPipePartFamily>
    {
        private string _partFamily;
        private string _handle;
        private ConduitShape _icmShape;
        private string _icmMaterial;
        private PipeFamilyError _errorCode;
        /// <summary>
        /// Upper limit on the stored material code, enforced in the IcmMaterial setter.
        /// </summary>
        private const int maxMaterialLength = 5;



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
        [DisplayName("IcmShape")]
        [Description("ICM Conduit Cross Sectional Shape Type")]
        [Category("Main")]
        public ConduitShape IcmShape
        {
            get => _icmShape;

            set
            {
                _icmShape = value;
                OnPropertyChanged();
            }
        }

        [XmlAttribute]
        [DisplayName("IcmMaterial")]
        [Description("IcmMaterial")]
        [Category("Main")]
        public string IcmMaterial
        {
            get => _icmMaterial;

            set
            {
                // Longer values are truncated, not rejected. "CONCRETE" becomes "CONCR", while
                // "PVC" is kept as it is. A null value throws here at value.Length, so the
                // constructor needs a non-null material too.
                if (value.Length > maxMaterialLength)
                {
                    _icmMaterial = value.Substring(0, maxMaterialLength);
                }
                else
                {
                    _icmMaterial = value;
                }

                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        [DisplayName("ErrorCode")]
        [Description("ErrorCode")]
        [Category("Main")]
        public PipeFamilyError ErrorCode
        {
            get => _errorCode;

            set
            {
                _errorCode = value;
                OnPropertyChanged();
            }
        }
        #endregion



        #region Constructors
        /// <summary>
        /// Each value goes through its setter, so material truncation and change notification apply
        /// here as well.
        /// </summary>
        public IcmConfigPipePartFamily(string partFamily, string handle, ConduitShape conduitShape, string material, PipeFamilyError pipeFamilyError)
        {
            PartFamily = partFamily;
            Handle = handle;
            IcmShape = conduitShape;
            IcmMaterial = material;
            ErrorCode = pipeFamilyError;
        }

        /// <summary>
        /// Leaves PartFamily, Handle and IcmMaterial null and IcmShape at its enum's default value.
        /// XmlSerializer uses this constructor and then assigns the attributes through the setters.
        /// </summary>
        public IcmConfigPipePartFamily()
        {
            ErrorCode = PipeFamilyError.None;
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
        /// Orders families by PartFamily with culture-sensitive string.Compare, and a null name
        /// sorts before any other name. A null argument throws when o.PartFamily is read.
        /// </summary>
        public int CompareTo(IcmConfigPipePartFamily o)
        {
            return string.Compare(PartFamily, o.PartFamily);
        }
    }
}
