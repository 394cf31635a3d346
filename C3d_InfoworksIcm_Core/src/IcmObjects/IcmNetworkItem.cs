/*
 * Links a network, by name, to the parts list it uses, recorded by both name and handle, and
 * carries an error code for that link. Each assignment raises PropertyChanged with the property's
 * name. None of the members carries XmlSerializer attributes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using static C3d_InfoworksIcm_Core.IcmEnums.ErrorCodeEnums;


namespace C3d_InfoworksIcm_Core.IcmObjects
{
    public class IcmNetworkItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the network.
        /// </summary>
        private string _name;
        private string _partsListName;
        /// <summary>
        /// Handle of the linked parts list.
        /// </summary>
        private string _partsListHandle;
        private IcmNetworkItemError _errorCode;


        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                OnPropertyChanged();
            }
        }

        public string PartsListName
        {
            get => _partsListName;
            set
            {
                _partsListName = value;
                OnPropertyChanged();
            }
        }

        public string PartsListHandle
        {
            get => _partsListHandle;

            set
            {
                _partsListHandle = value;
                OnPropertyChanged();
            }

        }


        public IcmNetworkItemError ErrorCode
        {
            get => _errorCode;

            set
            {
                _errorCode = value;
                OnPropertyChanged();
            }

        }

        /// <summary>
        /// Leaves every string null and ErrorCode at its enum's default value.
        /// </summary>
        public IcmNetworkItem()
        {

        }

        /// <summary>
        /// Assigns through the setters, so change events are raised, but no handler can be attached
        /// during construction.
        /// </summary>
        public IcmNetworkItem(string name, string partsListName, string partsListHandle, IcmNetworkItemError error)
        {
            Name = name;
            PartsListName = partsListName;
            PartsListHandle = partsListHandle;
            ErrorCode = error;
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged for a name the caller chooses without changing any field.
        /// </summary>
        public void TriggerChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }

}
