/*
 * Models one parts list, identified by Name and Handle, that maps its pipe and structure part
 * families for export. Every setter raises PropertyChanged with its own name, through the
 * CallerMemberName default, so bound views refresh on every assignment, even when the value is
 * unchanged. Only Name, Handle and the two family collections carry XmlSerializer attributes that
 * include them. ErrorCode and the two display flags are marked XmlIgnore, so they exist only while
 * the program runs and start again from the constructor defaults after loading.
 */
using static C3d_InfoworksIcm_Core.IcmEnums.ErrorCodeEnums;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.ComponentModel;

namespace C3d_InfoworksIcm_Core.IcmObjects
{
    public class IcmConfigPartsList : INotifyPropertyChanged
    {
        private string _name;
        private string _handle;
        private ObservableCollection<IcmConfigPipePartFamily> _pipeFamilies;
        private ObservableCollection<IcmConfigStructurePartFamily> _structureFamilies;

        private PartsListError _errorCode;
        private bool _pipeMappingsDisplayed;
        private bool _structMappingsDisplayed;
        #region Properties

        /// <summary>
        /// Written as an attribute of the parts list element.
        /// </summary>
        [XmlAttribute]
        [DisplayName("Name")]
        [Description("Name")]
        [Category("Main")]
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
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

        /// <summary>
        /// XmlElement on a collection makes XmlSerializer write each family as a repeated element
        /// named after this property, with no wrapping element. Assigning a new collection raises
        /// PropertyChanged here, but adding or removing items only raises the collection's own
        /// CollectionChanged.
        /// </summary>
        [XmlElement]
        [DisplayName("PipeFamilies")]
        [Description("Pipe Part Families")]
        [Category("Main")]
        public ObservableCollection<IcmConfigPipePartFamily> PipeFamilies
        {
            get => _pipeFamilies;
            set
            {
                _pipeFamilies = value;
                OnPropertyChanged();
            }
        }


        [XmlElement]
        [DisplayName("StructureFamilies")]
        [Description("Structure Part Families")]
        [Category("Main")]
        public ObservableCollection<IcmConfigStructurePartFamily> StructureFamilies
        {
            get => _structureFamilies;
            set
            {
                _structureFamilies = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Kept out of the XML, so a saved list never records an earlier error state.
        /// </summary>
        [XmlIgnore]
        [DisplayName("ErrorCode")]
        [Description("ErrorCode")]
        [Category("Main")]
        public PartsListError ErrorCode
        {
            get => _errorCode;
            set
            {
                _errorCode = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Runtime flag, also skipped by XmlSerializer.
        /// </summary>
        [XmlIgnore]
        [DisplayName("PipeMappingsDisplayed")]
        [Description("PipeMappingsDisplayed")]
        [Category("Main")]
        public bool PipeMappingsDisplayed
        {
            get => _pipeMappingsDisplayed;
            set
            {
                _pipeMappingsDisplayed = value;
                OnPropertyChanged();
            }
        }


        [XmlIgnore]
        [DisplayName("StructMappingsDisplayed")]
        [Description("StructMappingsDisplayed")]
        [Category("Main")]
        public bool StructMappingsDisplayed
        {
            get => _structMappingsDisplayed;
            set
            {
                _structMappingsDisplayed = value;
                OnPropertyChanged();
            }
        }
        #endregion



        /// <summary>
        /// Creates both collections so a fresh instance never has null collections and callers can
        /// add families at once. The setters raise events here, but no handler can be attached yet.
        /// </summary>
        public IcmConfigPartsList()
        {
            PipeFamilies = new ObservableCollection<IcmConfigPipePartFamily>();
            StructureFamilies = new ObservableCollection<IcmConfigStructurePartFamily>();
            StructMappingsDisplayed = true;
            PipeMappingsDisplayed = true;
            ErrorCode = PartsListError.None;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// From the Name setter this receives "Name" without passing it. The null-conditional call
        /// does nothing when no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged for any name the caller gives, for example a property whose value
        /// changed inside a family object, without assigning anything. It has the same effect as
        /// OnPropertyChanged but takes an explicit name.
        /// </summary>
        public void TriggerChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

    }

}
